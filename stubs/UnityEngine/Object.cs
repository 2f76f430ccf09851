// Stand-in for the Unity engine's scene objects (no renderer, physics or animation): objects,
// components and the messages Unity sends them, driven by Engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original) => Engine.Clone(original, original.transform.position, original.transform.rotation);
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		/// <summary>
		/// Only a GameObject reaches Engine.Destroy here, so destroying a component passes null;
		/// Unity removes the component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj as GameObject, t);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var component in components)
				if (component is T found) return found;
			return null;
		}

		public static GameObject Find(string name) => Engine.Find(name);

		/// <summary>
		/// A tag with no matching active object gives null here, including a tag that is not
		/// defined, which Unity answers with an exception.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (var go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject != null) Engine.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }

		/// <summary>
		/// worldPositionStays is ignored and position is never changed; Unity, given false, keeps
		/// the local position and so moves the object in world space.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			Engine.Refresh(gameObject);
		}
	}
}
