/*
 * Drives the in-game settings panel. Each control handler writes its value into the static
 * MyGameManager fields, or into the player's difficulty, and applies it. The matching ...Update
 * method reads the stored value back into its control. UpdateAll runs every ...Update on Init and
 * on each enable, so the panel reopens showing the stored state. Quality is one level, 0, 1 or 2,
 * shared by the energy-saving and shadow checkmarks, and a change to it reloads the additive
 * scene. The panel also cycles the language through the langLocaliz sprites, switches cloud saving
 * for the current slot, and saves before leaving for the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace Survival.Interface.Game.Settings
{
	public class PanelSettings : MonoBehaviour
	{
		SceneCollection _scenes;

		public  Slider sliderSound;
		public  Slider sliderMusic;
		public  Slider sliderSensitivity;

		public  GameObject checkmarkEnergySaving;
		public GameObject checkmarkShadows;
		public Toggle toggleAutoTarget;
		public Toggle toggleHardcore;
	
		public GameObject panelCloud;

		public  Image fillAutoDistance;
		public  Slider sliderAutoDistance;
		public Image imglang;
		public Sprite[] langLocaliz;

		/// <summary>
		/// Checked first by ToggleCloud; while it is true the handler returns without doing
		/// anything.
		/// </summary>
		bool toggleNotClick = false;

		public void Init ()
		{
			UpdateAll ();
		}

		void OnDisable ()
		{			
			// Frees assets left unreferenced once the panel is hidden.
			Resources.UnloadUnusedAssets ();
		}

		void Start ()
		{
			// The listener is added in Start and removed in OnDestroy, so it is registered only
			// for the life of this object.
			Events.instance.AddListener<EventSetLang> (UpdateLang);
		}
		void OnDestroy ()
		{
			Events.instance.RemoveListener<EventSetLang> (UpdateLang);
		}

		void UpdateLang (EventSetLang res)
		{

		}

		void OnEnable ()
		{
			UpdateAll ();
		}

		public void UpdateAll ()
		{
			ToggleQualityUpdate ();

			SliderMusicUpdate ();
			SliderSoundUpdate ();

			ToggleHardcoreUpdate ();
			ToggleAutoTargetUpdate ();
			SliderAutoDistanceUpdate ();

			SliderSensitivityUpdate ();

			SwitchLangUpdate ();
		}

		#region Music
		public void SliderMusic ()
		{
			MyGameManager.musicVolume = sliderMusic.value;
			SliderMusicUpdate ();
		}

		public void SliderMusicUpdate ()
		{
			// The slider is written only when it differs from the stored volume, so a call from
			// the slider's own handler leaves the slider alone; the volume is applied either way.
			if (sliderMusic.value != MyGameManager.musicVolume)
				sliderMusic.value = MyGameManager.musicVolume;
			MyMusic.volume = MyGameManager.musicVolume;
		}

		public void SliderSound ()
		{
			MyGameManager.soundVolume = sliderSound.value;
			SliderSoundUpdate ();
		}
	
		public void SliderSoundUpdate ()
		{
			if (sliderSound.value != MyGameManager.soundVolume)
				sliderSound.value = MyGameManager.soundVolume;		
			MySound.volume = MyGameManager.soundVolume;
		}

		public void SliderSensitivity ()
		{
			// Maps the 0–1 slider onto the integer range. With Min 10 and Max 110, a value of 0.5
			// gives (int)(100 × 0.5) = 50, plus 10 = 60. The cast truncates, so 0.555 gives 55 +
			// 10 = 65.
			int val = (int)((MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity) * sliderSensitivity.value);
			val += MyGameManager.MinCameraSesitivity;
			MyGameManager.cameraSesitivity = val;		
			WorldEvents.SetCameraSesitivity (MyGameManager.cameraSesitivity);
		}

		public void SliderSensitivityUpdate ()
		{
			// This is the inverse of SliderSensitivity. Float division turns a stored 60 back into
			// (60 − 10) / 100 = 0.5. The sensitivity is then pushed out again, so the camera
			// matches the stored value.
			float val = MyGameManager.cameraSesitivity - MyGameManager.MinCameraSesitivity;
			val /= (MyGameManager.MaxCameraSesitivity - MyGameManager.MinCameraSesitivity);
        
			if (sliderSensitivity.value != val)
				sliderSensitivity.value = val;

			WorldEvents.SetCameraSesitivity (MyGameManager.cameraSesitivity);
		}
		#endregion

		#region Cloud

		public void ToggleCloud ()
		{
			if (toggleNotClick) {				
				return;
			}
			
			// An empty cloud file name for the current slot means cloud saving is off. Turning it
			// on asks the save controller for a slot and reports back through SelectSlotToLoad;
			// turning it off clears the name.
			string localCloudFileName = SaveController.GetCloudFileName (SaveController.CurrentSlot);
			if (localCloudFileName == String.Empty) {
				SaveController.SelectSlotToSave (SelectSlotToLoad);
			} else {
				SaveController.SetCloudFileName (SaveController.CurrentSlot, String.Empty);
			}
		}

		#endregion

		#region Hardcode

		void ToggleHardcoreUpdate ()
		{
			// Any difficulty other than EASY shows the hardcore toggle as on.
			if (MyPlayer.instance.difficult.difficult == Difficult.EASY) {
				toggleHardcore.isOn = false;
			} else {
				toggleHardcore.isOn = true;
			}
		}

		void SelectSlotToLoad (string fileName)
		{
			// A null choice from the slot picker is stored as an empty name, which ToggleCloud
			// reads as cloud saving being off.
			if (fileName == null)
				fileName = String.Empty;
			SaveController.SetCloudFileName (SaveController.CurrentSlot, fileName);
		}

		#endregion

		#region AutoTarget

		public void ToggleAutoTarget ()
		{
			MyGameManager.autoTarget = toggleAutoTarget.isOn;
		}

		public void ToggleAutoTargetUpdate ()
		{
			if (toggleAutoTarget.isOn != MyGameManager.autoTarget)
				toggleAutoTarget.isOn = MyGameManager.autoTarget;
		}

		public void SliderAutoDistance ()
		{
			// Uses the same 0–1 to integer mapping as sensitivity, but the distance is handed to
			// the scene's averageFPS component. SliderAutoDistanceUpdate reads
			// MyGameManager.cameraDistance back.
			int val = (int)((MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance) * sliderAutoDistance.value);
			val += MyGameManager.MinCameraDistance;
			SceneIsland.instance.averageFPS.SetCameraDistance (val);
		}

		public void SliderAutoDistanceUpdate ()
		{
			float val = MyGameManager.cameraDistance - MyGameManager.MinCameraDistance;
			val /= (MyGameManager.MaxCameraDistance - MyGameManager.MinCameraDistance);
        
			if (sliderAutoDistance.value != val)
				sliderAutoDistance.value = val;       
		}

		#endregion

		#region Quality

		public void ToggleEnergySaving ()
		{
			// Level 0 is energy saving. This switches between 0 and 1, and from shadows (2) it
			// goes straight to 0.
			if (MyGameManager.qualityLevel == 0) {
				MyGameManager.qualityLevel = 1;
			} else {
				MyGameManager.qualityLevel = 0;
			}

			ToggleQualityUpdate ();
		}

		public void ToggleShadow ()
		{
			// Level 2 is shadows. From 2 it drops to 1, and from 0 or 1 it goes to 2, which also
			// clears energy saving.
			if (MyGameManager.qualityLevel == 2) {
				MyGameManager.qualityLevel = 1;
			} else {
				MyGameManager.qualityLevel = 2;
			}

			ToggleQualityUpdate ();
		}

		public void ToggleQualityUpdate ()
		{
			Debug.Log ("MyGameManager.qualityLevel=====================" + MyGameManager.qualityLevel);
			// Level 1 clears both checkmarks; a level outside 0–2 leaves them as they are.
			switch (MyGameManager.qualityLevel) {
			case 0:
				checkmarkEnergySaving.SetActive (true);
				checkmarkShadows.SetActive (false);
				break;
			case 1:
				checkmarkEnergySaving.SetActive (false);
				checkmarkShadows.SetActive (false);
				break;
			case 2:
				checkmarkEnergySaving.SetActive (false);
				checkmarkShadows.SetActive (true);
				break;
			}
			int curLevel = QualitySettings.GetQualityLevel ();
			// The engine quality is changed, and the additive scene reloaded, only when it differs
			// from the stored level, so repeated UpdateAll calls do not reload.
			if (curLevel != MyGameManager.qualityLevel) {
				QualitySettings.SetQualityLevel (MyGameManager.qualityLevel);
				SceneLoading.instance.LoadAdditiveScene ();
			}
		}

		#endregion

		public void SwitchLang ()
		{
			int langIndex = FindLangWithName (imglang.sprite.name);	
			Debug.Log ("this.imglang.sprite.name++++++++++++++0+" + imglang.sprite.name + "num+++++++++++" + langIndex);
			// Steps to the sprite after the one shown, wrapping with the modulo. With three
			// sprites, index 2 becomes 0, and a name that is not found (−1) also becomes 0.
			langIndex = (langIndex + 1) % langLocaliz.Length;
			Debug.Log ("num++++++++++1===============" + langIndex);
			NewsLocalization.Clear ();
			DinoBase.Clear ();
			Localization.instance.SetLanguage (langLocaliz[langIndex].name, true);
			Debug.Log ("this.langLocaliz[num].name!!!!!!!!!!!!!!!!!!!!" + langLocaliz[langIndex].name);
			SwitchLangUpdate ();
		}

		public void SwitchLangUpdate ()
		{
			// Matches the active language's name against the sprite names; with no match the
			// current sprite stays.
			int langIndex = FindLangWithName (Localization.instance.Lang.ToString ());
			if (langIndex >= 0) {
				imglang.sprite = langLocaliz [langIndex];
			}
		}

		private int FindLangWithName (string langName)
		{
			// Returns the index of the first sprite whose name compares equal to langName under
			// the culture-sensitive CompareTo, or −1 when none does.
			for (int i = 0; i < langLocaliz.Length; i++) {
					
				if (langLocaliz [i].name.CompareTo (langName) == 0) {									
					return i;
				}
			}
			return -1; 
		}

		public void SetDifficult ()
		{
			// Flips between EASY and HARD; any other difficulty becomes EASY.
			if (MyPlayer.instance.difficult.difficult == Difficult.EASY) {
				MyPlayer.instance.difficult.difficult = Difficult.HARD;
			} else {
				MyPlayer.instance.difficult.difficult = Difficult.EASY;
			}
			
			MyAnalytics.SetDifficult (MyPlayer.instance.difficult.difficult);
		}

		public void FollowVK ()
		{
			MyOpenURL.OpenUrlVKontakte ();
		}

		public void FollowFB ()
		{
			MyOpenURL.OpenUrlFacebook ();
		}

		public void FollowYoutube ()
		{
			MyOpenURL.OpenUrlYoutube ();
		}

		public void MoveToBed ()
		{
			// Перемещает игрока на позицию, на которой он заснул				
			SceneIsland.instance.saveManager.SetPlayerOnBedPosition ();
		}

		public void SaveAndExit ()
		{
			MyAppodeal.showInterstitial ("Save_And_Exit");
			MyAnalytics.SaveAndExit ();
			// AfterSave is passed to SaveData rather than called here, so leaving the scene is
			// left to the save manager.
			SceneIsland.instance.saveManager.SaveData (AfterSave);
		}

		void AfterSave ()
		{
			SceneController.instance.panelInteraction.StopGiftTimer ();
			SceneOption.instance.panelOption.Close ();
			MyMusic.instance.Purification ();

			// NextScene is set before the loader scene is loaded, so it holds "Menu" when
			// SceneLoader starts.
			SceneLoader.NextScene = "Menu";
			UnityEngine.SceneManagement.SceneManager.LoadScene ("SceneLoader");
		}
	}
}
