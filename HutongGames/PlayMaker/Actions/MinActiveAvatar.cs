namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	[Tooltip("Selects a Random Game Object from an array of Game Objects.")]
	public class MinActiveAvatar : FsmStateAction {
		[RequiredField]
		[CompoundArray("Active and Price", "avatarActives", "weights")]
		public FsmBool[] avatarActives;

		[RequiredField]
		public FsmInt[] weights;

		[RequiredField]
		public FsmInt intStore;

		[RequiredField]
		public FsmInt defaultInt;

		public override void Reset() {
			avatarActives = new FsmBool[] { false, false, false};
			weights = new FsmInt[] { 0, 0, 0 };
			intStore = null;
		}

		public override void OnEnter() {
			DoSelectMinInactiveWeight();
			Finish();
		}


		/// <summary>
		/// Stores in intStore the lowest price among avatars whose active flag is false, or
		/// defaultInt when none is lower. avatarActives must be at least as long as weights.
		/// </summary>
		private void DoSelectMinInactiveWeight() {
			if (weights.Length == 0)
				return;

			int minWeight = defaultInt.Value;
			for (int i = 0; i < weights.Length; ++i)
			{
				// Example: weights {100, 50, 200}, actives {true, false, false} and default 999
				// give 50.
				if (weights[i].Value < minWeight && avatarActives[i].Value == false ){
					minWeight = weights[i].Value;
				}
			}
			intStore.Value = minWeight;
		}

	}
}
