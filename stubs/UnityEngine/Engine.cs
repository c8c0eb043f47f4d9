// Stand-in for the Unity 3.x engine's player loop and runtime services: the scene, the frame
// (Start, FixedUpdate, Update, LateUpdate, one OnGUI pass, then pending destroys), messages sent
// by name, Instantiate, Resources, Time, Screen, Application and Debug. Not the real engine; the
// host drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static bool started;
		public static bool quit;
		public static TextWriter output = Console.Out;
		/// <summary>Exceptions the scripts threw; the frame goes on, as in Unity.</summary>
		public static List<string> errors = new List<string>();

		/// <summary>Unloads the scene (OnDisable on its scripts) and clears the engine's state.</summary>
		public static void Reset()
		{
			if( started )
				SendAll("OnDisable", null, false);
			roots.Clear();
			pendingDestroy.Clear();
			Resources.assets.Clear();
			errors.Clear();
			started = false;
			quit = false;
			GUI.click = null;
			GUI.drawn.Clear();
			Input.touchList.Clear();
			Input.keysDown.Clear();
			Input.axes.Clear();
			Input.mouseButton = false;
		}

		internal static List<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach( Transform t in roots.ToArray() )
				Collect(t, all);
			return all;
		}

		static void Collect(Transform t, List<GameObject> all)
		{
			all.Add(t.gameObject);
			foreach( Transform child in t.children )
				Collect(child, all);
		}

		/// <summary>Awake, then OnEnable, on every script of the built scene.</summary>
		public static void Start()
		{
			started = true;
			// Here all scripts get Awake before any gets OnEnable; Unity calls OnEnable right
			// after each script's own Awake.
			SendAll("Awake", null, false);
			SendAll("OnEnable", null, false);
		}

		public static void SendAll(string method, object arg, bool hasArg)
		{
			foreach( GameObject go in AllObjects() )
				foreach( Component c in go.components.ToArray() )
					Send(c, method, arg, hasArg);
		}

		public static void Frame()
		{
			foreach( MonoBehaviour b in Running(false) )
			{
				b.started = true;
				Send(b, "Start", null, false);
			}
			// FixedUpdate runs exactly once per frame here, where Unity runs it zero or more times
			// to keep a fixed step.
			Phase("FixedUpdate");
			Phase("Update");
			Phase("LateUpdate");
			GUI.BeginPass();
			// OnGUI runs once per frame here, where Unity calls it several times a frame, once for
			// each GUI event.
			Phase("OnGUI");
			GUI.EndPass();
			foreach( Object obj in pendingDestroy.ToArray() )
				DestroyNow(obj);
			pendingDestroy.Clear();
		}

		/// <summary>Calls method on the started scripts that are still active and enabled when their turn comes.</summary>
		static void Phase(string method)
		{
			foreach( MonoBehaviour b in Running(true) )
				if( b.gameObject.active && b.enabled && !b.destroyed )
					Send(b, method, null, false);
		}

		static List<MonoBehaviour> Running(bool startedOnes)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach( GameObject go in AllObjects() )
				if( go.active )
					foreach( Component c in go.components )
					{
						MonoBehaviour b = c as MonoBehaviour;
						if( b != null && b.enabled && b.started == startedOnes )
							list.Add(b);
					}
			return list;
		}

		static void DestroyNow(Object obj)
		{
			Component c = obj as Component;
			if( c != null )
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			if( go.transform.parent == null )
				roots.Remove(go.transform);
			else
				go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach( Component c in go.components )
				c.destroyed = true;
			foreach( Transform child in go.transform.children )
				MarkDestroyed(child.gameObject);
		}

		/// <summary>Calls a script's method by name, whatever its access; no receiver is no error.</summary>
		internal static void Send(Component c, string method, object arg, bool hasArg)
		{
			if( !(c is MonoBehaviour) || c.destroyed )
				return;
			for( Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType )
			{
				foreach( MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) )
				{
					if( m.Name != method || m.GetParameters().Length > 1 )
						continue;
					try
					{
						m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { hasArg ? arg : null } : null);
					}
					catch( TargetInvocationException e )
					{
						string error = string.Format("{0}.{1}: {2}", t.Name, method, e.InnerException);
						errors.Add(error);
						Debug.Log("Exception in " + error);
					}
					return;
				}
			}
		}

		/// <summary>A copy of the hierarchy named NAME(Clone); references into the original point into the copy.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> copies = new List<Component>();
			GameObject copy = Copy(original, original.name + "(Clone)", map, copies);
			foreach( Component c in copies )
				for( Type t = c.GetType(); t != typeof(Component); t = t.BaseType )
					foreach( FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) )
					{
						Object value = f.GetValue(c) as Object;
						if( (object)value != null && map.ContainsKey(value) )
							f.SetValue(c, map[value]);
					}
			roots.Add(copy.transform);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach( string method in new string[] { "Awake", "OnEnable" } )
				foreach( Component c in copies )
					Send(c, method, null, false);
			return copy;
		}

		static GameObject Copy(GameObject source, string name, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject copy = new GameObject(name, false);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach( Component c in source.components )
			{
				if( c is Transform )
					continue;
				Component cc = c.CloneTo(copy);
				copy.components.Add(cc);
				copies.Add(cc);
				map[c] = cc;
			}
			foreach( Transform child in source.transform.children )
				copy.transform.Attach(Copy(child.gameObject, child.gameObject.name, map, copies).transform);
			return copy;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Host side: makes an asset loadable; a prefab leaves the scene.</summary>
		public static void Register(string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if( go != null )
				Engine.roots.Remove(go.transform);
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset = Load(path);
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed 0.02 seconds every frame; in Unity it is the measured time of the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 854 by 480, whatever the device.
		/// </summary>
		public static int width { get { return 854; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static string persistentDataPath = "";

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		/// <summary>
		/// Quit only sets Engine.quit, which the host checks between frames, where Unity closes the
		/// player.
		/// </summary>
		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.output.WriteLine(message);
		}
	}
}
