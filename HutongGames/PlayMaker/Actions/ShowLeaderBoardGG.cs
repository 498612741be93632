/*
 * Calls the native plugin's letShowLeaderboardGG, fires finishEvent when one is set, and finishes
 * within the same OnEnter.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class ShowLeaderBoardGG : FsmStateAction {

		public FsmEvent finishEvent;

		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			ContactNative.letShowLeaderboardGG();
			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {

		}

	}
}
