// Stand-in for the Unity engine: the immediate-mode GUI, assets, sound, animation, navigation,
// cameras and renderers. Each frame has a click pass (when the host clicked) and a repaint pass
// whose drawing is kept for the host to print.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class GUIStyle
	{
		public string name = "";
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public sealed class Event
	{
		internal bool repaint;
		// From the top-left corner of the screen.
		public Vector2 mousePosition;
		internal bool used;
		public static Event current = new Event ();
	}

	public static class GUI
	{
		public static GUISkin skin;

		internal static void Frame ()
		{
			if (Engine.click != null) {
				Event.current = new Event { mousePosition = Engine.click.Value };
				Engine.Broadcast ("OnGUI");
			}
			Engine.drawn = new List<string> ();
			Event.current = new Event { repaint = true, mousePosition = new Vector2 (Engine.mouse.x, Screen.height - Engine.mouse.y) };
			Engine.Broadcast ("OnGUI");
			foreach (UI.Text t in Engine.All<UI.Text> ())
				Engine.drawn.Add ("text " + t.name + ": " + t.text);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			if (Event.current.repaint)
				Engine.drawn.Add ("texture " + (image ? image.name : "none") + " at " + position);
		}

		public static bool Button (Rect position, string text) { return Button (position, text, null); }
		public static bool Button (Rect position, Texture image, GUIStyle style) { return Button (position, image ? image.name : "", style); }

		// A click is used by the first button drawn that holds it.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Event e = Event.current;
			if (e.repaint)
				Engine.drawn.Add (string.Join (" ", new[] { "button", text, style == null ? "" : style.name, "at " + position }.Where (s => s != "")));
			else if (!e.used && position.Contains (e.mousePosition))
				return e.used = true;
			return false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		static void Sound (string what, AudioClip sound)
		{
			Debug.Log (what + (sound ? sound.name : "none") + (AudioListener.volume == 0 || AudioListener.pause ? " (muted)" : ""));
		}

		public bool isPlaying { get; private set; } //from Play until Stop: clips here have no length

		public void Play () { isPlaying = true; Sound ("sound: ", clip); }
		public void Stop () { isPlaying = false; Sound ("stop: ", clip); }
		public void PlayOneShot (AudioClip sound, float volumeScale) { Sound ("sound: ", sound); }
		public static void PlayClipAtPoint (AudioClip sound, Vector3 position) { Sound ("sound: ", sound); }
	}

	public class AnimationState
	{
		public int layer;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState ();
				return states [name];
			}
		}

		public bool Play (string animation, PlayMode mode)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) { return playing == name; }
	}

	// Walks toward its destination on the ground plane at its speed, and halts within
	// stoppingDistance of it.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3? destination;
		bool stopped;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop () { stopped = true; }
		public void Resume () { stopped = false; }

		internal void Step ()
		{
			if (stopped || destination == null)
				return;
			Vector3 to = destination.Value - transform.position;
			to.y = 0;
			float left = to.magnitude - stoppingDistance;
			if (left > 0)
				transform.position += to.normalized * Mathf.Min (speed * Time.deltaTime, left);
		}
	}

	public class Camera : Behaviour
	{
		// The camera tagged MainCamera.
		public static Camera main {
			get {
				GameObject g = GameObject.FindWithTag ("MainCamera");
				return g ? g.GetComponent<Camera> () : null;
			}
		}
	}

	public class Projector : Behaviour
	{
	}

	public class MeshRenderer : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
