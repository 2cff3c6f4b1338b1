// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// MonoBehaviour): only what the game scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Clones the object with its children; public fields are copied, the active flag kept.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			Component component = original as Component;
			GameObject source = component ? component.gameObject : original as GameObject;
			GameObject clone = source.Clone (null);
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = source.transform.position;
			clone.transform.localRotation = source.transform.rotation;
			if (clone.activeSelf)
				Engine.Enable (clone);
			return component ? (T)(Object)clone.components[source.components.IndexOf (component)] : (T)(Object)clone;
		}

		public static void Destroy (Object o)
		{
			GameObject g = o as GameObject;
			if (g) {
				if (g.activeInHierarchy)
					Engine.Disable (g);
				g.transform.SetParent (null);
				foreach (GameObject child in g.Tree ().ToList ()) {
					child.destroyed = true;
					child.components.ForEach (c => c.destroyed = true);
					Engine.objects.Remove (child);
				}
			} else if (o is Component c && !c.destroyed) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				if (c is Behaviour b)
					Engine.Refresh (b);
			}
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return Engine.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object")
		{
		}

		/// <summary>
		/// With typeof(RectTransform) among the types, the object's Transform is a RectTransform.
		/// </summary>
		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
			foreach (Type t in types.Where (t => t != typeof (RectTransform)))
				AddComponent (t);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.Enable (this);
			else if (was && !activeInHierarchy)
				Engine.Disable (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is Behaviour b && activeInHierarchy && !Engine.loading)
				Engine.Wake (b);
			return c;
		}

		public bool CompareTag (string t)
		{
			return tag == t;
		}

		/// <summary>
		/// This object, then its descendants depth-first.
		/// </summary>
		internal IEnumerable<GameObject> Tree ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList ())
				foreach (GameObject g in child.gameObject.Tree ())
					yield return g;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentsInChildren<T> ().FirstOrDefault ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return Tree ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return default (T);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject g = new GameObject (name) { tag = tag, layer = layer, activeSelf = activeSelf };
			g.components.Clear ();
			foreach (Component c in components) {
				Component copy = (Component)Activator.CreateInstance (c.GetType ());
				foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					f.SetValue (copy, f.GetValue (c));
				if (c is Behaviour b)
					((Behaviour)copy).isEnabled = b.isEnabled;
				copy.gameObject = g;
				g.components.Add (copy);
			}
			g.transform = (Transform)g.components[0];
			g.transform.SetParent (parent, false);
			foreach (Transform child in transform.children)
				child.gameObject.Clone (g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string t)
		{
			return gameObject.CompareTag (t);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation (worldPosition - position, worldUp);
		}

		public void SetParent (Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		internal bool awoken, started, live;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (awoken)
					Engine.Refresh (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, due = Time.time + time, repeat = -1f });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (c => c.owner == this && c.method == methodName);
		}

		public void StartCoroutine (string methodName)
		{
			Engine.Start (this, methodName, (IEnumerator)Engine.Send (this, methodName, null));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Start (this, null, routine);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.coroutines.RemoveAll (c => c.owner == this && c.method == methodName);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}
