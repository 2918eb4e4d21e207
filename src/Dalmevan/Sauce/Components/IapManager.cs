/*
 * Drives an in-app purchase shop panel. On start it keeps one persistent instance, reads four
 * product ids from a settings asset loaded from Resources, registers itself as the purchase
 * delegate, and syncs the panel with saved ownership flags. The purchase layer then calls back
 * into it: on successful initialisation it fills the price labels. On a completed purchase it
 * unlocks content through the game manager's shop, saves a PlayerPrefs flag per pack, hides the
 * canvas and resyncs the buttons. ButtonCHeck reads only those flags, so each unlock must write
 * its flag before ButtonCHeck runs.
 */
using UnityEngine;
using Dalmevan.Sauce;
using Dalmevan.Sauce.Components;
using Dalmevan.Sauce.Internal;
using UnityEngine.UI;

using UnityEngine.Purchasing;
namespace Dalmevan.Sauce.Components
{
    public class IapManager : MonoBehaviour, IPurchaseDelegate
    {
        /// <summary>
        /// Static handle set by the first instance to run Start; later instances compare themselves
        /// against it.
        /// </summary>
        public static IapManager _iapManagerInstance;
        private string _skinsPack;
        private string _customPack;
        private string _ballPack;
        private string _premiumPack;

        //Ui
        public Canvas myCanvas;
        public GameObject allReadyBoughtNoads;
        public GameObject buttonNoads;
        public GameObject boughtSkin;
        public GameObject boughtCustom;
        public GameObject boughtBall;
        public GameObject boughtPremium;
        public GameObject buttonSkin;
        public GameObject buttonCustom;
        public GameObject buttonBall;
        public GameObject buttonPremium;

        public Text priceSkin;
        public Text priceCustom;
        public Text priceBall;
        public Text pricePremium;
        public Text priceNoAds;

        private void Start()
        {
            if (_iapManagerInstance == null)
            {
                _iapManagerInstance = this;
            }
            else if (_iapManagerInstance != this)
            {
                Destroy(gameObject);
            }
            DontDestroyOnLoad(this);

            // The settings asset must list at least four products; indexes 0 to 3 map in order to
            // the skins, custom, ball and premium packs, cached here for matching in
            // OnPurchaseComplete.
            DalmevanSettings settings = Resources.Load<DalmevanSettings>("DalmevanSettings");
            _skinsPack = settings.Products[0].ProductId;
            _customPack = settings.Products[1].ProductId;
            _ballPack = settings.Products[2].ProductId;
            _premiumPack = settings.Products[3].ProductId;

            Debug.Log("_skinsPack " + _skinsPack + " _premiumPack "+ _premiumPack);

            // Hooks this object up to receive the initialisation and purchase callbacks below,
            // then syncs the panel from saved flags.
            DalmevanSauce.RegisterPurchaseDelegate(this);
            ButtonCHeck();
        }

        /// <summary>
        /// GetInt returns 0 for a missing key, so a fresh install shows every pack as buyable. The
        /// keys are fixed strings, not the product ids, and this method only turns indicators on
        /// and buttons off, never back.
        /// </summary>
        public void ButtonCHeck()
        {
            if (Dalmevan.Sauce.Internal.IAP.DalmevanPremium.IsPremium())
            {
                buttonNoads.gameObject.SetActive(false);
                allReadyBoughtNoads.SetActive(false);
            }
            if (PlayerPrefs.GetInt("_skinsPack") == 1)
            {
                boughtSkin.SetActive(true);
                buttonSkin.GetComponent<Button>().enabled = false;
            }
            if (PlayerPrefs.GetInt("_customPack") == 1)
            {
                boughtCustom.SetActive(true);
                buttonCustom.GetComponent<Button>().enabled = false;
            }
            if (PlayerPrefs.GetInt("_ballPack") == 1)
            {
                boughtBall.SetActive(true);
                buttonBall.GetComponent<Button>().enabled = false;

            }
            // The premium flag alone is enough to mark all four packs bought and disable their
            // buttons.
            if (PlayerPrefs.GetInt("_premiumPack") == 1)
            {
                boughtPremium.SetActive(true);
                boughtBall.SetActive(true);
                boughtCustom.SetActive(true);
                boughtSkin.SetActive(true);

                buttonPremium.GetComponent<Button>().enabled = false;
                buttonBall.GetComponent<Button>().enabled = false;
                buttonCustom.GetComponent<Button>().enabled = false;
                buttonSkin.GetComponent<Button>().enabled = false;

            }



        }

