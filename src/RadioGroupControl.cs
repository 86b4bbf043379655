/*
 * Turns a container into a radio group. Each RadioControl child is joined to the ToggleGroup of
 * the RadioGroup component, and changes on member toggles are passed on as one
 * RadioSelectChangeEvent carrying the radio that is on. OnAwake must run before OnStart or
 * AddChild, because both rely on _radioGroup, and OnStart adopts radios that are already children.
 * A per-frame flag, cleared in LateUpdate, stops several toggle changes in one frame from raising
 * the event more than once. The factory mounts an ImageControl on the GameObject before adding the
 * group control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Common;
using Common._3dpControl;

using System;
using UICommon._3dpControl;
using NAssetsDatabase;
using Autofac;
using Tomato.Exceptions;
using Newtonsoft.Json;
using OwnBuilt.UI;
using CustomToggleControl;
using RadioControl;
using ContainerControl;


namespace RadioGroupControl
{
    /// <summary>
    /// Listeners receive the active radio, or null when no child toggle is on.
    /// </summary>
    public class RadioSelectChangeEvent : UnityEvent<RadioControl.RadioControl> { }

    [Register(typeof(IControl), "RadioGroupControl")]
    public class RadioGroupControl : ContainerControl.ContainerControl
    {

        /// <summary>
        /// Cached in OnAwake. If the GameObject has no RadioGroup, AllowSwitchOff and adding a
        /// radio that has a Toggle both throw on this null.
        /// </summary>
        private RadioGroup _radioGroup;

        [JsonIgnore]
        public RadioSelectChangeEvent  RadioSelectChangeEvent= new RadioSelectChangeEvent();

        /// <summary>
        /// Set by the first toggle change in a frame and cleared in LateUpdate, so later changes in
        /// the same frame raise nothing.
        /// </summary>
        private bool _updated = false;
        #region assist
        protected override void OnAwake()
        {
            base.OnAwake();
            _radioGroup = this.GetComponent<RadioGroup>();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Only direct children are scanned, so radios nested deeper are not adopted here.
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform child = this.transform.GetChild(i);
                RadioControl.RadioControl radioControl = child.GetComponent<RadioControl.RadioControl>();
                if (radioControl != null)
                {
                    AddChild(radioControl);
                }
            }
        }

        #endregion

        public bool AllowSwitchOff
        {
            get
            {
                return _radioGroup.AllowSwitchOff;
            }
            set
            {
                _radioGroup.AllowSwitchOff = value;
            }
        }

        /// <summary>
        /// Returns true only for a RadioControl, which is placed under this group and wired to it.
        /// Any other control is parented to this group's parent instead and false is returned, so
        /// it sits beside the group rather than inside it.
        /// </summary>
        public override bool AddChild(IControl control)
        {
            if (control == null) { throw new ArgumentNullException("control"); }
            if (control is RadioControl.RadioControl)
            {
                RadioControl.RadioControl r = control as RadioControl.RadioControl;
                r.UnityToggle.OnValueChanged.AddListener(this.OnRadioValueChangeEvent);
                _sceneManager.SetHierarchy(this.transform.gameObject, control.gameObject);
                this.OnAddRadioToGroup(control); return true;
            }
            else
            {
                _sceneManager.SetHierarchy(this.transform.parent.gameObject, control.gameObject);
                return false;
            }        
        }

        /// <summary>
        /// Scans direct children in order and returns the first RadioControl whose toggle is on, or
        /// null when none is on.
        /// </summary>
        public RadioControl.RadioControl ActiveRadio
        {
            get
            {
                RadioControl.RadioControl radio = null;
                for (int i = 0; i < this.transform.childCount; i++)
                {
                    Transform child = this.transform.GetChild(i);
                    RadioControl.RadioControl radioControl = child.GetComponent<RadioControl.RadioControl>();
                    if (radioControl != null && radioControl.UnityToggle.IsOn)
                    {
                        radio = radioControl;
                        break;
                    }
                }
                return radio;
            }

        }

        void OnAddRadioToGroup(IControl control)
        {
            if (control == null) { throw new ArgumentNullException("control"); }
            if (this._sceneManager == null) { throw new ArgumentNullException("_sceneManager OR Child"); }

            Toggle toggle = control.gameObject.GetComponent<Toggle>();
            if (toggle != null)
            {
                // Sharing one ToggleGroup is what makes the member toggles exclude one another.
                toggle.group = _radioGroup.ToggleGroup;
                // If another child is already on, the newcomer is switched off so the group keeps
                // its current selection. For example, adding a radio that is on to a group whose
                // second child is on leaves only the second child on.
                if (this._CheckChildToggle(toggle))
                {
                    toggle.isOn = false;
                }
            }
        }

        /// <summary>
        /// Skips addToggle itself, because AddChild calls SetHierarchy first and the added toggle
        /// may already be among the children.
        /// </summary>
        private bool _CheckChildToggle(Toggle addToggle)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform child = this.transform.GetChild(i);
                Toggle toggle = child.GetComponent<Toggle>();
                if (toggle != null && toggle != addToggle && toggle.isOn) { return true; }
            }
            return false;
        }

        public override void RemoveChild(IControl control)
        {
            if (control == null) { throw new ArgumentNullException("control"); }
            this.OnRemoveRadioFromGroup(control);
        }

        void OnRemoveRadioFromGroup(IControl control)
        {
            if (control == null) { throw new ArgumentNullException("control"); }
            Toggle toggle = control.gameObject.GetComponent<Toggle>();
            // Removing detaches the toggle from the group and drops its change listener; the
            // hierarchy is left as it is.
            if (toggle != null) { toggle.group = null; toggle.onValueChanged.RemoveListener(this.OnRadioValueChangeEvent); }
        }

        private void OnRadioValueChangeEvent(bool val)
        {
            if (_updated)
                return;
            _updated = true;

            // ActiveRadio is read at the first change of the frame, so listeners see the toggle
            // states as they are at that moment.
            RadioSelectChangeEvent?.Invoke(ActiveRadio);
        }

        /// <summary>
        /// Runs once per frame after the Update calls, so the next frame can raise the event again.
        /// </summary>
        private void LateUpdate()
        {
            _updated = false;
        }
    }

    [Register(typeof(IControlFactory), "RadioGroupControl")]
    public class RadioGroupControlFactory : IControlFactory
    {
        /// <summary>
        /// Builds a fresh GameObject with RadioGroupCreator and passes it to Mount, so created and
        /// mounted groups get the same setup.
        /// </summary>
        public IControl Create()
        {
            RadioGroupCreator creator = new RadioGroupCreator();
            GameObject gameObject = creator.Create();
            return this.Mount(gameObject);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null) { throw new ArgumentNullException("controlTemplate"); }
            // The ImageControl factory is resolved from the container by key. A null result raises
            // NotFoundComponentException.
            IControlFactory factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("ImageControl");
            if (factory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }

            // The image control is mounted on the same template first, so the group control can
            // keep it in UnityImage, which the skin suite later binds to.
            ImageControl.ImageControl imageControl = (ImageControl.ImageControl)factory.Mount(controlTemplate);
            RadioGroupControl control = controlTemplate.AddComponentAndInitialize<RadioGroupControl>();
            control.UnityImage = imageControl;

            return control;
        }
    }
}
