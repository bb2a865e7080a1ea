// Stand-in for Zenject (not here): MonoInstaller / MonoInstaller<T>, scene components whose
// InstallBindings adds bindings to the context's Container.
using UnityEngine;

namespace Zenject
{
    public abstract class MonoInstaller : MonoBehaviour
    {
        [System.NonSerialized]
        public DiContainer Container;

        public abstract void InstallBindings();
    }

    public abstract class MonoInstaller<TDerived> : MonoInstaller where TDerived : MonoInstaller<TDerived>
    {
    }
}
