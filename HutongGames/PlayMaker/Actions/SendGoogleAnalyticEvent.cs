/*
 * Sends a category, action, label and integer score to the native plugin's analytics call, then
 * fires finishEvent when one is set and finishes.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class SendGoogleAnalyticEvent : FsmStateAction {

		public FsmEvent finishEvent;

		[RequiredField]
		public FsmString categoryStr;

		[RequiredField]
		public FsmString actionStr;

		[RequiredField]
		public FsmString labelStr;

		[RequiredField]
		public FsmInt score;
			
		/// <summary>
		/// Only finishEvent is cleared here. The four required fields keep their values.
		/// </summary>
		public override void Reset() {
			finishEvent = null;
		}

		public override void OnEnter() {
			ContactNative.doAnalyticsSendEvent(categoryStr.Value, actionStr.Value, labelStr.Value, score.Value);
			if (finishEvent != null) {
				Fsm.Event(finishEvent);
			}
			Finish();
		}

		public override void OnUpdate() {
		}

	}
}
