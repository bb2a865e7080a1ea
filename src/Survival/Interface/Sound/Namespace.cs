// Named by using directives of other files; none of its types is called, so it is declared
// empty here to let those files compile.
namespace Survival.Interface.Sound
{
}
