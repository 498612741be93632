/*
 * Checks that each native-facing action and ContactNative method leaves the expected call text in
 * the bridge's record of its last call. Actions run through Host.Start or Host.Create, and static
 * ContactNative methods through Host.Call. A finish event or a result event must be sent exactly
 * once.
 */
using System;
using System.Runtime.InteropServices;
using Assets.Plugins.ContactNative;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using Xunit;

/// <summary>
/// Jobs 6 to 18: the calls that reach the native bridge. The stand-in's last call and the
/// environment belong to the whole process, so these tests stay in one class and run one by one.
/// </summary>
public class NativeTests {
	[DllImport("mygamebridge")]
	private static extern IntPtr mygamebridge_last_call();

	/// <summary>
	/// setenv from the C library changes this process's environment, with overwrite set to 1.
	/// </summary>
	[DllImport("libc.so.6")]
	private static extern int setenv(string name, string value, int overwrite);

	private static string LastCall => Marshal.PtrToStringUTF8(mygamebridge_last_call());

	[Theory]
	[InlineData("showRectBannerAds()", "ShowAdsRect")]
	[InlineData("hideRectBannerAds()", "HideAdsRect")]
	[InlineData("showInterstitialAd()", "ShowAdsPopup", "countToShow=1")]
	[InlineData("watchVideoAds()", "LetWatchVideoAds")]
	[InlineData("showRemindReviewApp()", "ShowReviewApp", "countToShow=1")]
	[InlineData("inviteFriend()", "ShowInviteFBDialog")]
	[InlineData("showLeaderboardGG()", "ShowLeaderBoardGG")]
	[InlineData("submitGGHighscore(1234)", "SubmitGGHighscore", "highscore=1234")]
	[InlineData("analyticsSendEvent(level, won, hard, 7)", "SendGoogleAnalyticEvent", "categoryStr=level", "actionStr=won", "labelStr=hard", "score=7")]
	public void ActionMakesItsNativeCallThenFiresFinishEventAndFinishes(string nativeCall, params string[] args) {
		// The collection expression appends finishEvent=done to the action name and its fields,
		// and Host.Start parses it into an FsmEvent by name.
		FsmStateAction action = new Host().Start([.. args, "finishEvent=done"]);
		Assert.Equal(nativeCall, LastCall);
		Assert.Equal("done", Assert.Single(action.Fsm.SentEvents).Name);
		Assert.True(action.Finished);
	}

	[Theory]
	[InlineData("ImReady", "gameReady()")]
	[InlineData("showSmallAdsFromNative", "showSmallBannerAds()")]
	[InlineData("hideSmallAdsFromNative", "hideSmallBannerAds()")]
	[InlineData("letShareFBScore", "shareFBScore()")]
	public void ContactNativeMakesItsNativeCall(string method, string nativeCall) {
		Host.Call(method);
		Assert.Equal(nativeCall, LastCall);
	}

	[Theory]
	[InlineData("ShowAdsPopup", "showInterstitialAd()")]
	[InlineData("ShowReviewApp", "showRemindReviewApp()")]
	public void CountedActionCallsNativeOnlyOnEachCountToShowThEntry(string name, string nativeCall) {
		// Create instead of Start, so OnEnter can be called by hand. dynamic reaches fields that
		// FsmStateAction does not declare.
		FsmStateAction action = new Host().Create(name);
		((dynamic)action).countToShow.Value = 3;
		for (int entry = 1; entry <= 6; entry++) {
			// ImReady resets the record to "gameReady()", so an entry that skips the native call
			// leaves that text. With countToShow 3, only entries 3 and 6 make the call.
			ContactNative.ImReady();
			action.OnEnter();
			Assert.Equal(entry % 3 == 0 ? nativeCall : "gameReady()", LastCall);
		}
		// checkVariable counts all six entries, not just the shown ones.
		Assert.Equal(6, ((dynamic)action).checkVariable.Value);
	}

	[Theory]
	[InlineData(true, "HAD")]
	[InlineData(false, "NONE")]
	public void GetIsCachedVideoStoresTheAnswerAndFiresOnlyItsEvent(bool cached, string firedEvent) {
		// The variable is set before the action runs, and the test expects the cached answer to
		// follow it.
		setenv("MYGAMEBRIDGE_CACHED_VIDEO", cached ? "1" : "0", 1);
		GetIsCachedVideo action = (GetIsCachedVideo)new Host().Start("GetIsCachedVideo", "hadVideoEvent=HAD", "noHasVideoEvent=NONE");
		Assert.Equal("isCachedVideo()", LastCall);
		Assert.Equal(cached, action.resultVariable.Value);
		Assert.Equal(firedEvent, Assert.Single(action.Fsm.SentEvents).Name);
		Assert.True(action.Finished);
	}

	[Fact]
	public void SendGoogleAnalyticEventPassesNullStringsAsNull() {
		SendGoogleAnalyticEvent action = new Host().Create<SendGoogleAnalyticEvent>();
		action.categoryStr.Value = "level";
		action.actionStr.Value = null;
		action.labelStr.Value = null;
		Host.Run(action, 1);
		// Null strings are expected to appear as "(null)" in the recorded call. score was left
		// unset, and the call is expected to carry 0.
		Assert.Equal("analyticsSendEvent(level, (null), (null), 0)", LastCall);
	}
}
