/*
 * Shows the localized string for a Text's authored content and refreshes it when the language
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationStaticText : MonoBehaviour
{
	public Text thisText;

	private string key = string.Empty;

	private void Start()
	{
		thisText = GetComponent<Text>();
		// The authored text is the lookup key, so it is read before being overwritten.
		key = thisText.text;
		thisText.text = Localization.GetText(key).Replace("<br>", "\n");
		Events.instance.AddListener<EventSetLang>(UpdateLang);
	}

	private void OnDestroy()
	{
		Events.instance.RemoveListener<EventSetLang>(UpdateLang);
	}

	private void UpdateLang(EventSetLang res)
	{
		thisText.text = Localization.GetText(key).Replace("<br>", "\n");
	}
}
