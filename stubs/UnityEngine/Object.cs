// Stand-in for the Unity engine (not rebuilt): the object model that the game's scripts call,
// with Unity's lifecycle (Awake, OnEnable, OnDisable) and no more.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
			{
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			// Only references are compared here, so a destroyed object's Equals(null) is false.
			// Unity's Equals treats a destroyed object as null, as == does.
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		// Copies the whole object with its children and components; references inside the
		// original point at the copy's counterparts, and no event is shared.
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object item in map.Values)
			{
				if (item is Component && !(item is Transform))
				{
					Remap(item, map);
				}
			}
			if (source.activeSelf)
			{
				copy.SetActive(true);
			}
			return (T)map[original];
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, source.activeSelf && parent != null);
			copy.tag = source.tag;
			copy.components.Clear();
			map[source] = copy;
			foreach (Component item in source.components)
			{
				Component clone = (Component)item.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[item] = clone;
				if (clone is Behaviour)
				{
					((Behaviour)clone).awoken = false;
					((Behaviour)clone).started = false;
				}
				if (clone is Transform)
				{
					Transform t = (Transform)clone;
					t.children = new List<Transform>();
					t.parentTransform = parent;
					if (parent != null)
					{
						parent.children.Add(t);
					}
					copy.transform = t;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		private static void Remap(Object item, Dictionary<Object, Object> map)
		{
			for (Type type = item.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (var field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(item);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
					{
						field.SetValue(item, mapped);
					}
					else if (value is Array)
					{
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							Object element = array.GetValue(i) as Object;
							if (!ReferenceEquals(element, null) && map.TryGetValue(element, out mapped))
							{
								array.SetValue(mapped, i);
							}
						}
						field.SetValue(item, array);
					}
					else if (value is Events.UnityEventBase)
					{
						field.SetValue(item, Activator.CreateInstance(value.GetType()));
					}
				}
			}
		}

		// Marks the object (and all below it) destroyed and inactive.
		public static void Destroy(Object obj)
		{
			GameObject g = obj as GameObject;
			if (g == null)
			{
				// A component is marked destroyed at once and stays in its object's component
				// list, so GetComponent can still return it, and no OnDisable is sent. Unity
				// destroys it after the current update loop and removes it from the object.
				obj.destroyed = true;
				return;
			}
			Engine.Change(g, delegate ()
			{
				foreach (Transform t in g.GetComponentsInChildren<Transform>(true))
				{
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components)
					{
						c.destroyed = true;
					}
					Engine.objects.Remove(t.gameObject);
				}
			});
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}

		// The components of exactly that type on active objects, in an array of that type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject g in Engine.objects)
			{
				if (g.activeInHierarchy)
				{
					found.AddRange(g.components.FindAll(c => type.IsInstanceOfType(c)));
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";

		public Transform transform { get; internal set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name, params Type[] types) : this(name, true)
		{
			if (Array.IndexOf(types, typeof(RectTransform)) >= 0)
			{
				components.Clear();
				transform = new RectTransform();
				Attach(transform);
			}
			foreach (Type type in types)
			{
				if (type != typeof(RectTransform))
				{
					AddComponent(type);
				}
			}
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			activeSelf = active;
			Engine.objects.Add(this);
			transform = new Transform();
			Attach(transform);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				Engine.Change(this, delegate () { activeSelf = value; });
			}
		}

		private void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is Behaviour && activeInHierarchy)
			{
				Engine.Wake((Behaviour)c);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		// Itself first, then its children depth-first; inactive children only when asked.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
		{
			foreach (Component c in g.components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				if (!child.gameObject.destroyed && (includeInactive || child.gameObject.activeSelf))
				{
					Collect(child.gameObject, includeInactive, found);
				}
			}
		}

		// Calls the method of that name on each component, private ones included.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Send(c, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return isEnabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int lastFrame;
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion localRotation { get; set; }

		public Transform parent
		{
			get { return parentTransform; }
		}

		// No rotation or scale is composed: the parent's position plus the local one.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string childName)
		{
			// Only a direct child with exactly that name matches. Unity's Find also accepts a path
			// such as "a/b" through grandchildren.
			return children.Find(c => c.name == childName);
		}

		/// <summary>
		/// With worldPositionStays only the world position is restored. Unity also keeps the world
		/// rotation and scale.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			Engine.Change(gameObject, delegate ()
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = newParent;
				if (newParent != null)
				{
					newParent.children.Add(this);
				}
			});
			if (worldPositionStays)
			{
				position = world;
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
	}
}
