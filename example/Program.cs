// Plays the designer and the engine, and prints what each job of the radio group gives.
#:project ../RadioGroupControl.csproj
#:property Nullable=disable
using Autofac;
using Common;
using Common._3dpControl;
using RadioGroupControl;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;
using Radio = RadioControl.RadioControl;

IContainer container = DependencyInjection.Container;
IControl Create(string key) => container.ResolveKeyed<IControlFactory>(key).Create();
var group = (RadioGroupControl.RadioGroupControl)Create("RadioGroupControl");
var radios = new[] { Create("RadioControl"), Create("RadioControl"), Create("RadioControl") }.Cast<Radio>().ToList();
string Of(Radio radio) => radio == null ? "none" : "radio " + radios.IndexOf(radio);
bool Click(int i, bool on) => radios[i].GetComponent<Toggle>().isOn = on;
void Frame(string line)
{
    Console.WriteLine(line + ", radios on: " + string.Join(" ", radios.Select(r => r.UnityToggle.IsOn)));
    group.gameObject.SendMessage("LateUpdate");
}

group.transform.SetParent(new GameObject("canvas").transform);
group.RadioSelectChangeEvent.AddListener(radio => Console.Write($"event {Of(radio)}; "));
Frame($"1 UnityImage on the group's object: {group.UnityImage.gameObject == group.gameObject}");
Click(0, true);
Click(1, true);
Frame($"2 AddChild: {group.AddChild(radios[0])}, {group.AddChild(radios[1])}, under group: {radios[1].transform.parent == group.transform}");
IControl image = Create("ImageControl");
Frame($"2 AddChild(image): {group.AddChild(image)}, under {image.gameObject.transform.parent.gameObject.name}");
radios[2].transform.SetParent(group.transform);
group.gameObject.SendMessage("Start");
Click(2, true);
Frame($"4,6 radio 2, placed before Start, on: active {Of(group.ActiveRadio)}");
Click(2, false);
Frame("5 radio 2 off");
group.AllowSwitchOff = true;
Click(2, false);
Frame($"5 AllowSwitchOff, radio 2 off: active {Of(group.ActiveRadio)}");
group.RemoveChild(radios[0]);
Frame($"3 RemoveChild(radio 0): in group {radios[0].GetComponent<Toggle>().group != null}");
IControlInfo info = container.ResolveKeyed<IControlInfo>("RadioGroupControlInfo");
var catalog = info.GetType().GetCustomAttributes(false).OfType<ControlCatalogAttribute>().First();
Console.WriteLine($"7 {info.Type}, {info.ControlName}, {info.Tooltip}, {info.Thumbnail}, {catalog.Type}, {info.ThumbnailTexture}");
var suite = (RadioGroupSkinSuite)container.ResolveKeyed<SkinSuiteBase>(typeof(RadioGroupControl.RadioGroupControl));
suite.SkinDefine.AssetName = "blue";
suite.Apply(group.gameObject);
var sprite = group.UnityImage.ImageSource;
Console.WriteLine($"8 {sprite.Category}, {sprite.PackIdentifier}, {sprite.Asset}");
