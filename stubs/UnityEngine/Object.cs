// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// A destroyed object compares equal to null and is false as a bool.
		static bool Dead (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object o) { return !Dead (o); }
		public static bool operator == (Object a, Object b) { return Dead (a) || Dead (b) ? Dead (a) && Dead (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws an
		/// InvalidCastException here; Unity's Instantiate copies a component together with its
		/// object.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject g = (GameObject)original;
			return Instantiate (g, g.transform.position, g.transform.rotation);
		}

		// A deep copy of the object, its children and their components; references inside the
		// copied tree point at the copies. The copy joins the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object> ();
			GameObject copy = Copy ((GameObject)original, map);
			copy.name = original.name + "(Clone)";
			Engine.roots.Add (copy);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue (c);
						if (v != null && map.ContainsKey (v))
							f.SetValue (c, map [v]);
					}
			Engine.Wake (copy);
			return copy;
		}

		static GameObject Copy (GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			Engine.roots.Remove (go);
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip (1)) {
				Component clone = c.Clone ();
				clone.owner = go;
				go.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, map).transform.SetParent (go.transform);
			return go;
		}

		public static void Destroy (Object obj) { Destroy (obj, 0); }

		// Carried out at the end of the frame in which the delay runs out.
		public static void Destroy (Object obj, float t) { Engine.doomed.Add (Tuple.Create (obj, Time.time + t)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { owner = this });
			Engine.roots.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Wake (this);
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { owner = this };
			components.Add (c);
			if (Application.platform == RuntimePlatform.WindowsEditor)
				Engine.Call (c, "Reset");
			Engine.Wake (this);
			return c;
		}

		// Active objects only, this one included.
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			return Engine.Tree (this).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		public static GameObject Find (string name) { return Engine.Tree ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return Engine.Tree ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		// Calls the method on every behaviour of this object and of each of its parents.
		public void SendMessageUpwards (string methodName, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= Engine.Send (t.gameObject, methodName, null);
			// A missing receiver is reported through Debug.Log with an error prefix, not as an
			// error-level log as in Unity.
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("error: SendMessage " + methodName + " has no receiver");
		}

		internal virtual Component Clone () { return (Component)MemberwiseClone (); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls neither OnEnable nor OnDisable, which Unity's enabled
		/// property does on a MonoBehaviour.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone ()
		{
			var b = (MonoBehaviour)base.Clone ();
			b.awoken = b.started = false;
			return b;
		}

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { Engine.routines.Add (new Routine { owner = this, invoke = methodName, at = Time.time + time }); }

		public void CancelInvoke (string methodName)
		{
			foreach (Routine r in Engine.routines.Where (r => r.owner == this && r.invoke == methodName))
				r.done = true;
		}

		// The first pass runs at once, up to the first yield.
		public void StartCoroutine (IEnumerator routine)
		{
			var r = new Routine { owner = this, steps = routine };
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		/// <summary>
		/// Both StartCoroutine overloads return nothing here, while Unity's return a Coroutine that
		/// StopCoroutine can take.
		/// </summary>
		public void StartCoroutine (string methodName) { StartCoroutine ((IEnumerator)Engine.Call (this, methodName).Item2); }
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;

		public Quaternion localRotation { get { return local; } set { local = value.Normalized (); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse () * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? local : parent.rotation * local; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse () * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Transform root { get { return parent == null ? this : parent.root; } }

		// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		internal void SetParent (Transform value)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			else
				Engine.roots.Remove (gameObject);
			parentTransform = value;
			if (value != null)
				value.children.Add (this);
			else
				Engine.roots.Add (gameObject);
			position = p;
			rotation = r;
		}

		public void Translate (float x, float y, float z, Space relativeTo)
		{
			var v = new Vector3 (x, y, z);
			position += relativeTo == Space.World ? v : rotation * v;
		}
	}
}
