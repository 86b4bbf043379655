using System;
using System.Collections.Generic;
using Autofac;
using Common;
using Common._3dpControl;
using NAssetsDatabase;
using OwnBuilt.UI;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Radio = RadioControl.RadioControl;

namespace RadioGroupControl
{
    public class JobTests
    {
        private readonly List<Radio> _events = new List<Radio>();
        private readonly RadioGroupControl _group = (RadioGroupControl)Create("RadioGroupControl");

        public JobTests()
        {
            _group.transform.SetParent(new GameObject("canvas").transform);
            _group.RadioSelectChangeEvent.AddListener(_events.Add);
        }

        private static IControl Create(string key) => DependencyInjection.Container.ResolveKeyed<IControlFactory>(key).Create();

        private static void Click(Radio radio, bool on) => radio.GetComponent<Toggle>().isOn = on;

        private Radio AddRadio(bool on)
        {
            Radio radio = (Radio)Create("RadioControl");
            Click(radio, on);
            _group.AddChild(radio);
            return radio;
        }

        private void NextFrame()
        {
            _group.gameObject.SendMessage("LateUpdate");
            _events.Clear();
        }

        private ToggleGroup GroupToggles => _group.GetComponent<RadioGroup>().ToggleGroup;

        [Fact]
        public void CreateMountsGroupOnItsImage()
        {
            Assert.NotNull(GroupToggles);
            Assert.Same(_group.GetComponent<ImageControl.ImageControl>(), _group.UnityImage);
            Assert.Throws<ArgumentNullException>(() => new RadioGroupControlFactory().Mount(null));
        }

        [Fact]
        public void AddChildTakesRadioIntoGroup()
        {
            Radio radio = (Radio)Create("RadioControl");
            Assert.True(_group.AddChild(radio));
            Assert.Same(_group.transform, radio.transform.parent);
            Assert.Same(GroupToggles, radio.GetComponent<Toggle>().group);
            Click(radio, true);
            Assert.Equal(new[] { radio }, _events);
        }

        [Fact]
        public void AddChildSwitchesOffSecondRadioAndPassesOnOtherControls()
        {
            AddRadio(true);
            Assert.False(AddRadio(true).UnityToggle.IsOn);
            IControl image = Create("ImageControl");
            Assert.False(_group.AddChild(image));
            Assert.Same(_group.transform.parent, image.gameObject.transform.parent);
            Assert.Throws<ArgumentNullException>(() => _group.AddChild(null));
        }

        [Fact]
        public void RemoveChildTakesToggleOutOfGroup()
        {
            Radio radio = AddRadio(false);
            _group.RemoveChild(radio);
            Assert.Null(radio.GetComponent<Toggle>().group);
            Click(radio, true);
            Assert.Empty(_events);
            Assert.Throws<ArgumentNullException>(() => _group.RemoveChild(null));
        }

        [Fact]
        public void SelectingRaisesOneEventAFrame()
        {
            Radio first = AddRadio(true), second = AddRadio(false);
            NextFrame();
            Click(second, true);
            Assert.False(first.UnityToggle.IsOn);
            Assert.Equal(new[] { second }, _events);
            NextFrame();
            Click(first, true);
            Assert.Equal(new[] { first }, _events);
            Assert.Same(first, _group.ActiveRadio);
        }

        [Fact]
        public void SelectedRadioGoesOffOnlyWhenAllowed()
        {
            Radio radio = AddRadio(true);
            NextFrame();
            Click(radio, false);
            Assert.Same(radio, _group.ActiveRadio);
            _group.AllowSwitchOff = true;
            Click(radio, false);
            Assert.Null(_group.ActiveRadio);
            Assert.Equal(new Radio[] { null }, _events);
        }

        [Fact]
        public void RadiosInSceneJoinAtStart()
        {
            Radio radio = (Radio)Create("RadioControl");
            radio.transform.SetParent(_group.transform);
            _group.gameObject.SendMessage("Start");
            Assert.Same(GroupToggles, radio.GetComponent<Toggle>().group);
        }

        [Fact]
        public void PaletteEntryListsContainer()
        {
            IControlInfo info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("RadioGroupControlInfo");
            var catalog = (ControlCatalogAttribute)Attribute.GetCustomAttribute(info.GetType(), typeof(ControlCatalogAttribute));
            Assert.Equal(("RadioGroupControl", "radiogroup", ControlCatalogAttribute.CatalogType.Container), (info.Type, info.Thumbnail, catalog.Type));
            Assert.NotNull(info.ThumbnailTexture);
        }

        [Fact]
        public void SkinBindsImageSource()
        {
            var suite = (RadioGroupSkinSuite)DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(RadioGroupControl));
            suite.SkinDefine.AssetName = "blue";
            suite.Apply(_group.gameObject);
            AssetSprite sprite = _group.UnityImage.ImageSource;
            Assert.Equal((Category.Image, suite.DefaultIdentifier, "blue"), (sprite.Category, sprite.PackIdentifier, sprite.Asset));
        }
    }
}
