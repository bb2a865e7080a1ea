/*
 * Shows the current ANCILLARY currency balance each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelInventoryAncillaryItem : MonoBehaviour {

    public Text Amout;

    void OnEnable()
    {
        Amout.text = Balance.Get(Currency.ANCILLARY).ToString();
    }
}
