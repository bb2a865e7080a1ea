namespace Survival.Incendent
{
    /// <summary>
    /// The other half of ActionChecker: loading the condition actions it checks.
    /// </summary>
    public partial class ActionChecker
    {
        /// <summary>
        /// Loads the stored condition actions (called from Start).
        /// </summary>
        void LoadActions()
        {
            throw new System.NotImplementedException();
        }
    }
}
