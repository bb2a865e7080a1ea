/*
 * Serializable inspector record for one equipment slot: its weapon slot type, parent objects,
 * skinned meshes and names of the equipped item and material.
 */
using UnityEngine;

[System.Serializable]
public class SlotForEquipment
{
    public EquipmentWeaponSlotType type;
    public GameObject[] parents;
    public SkinnedMeshRenderer[] skinnes;
    public string itemName = string.Empty;
    public string materialName = string.Empty;
}
