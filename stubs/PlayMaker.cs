// Stand-in for PlayMaker, the host that runs the actions in the game's state machines: the
// attributes the actions carry, the variable types they read and write, and the Fsm and
// FsmStateAction that they run in. The example plays the host's part that drives them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker {
	public enum ActionCategory { Convert }

	public enum UIHint { Variable }

	public class ActionCategoryAttribute : Attribute {
		public ActionCategoryAttribute(string category) { }
		public ActionCategoryAttribute(ActionCategory category) { }
	}

	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string text) { }
	}

	public class RequiredFieldAttribute : Attribute {
	}

	public class UIHintAttribute : Attribute {
		public UIHintAttribute(UIHint hint) { }
	}

	public class CompoundArrayAttribute : Attribute {
		public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName) { }
	}

	public class TitleAttribute : Attribute {
		public TitleAttribute(string text) { }
	}

	public class FsmEvent {
		public readonly string Name;

		public FsmEvent(string name) {
			Name = name;
		}
	}

	public class FsmInt {
		public int Value;

		public static implicit operator FsmInt(int value) {
			return new FsmInt { Value = value };
		}
	}

	public class FsmBool {
		public bool Value;

		public static implicit operator FsmBool(bool value) {
			return new FsmBool { Value = value };
		}
	}

	public class FsmFloat {
		public float Value;
		public bool IsNone;
	}

	public class FsmString {
		public string Value = string.Empty;
	}

	public class FsmMaterial {
		public Material Value;
	}

	/// <summary>
	/// Its own GameObject when one is given, else the Fsm's owner.
	/// </summary>
	public class FsmOwnerDefault {
		public GameObject GameObject;
	}

	public class Fsm {
		public readonly GameObject Owner;
		public readonly List<FsmEvent> SentEvents = new List<FsmEvent>();

		public Fsm(GameObject owner) {
			Owner = owner;
		}

		public void Event(FsmEvent fsmEvent) {
			SentEvents.Add(fsmEvent);
		}

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault) {
			return ownerDefault == null ? null : ownerDefault.GameObject ?? Owner;
		}
	}

	public abstract class FsmStateAction {
		public Fsm Fsm { get; set; }
		public bool Finished { get; private set; }

		public void Finish() {
			Finished = true;
		}

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
	}
}
