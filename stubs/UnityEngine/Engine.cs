// Stand-in for the Unity engine's player loop and scenes, which the host (example/) and the tests
// drive: they register the scenes' builders, load one and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		const float frame = 0.02f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroys = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string sceneToLoad;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal sealed class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float wait, rate;
		}

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		public static void Reset()
		{
			Time.timeScale = 1;
			AudioListener.volume = 1;
			quit = false;
		}

		// All objects of the old scene go, and the builder registered under that name makes the new one.
		public static void Load(string scene)
		{
			objects.ForEach(g => g.destroyed = true);
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			started.Clear();
			Physics2D.contacts.Clear();
			sceneToLoad = null;
			scenes[scene]();
		}

		// Takes a template out of the scene: it gets no calls and is not found until it is instantiated.
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			foreach (var child in template.transform.children)
				Prefab(child.gameObject);
			return template;
		}

		public static List<GameObject> Active()
		{
			return objects.Where(g => g.activeInHierarchy).ToList();
		}

		// Runs frames for that many seconds of play, whatever the time scale.
		public static void Run(float seconds)
		{
			for (var i = (int)Math.Round(seconds / frame); i > 0 && !quit; i--)
				Step();
		}

		// A press is handled among the frame's updates, after the scene has started.
		public static void Step(Action press = null)
		{
			Time.deltaTime = frame * Time.timeScale;
			foreach (var b in Behaviours())
				if (started.Add(b))
					Call(b, "Start");
			if (Time.timeScale != 0)
			{
				Behaviours().ForEach(b => Call(b, "FixedUpdate"));
				Physics2D.Step(Time.deltaTime);
			}
			press?.Invoke();
			Behaviours().ForEach(b => Call(b, "Update"));
			foreach (var invocation in invokes.Where(i => i.behaviour.gameObject.activeInHierarchy).ToList())
			{
				invocation.wait -= Time.deltaTime;
				if (invocation.wait <= 0)
				{
					invocation.wait += invocation.rate;
					Call(invocation.behaviour, invocation.method);
				}
			}
			destroys.ForEach(Remove);
			destroys.Clear();
			if (sceneToLoad != null)
				Load(sceneToLoad);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void Remove(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			invokes.RemoveAll(i => i.behaviour.gameObject == g);
			foreach (var child in g.GetComponent<Transform>().children)
				Remove(child.gameObject);
		}

		// The scripts' messages are private: they are called by name, as the engine does. What one
		// throws is logged, and the frame goes on.
		internal static bool Call(MonoBehaviour behaviour, string method, params object[] args)
		{
			var m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return m != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of the frame.
		public static void LoadScene(string sceneName)
		{
			Engine.sceneToLoad = sceneName;
		}
	}
}
