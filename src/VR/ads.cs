/*
 * Wraps Google Mobile Ads for a rewarded video and an interstitial. Awake loads the first video;
 * the loaded and failed events keep videoadsloaded current for the menu, a close loads the next
 * video, and each reward adds one coin and saves. LoadIntersitialAD builds a new interstitial that
 * shows as soon as it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace VR
{
    public class ads : Singletone<ads>
    {
        //ads
        public bool videoadsloaded = false;
        public bool adsloaded = false;

        [Header("AD")]
        const string startad = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        public InterstitialAd ad;

        [Header("videoAD")]
        const string rewardad = "YOUR_REWARDED_AD_UNIT_ID";
        public RewardBasedVideoAd rewardAD;

        void Awake()
        {
            LoadvideoAD();
            // The reward handler is added once here; LoadvideoAD removes its load and close
            // handlers before adding them, so each stays added once across reloads.
            rewardAD.OnAdRewarded += RewardAD_OnAdRewarded;
        }

        #region VideoAD
        public void LoadvideoAD()
        {
            rewardAD = RewardBasedVideoAd.Instance;
            AdRequest request = new AdRequest.Builder().Build();
            rewardAD.LoadAd(request, rewardad);

            rewardAD.OnAdLoaded -= RewardAD_OnAdLoaded;
            rewardAD.OnAdLoaded += RewardAD_OnAdLoaded;
            rewardAD.OnAdFailedToLoad -= RewardAD_OnAdFailedToLoad;
            rewardAD.OnAdFailedToLoad += RewardAD_OnAdFailedToLoad;

            rewardAD.OnAdClosed -= RewardAD_OnAdClosed;
            rewardAD.OnAdClosed += RewardAD_OnAdClosed;
        }

        private void RewardAD_OnAdClosed(object sender, System.EventArgs e)
        {
            // Reloading on close requests a new video as soon as the last one is dismissed.
            LoadvideoAD();
        }

        private void RewardAD_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
        {
            // Cleared on failure so StartMenu shows the wait button instead of the video button.
            videoadsloaded = false;
        }

        private void RewardAD_OnAdLoaded(object sender, System.EventArgs e)
        {
            videoadsloaded = true;
        }

        private void RewardAD_OnAdRewarded(object sender, Reward e)
        {
            // One coin per reward, saved at once through SaveLoadManager.
            Singletone<InventoryManager>.instance.Coins+=1;
            Singletone<SaveLoadManager>.instance.SaveCharacter();
        }

        public void ShowRewardVideo()
        {
            rewardAD.Show();
        }
        #endregion

        #region AD
        /// <summary>
        /// Each call destroys the previous interstitial and creates a new one; Ad_OnAdLoaded shows it
        /// the moment it loads.
        /// </summary>
        public void LoadIntersitialAD()
        {
            if (ad != null) ad.Destroy();
            ad = new InterstitialAd(startad);
            AdRequest request = new AdRequest.Builder().Build();
            ad.LoadAd(request);
            ad.OnAdLoaded += Ad_OnAdLoaded;
        }

        private void Ad_OnAdLoaded(object sender, System.EventArgs e)
        {
            ad.Show();
        }

        public void ShowIntersitialAD()
        {
            // Needs LoadIntersitialAD to have run first, since ad is only assigned there.
            ad.Show();

        } 
        #endregion
    }
}
