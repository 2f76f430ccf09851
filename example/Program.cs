// The engine's part: registers the Menu scene, loads it, and runs the commands typed on standard
// input, one frame after each, printing what the game does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// The invariant culture makes float.Parse and number printing use a dot, so "tap 1.5 2"
		// and the printed positions read the same on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.RegisterScene("Menu", MenuScene.Build);
		Application.LoadLevel("Menu");
		// The first frame ends by building the Menu scene requested just above; the second runs
		// Start on that scene's behaviours. The first typed command therefore meets a scene that
		// has already started.
		Engine.Frame();
		Engine.Frame();
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines are skipped and not echoed.
			if (words.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Run(words);
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "show":
				// Only active roots are walked, and Show also skips inactive children, so nothing
				// under the Prefabs holder is printed.
				foreach (var root in Engine.objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList())
					Show(root.transform, "");
				Console.WriteLine($"time {Time.timeScale}x, listener {(AudioListener.pause ? "paused" : "on")}");
				break;
			// A command whose guard fails, such as key with an unknown key name, falls through to
			// default and is tried as an object path.
			case "key" when words.Length == 2 && Enum.TryParse<KeyCode>(words[1], out var key):
				Engine.PressKey(key);
				break;
			case "tap" when words.Length == 3:
				Engine.Tap(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "wait" when words.Length == 2:
				// Seconds become frames of 0.02 s each. The loop runs one frame fewer because the
				// frame after the switch supplies the last one: wait 1 gives 50 frames, 49 here
				// plus one. At a time scale of 0 the frames still pass, but game time does not
				// advance.
				for (var frames = (int)Math.Round(float.Parse(words[1]) / 0.02f); frames > 1; frames--) Engine.Frame();
				break;
			case "touch" when words.Length == 3:
				// The contact happens inside the frame, after Start and before Update. The early
				// return stops the usual extra frame from running.
				Engine.Frame(() =>
				{
					var trigger = GameObject.Find(words[1]);
					var other = GameObject.Find(words[2])?.GetComponent<Collider>();
					if (trigger == null || other == null) Console.WriteLine("no active trigger " + words[1] + " or collider " + words[2]);
					else Engine.Trigger(trigger, other);
				});
				return;
			default:
				// Any other command is read as an object path, a method name and its arguments,
				// and run as input within one frame.
				Engine.Frame(() => Tap(words));
				return;
		}
		Engine.Frame();
	}

	/// <summary>A button tap or animation event: the public method on the first component at the path that has it.</summary>
	static void Tap(string[] words)
	{
		var target = GameObject.Find(words[0]);
		if (target == null || words.Length < 2)
		{
			Console.WriteLine("no active object " + words[0] + (words.Length < 2 ? " or no method" : ""));
			return;
		}
		// Components are tried in their order on the object. The first one with a public instance
		// method of that name, taking exactly as many parameters as there are words left, wins.
		// Enum parameters are parsed by name and the rest converted, so for the words "X M 3" a
		// method taking one int receives 3.
		foreach (var component in target.components)
		{
			var method = component.GetType().GetMethod(words[1], BindingFlags.Instance | BindingFlags.Public);
			if (method == null || method.GetParameters().Length != words.Length - 2) continue;
			var args = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum
				? Enum.Parse(p.ParameterType, words[i + 2])
				: Convert.ChangeType(words[i + 2], p.ParameterType)).ToArray();
			method.Invoke(component, args);
			return;
		}
		Console.WriteLine("no method " + words[1] + " on " + words[0]);
	}

	static void Show(Transform at, string indent)
	{
		var go = at.gameObject;
		var line = indent + go.name;
		// Position and turn are printed only when the x position or the yaw is non-zero, so
		// objects at the origin get a short line.
		if (go.transform.position.x != 0 || go.transform.rotation.eulerAngles.y != 0)
			line += $" at {go.transform.position} turned {go.transform.rotation.eulerAngles.y}";
		foreach (var component in go.components)
			line += component switch
			{
				Text text => $" Text \"{text.text.Replace("\n", "\\n")}\"",
				RawImage image => " RawImage " + image.texture?.name,
				Slider slider => " Slider " + slider.value,
				Animator animator => " Animator(" + string.Join(", ", animator.bools.Select(b => b.Key + "=" + b.Value)) + ")",
				MonoBehaviour behaviour when behaviour.GetType().Namespace == null => " " + Describe(behaviour),
				_ => "",
			};
		Console.WriteLine(line);
		// Inactive children, and with them their whole subtrees, are left out.
		foreach (var child in at.children.Where(c => c.gameObject.activeSelf)) Show(child, indent + "  ");
	}

	/// <summary>A game component with its public number, bool and picture fields.</summary>
	static string Describe(MonoBehaviour behaviour)
	{
		// Only public instance fields whose current value is a bool, int, float or GUIStyle are
		// listed; a null field matches none of these and is left out. A GUIStyle prints as the
		// name of its normal background.
		var fields = behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
			.Select(f => (f.Name, value: f.GetValue(behaviour)))
			.Where(f => f.value is bool || f.value is int || f.value is float || f.value is GUIStyle)
			.Select(f => f.Name + "=" + (f.value is GUIStyle style ? style.normal.background?.name : f.value));
		return behaviour.GetType().Name + (behaviour.enabled ? "" : " (disabled)") + "(" + string.Join(", ", fields) + ")";
	}
}
