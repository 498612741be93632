/*
 * Passes the current value of highscore to the native plugin's letSubmitGGHighscore, then fires
 * finishEvent when one is set and finishes.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class SubmitGGHighscore : FsmStateAction {

		public FsmEvent finishEvent;

		public FsmInt highscore;

		/// <summary>
		/// Only finishEvent is cleared here, so highscore keeps its binding.
		/// </summary>
		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			ContactNative.letSubmitGGHighscore(highscore.Value);
			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {

		}

	}
}
