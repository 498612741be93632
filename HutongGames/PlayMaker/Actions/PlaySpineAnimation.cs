/*
 * Queues the named animation on track 0 of the owner's Spine SkeletonAnimation, looping or not as
 * isLoop says, and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {
	/// <summary>
	/// Plays a Spine anim..
	/// </summary>
	[ActionCategory("NormevelActions")]
	[Tooltip("Plays a Spine anim.")]
	public class PlaySpineAnimation : FsmStateAction {
		[RequiredField]
		[Tooltip("The target. A Skeleton Animation component is required")]
		public FsmOwnerDefault gameObject;

		[Tooltip("The name of the state that will be played.")]
		public FsmString stateName;

		/// <summary>
		/// The component is fetched again on every entry, so this field only holds the result of
		/// the latest lookup.
		/// </summary>
		private SkeletonAnimation skeletonAnim;
		public FsmBool isLoop;

		public override void Reset() {
			gameObject = null;
			stateName = null;
			isLoop = null;
		}

		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null) {
				Finish();
				return;
			}

			skeletonAnim = go.GetComponent<SkeletonAnimation>();

			// A missing component or an empty state name queues nothing, but the action still
			// finishes.
			if (skeletonAnim != null && stateName.Value != string.Empty) {
				// AddAnimation adds to the queue after whatever already plays on track 0, with a
				// delay of 1, rather than replacing it.
				skeletonAnim.state.AddAnimation(0, stateName.Value, isLoop.Value, 1);
			}

			Finish();
		}
	}
}
