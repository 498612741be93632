/*
 * Formats a float count of seconds as a zero-padded minutes:seconds string, either once on entry
 * or on every frame while everyFrame keeps the state running.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory(ActionCategory.Convert)]
	public class FloatToTimeString : FsmStateAction {

		[RequiredField]
		[UIHint(UIHint.Variable)]
		[Tooltip("The Float variable to convert.")]
		public FsmFloat floatVariable;

		[Tooltip("The Result variable in time format.")]
		public FsmString timeString;

		[Tooltip("Repeat every frame while the state is active.")]
		public bool everyFrame;

		[Tooltip("Used with Every Frame. Adds the value over one second to make the operation frame rate independent.")]
		public bool perSecond;

		private int previousTimeInt;

		public override void Reset() {
			floatVariable = null;
			timeString = null;
			// -1 stands for no conversion yet, so the first perSecond check sees a changed value.
			previousTimeInt = -1;
		}

		public override void OnEnter() {
			if (floatVariable.IsNone) {
				Finish();
				return;
			}

			DoConvertString();

			if (!everyFrame) {
				Finish();
			}
		}

		public override void OnUpdate() {
			DoConvertString();
		}

		private void DoConvertString() {
			int timeInt = Mathf.FloorToInt(floatVariable.Value);

			// With perSecond set, the string is rebuilt only when the whole-second count changes.
			if (perSecond && timeInt == previousTimeInt) {
				return;
			}
			previousTimeInt = timeInt;

			// Minutes are not capped at 60. For example, 125.7 floors to 125, which gives 2
			// minutes and 5 seconds, written "02:05", and 3600 gives "60:00".
			int floorMinute = timeInt / 60;
			string floorMinuteStr = floorMinute.ToString();
			if (floorMinute < 10) {
				floorMinuteStr = "0" + floorMinute;
			}

			int floorSeconds = timeInt % 60;
			string floorSecondsStr = floorSeconds.ToString();
			if (floorSeconds < 10) {
				floorSecondsStr = "0" + floorSeconds;
			}

			timeString.Value = string.Format("{0}:{1}", floorMinuteStr, floorSecondsStr);
		}
	}
}
