// Stand-in for the rest of the Unity engine API the game calls: time, screen, input, audio,
// animator parameters, the application, the immediate-mode GUI and the value types. Art and sound
// assets are blank placeholders that carry a name only; nothing is rendered or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// In this stub the size is fixed at 960 by 640, whereas Unity reports the real screen
		/// size.
		/// </summary>
		public static int width => 960;
		public static int height => 640;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>
	/// Only Escape exists in this stub; Unity's KeyCode has a value for every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneName(index));

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Engine.quitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		/// <summary>
		/// Both methods do nothing in this stub; Unity shows the device's busy indicator.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) => this.name = name;
	}

	public class RuntimeAnimatorController : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// PlayOneShot does nothing here, whereas Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Collider : Component { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	/// <summary>Kept as its Euler angles: nothing here rotates.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	/// <summary>Only translation and scale: all the GUI uses.</summary>
	public struct Matrix4x4
	{
		Vector3 translation, scale;
		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };
		internal Vector3 InversePoint(Vector3 p) => new Vector3((p.x - translation.x) / scale.x, (p.y - translation.y) / scale.y, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;

		/// <summary>
		/// DrawTexture draws nothing here, unlike Unity.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }

		/// <summary>True when this frame's tap, mapped back through the GUI matrix, falls in the rect; the tap is used up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Engine.tap == null || !position.Contains(matrix.InversePoint(Engine.tap.Value))) return false;
			Engine.tap = null;
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class HideInInspector : Attribute { }
}
