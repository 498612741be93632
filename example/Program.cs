// The start: plays PlayMaker's part for one action, or calls one ContactNative method, as the
// README shows.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Assets.Plugins.ContactNative;
using HutongGames.PlayMaker;
using UnityEngine;
using VacuumShaders.CurvedWorld;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
try {
	if (args.Length == 0) {
		throw new ArgumentException("usage: <Action> [field=value ...] [frames=N] | ContactNative <method> [argument ...]");
	}
	if (args[0] == "ContactNative") {
		object result = Host.Call(args[1..]);
		if (result != null) {
			Console.WriteLine("returned: " + result);
		}
	} else {
		Host host = new Host();
		host.Print(host.Start(args));
	}
	return 0;
} catch (Exception e) {
	Console.Error.WriteLine(e.GetBaseException().Message);
	return 1;
}

/// <summary>
/// The host's part: an owner GameObject with the components the actions look for, and an Fsm on it.
/// </summary>
public class Host {
	public readonly GameObject Owner = new GameObject { name = "owner" };

	public Host() {
		Owner.AddComponent<SkinnedMeshRenderer>();
		Owner.AddComponent<SkeletonAnimation>();
		Owner.AddComponent<CurvedWorld_Controller>();
	}

	/// <summary>
	/// Creates the action and resets it, then gives each PlayMaker field still null a new empty
	/// one, as PlayMaker's editor does; events stay unset.
	/// </summary>
	public FsmStateAction Create(string name) {
		Type type = typeof(HutongGames.PlayMaker.Actions.ChangeMaterial).Assembly.GetType("HutongGames.PlayMaker.Actions." + name);
		if (type == null || !type.IsSubclassOf(typeof(FsmStateAction))) {
			throw new ArgumentException("no action named " + name);
		}
		FsmStateAction action = (FsmStateAction)Activator.CreateInstance(type);
		action.Fsm = new Fsm(Owner);
		action.Reset();
		foreach (FieldInfo field in Fields(action)) {
			if (field.GetValue(action) == null && field.FieldType != typeof(FsmEvent) && !field.FieldType.IsArray) {
				field.SetValue(action, Activator.CreateInstance(field.FieldType));
			}
		}
		return action;
	}

	public T Create<T>() where T : FsmStateAction {
		return (T)Create(typeof(T).Name);
	}

	/// <summary>
	/// Takes "Action [field=value ...] [frames=N]": sets the fields, storing a name that is no
	/// field as a PlayerPrefs int, then runs the action.
	/// </summary>
	public FsmStateAction Start(params string[] args) {
		FsmStateAction action = Create(args[0]);
		int frames = 1;
		foreach (string arg in args[1..]) {
			string[] pair = arg.Split('=', 2);
			FieldInfo field = action.GetType().GetField(pair[0]);
			try {
				if (pair[0] == "frames") {
					frames = int.Parse(pair[1]);
				} else if (field != null) {
					field.SetValue(action, Parse(field.FieldType, pair[1]));
				} else {
					PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				throw new ArgumentException(arg + ": expected field=value with a value of the field's type");
			}
		}
		Run(action, frames);
		return action;
	}

	/// <summary>
	/// OnEnter, then OnUpdate once a frame while the action has not finished.
	/// </summary>
	public static void Run(FsmStateAction action, int frames) {
		action.OnEnter();
		for (int frame = 0; frame < frames && !action.Finished; frame++) {
			action.OnUpdate();
		}
	}

	/// <summary>
	/// Calls the public static ContactNative method named first with the arguments that follow.
	/// </summary>
	public static object Call(params string[] args) {
		MethodInfo method = args.Length == 0 ? null : typeof(ContactNative).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static);
		if (method == null) {
			throw new ArgumentException("no ContactNative method named " + args.FirstOrDefault());
		}
		ParameterInfo[] parameters = method.GetParameters();
		if (parameters.Length != args.Length - 1) {
			throw new ArgumentException(method.Name + " takes " + parameters.Length + " arguments");
		}
		return method.Invoke(null, parameters.Select((p, i) => p.ParameterType == typeof(int) ? int.Parse(args[i + 1]) : (object)args[i + 1]).ToArray());
	}

	public void Print(FsmStateAction action) {
		foreach (FieldInfo field in Fields(action)) {
			if (field.GetValue(action) is Array items) {
				for (int i = 0; i < items.Length; i++) {
					Console.WriteLine($"{field.Name}[{i}] = {Show(items.GetValue(i))}");
				}
			} else {
				Console.WriteLine($"{field.Name} = {Show(field.GetValue(action))}");
			}
		}
		foreach (FsmEvent sent in action.Fsm.SentEvents) {
			Console.WriteLine("event: " + sent.Name);
		}
		Console.WriteLine("finished: " + action.Finished);
		Console.WriteLine("renderer material: " + Show(Owner.GetComponent<SkinnedMeshRenderer>().material));
		foreach ((int track, var entries) in Owner.GetComponent<SkeletonAnimation>().state.Tracks) {
			entries.ForEach(entry => Console.WriteLine($"queued on track {track}: {entry}"));
		}
		CurvedWorld_Controller bend = Owner.GetComponent<CurvedWorld_Controller>();
		Console.WriteLine($"bend: X {bend._V_CW_Bend_X}, Y {bend._V_CW_Bend_Y}");
	}

	private static FieldInfo[] Fields(FsmStateAction action) {
		return action.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
	}

	/// <summary>
	/// A field's value from its text: arrays from comma-separated items, a material and an event
	/// by name.
	/// </summary>
	private static object Parse(Type type, string text) {
		if (type.IsArray) {
			string[] items = text.Split(',');
			Array array = Array.CreateInstance(type.GetElementType(), items.Length);
			for (int i = 0; i < items.Length; i++) {
				array.SetValue(Parse(type.GetElementType(), items[i]), i);
			}
			return array;
		}
		if (type == typeof(bool)) return bool.Parse(text);
		if (type == typeof(FsmBool)) return new FsmBool { Value = bool.Parse(text) };
		if (type == typeof(FsmInt)) return new FsmInt { Value = int.Parse(text, CultureInfo.InvariantCulture) };
		if (type == typeof(FsmFloat)) return new FsmFloat { Value = float.Parse(text, CultureInfo.InvariantCulture) };
		if (type == typeof(FsmString)) return new FsmString { Value = text };
		if (type == typeof(FsmMaterial)) return new FsmMaterial { Value = new Material { name = text } };
		if (type == typeof(FsmEvent)) return new FsmEvent(text);
		throw new FormatException();
	}

	private static string Show(object value) {
		return value switch {
			FsmInt v => v.Value.ToString(),
			FsmFloat v => v.Value.ToString(CultureInfo.InvariantCulture),
			FsmBool v => v.Value.ToString(),
			FsmString v => v.Value == null ? "null" : "\"" + v.Value + "\"",
			FsmMaterial v => Show(v.Value),
			FsmEvent v => v.Name,
			FsmOwnerDefault => "owner",
			Material v => v.name,
			null => "none",
			_ => value.ToString(),
		};
	}
}
