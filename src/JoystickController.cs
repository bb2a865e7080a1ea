/*
 * Switches the on-screen controls between move mode and build mode. Entering build mode stores the
 * item in the character's hand and the one in the left arm slot, unequips them with hide
 * animations and shows the build buttons. Leaving build mode re-equips those stored items and
 * clears them. The isBuild flag and the two stored items are shared by the toggle methods;
 * OnEnable starts in move mode and subscribes the aim listener, which OnDisable removes.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoystickController : MonoBehaviour {
    public BuildScript buildScript;
    public GameObject goAim;
    public GameObject[] BtnMove;
    public GameObject[] BtnBuild;
    public GameObject[] BtnPet;
    public GameObject btn_off_build;

    public bool isBuild;
    private PlayerItemsTemplate rightItem;
    private PlayerItemsTemplate leftItem;

    void OnEnable()
    {
        Events.instance.AddListener<EventUpdateAimCircle>(ShowAimCircleListener);
        SetActionBtn(false);
    }

    void OnDisable()
    {
        Events.instance.RemoveListener<EventUpdateAimCircle>(ShowAimCircleListener);

        // Runs whenever the controller is disabled, asking Unity to free assets that are no longer
        // referenced.
        Resources.UnloadUnusedAssets();
    }

    private void ShowAimCircleListener(EventUpdateAimCircle arg)
    {
        // The aim marker shows in build mode or while a shooting weapon is equipped.
        if (goAim != null)
            goAim.SetActive(isBuild || MyPlayer.instance.items.ShootingWeaponIsEqiped());
    }

    public void SwithActionBtn()
    {
        // An active off-build button means build mode is on, so this branch is leaving it and
        // makes the Player layer visible again; the other branch clears that layer's bit from the
        // main camera's culling mask.
        if (btn_off_build.activeInHierarchy)
        {
            Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Player"));
            Debug.Log("22222222");
        }

        else
        {
            Camera.main.cullingMask &= ~(1 << LayerMask.NameToLayer("Player"));
            Debug.Log("111111111");
        }
        isBuild = !isBuild;
        SetActionBtn();
    }

    public void SetActionBtn(bool value)
    {
        isBuild = value;
        SetActionBtn();
    }

    public void SetBuildOff()
    {
        // Outside build mode nothing runs, so repeated calls don't re-equip items or reset the
        // camera.
        if (!isBuild)
            return;
        isBuild = false;
        SetActionBtn();
    }

    void SetActionBtn()
    {
        if (btn_off_build != null)
            btn_off_build.SetActive(isBuild);
        // Move mode shows the Player layer again, however build mode was left.
        if (!isBuild)
            Camera.main.cullingMask |= (1 << LayerMask.NameToLayer("Player"));

        foreach (var btnObj in BtnMove)
            btnObj.SetActive(!isBuild);

        if (isBuild)
        {
            foreach (var btnObj in BtnPet)
                btnObj.SetActive(false);

            // The items are stored before they are unequipped, so the move-mode branch can put the
            // same items back.
            rightItem = UserControlPerson.instance.m_Character.GetItemTemplate();
            leftItem = MyPlayer.instance.items.GetItemInSlot(EquipedSlot.LeftArm);

            if (rightItem != null)
            {
                MyPlayer.instance.EquipItem(rightItem, false);
                UserControlPerson.instance.m_Character.shootControllerCharacter.HideWeaponEvent();
                UserControlPerson.instance.m_Character.shootControllerCharacter.HideWeaponEnd();
            }
            if (leftItem != null)
            {
                MyPlayer.instance.EquipItem(leftItem, false);
                UserControlPerson.instance.m_Character.shootControllerCharacter.HideWeaponEvent();
                UserControlPerson.instance.m_Character.shootControllerCharacter.HideTorchEnd();
            }
        }
        else
        {
            if (rightItem != null)
            {
                MyPlayer.instance.EquipItem(rightItem, true);
                UserControlPerson.instance.m_Character.shootControllerCharacter.TakeWeaponEvent();
                UserControlPerson.instance.m_Character.shootControllerCharacter.TakeWeaponEnd();
                // Clearing the stored item stops a later switch to move mode from equipping it
                // again.
                rightItem = null;
            }
            if (leftItem != null)
            {
                MyPlayer.instance.EquipItem(leftItem, true);
                UserControlPerson.instance.m_Character.shootControllerCharacter.TakeWeaponEvent();
                UserControlPerson.instance.m_Character.shootControllerCharacter.TakeWeaponEnd();
                leftItem = null;
            }
        }

        foreach (var btnObj in BtnBuild)
            btnObj.SetActive(isBuild);

        // The camera and aim refresh run last, so they see the new isBuild value and equipment.
        UserControlPerson.instance.SetCamera(isBuild);

        WorldEvents.UpdateAimCircle();
    }

    public void AttackButtonClick()
    {
        UserControlPerson.instance.m_Character.AttackButtonClick();
    }

    public void SpeedButtonSwith()
    {
        UserControlPerson.instance.RunClick();
    }

    public void CameraSwith()
    {
        // Toggles the camera by passing the opposite of the current isFirst.
        UserControlPerson.instance.SetCamera(!UserControlPerson.instance.isFirst);
    }

    public void JumpButtonClick() //MonoBehaviourCallback
    {
        UserControlPerson.instance.m_Character.Jump();
    }

    public void DiveRollButtonClick() //MonoBehaviourCallback
    {
        UserControlPerson.instance.m_Character.DiveRoll();
    }

    public void TakeScreenShot()
    {
        SceneOther.instance.panelShare.StartShareScreenShot();
    }

    public void ShowPanelAdmin()
    {
        SceneOther.instance.panelAdmin.Show();
    }
}
