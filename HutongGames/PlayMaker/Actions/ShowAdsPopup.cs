/*
 * Counts each entry in checkVariable and shows a full-screen popup ad through the native plugin on
 * every countToShow-th entry.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class ShowAdsPopup : FsmStateAction {
		[RequiredField]
		public FsmInt checkVariable;

		[RequiredField]
		public FsmInt countToShow;
	
		public FsmEvent finishEvent;

		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			checkVariable.Value++;
			// With countToShow set to 3 and the counter starting at 0, the ad shows on the 3rd and
			// 6th entries. countToShow must not be 0.
			if (checkVariable.Value % countToShow.Value == 0) {
				ContactNative.showFullPopupAds();
			}

			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {

		}

	}
}
