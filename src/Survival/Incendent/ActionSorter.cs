/*
 * Orders actions so unchecked ones come before checked ones; actions with the same Check value
 * compare as equal.
 */
using System;
using System.Collections.Generic;

namespace Survival.Incendent
{
    public class ActionSorter : IComparer<Action>
    {
        public int Compare(Action x, Action y)
        {
            if (x.Check && !y.Check) return 1;
            if (!x.Check && y.Check) return -1;
            return 0;
        }
    }
}
