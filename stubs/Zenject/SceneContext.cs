// Stand-in for Zenject (not here): SceneContext. Run() runs its installers into a new container,
// then injects the [Inject] members of every behaviour in the context's scene. A component type
// with no binding resolves to that component in the scene (what ZenjectBinding components do).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenject
{
    public class SceneContext : MonoBehaviour
    {
        [SerializeField]
        private List<MonoInstaller> _monoInstallers = new List<MonoInstaller>();

        public DiContainer Container { get; private set; }
        public bool HasResolved { get; private set; }

        public IEnumerable<MonoInstaller> Installers
        {
            get { return _monoInstallers; }
            set { _monoInstallers = new List<MonoInstaller>(value); }
        }

        /// <summary>
        /// Runs the installers (the serialized list; when it is empty, every MonoInstaller in the
        /// scene), then injects each MonoBehaviour of this scene, inactive ones too. A member that
        /// cannot be resolved is logged as an error and the other objects are still injected.
        /// </summary>
        public void Run()
        {
            Container = new DiContainer();
            Container.BindInstance(this);
            // What the scene's ZenjectBinding components would bind: a component type with no
            // binding resolves to the live component of that type in this scene.
            Container.Fallback = FindInScene;

            var installers = new List<MonoInstaller>();
            foreach (var i in _monoInstallers) if (i != null) installers.Add(i);
            if (installers.Count == 0)
                foreach (MonoInstaller i in FindObjectsOfType(typeof(MonoInstaller)))
                    if (i.gameObject.scene == gameObject.scene) installers.Add(i);

            foreach (var installer in installers)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }

            foreach (MonoBehaviour mb in FindObjectsOfType(typeof(MonoBehaviour), true))
            {
                if (mb.gameObject.scene != gameObject.scene) continue;
                try
                {
                    Container.Inject(mb);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
            HasResolved = true;
        }

        private object FindInScene(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            foreach (Component c in FindObjectsOfType(type))
                if (c.gameObject.scene == gameObject.scene) return c;
            return null;
        }
    }
}
