/*
 * UI icon for one food item. On enable it reads how many of FoodName the player holds, shows that
 * count and greys the image when the count is zero. FoodIconEnter and FoodIconExit toggle the
 * Select highlight only while the count is positive, and entering also makes this icon PanelFood's
 * current food.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodIcons : MonoBehaviour {
    public string FoodName;
    public Image FoodImage;
    [SerializeField]
    public int FoodCount;
    public Text textFoodCount;
    public GameObject Select;

    Color disableColor = new Color(0.57f, 0.57f, 0.57f, 1);
    Color enableColor = new Color(1f, 1f, 1f, 1);


    void OnEnable()
    {
        UpdateFoodIcon();
    }

    public void UpdateCount ()
    {
        FoodCount = MyPlayer.instance.items.GetItemCountByTemplateId(FoodName);
    }

    public void UpdateFoodIcon() 
	{
        UpdateCount ();
        // Concatenating with an empty string turns the int into display text.
        textFoodCount.text = string.Empty + FoodCount;
        if (FoodCount == 0)
            FoodImage.color = disableColor;
        else
            FoodImage.color = enableColor;
	}

	public void FoodIconEnter()
	{
		// This uses the count from the last update and does not ask the player's items again.
		if (FoodCount > 0) {
			Select.SetActive (true);
            PanelFood.instance.CurrentFood = this;
		}
	}

	/// <summary>
	/// Exit hides the highlight but leaves PanelFood.instance.CurrentFood pointing at this icon.
	/// </summary>
	public void FoodIconExit(){
		if (FoodCount > 0) {
			Select.SetActive (false);
		}
	}
}
