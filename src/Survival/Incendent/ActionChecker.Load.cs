using System.Collections.Generic;

namespace Survival.Incendent
{
    /// <summary>
    /// The other half of ActionChecker: loading the condition actions it checks.
    /// </summary>
    public partial class ActionChecker
    {
        /// <summary>
        /// The stored actions of every kind, each kind from its own file (currentGets.json, ...).
        /// </summary>
        public List<Action> Actions = new List<Action>();

        /// <summary>
        /// Loads the stored condition actions (called from Start).
        /// </summary>
        void LoadActions()
        {
            Load<Time>();
            Load<Get>();
            Load<Use>();
            Load<Destruction>();
            Load<Accustom>();
            Load<Spend>();
            Load<Implement>();
            Load<Resurrect>();
            Load<CallPet>();
            Load<ButtonAction>();
        }

        void Load<T>() where T : Action, new()
        {
            Actions.AddRange(CurrentActions<T>.LoadFromPersistentData(UnityEngine.Application.persistentDataPath + "/data").Actions);
        }
    }
}
