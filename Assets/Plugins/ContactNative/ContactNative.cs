/*
 * Lets game code reach a native library named mygamebridge for ads, review prompts, friend
 * invites, score sharing, leaderboards and analytics through static methods. Each public method
 * writes a label to the Unity log and then calls its matching private extern. No state is kept
 * here and no call order is enforced. Only getIsCachedVideo hands a value back to the caller.
 */
namespace Assets.Plugins.ContactNative
{
    using UnityEngine;
    using System.Runtime.InteropServices;

    public class ContactNative
    {
        /// <summary>
        /// Externs are resolved by library name on first call. If mygamebridge is absent on the
        /// running platform, that call throws DllNotFoundException, and none of the wrappers catch
        /// it.
        /// </summary>
        [DllImport("mygamebridge")]
        static extern void showRectBannerAds();

        [DllImport("mygamebridge")]
        static extern void hideRectBannerAds();

        [DllImport("mygamebridge")]
        static extern void showInterstitialAd();

        [DllImport("mygamebridge")]
        static extern void showSmallBannerAds();

        [DllImport("mygamebridge")]
        static extern void hideSmallBannerAds();

        [DllImport("mygamebridge")]
        static extern void showRemindReviewApp();

        [DllImport("mygamebridge")]
        static extern void gameReady();

        [DllImport("mygamebridge")]
        static extern void watchVideoAds();

        /// <summary>
        /// The bool uses default marshalling as a 4-byte integer where nonzero means true, so the
        /// native function must return an int-sized value.
        /// </summary>
        [DllImport("mygamebridge")]
        static extern bool isCachedVideo();

        [DllImport("mygamebridge")]
        static extern void inviteFriend();

        [DllImport("mygamebridge")]
        static extern void shareFBScore();

        [DllImport("mygamebridge")]
        static extern void showLeaderboardGG();

        [DllImport("mygamebridge")]
        static extern void submitGGHighscore(int score);

        /// <summary>
        /// Only this import states Cdecl; the others use the default convention. Strings are
        /// marshalled as ANSI by default, so non-ASCII text may not arrive intact.
        /// </summary>
        [DllImport("mygamebridge", CallingConvention = CallingConvention.Cdecl)]
        static extern void analyticsSendEvent(
          string category_str,
          string action_str,
          string label_str,
          int score);

        public static void ImReady()
        {
            // Logging comes before the native call, so the message still appears when the call
            // throws.
            UnityEngine.Debug.Log("gameReady");
            ContactNative.gameReady();
        }

        public static void showRectBannerAdsFromNative()
        {
            UnityEngine.Debug.Log("showRectBannerAdsFromNative");
            ContactNative.showRectBannerAds();
        }

        public static void hideRectBannerAdsFromNative()
        {
            UnityEngine.Debug.Log("hideRectBannerAdsFromNative");
            ContactNative.hideRectBannerAds();
        }

        public static void showSmallAdsFromNative()
        {
            UnityEngine.Debug.Log("showSmallAdsFromNative");
            ContactNative.showSmallBannerAds();
        }

        public static void hideSmallAdsFromNative()
        {
            UnityEngine.Debug.Log("hideSmallAdsFromNative");
            ContactNative.hideSmallBannerAds();
        }

        public static void showFullPopupAds()
        {
            UnityEngine.Debug.Log("showFullPopupAds");
            ContactNative.showInterstitialAd();
        }

        public static void showRemindReviewAppFromNative()
        {
            UnityEngine.Debug.Log("showRemindReviewAppFromNative");
            ContactNative.showRemindReviewApp();
        }

        public static void letWatchVideoAds()
        {
            UnityEngine.Debug.Log("letWatchVideoAds");
            ContactNative.watchVideoAds();
        }

        public static bool getIsCachedVideo()
        {
            UnityEngine.Debug.Log("getIsCachedVideo");
            // The native answer is passed straight through and never stored, so each call asks the
            // plugin again.
            return ContactNative.isCachedVideo();
        }

        public static void letInviteFriend()
        {
            UnityEngine.Debug.Log("letInviteFriend");
            ContactNative.inviteFriend();
        }

        public static void letShareFBScore()
        {
            UnityEngine.Debug.Log("letShareFBScore");
            ContactNative.shareFBScore();
        }

        public static void letShowLeaderboardGG()
        {
            UnityEngine.Debug.Log("letShowLeaderboardGG");
            ContactNative.showLeaderboardGG();
        }

        public static void letSubmitGGHighscore(int score)
        {
            UnityEngine.Debug.Log("submitGGHighscore");
            ContactNative.submitGGHighscore(score);
        }

        public static void doAnalyticsSendEvent(
          string category_str,
          string action_str,
          string label_str,
          int score)
        {
            UnityEngine.Debug.Log("doAnalyticsSendEvent");
            // Arguments are forwarded unchanged, so a null string reaches native code as a null
            // pointer.
            ContactNative.analyticsSendEvent(category_str, action_str, label_str, score);
        }
    }
}
