/*
 * Replaces the material on the owner's SkinnedMeshRenderer with a fresh copy of the entry picked
 * by the saved active-avatar number, then fires sendEvent or finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions {

	[ActionCategory("NormevelActions")]
	[Tooltip("Sends an Event when a Key is pressed.")]
	public class ChangeMaterial : FsmStateAction {

		public FsmMaterial[] avatarMaterials;

		[RequiredField]
		[Tooltip("Dragon obj mesh.")]
		public FsmOwnerDefault gameObject;

		public FsmEvent sendEvent;

		public override void Reset() {
			sendEvent = null;
			gameObject = null;
			avatarMaterials = new FsmMaterial[3];
		}

		public override void OnEnter() {
			GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null || avatarMaterials.Length <= 0) {
				return;
			}

			int activeId = PlayerPrefs.GetInt("PlayerPrefActiveAvatar", 1);
			SkinnedMeshRenderer meshRenderer = go.GetComponent<SkinnedMeshRenderer>();
			// The saved id counts from 1, so a stored 2 picks avatarMaterials[1], and an unset key
			// falls back to the first slot. Ids must stay between 1 and the array length.
			meshRenderer.material = UnityEngine.Object.Instantiate(avatarMaterials[activeId - 1].Value) as Material;

			if (sendEvent != null) {
				Fsm.Event(sendEvent);
			} else {
				Finish(); // Without the SendEvent, this action acts just like it's instant - Finish right away.
			}
		}

	}
}
