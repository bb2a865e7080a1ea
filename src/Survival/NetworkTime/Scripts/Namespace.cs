// Named by using directives of the first commit; none of its types is called, so it is declared
// empty here to let those files compile.
namespace Survival.NetworkTime.Scripts
{
}
