// Stand-in for the Unity engine's object model (Object, GameObject and components), written for
// this project's scripts: only the members they call, with the life cycle that PlayerLoop drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public HideFlags hideFlags;
		internal bool destroyed;
		internal bool keptOnLoad;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Deferred to the end of the frame, as in Unity.
		/// </summary>
		public static void Destroy(Object obj)
		{
			PlayerLoop.destroyQueue.Add(obj);
		}

		/// <summary>
		/// There are no scenes to load, so this only marks the object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			target.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component component in PlayerLoop.Live())
			{
				if (type.IsInstanceOfType(component)) return component;
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component component in PlayerLoop.Live())
			{
				T item = component as T;
				if (item != null) found.Add(item);
			}
			return found.ToArray();
		}

		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			UpdateActivity();
		}

		/// <summary>
		/// Sends Awake, OnEnable and OnDisable down the hierarchy where its activity changed.
		/// </summary>
		internal void UpdateActivity()
		{
			foreach (Component component in components.ToArray())
			{
				Behaviour behaviour = component as Behaviour;
				if (behaviour != null) behaviour.UpdateActivity();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.UpdateActivity();
			}
		}

		/// <summary>
		/// On an active object the new behaviour gets Awake and then OnEnable at once; on an
		/// inactive one when it becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null) behaviour.UpdateActivity();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T) return (T)(object)component;
			}
			return default(T);
		}

		internal void CollectComponents<T>(List<T> found)
		{
			if (!activeInHierarchy) return;
			foreach (Component component in components)
			{
				if (component is T) found.Add((T)(object)component);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.CollectComponents(found);
			}
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour) PlayerLoop.Send(component, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			gameObject.CollectComponents(found);
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;
		internal bool live;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; UpdateActivity(); }
		}

		internal void UpdateActivity()
		{
			if (destroyed) return;
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken)
			{
				awoken = true;
				PlayerLoop.Send(this, "Awake");
			}
			bool shouldLive = active && isEnabled && awoken;
			if (shouldLive != live)
			{
				live = shouldLive;
				PlayerLoop.Send(this, live ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield now, then on from frame to frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
				gameObject.UpdateActivity();
			}
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The live camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Component component in PlayerLoop.Live())
				{
					Camera camera = component as Camera;
					if (camera != null && camera.gameObject.tag == "MainCamera") return camera;
				}
				return null;
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		/// <summary>
		/// Orthographic: the camera's position is the middle of the screen.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 origin = transform.position;
			return new Vector3((point.x - origin.x) * PixelsPerUnit + Screen.width / 2f,
				(point.y - origin.y) * PixelsPerUnit + Screen.height / 2f, point.z - origin.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 origin = transform.position;
			return new Vector3((point.x - Screen.width / 2f) / PixelsPerUnit + origin.x,
				(point.y - Screen.height / 2f) / PixelsPerUnit + origin.y, point.z + origin.z);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 5;
	}
}
