// Stands in for the Unity engine (not Unity's code): objects, components, transforms and
// MonoBehaviour, with only the members that src/ calls and that the host side needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal readonly int id = ++count;
		static int count;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return id;
		}

		// Copies the whole hierarchy with each component's field values; the root gets "(Clone)".
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = (Object)original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					{
						// Every instance field is copied, private or not, and a list or array is
						// shared with the original, whereas Unity's clone carries only serialized
						// fields and copies serialized lists.
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object value = field.GetValue(pair.Key);
							if (value is Object reference && map.TryGetValue(reference, out Object mapped))
							{
								value = mapped;
							}
							field.SetValue(pair.Value, value);
						}
					}
				}
			}
			Host.Awaken(copy);
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			if (source.transform is RectTransform)
			{
				copy.Add(new RectTransform());
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.SetParent(parent, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Takes effect at the end of the frame; src/ destroys only GameObjects.
		public static void Destroy(GameObject obj)
		{
			if (obj != null)
			{
				Host.destroyQueue.Add(obj);
			}
		}

		// The components of type T on active objects (for the host side).
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return new List<T>(Host.All<T>()).FindAll(component => component.gameObject.activeInHierarchy).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Any object is flagged here, whether it is a root or a child, whereas Unity applies
			// this only to root objects.
			go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			all.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was && !activeInHierarchy)
			{
				Host.StopRoutines(transform);
			}
			else if (!was && activeInHierarchy)
			{
				Host.Awaken(this);
			}
		}

		/// <summary>
		/// A name containing '/' is compared whole here, whereas Unity reads it as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			if (transform is T self)
			{
				return self;
			}
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = (T)Add(new T());
			Host.Awaken(this);
			return component;
		}

		// A Transform added to the object replaces the one it has (a RectTransform, for UI objects);
		// UI graphics bring a RectTransform with them, as in Unity.
		internal Component Add(Component component)
		{
			component.gameObject = this;
			if (component is Transform replacement)
			{
				Transform old = transform;
				transform = replacement;
				if (old != null)
				{
					replacement.localPosition = old.localPosition;
					replacement.localRotation = old.localRotation;
					replacement.localScale = old.localScale;
					replacement.parentTransform = old.parentTransform;
					replacement.children.AddRange(old.children);
					old.children.ForEach(child => child.parentTransform = replacement);
					if (old.parentTransform != null)
					{
						List<Transform> siblings = old.parentTransform.children;
						siblings[siblings.IndexOf(old)] = replacement;
					}
				}
				return replacement;
			}
			if (component is UI.Graphic && !(transform is RectTransform))
			{
				Add(new RectTransform());
			}
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				behaviour.Bind();
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal Action start, update, fixedUpdate;
		internal Action<Collision> collisionEnter;

		// Runs to the first yield at once; the rest runs in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
		}

		// Finds the messages by name, private or public, as Unity does.
		internal void Bind()
		{
			start = Message<Action>("Start");
			update = Message<Action>("Update");
			fixedUpdate = Message<Action>("FixedUpdate");
			collisionEnter = Message<Action<Collision>>("OnCollisionEnter", typeof(Collision));
		}

		internal T Message<T>(string message, params Type[] parameters) where T : Delegate
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameters, null);
			return method == null ? null : (T)method.CreateDelegate(typeof(T), this);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// A child's world position is its parent's plus its own local position: no parent rotation or scale.
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Transform parent => parentTransform;
		public int childCount => children.Count;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = world;
			}
		}

		public void Rotate(Vector3 eulers)
		{
			// Rotate adds the Euler angles one by one, whereas Unity composes the rotation as a
			// quaternion in local space.
			localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
		}

		public IEnumerator GetEnumerator()
		{
			// The enumerator walks a copy of the child list, so children added or removed during a
			// loop don't change the loop.
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		// There is no layout pass: the anchored position is the local position.
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
