// Stand-in for the Unity engine (not Unity's code): the scene, the host's calls and the frame loop
// that sends the scripts their messages by name, runs coroutines and carries out Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<string> guiPresses = new List<string>();
		static List<string> presses = new List<string>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frameCount;
		static float nextSend;

		public static void Frame(float deltaTime = 0.02f)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			// Awake waits here for the next Frame, whereas Unity calls it as soon as a script is
			// added to, or instantiated on, an active object.
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.awoken && b.Alive))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started && b.enabled && b.Alive))
			{
				b.started = true;
				Call(b, "Start");
			}
			// One physics step per frame, using this frame's delta, whereas Unity steps physics on
			// a fixed timestep, zero or more times per frame, before Update.
			Physics.Step(deltaTime);
			Each("Update");
			foreach (Routine r in routines.ToList())
			{
				if (routines.Contains(r) && (!r.owner.Alive || r.frame != frameCount && Time.time >= r.resumeAt && !Step(r)))
				{
					routines.Remove(r);
				}
			}
			guiPresses = presses;
			presses = new List<string>();
			// OnGUI runs once per frame here, while Unity calls it once for each GUI event,
			// usually several times a frame.
			Each("OnGUI");
			guiPresses.Clear();
			if (Time.time >= nextSend)
			{
				nextSend = Time.time + 1f / 15;
				List<NetworkView> views = Live<NetworkView>();
				foreach (NetworkView mine in views.Where(v => v.isMine))
				{
					BitStream written = new BitStream { isWriting = true };
					Send(mine.gameObject, "OnSerializeNetworkView", written, new NetworkMessageInfo());
					foreach (NetworkView other in views.Where(v => v != mine && v.viewID.id == mine.viewID.id))
					{
						Send(other.gameObject, "OnSerializeNetworkView", new BitStream { values = written.values }, new NetworkMessageInfo());
					}
				}
			}
			foreach (var due in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(due);
				DestroyNow(due.obj);
			}
			Input.EndFrame();
		}

		public static void Click(GameObject target)
		{
			Send(target, "OnMouseDown");
			Send(target, "OnMouseUpAsButton");
		}

		public static void Press(string text)
		{
			presses.Add(text);
		}

		public static void Prefab(GameObject prefab)
		{
			foreach (GameObject g in Tree(prefab))
			{
				scene.Remove(g);
			}
		}

		public static void Clear()
		{
			Unload();
			destroys.Clear();
			routines.Clear();
			presses.Clear();
			Physics.contacts.Clear();
			Physics.triggers.Clear();
			Time.now = 0;
			Time.deltaTime = 0;
			nextSend = 0;
			Input.Reset();
		}

		internal static void Unload()
		{
			foreach (GameObject g in scene.ToList())
			{
				DestroyNow(g);
			}
		}

		internal static List<T> Live<T>()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject))).ToList();
		}

		internal static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = (GameObject)source.Clone();
			copy.components = source.components.Select(c => (Component)c.Clone()).ToList();
			foreach (Component c in copy.components)
			{
				c.gameObject = copy;
				if (c is MonoBehaviour b)
				{
					b.awoken = b.started = false;
				}
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parentField = parent;
			parent?.children.Add(copy.transform);
			scene.Add(copy);
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject root)
			{
				root.transform.parentField?.children.Remove(root.transform);
				foreach (GameObject g in Tree(root))
				{
					scene.Remove(g);
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
				}
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}

		internal static void Send(GameObject target, string message, params object[] args)
		{
			if (target && target.activeInHierarchy)
			{
				foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList().Where(b => b.enabled && b.Alive))
				{
					Call(b, message, args);
				}
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started && b.enabled && b.Alive))
			{
				Call(b, message);
			}
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo method = Method(b.GetType(), message);
			try
			{
				method?.Invoke(b, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return method;
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name)
		{
			Routine r = new Routine { owner = owner, name = name, frame = frameCount, body = (IEnumerator)Method(owner.GetType(), name).Invoke(owner, null) };
			if (Step(r))
			{
				routines.Add(r);
			}
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					return false;
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
			r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}
	}
}
