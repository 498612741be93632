/*
 * Calls the native plugin to hide the rectangular banner ad, fires finishEvent when one is set,
 * and finishes within the same OnEnter.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class HideAdsRect : FsmStateAction {

		public FsmEvent finishEvent;

		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			ContactNative.hideRectBannerAdsFromNative();
			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {
		}
	}
}
