/*
 * Skins a radio group by binding a sprite from a skin pack to the ImageControl that the factory
 * stored in the control's UnityImage.
 */
using UnityEngine;
using OwnBuilt.UI;
using NAssetsDatabase;
using UICommon._3dpControl;
using Autofac;

namespace RadioGroupControl
{
    [Register(typeof(SkinSuiteBase),typeof(RadioGroupControl))]
    public class RadioGroupSkinSuite: SkinSuiteBase
    {
        #region set-get
        /// <summary>
        /// 存储文件
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "db9ab19e-9419-49e7-87de-eac8473db018";
        public ContainerSkinDefine SkinDefine { get; set; } = new ContainerSkinDefine();
        #endregion

        protected override void OnApply(GameObject target)
        {
            // The suite is registered for RadioGroupControl. A target without that component
            // throws when UnityImage is read.
            RadioGroupControl control = target.GetComponent<RadioGroupControl>();
            // 第一部分皮肤
            ImageControl.ImageControl child = control.UnityImage;
            string path = "ImageSource";
            // The sprite comes from the pack named by DefaultIdentifier, with the asset name taken
            // from SkinDefine, so changing either one points the skin at a different image.
            AssetSprite imageSource = new AssetSprite()
            {
                Category = Category.Image,
                PackIdentifier = this.DefaultIdentifier,
                Asset = SkinDefine.AssetName,
            };
            // RegisterAsSkin receives the image control, the "ImageSource" path and the sprite
            // description together.
            this.RegisterAsSkin(child, path, imageSource);
        }
    }
}
