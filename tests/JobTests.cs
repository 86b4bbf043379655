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
    }
}
