using System.Collections.Generic;
using System.Text;
using Survival.Incendent;
using UnityEngine;

namespace Script.NewIncident
{
    /// <summary>
    /// Drives the incidents: fails them or sells them more time, and fills the entity names of
    /// condition texts. Injected into AddTimePanel and AtomicActionChecker.
    /// </summary>
    public class IncendentChecker : MonoBehaviour
    {
        /// <summary>
        /// The quest panel whose lists are redrawn when an incident changes.
        /// </summary>
        public QuestPanel Panel;

        /// <summary>
        /// Moves the incident from the started to the failed ones of the current slot.
        /// </summary>
        public void FailIncendent(Incendent incendent)
        {
            CurrentIncendentsCollection current = ParseObjects.instance.CurrentUserIncendents;
            current.Started[SaveController.CurrentSlot].Remove(incendent);
            current.Failed[SaveController.CurrentSlot].Add(incendent);
            ParseObjects.instance.CurrentUserIncendents = current;
        }

        /// <summary>
        /// Charges the timer's cost in its currency and gives the incident more time.
        /// </summary>
        public void AddTime(Incendent incendent)
        {
            IncendentTimer timer = incendent.Properties.Timer;
            if (!Charge(timer.Currency, timer.Cost)) return;
            timer.End = MyNetworkTime.Instance.GetTimeUTC().AddSeconds(timer.Time);
            ParseObjects.instance.CurrentUserIncendents = ParseObjects.instance.CurrentUserIncendents;
        }

        /// <summary>
        /// Takes cost from the balance of currency; false, and nothing taken, when it holds less.
        /// </summary>
        public static bool Charge(Currency currency, int cost)
        {
            if (Balance.Get(currency) < cost) return false;
            Balance.Add(currency, -cost);
            return true;
        }

        /// <summary>
        /// Appends the localized names of the action's what, where-from and where-with entities.
        /// </summary>
        public void CheckSinglePlacer(Survival.Incendent.Action action, StringBuilder what, StringBuilder from, StringBuilder with)
        {
            ActionEntityWhat[] whats = null;
            ActionEntityWhereFrom[] froms = null;
            ActionEntityWhereWith[] withs = null;
            Get get; Use use; Spend spend; Destruction destruction; Implement implement;
            CallPet callPet; ButtonAction button; Accustom accustom; Resurrect resurrect;
            if (action.Cast(out get)) { whats = get.Whats; froms = get.Froms; withs = get.Withs; }
            else if (action.Cast(out use)) { whats = use.Whats; froms = use.Froms; }
            else if (action.Cast(out spend)) { whats = spend.Whats; froms = spend.Froms; }
            else if (action.Cast(out destruction)) { whats = destruction.Whats; withs = destruction.Withs; }
            else if (action.Cast(out implement)) { whats = implement.Whats; withs = implement.Withs; }
            else if (action.Cast(out callPet)) whats = callPet.Whats;
            else if (action.Cast(out button)) whats = button.Whats;
            else if (action.Cast(out accustom)) whats = accustom.Whats;
            else if (action.Cast(out resurrect)) whats = resurrect.Whats;

            var names = new List<string>();
            if (whats != null)
                foreach (ActionEntityWhat entity in whats)
                {
                    ActionEntityWhatItem item;
                    ActionEntityWhatCurrency currency;
                    ItemTemplate template = entity.Cast(out item) ? ParseObjects.instance.items.GetTemplate(item.Name) : null;
                    if (template != null) names.Add(template.GetNameLocalization());
                    else if (entity.Cast(out currency)) names.Add(Balance.GetNameLocalization(currency.Subtype));
                    else names.Add(Localization.GetText(entity.Name));
                }
            Append(what, names);
            if (froms != null)
                foreach (ActionEntityWhereFrom entity in froms) names.Add(Localization.GetText(entity.Name));
            Append(from, names);
            if (withs != null)
                foreach (ActionEntityWhereWith entity in withs)
                {
                    ActionEntityWhereWithCurrency currency;
                    names.Add(entity.Cast(out currency) ? Balance.GetNameLocalization(currency.Subtype) : Localization.GetText(entity.Name));
                }
            Append(with, names);
        }

        // Writes the names comma-separated and empties the list for the next group.
        private static void Append(StringBuilder text, List<string> names)
        {
            text.Append(string.Join(", ", names));
            names.Clear();
        }
    }
}