        /* DELEGATE IMPLEMENTATION */

        

        public void OnInitializeSuccess()
        {
            Debug.Log("Iap was Initialized with success");
            // The no-ads price uses a hard-coded product id rather than one read from the settings
            // asset.
            priceNoAds.text = DalmevanSauce.GetLocalizedProductPrice("com.zaltavel.volleybeans.noads");
            priceSkin.text = DalmevanSauce.GetLocalizedProductPrice(_skinsPack);
            priceCustom.text = DalmevanSauce.GetLocalizedProductPrice(_customPack);
            priceBall.text = DalmevanSauce.GetLocalizedProductPrice(_ballPack);
            pricePremium.text = DalmevanSauce.GetLocalizedProductPrice(_premiumPack);
        }


        public void OnInitializeFailure(InitializationFailureReason reason)
        { 
            Debug.Log("Iap was Initialized with fail");
        }

        /// <summary>
        /// An id matching none of the four cached ids, such as the no-ads product, unlocks nothing
        /// here but still hides the canvas and reruns ButtonCHeck.
        /// </summary>
        public void OnPurchaseComplete(string productId)
        {
           
            if (_skinsPack == productId)
            { BougtSkinsPack(); }
            else if (_customPack == productId)
            { BougtCustomPack(); }
            else if (_ballPack == productId)
            { BougtBallPack(); }
            else if (_premiumPack == productId)
            { BougtPremiumPack(); }

            // Runs after the unlock methods so ButtonCHeck sees the flag just written.
            myCanvas.enabled = false;
            ButtonCHeck();
        }

        public void OnPurchaseFailure(string productId, PurchaseFailureReason reason)
        {
            
        }

        public void BougtSkinsPack()
        {
            GameManager._theGamemanagerInstance._shopManager.UnlockAllSkins();
            PlayerPrefs.SetInt("_skinsPack", 1);
        }
        public void BougtCustomPack()
        {
            GameManager._theGamemanagerInstance._shopManager.UnlockAllCustomSkins();
            PlayerPrefs.SetInt("_customPack", 1);
        }
        public void BougtBallPack()
        {
            GameManager._theGamemanagerInstance._shopManager.UnlockAllBalls();
            PlayerPrefs.SetInt("_ballPack", 1);
        }
        public void BougtPremiumPack()
        {

            //all skin ball custom
            GameManager._theGamemanagerInstance._shopManager.UnlockEverything();
            // Every pack flag is set, not just premium, so a check on any single key finds that
            // pack owned; EnablePremium then sets the premium state that ButtonCHeck tests to hide
            // the no-ads button.
            PlayerPrefs.SetInt("_premiumPack", 1);
            PlayerPrefs.SetInt("_ballPack", 1);
            PlayerPrefs.SetInt("_customPack", 1);
            PlayerPrefs.SetInt("_skinsPack", 1);
            Dalmevan.Sauce.Internal.IAP.DalmevanPremium.EnablePremium();
        }

        public void OpenIapManager()
        {
            // Only the Canvas component is toggled while the GameObject stays active;
            // OnPurchaseComplete disables it again.
            myCanvas.enabled = true;

        }

        public void ShowCanvasPromo()
        {
            GameManager._theGamemanagerInstance.ShowCrossPromoDalmevan();
        }
    }

}
