/*
 * Shows one entry in the pet list. It keeps its slot id and NPCTemplate, loads or clears its icon
 * on demand and shows a status sprite. When clicked, it selects its slot in PanelPet and decides
 * whether the select button or the ad-unlock button is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Pet
{
	public class PanelPetTemplate : MonoBehaviour
	{
		public PanelPet panelPet;
		public Image imgIcon;
		public Image imgStatus;
		public Text txtName;
		public GameObject objSelect;
		public Sprite spNotTame;
		public Sprite spAlive;
		public Sprite spDie;
		public Sprite spCall;	
		public int id;
		public NPCTemplate npc;
		public GameObject selectButton;
		public GameObject WyWatchAds;
        public static bool Isshishou = false;
		public void Set(int id, NPCTemplate npc)
		{
			this.id = id;
			this.npc = npc;
		}
		
		public void LoadImage()
		{
			imgIcon.sprite = npc.GetIcon();
		}
		
		public void HideImage()
		{
			imgIcon.sprite = null;
		}
		
		public void UpdateData()
		{
			txtName.text = npc.GetNameLocalization();
			
			
			// Status is checked in order: not tamed, then dead, then currently called, otherwise
			// alive.
			if(!MyPlayer.instance.petCollection.isTame(npc.name))
				imgStatus.sprite = spNotTame;
			else if(MyPlayer.instance.petCollection.isDie(npc.name))
				imgStatus.sprite = spDie;
			else if(MyPlayer.instance.pet.id == npc.npc_id)
				imgStatus.sprite = spCall;
			else 
				imgStatus.sprite = spAlive;
		}
		
		public void Click()
		{
			panelPet.SelectSlot(id);
            int watchedAds = PlayerPrefs.GetInt("IsWatchPetADs", 0);
            // Only slot 2 stays locked, until PanelPetTame's ad reward sets IsWatchPetADs to 1.
            // Isshishou records whether the locked state is showing.
            if (id == 2)
            {
                if (watchedAds == 0)
                {
                    selectButton.SetActive(false);
                    WyWatchAds.SetActive(true);
                    Isshishou = true;

                }
                else
                {
                    selectButton.SetActive(true);
                    WyWatchAds.SetActive(false);
                    Isshishou = false;

                }
            }
            else
            {
                selectButton.SetActive(true);
                WyWatchAds.SetActive(false);
                Isshishou = false;
            }
        }
		
		public void Select(bool value)
		{
			objSelect.SetActive(value);
		}
		
	}
}
