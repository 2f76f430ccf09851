// Stand-in for the Unity player loop: the engine's side that a host drives. It keeps the loaded
// scene, wakes objects, runs frames (Start, Update, OnGUI, Invoke, coroutines, Destroy, scene
// loads) and hands the game key presses, taps and trigger contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		internal static Vector3? tap;
		static Vector3? tapPressed;
		static string sceneToLoad;
		static int building;
		internal static double now;
		public static bool quitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
		public static void PressKey(KeyCode key) => keysPressed.Add(key);
		public static void Tap(float x, float y) => tapPressed = new Vector3(x, y, 0);

		/// <summary>A physics contact: every OnTriggerEnter on the trigger's object gets the other's collider.</summary>
		public static void Trigger(GameObject trigger, Collider other)
		{
			// Only the trigger's own object receives OnTriggerEnter here; Unity also sends the
			// message to the other collider's object.
			foreach (var component in trigger.components.ToArray())
				if (component is MonoBehaviour behaviour && behaviour.live) Send(behaviour, "OnTriggerEnter", other);
		}

		/// <summary>One frame of 0.02 s of game time; input, if given, arrives after Start, as Unity's event system does.</summary>
		public static void Frame(Action input = null)
		{
			// Each frame here advances a fixed 0.02 s, scaled by the time scale. In Unity,
			// deltaTime follows the real time each frame took.
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			tap = tapPressed;
			tapPressed = null;
			foreach (var behaviour in LiveBehaviours())
			{
				if (behaviour.started || !behaviour.live) continue;
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			if (input != null) Guard(input);
			foreach (var message in new[] { "Update", "OnGUI" })
				foreach (var behaviour in LiveBehaviours())
				{
					if (!behaviour.started || !behaviour.live) continue;
					GUI.matrix = Matrix4x4.identity;
					Send(behaviour, message);
				}
			foreach (var call in invokes.FindAll(i => i.due <= now + 1e-6))
			{
				invokes.Remove(call);
				if (!call.target.destroyed) Send(call.target, call.method);
			}
			foreach (var routine in coroutines.FindAll(c => c.due <= now + 1e-6))
			{
				coroutines.Remove(routine);
				if (!routine.owner.destroyed) Step(routine.owner, routine.routine);
			}
			foreach (var destroy in destroys.FindAll(d => d.due <= now + 1e-6))
			{
				destroys.Remove(destroy);
				DestroyNow(destroy.target);
			}
			if (sceneToLoad != null) Load();
		}

		internal static void RequestLoad(string name) => sceneToLoad = name;
		internal static string SceneName(int index) => scenes[index].name;

		static void Load()
		{
			var index = scenes.FindIndex(s => s.name == sceneToLoad);
			sceneToLoad = null;
			foreach (var go in objects.ToArray()) Remove(go);
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			building++;
			scenes[index].build();
			building--;
			Application.loadedLevel = index;
			// Unity wakes a scene once it is whole.
			foreach (var go in objects.FindAll(o => o.transform.parent == null)) Refresh(go);
		}

		/// <summary>Runs Awake, OnEnable and OnDisable where an object's or component's activity changed.</summary>
		internal static void Refresh(GameObject root)
		{
			if (building > 0) return;
			foreach (var go in Subtree(root))
				foreach (var component in go.components.ToArray())
				{
					if (!(component is MonoBehaviour behaviour) || behaviour.destroyed) continue;
					if (go.activeInHierarchy && !behaviour.awoken)
					{
						behaviour.awoken = true;
						Send(behaviour, "Awake");
					}
					var wanted = go.activeInHierarchy && behaviour.isEnabled;
					if (wanted && !behaviour.live)
					{
						behaviour.live = true;
						Send(behaviour, "OnEnable");
					}
					else if (!wanted && behaviour.live)
					{
						behaviour.live = false;
						Send(behaviour, "OnDisable");
					}
				}
		}

		internal static List<GameObject> Subtree(GameObject root)
		{
			var list = new List<GameObject> { root };
			for (var i = 0; i < list.Count; i++)
				foreach (var child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in objects)
				foreach (var component in go.components)
					if (component is MonoBehaviour behaviour && behaviour.live) list.Add(behaviour);
			return list;
		}

		/// <summary>Calls a message by name, private or public; like Unity, logs what it throws and goes on.</summary>
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) Guard(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : args));
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.Log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
			}
		}

		/// <summary>Finds an active object by name; "A/B" is a B whose parent is named A.</summary>
		internal static GameObject Find(string path)
		{
			var names = path.Split('/');
			foreach (var go in objects)
			{
				if (!go.activeInHierarchy) continue;
				var at = go.transform;
				var i = names.Length - 1;
				while (i >= 0 && at != null && at.name == names[i])
				{
					at = at.parent;
					i--;
				}
				if (i < 0) return go;
			}
			return null;
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, now + delay));

		/// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0.02f * Time.timeScale)));
		}

		internal static void Destroy(GameObject target, float delay)
		{
			if (!ReferenceEquals(target, null)) destroys.Add((target, now + delay));
		}

		static void DestroyNow(GameObject target)
		{
			if (target.destroyed) return;
			target.transform.parent?.children.Remove(target.transform);
			foreach (var go in Subtree(target))
			{
				foreach (var component in go.components)
					if (component is MonoBehaviour behaviour && behaviour.live)
					{
						behaviour.live = false;
						Send(behaviour, "OnDisable");
					}
				Remove(go);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (var component in go.components) component.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>
		/// Instantiate: copies the object with its children and components. Public fields are copied; a
		/// reference into the original points at its counterpart in the copy, and serializable class
		/// values are copied, not shared.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			building++;
			var copy = CopyTree(original, null, map);
			building--;
			copy.name = original.name + "(Clone)";
			// The copy's root is always set active here, whereas Unity's Instantiate keeps the
			// original's own active flag.
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component source && !(source is Transform))
				{
					// Only public fields are copied here; Unity's Instantiate also copies private
					// fields marked with SerializeField.
					for (var type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
						foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
							field.SetValue(pair.Value, CopyValue(field.GetValue(source), map));
					if (source is Behaviour behaviour) ((Behaviour)pair.Value).isEnabled = behaviour.isEnabled;
				}
			Refresh(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.SetParent(parent);
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (var component in original.components)
			{
				var clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (var child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType) return value;
			if (value is Object unityObject) return map.TryGetValue(unityObject, out var counterpart) ? counterpart : value;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (var i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			if (!value.GetType().IsDefined(typeof(SerializableAttribute), false)) return value;
			var result = Activator.CreateInstance(value.GetType());
			foreach (var field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				field.SetValue(result, CopyValue(field.GetValue(value), map));
			return result;
		}
	}
}
