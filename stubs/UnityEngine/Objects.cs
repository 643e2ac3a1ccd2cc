// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): a hierarchy of GameObjects with their components, driven by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Stub of Unity's object model: each GameObject joins Engine's list when built, AddComponent
	/// creates components by reflection and hands MonoBehaviours to Engine, and a Transform's world
	/// position comes from its parents' rotation, scale and position.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return (aNull && bNull) || (!aNull && ReferenceEquals(a, b));
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Destroyed at the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

		/// <summary>
		/// Only components on GameObjects are searched here, so asking for GameObject finds
		/// nothing, unlike Unity, which returns GameObjects too.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type, bool includeInactive)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.gameObjects)
				if (includeInactive || go.activeInHierarchy)
					found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.gameObjects.Add(this);
		}

		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
		/// object's behaviours.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			component.Attached();
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		/// <summary>This object's components and those of its active children, as Unity's default.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!active) return;
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>Called once the component is on its object, for the parts it brings along.</summary>
		protected internal virtual void Attached() { }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public Transform parent
		{
			get { return parentTransform; }
			// Setting the parent keeps localPosition here, so the world position moves, unlike
			// Unity, whose parent setter keeps the world position.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		Quaternion worldRotation { get { return parent == null ? localRotation : parent.worldRotation * localRotation; } }
		Vector3 worldScale { get { return parent == null ? localScale : Vector3.Scale(parent.worldScale, localScale); } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.worldRotation * Vector3.Scale(parent.worldScale, localPosition); }
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.worldRotation) * (value - parent.position);
				Vector3 scale = parent.worldScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();
		internal bool awoken, started;

		/// <summary>Runs to the first yield at once; the rest runs in the frames after.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine(routine);
			if (r.Advance()) routines.Add(r);
		}

		public void StopAllCoroutines() { routines.Clear(); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
