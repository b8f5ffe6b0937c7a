/*
 * Runs the start menu. Awake finds the banner ads component and subscribes to PurchaseManager's
 * purchase events: a consumable purchase adds 30 coins and saves, and a non-consumable one marks
 * GameSettings as donator. Once Managers reports loaded, every Update calls Init, which hides
 * Loading, shows Exit and switches panels by gyroscope support, sign-in state and rewarded video
 * readiness. StartGame loads a level and requests an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

namespace VR
{
    public class StartMenu : MonoBehaviour
    {
        public GameObject videobutton;
        public GameObject waitbutton;

        public GameObject notwork;
        public GameObject work;
        public GameObject Loading;
        public GameObject Exit;

        public GameObject adsbutton;
        public GameObject connected;
        public GameObject disconnected;

        public ads banner;
        [SerializeField]
        public Text coins;
        public void Awake()
        {
            banner = GameObject.Find("banner").GetComponent<ads>();
            PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
            PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
        }

        private void PurchaseManager_OnPurchaseConsumable(UnityEngine.Purchasing.PurchaseEventArgs args)
        {
            Singletone<InventoryManager>.instance.Coins += 30;
            Singletone<SaveLoadManager>.instance.SaveCharacter();
        }

        private void PurchaseManager_OnPurchaseNonConsumable(UnityEngine.Purchasing.PurchaseEventArgs args)
        {
            Singletone<GameSettings>.instance.donator = true;
        }

        public void Update()
        {
            // Init runs on every frame after loading, so the panels and coin text follow later
            // changes in sign-in, ad readiness and coins.
            if (Singletone<Managers>.instance.loaded)
            {
                Init();
            }
        }

        public void Init()
        {
            Loading.gameObject.SetActive(false);
            Exit.gameObject.SetActive(true);
            // Without a gyroscope only the notwork panel is shown and both connection indicators
            // are hidden, with no check of sign-in or ads.
            if (SystemInfo.supportsGyroscope)
            {
                work.gameObject.SetActive(true);
                notwork.gameObject.SetActive(false);
                if (Singletone<GPGSManager>.instance.auth)
                {
                    connected.SetActive(true);
                    disconnected.SetActive(false);
                }
                else
                {  
                    connected.SetActive(false);
                    disconnected.SetActive(true);
                }

                // videobutton is shown only while the ads singleton reports a loaded rewarded
                // video; waitbutton is shown in its place otherwise.
                if (Singletone<ads>.instance.videoadsloaded)
                {
                    videobutton.gameObject.SetActive(true);
                    waitbutton.gameObject.SetActive(false);
                }
                else
                {
                    videobutton.gameObject.SetActive(false);
                    waitbutton.gameObject.SetActive(true);
                }

                coins.text = Singletone<InventoryManager>.instance.Coins.ToString();

            }
            else
            {
                work.gameObject.SetActive(false);
                notwork.gameObject.SetActive(true);
                connected.SetActive(false);
                disconnected.SetActive(false);
            }
        }

        public void StartGame()
        {
            Singletone<LevelManager>.instance.LoadLvl(2, 0);
            // The interstitial shows itself once loaded, through ads.Ad_OnAdLoaded.
            banner.LoadIntersitialAD();
        }

        public void ExitGame()
        {
            Application.Quit();
        }
    }
}
