// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): a scene is a tree of game objects carrying components; it renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Removes the object (with its children) or component at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		/// <summary>
		/// Copies a game object with its children and components: field values are copied, references
		/// into the copied tree point at the copies, and each renderer gets its own material.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			return (T)copies[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name, parent);
			copy.activeSelf = source.activeSelf;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copies[component] = copy.AddComponent(component.GetType());
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				// Private fields are copied here along with public ones. Unity's Instantiate
				// copies only serialized fields, so in Unity a private field without
				// SerializeField would come out at its default value.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(copy, CopyValue(field.GetValue(source), copies));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Material)
			{
				return new Material((Material)value);
			}
			if (value is Object && copies.TryGetValue((Object)value, out copy))
			{
				return copy;
			}
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copied = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copied.SetValue(CopyValue(array.GetValue(i), copies), i);
				}
				return copied;
			}
			return value;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) : this(name, null)
		{
		}

		/// <summary>A new object under parent, or at the root of the current scene.</summary>
		public GameObject(string name, Transform parent)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parentTransform = parent;
			if (parent == null)
			{
				Engine.roots.Add(this);
			}
			else
			{
				parent.children.Add(transform);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unity's SetActive runs OnEnable or OnDisable on the object's scripts before
			// returning. This call only sets the flag.
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			// Unity's AddComponent runs the new script's Awake before returning. This one only
			// creates the instance and attaches it.
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, methodName, new object[0]);
		}

		public void StartCoroutine(string methodName, object value)
		{
			Engine.StartCoroutine(this, methodName, new object[] { value });
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Timer { behaviour = this, method = methodName, due = Engine.time + time });
		}
	}

	/// <summary>
	/// Position, rotation and scale through the hierarchy: a child's world position is its parent's
	/// position plus the parent's rotation of (the parent's scale times the local position).
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Rotation localRotation = Rotation.Identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Rotation worldRotation = rotation;
				if (parentTransform == null)
				{
					Engine.roots.Remove(gameObject);
				}
				else
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value == null)
				{
					Engine.roots.Add(gameObject);
				}
				else
				{
					value.children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		internal Rotation rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.ToEuler(); }
			set { rotation = Rotation.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.ToEuler(); }
			set { localRotation = Rotation.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 scale = parent == null ? new Vector3(1f, 1f, 1f) : parent.lossyScale;
				return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string name)
		{
			// Unity's Find also accepts a path such as "a/b" that reaches below the children. This
			// stub matches only a direct child's exact name, and gives null otherwise.
			return children.Find(child => child.gameObject.name == name);
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRotation * new Vector3(point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
			return parent == null ? local : parent.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = localRotation.Inverse() * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(Divide(local.x, localScale.x), Divide(local.y, localScale.y), Divide(local.z, localScale.z));
		}

		static float Divide(float value, float scale)
		{
			return scale == 0f ? 0f : value / scale;
		}
	}
}
