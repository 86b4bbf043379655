using Common;
using Common._3dpControl;
using Autofac;
using NAssetsDatabase;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ContainerControl
{
    /// <summary>
    /// A control that holds other controls; the engine's Awake and Start reach OnAwake and OnStart.
    /// </summary>
    public abstract class ContainerControl : MonoBehaviour, IControl
    {
        protected internal SceneManager _sceneManager;

        public ImageControl.ImageControl UnityImage { get; set; }

        private void Awake()
        {
            OnAwake();
        }

        private void Start()
        {
            OnStart();
        }

        protected virtual void OnAwake() { }

        protected virtual void OnStart() { }

        public abstract bool AddChild(IControl control);

        public abstract void RemoveChild(IControl control);
    }
}

namespace ImageControl
{
    public class ImageControl : MonoBehaviour, IControl
    {
        public AssetSprite ImageSource { get; set; }
    }

    [Register(typeof(IControlFactory), "ImageControl")]
    public class ImageControlFactory : IControlFactory
    {
        public IControl Create()
        {
            return Mount(new GameObject("ImageControl"));
        }

        public IControl Mount(GameObject controlTemplate)
        {
            return controlTemplate.AddComponentAndInitialize<ImageControl>();
        }
    }
}

namespace CustomToggleControl
{
    public class CustomToggleControl : MonoBehaviour
    {
        public bool IsOn => GetComponent<Toggle>().isOn;

        public UnityEvent<bool> OnValueChanged => GetComponent<Toggle>().onValueChanged;
    }
}

namespace RadioControl
{
    public class RadioControl : MonoBehaviour, IControl
    {
        public CustomToggleControl.CustomToggleControl UnityToggle => GetComponent<CustomToggleControl.CustomToggleControl>();
    }

    [Register(typeof(IControlFactory), "RadioControl")]
    public class RadioControlFactory : IControlFactory
    {
        public IControl Create()
        {
            GameObject gameObject = new GameObject("RadioControl");
            gameObject.AddComponent<Toggle>();
            return Mount(gameObject);
        }

        public IControl Mount(GameObject controlTemplate)
        {
            controlTemplate.AddComponentAndInitialize<CustomToggleControl.CustomToggleControl>();
            return controlTemplate.AddComponentAndInitialize<RadioControl>();
        }
    }
}
