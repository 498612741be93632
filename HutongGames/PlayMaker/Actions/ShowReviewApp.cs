/*
 * Counts each entry in checkVariable and asks the native plugin to show the review reminder on
 * every countToShow-th entry.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class ShowReviewApp : FsmStateAction {
		[RequiredField]
		public FsmInt checkVariable;

		[RequiredField]
		public FsmInt countToShow;
	
		public FsmEvent finishEvent;

		public override void Reset() {
			finishEvent = null;
			checkVariable = null;
			countToShow = null;
		}

		public override void OnEnter() {
			checkVariable.Value++;
			// The counter lives in the FSM variable and so persists between entries. With
			// countToShow set to 5, the reminder appears on the 5th and 10th entries. A
			// countToShow of 0 cannot be used here.
			if (checkVariable.Value % countToShow.Value == 0) {
				ContactNative.showRemindReviewAppFromNative();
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
