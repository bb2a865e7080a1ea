using System.Collections.Generic;
using Survival.Incendent;
using UniRx;
using UnityEngine;

namespace Script.NewIncident
{
    /// <summary>
    /// Scroll list of condition rows; each ConditionBox adds itself in its Start.
    /// </summary>
    public class QuestConditionsScroll : MonoBehaviour
    {
        public QuestPanel QuestPanel;

        public List<ConditionBox> ConditionBoxesList = new List<ConditionBox>();

        public RectTransform Content;
        public ConditionBox ConditionBoxTemplate;

        /// <summary>
        /// Replaces the rows with one per action: its icon, text, count, and the tick when met or
        /// the skip price when it can be skipped.
        /// </summary>
        public void Show(List<Action> actions)
        {
            foreach (Transform row in Content) Destroy(row.gameObject);
            ConditionBoxesList.Clear();
            for (int i = 0; i < actions.Count; i++)
            {
                Action action = actions[i];
                ConditionBox box = Instantiate(ConditionBoxTemplate, Content);
                box.Scroll = this;
                box.Action = action;
                box.Index = i;
                box.gameObject.SetActive(true);
                box.Currency = new ReactiveProperty<Currency>(action.CurrencySkip.GetValueOrDefault());
                box.ImagePath.Value = action.Icon;
                box.MainText.Value = action.Text;
                box.ConditionCount.Value = action.CurrentAmount + "/" + action.Amount;
                box.Cost.Value = (int)action.Cost;
                box.CheckState.Value = action.Check ? CheckConditionVisualState.Check
                    : action.CurrencySkip != null ? CheckConditionVisualState.Cost : CheckConditionVisualState.None;
            }
        }
    }
}
