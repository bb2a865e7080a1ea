// Stand-in for UnityEngine's LayerMask (Unity's built-in layers; other names get free slots from 8 on; Unity is not here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];
        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
        }

        public int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int free = -1;
            for (int i = 0; i < 32; i++)
            {
                if (s_Names[i] == layerName) return i;
                if (free < 0 && i >= 8 && s_Names[i] == null) free = i;
            }
            // Unity would give -1 for any layer name it does not define, rather than claiming a
            // slot.
            if (free >= 0) s_Names[free] = layerName;
            return free;
        }
    }
}
