/*
 * Asks the native plugin whether a video is cached and stores the answer in resultVariable. It
 * then fires the event that matches the answer and finishes.
 */
using Assets.Plugins.ContactNative;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	public class GetIsCachedVideo : FsmStateAction {

		[RequiredField]
		public FsmBool resultVariable;

		public FsmEvent hadVideoEvent;
		public FsmEvent noHasVideoEvent;

		public override void Reset() {
			resultVariable = null;
			hadVideoEvent = null;
			noHasVideoEvent = null;
		}

		public override void OnEnter() {
			resultVariable.Value = ContactNative.getIsCachedVideo();
			// The two checks test opposite values, so at most one event fires. If the matching
			// event is unset, only the stored bool changes.
			if (hadVideoEvent != null && resultVariable.Value) {
				Fsm.Event(hadVideoEvent);
			}
			if (noHasVideoEvent != null && !resultVariable.Value) {
				Fsm.Event(noHasVideoEvent);
			}
			Finish();
		}

		public override void OnUpdate() {

		}

	}
}
