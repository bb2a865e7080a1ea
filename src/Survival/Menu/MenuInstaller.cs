using Zenject;

namespace Survival.Menu
{
    /// <summary>
    /// Installer with no bindings; the menu context gets nothing from it.
    /// </summary>
    public class MenuInstaller : MonoInstaller<MenuInstaller>
    {
        public override void InstallBindings()
        {
        }
    }
}
