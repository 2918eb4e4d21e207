/*
 * Switches the shop between its character and ball views, and between the skin, custom character,
 * hat and glasses sub-panels, by turning scene objects on and off. Opening the character shop
 * swaps the cameras at once but shows the shop canvas only after a 0.4 second coroutine delay. The
 * coroutine also clears the stored shop notification flag. Each Show method for an accessory panel
 * first hides the other accessory panels, so only one of them is visible. HideShop returns to the
 * main canvas and asks the shared shop manager to reload the character and ball.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopMenu : MonoBehaviour
{
    public GameObject ShopCanvas;
    public GameObject MainCanvas;
    public GameObject VideoAds;
    public GameObject CharacterCamera;
    public GameObject BallCamera;

    public GameObject skinPanel;
    public GameObject ballPanel;
    public GameObject customCharacterPanel;
    public GameObject hatPanel;
    public GameObject glassessPanel;

    public GameObject skinButtons;
    public GameObject ballButtons;
    public GameObject customCharacterButtons;
    public GameObject hatButtons;
    public GameObject glassesButtons;

    public GameObject skinTrigger;
    public GameObject ballTrigger;
    public GameObject customCharacterTrigger;
    public GameObject hatTrigger;
    public GameObject glassesTrigger;

    public GameObject nameSelectedSKin;


    public GameObject genderButton;
    public GameObject hatsButton;
    public GameObject glassesButton;

    // Start is called before the first frame update
    void Start()
    {
        GGManager.Log("ShopMenu Start");
    }

    public void ShowShopCharacter()
    {
        CharacterCamera.SetActive(true);
        BallCamera.SetActive(false);
        VideoAds.SetActive(false);
        // The coroutine is started by its string name, so renaming ShowShop breaks this call
        // without a compile error. StopCoroutine("ShowShop") could cancel it during the wait.
        StartCoroutine("ShowShop");
    }

    public void ShowShopBall()
    {
        BallCamera.SetActive(true);
        CharacterCamera.SetActive(false);

        // Show Ball Panels
        skinPanel.SetActive(false);
        skinButtons.SetActive(false);
        skinTrigger.SetActive(false);
        ballPanel.SetActive(true);
        ballButtons.SetActive(true);
        ballTrigger.SetActive(true);

        // The gender, glasses and hat buttons belong to the character view, so they are hidden
        // while the ball view is shown.
        HideCustomCharacterButtons();

        //Hide Others
        HideSkinsPanel();
        HideGlassessPanel();
        HideHatPanel();
        HideCustomCharactersPanel();
    }

    /// <summary>
    /// Re-enables the video ads object that ShowShopCharacter turned off and hands control back to
    /// the main canvas.
    /// </summary>
    public void HideShop()
    {
        BallCamera.SetActive(false);
        CharacterCamera.SetActive(false);
        ShopCanvas.SetActive(false);
        MainCanvas.SetActive(true);
        VideoAds.SetActive(true);

        skinPanel.SetActive(true);
        skinButtons.SetActive(true);
        skinTrigger.SetActive(true);
        ballPanel.SetActive(false);
        ballButtons.SetActive(false);
        ballTrigger.SetActive(false);
        nameSelectedSKin.SetActive(true);


        HideCustomCharacterButtons();

        // Reload character and ball
        GameManager._theGamemanagerInstance._shopManager.LoadCharacter();
        GameManager._theGamemanagerInstance._shopManager.LoadBall();
        HideSkinsPanel();
        HideGlassessPanel();
        HideHatPanel();
        HideCustomCharactersPanel();
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so a time scale of 0 would keep the shop from appearing.
    /// Opening the shop writes 0 under the shopNotification key, which clears the notification each
    /// time.
    /// </summary>
    IEnumerator ShowShop()
    {
        yield return new WaitForSeconds(0.4f);
        GGManager.Log("ShopMenu ShowShop:" + MainCanvas);

        ShopCanvas.SetActive(true);
        MainCanvas.SetActive(false);
        skinPanel.SetActive(true);
        skinButtons.SetActive(true);
        skinTrigger.SetActive(true);
        ballPanel.SetActive(false);
        ballButtons.SetActive(false);
        ballTrigger.SetActive(false);
        nameSelectedSKin.SetActive(true);

        // Stop Shop Notification
        PlayerPrefs.SetInt("shopNotification", 0);
    }

    public void ShowCustomCharacterButtons()
    {
        genderButton.SetActive(true);
        glassesButton.SetActive(true);
        hatsButton.SetActive(true);
        // Button setup goes to the shared shop manager after the three buttons have been made
        // active.
        GameManager._theGamemanagerInstance._shopManager.SetupButtons();
    }
    public void HideCustomCharacterButtons()
    {
        genderButton.SetActive(false);
        glassesButton.SetActive(false);
        hatsButton.SetActive(false);
    }
    /// <summary>
    /// Hides the skin, glasses and hat panels first and leaves the ball panel as it is.
    /// </summary>
    public void ShowCustomCharactersPanel()
    {
        HideSkinsPanel();
        HideGlassessPanel();
        HideHatPanel();

        customCharacterPanel.SetActive(true);
        customCharacterTrigger.SetActive(true);
        customCharacterButtons.SetActive(true);
    }
    public void HideCustomCharactersPanel()
    {
        customCharacterPanel.SetActive(false);
        customCharacterTrigger.SetActive(false);
        customCharacterButtons.SetActive(false);
    }
    public void HideSkinsPanel()
    {
        skinPanel.SetActive(false);
        skinButtons.SetActive(false);
        skinTrigger.SetActive(false);
    }

    public void ShowGlassessPanel()
    {
        HideSkinsPanel();
        HideCustomCharactersPanel();
        HideHatPanel();

        glassessPanel.SetActive(true);
        glassesTrigger.SetActive(true);
        glassesButtons.SetActive(true);

    }
    public void HideGlassessPanel()
    {
        glassessPanel.SetActive(false);
        glassesTrigger.SetActive(false);
        glassesButtons.SetActive(false);
    }
    public void ShowHatPanel()
    {
        HideSkinsPanel();
        HideGlassessPanel();
        HideCustomCharactersPanel();

        hatPanel.SetActive(true);
        hatTrigger.SetActive(true);
        hatButtons.SetActive(true);

    }
    public void HideHatPanel()
    {
        hatPanel.SetActive(false);
        hatTrigger.SetActive(false);
        hatButtons.SetActive(false);
    }

}
