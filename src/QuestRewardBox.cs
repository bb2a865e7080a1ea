using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class QuestRewardBox : MonoBehaviour
{
	public StringReactiveProperty ImagePath;

	private Image _rewardImage;

	/// <summary>
	/// An empty path hides the box instead of loading an icon; any other value shows it and reloads
	/// the sprite through the subscription.
	/// </summary>
	public void SetImage (string path)
	{
		if (path == string.Empty) {
			gameObject.SetActive (false);
		} else {
			gameObject.SetActive (true);
			ImagePath.Value = path;
		}
	}

	// Use this for initialization
	void Awake ()
	{
		this._rewardImage = GetComponent<Image> ();
		// The property is created here, so SetImage must not run before Awake.
		this.ImagePath = new StringReactiveProperty ();
		this.ImagePath.Subscribe (x => {
			this._rewardImage.sprite = MyLoad.sprite ("icon/" + x);
		});
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
