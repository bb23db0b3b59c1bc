// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform. Messages and coroutines are run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Gone { get { return destroyed; } }

		/// <summary>False for null and for destroyed objects, as the engine's objects test.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.Gone; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null) return Instantiate(original, go.transform.position, go.transform.rotation);
			// A component is copied on its own by a shallow memberwise copy that stays on the same
			// GameObject, whereas Unity clones the whole GameObject the component is attached to
			// and returns the copied component.
			Object copy = original.Copy();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>A GameObject is cloned with its components; fields pointing at the original's own
		/// object or components point at the clone's. The clone is active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = original as GameObject;
			if (go == null) return Instantiate(original);
			GameObject clone = go.CloneObject();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// The clone is made active even when the original is inactive; in Unity the clone
			// keeps the original's active state instead.
			clone.active = true;
			return clone;
		}

		protected internal virtual Object Copy() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object o) { Engine.Destroy(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			Component c = o as Component;
			GameObject go = c != null ? c.gameObject : o as GameObject;
			if (go != null) go.keep = true;
		}

		/// <summary>Components of the type on active objects, in creation order, as an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Engine.Objects())
				if (go.active)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			System.Array result = System.Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	/// <summary>
	/// Only one required type fits in each attribute here; Unity's attribute also has constructors
	/// taking two or three types.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool building;
		bool activeSelf = true;
		/// <summary>
		/// Tag and layer take any value here, while Unity rejects a tag that is not defined and a
		/// layer outside 0 to 31.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		GameObject(string name, bool building) : this(name) { this.building = building; }

		/// <summary>Activating sends Awake to scripts that have not had it and OnEnable; deactivating
		/// sends OnDisable and stops the object's coroutines.</summary>
		public bool active
		{
			get { return activeSelf && !destroyed; }
			set
			{
				if (activeSelf == value) return;
				activeSelf = value;
				if (building) return;
				if (value) Engine.Activated(this); else Engine.Deactivated(this);
			}
		}

		public bool CompareTag(string t) { return tag == t; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type) { return GetComponent(Engine.FindType(type)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		/// <summary>Adds the types the class requires first; on an active object the script gets Awake
		/// and OnEnable at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (active && !building) Engine.Awaken(c);
			return c;
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>Copies public fields of scripts and all fields of engine components, with arrays
		/// copied and references to this object or its components moved to the clone.</summary>
		internal GameObject CloneObject()
		{
			GameObject clone = new GameObject(name + "(Clone)", true);
			clone.tag = tag;
			clone.layer = layer;
			clone.components.Clear();
			foreach (Component c in components)
			{
				Component copy = c is Transform ? clone.transform : (Component)Activator.CreateInstance(c.GetType());
				clone.Attach(copy);
			}
			for (int i = 0; i < components.Count; i++)
				CopyFields(components[i], clone.components[i], clone);
			clone.building = false;
			clone.activeSelf = false;
			return clone;
		}

		void CopyFields(Component from, Component to, GameObject clone)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Component).Assembly;
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				if (engine) flags |= BindingFlags.NonPublic;
				foreach (FieldInfo f in t.GetFields(flags))
					if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), clone));
			}
		}

		object Remap(object value, GameObject clone)
		{
			if (ReferenceEquals(value, this)) return clone;
			Component c = value as Component;
			if (c != null && c.go == this) return clone.components[components.IndexOf(c)];
			System.Array array = value as System.Array;
			if (array != null)
			{
				System.Array copy = (System.Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), clone), i);
				return copy;
			}
			return value;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		internal override bool Gone { get { return destroyed || go == null || go.destroyed; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so setting it runs no code here; in Unity, setting enabled calls OnEnable
		/// or OnDisable at once.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int steppedFrame = -1;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		/// <summary>Starts the named method of this script, given one argument, as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, new[] { value }));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum Space { World, Self }

	/// <summary>Position, rotation and scale of an object; no parents.</summary>
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			rotation = relativeTo == Space.World ? q * rotation : rotation * q;
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		internal Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(point, localScale); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
	}
}
