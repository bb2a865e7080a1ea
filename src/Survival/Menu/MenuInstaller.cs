using Script.NewIncident;
using UnityEngine;
using Zenject;

namespace Survival.Menu
{
    /// <summary>
    /// Binds the menu scene's incident checker so Zenject can inject it.
    /// </summary>
    public class MenuInstaller : MonoInstaller<MenuInstaller>
    {
        [SerializeField] private IncendentChecker _incendentChecker = null;
        public override void InstallBindings()
        {
            Container.BindInstance(_incendentChecker);
        }
    }
}
