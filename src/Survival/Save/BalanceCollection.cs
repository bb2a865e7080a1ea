/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace Survival.Save
{
    public class BalanceCollection
    {
        public BalanceCollection()
        {
        }
    }
}
