/*
 * Calls the native plugin to show the rectangular banner ad, fires finishEvent when one is set,
 * and finishes within the same OnEnter.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class ShowAdsRect : FsmStateAction {

		public FsmEvent finishEvent;

		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			ContactNative.showRectBannerAdsFromNative();
			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {

		}

	}
}
