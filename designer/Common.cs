using System.Reflection;
using Autofac;
using UnityEngine;

namespace Autofac
{
    /// <summary>
    /// Registers the class in DependencyInjection.Container as the service, under the key.
    /// </summary>
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type service, object key)
        {
            Service = service;
            Key = key;
        }

        public Type Service { get; }
        public object Key { get; }
    }
}

namespace Common
{
    public interface IControl
    {
        GameObject gameObject { get; }
    }

    public interface IControlInfo
    {
        string Type { get; }
        string Thumbnail { get; }
        string Tooltip { get; }
        string ControlName { get; }
        Texture2D ThumbnailTexture { get; }
    }

    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Container }

        public CatalogType Type { get; set; }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name)
        {
            return Resources.Load<Texture2D>("Thumbnails/" + name);
        }
    }

    public static class DependencyInjection
    {
        /// <summary>
        /// Built on first use from every [Register] class of this assembly.
        /// </summary>
        public static IContainer Container { get; } = Build();

        private static IContainer Build()
        {
            ContainerBuilder builder = new ContainerBuilder();
            foreach (Type type in typeof(DependencyInjection).Assembly.GetTypes())
            {
                foreach (RegisterAttribute register in type.GetCustomAttributes<RegisterAttribute>(false))
                {
                    builder.RegisterType(type).Keyed(register.Key, register.Service);
                }
            }
            return builder.Build();
        }
    }

    [Register(typeof(SceneManager), nameof(SceneManager))]
    public class SceneManager
    {
        public void SetHierarchy(GameObject parent, GameObject child)
        {
            child.transform.SetParent(parent.transform);
        }
    }

    public static class GameObjectExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Component, new()
        {
            T control = gameObject.AddComponent<T>();
            if (control is ContainerControl.ContainerControl container)
            {
                container._sceneManager = DependencyInjection.Container.ResolveKeyed<SceneManager>(nameof(SceneManager));
            }
            return control;
        }
    }
}

namespace Common._3dpControl
{
    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }
}
