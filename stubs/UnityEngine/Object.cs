// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// with only the members that the game's scripts, the scenes and the player call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// The first component of type T, in creation order, on an active object.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Adds a component; its Awake and OnEnable run when the scene has loaded or the object is
		/// activated.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy)
			{
				Engine.Activated(this);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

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

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// World position: the parent's position plus the local one.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent)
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
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Enabling an awoken behaviour on an active object runs its OnEnable, as in Unity.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasEnabled = isEnabled;
				isEnabled = value;
				if (value && !wasEnabled && awake && gameObject.activeInHierarchy)
				{
					Engine.Call(this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Calls the method of this name after that many seconds of scaled game time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}
	}
}
