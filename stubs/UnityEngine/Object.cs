// Stand-in for the Unity 3.x engine (UnityEngine.dll): objects, game objects, components and
// transforms, only as far as the game's scripts and the host use them. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if( IsNull(a) || IsNull(b) )
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives the bare name, whereas Unity adds the type in brackets after it.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if( obj )
				Engine.pendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be cloned here, and any other Object, a component included,
			// throws. Unity instead clones a component's whole GameObject and returns the copied
			// component.
			GameObject go = original as GameObject;
			if( go == null )
				throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Clone(go, position, rotation);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach( GameObject go in Engine.AllObjects() )
			{
				if( !go.active )
					continue;
				if( type.IsInstanceOfType(go) )
					found.Add(go);
				foreach( Component c in go.components )
					if( type.IsInstanceOfType(c) && !c.destroyed )
						found.Add(c);
			}
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if( inScene )
				Engine.roots.Add(transform);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>
		/// Only sets the active flags down the hierarchy, whereas Unity also sends OnEnable or
		/// OnDisable to the components.
		/// </summary>
		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach( Transform child in transform.children )
				child.gameObject.SetActiveRecursively(state);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach( Component c in components )
				if( c is T && !c.destroyed )
					return (T)c;
			return null;
		}

		/// <summary>Awake and OnEnable run at once once the scene has started.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if( Engine.started )
			{
				Engine.Send(c, "Awake", null, false);
				Engine.Send(c, "OnEnable", null, false);
			}
			return c;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, whereas Unity reports an error under
			// RequireReceiver when no component takes the message.
			foreach( Component c in components.ToArray() )
				Engine.Send(c, methodName, value, true);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach( Component c in components.ToArray() )
				Engine.Send(c, methodName, null, false);
		}

		/// <summary>The first active, not destroyed object of that name, children included.</summary>
		public static GameObject Find(string name)
		{
			foreach( GameObject go in Engine.AllObjects() )
				if( go.active && go.name == name )
					return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach( GameObject go in Engine.AllObjects() )
				if( go.active && go.tag == tag )
					found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CloneTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field, so setting it sends nothing, whereas Unity's enabled property calls
		/// OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component CloneTo(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneTo(owner);
			c.started = false;
			return c;
		}
	}

	/// <summary>Keeps the local pose under its parent; the world pose is worked out from the chain.</summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform mParent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				if( mParent == null )
					Engine.roots.Remove(this);
				else
					mParent.children.Remove(this);
				mParent = value;
				if( value == null )
					Engine.roots.Add(this);
				else
					value.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		internal void Attach(Transform child)
		{
			child.mParent = this;
			children.Add(child);
		}

		public Transform Find(string name)
		{
			// Matches direct children by name only, whereas Unity also takes a slash-separated
			// path into deeper children.
			foreach( Transform child in children )
				if( child.gameObject.name == name )
					return child;
			return null;
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if( dir.sqrMagnitude > 0f )
				rotation = Quaternion.LookRotation(dir);
		}
	}
}
