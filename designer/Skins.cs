using UnityEngine;
using UnityEngine.UI;

namespace OwnBuilt.UI
{
    public class RadioGroup : MonoBehaviour
    {
        public ToggleGroup ToggleGroup => GetComponent<ToggleGroup>();

        public bool AllowSwitchOff
        {
            get => ToggleGroup.allowSwitchOff;
            set => ToggleGroup.allowSwitchOff = value;
        }
    }

    public class RadioGroupCreator
    {
        public GameObject Create()
        {
            GameObject gameObject = new GameObject("RadioGroup");
            gameObject.AddComponent<ToggleGroup>();
            gameObject.AddComponent<RadioGroup>();
            return gameObject;
        }
    }

    public class ContainerSkinDefine
    {
        public string AssetName { get; set; }
    }
}

namespace UICommon._3dpControl
{
    public abstract class SkinSuiteBase
    {
        public abstract string DefaultIdentifier { get; set; }

        public void Apply(GameObject target)
        {
            OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        /// <summary>
        /// Binds the asset to the control's property named by path.
        /// </summary>
        protected void RegisterAsSkin(object control, string path, object asset)
        {
            control.GetType().GetProperty(path).SetValue(control, asset);
        }
    }
}

namespace NAssetsDatabase
{
    public enum Category { Image }

    public class AssetSprite
    {
        public Category Category { get; set; }
        public string PackIdentifier { get; set; }
        public string Asset { get; set; }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message) { }
    }
}
