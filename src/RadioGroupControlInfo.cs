/*
 * Describes the radio group for the control catalog. It is listed as a container and identified by
 * the "RadioGroupControl" key, the same key used to register the control and its factory. Its
 * thumbnail texture is loaded by that key through ResourceLoader.
 */
using System;
using Common;
using Autofac;

namespace RadioGroupControl
{
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Container)]
    [Register(typeof(IControlInfo), "RadioGroupControlInfo")]
    public class RadioGroupControlInfo: IControlInfo
    {
        public const string ControlType = "RadioGroupControl";

        #region IControlInfo
        public string Type
        {
            get => ControlType;
        }

        public string Thumbnail
        {
            get => "radiogroup";
        }

        public string Tooltip
        {
            get => "单选框组容器";
        }

        public string ControlName
        {
            get => "单选框组";
        }

        public UnityEngine.Texture2D ThumbnailTexture
        {
            get => ResourceLoader.GetThumbnail(Type);            
        }
        #endregion
    }
}
