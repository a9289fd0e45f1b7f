// Stands in for the Unity player (not Unity's API): the host side that example/ and tests/ use to
// register scenes, load one and step frames in simulated time, and the renderer that stands in for
// the screen by printing one line per event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		public const float step = 0.02f;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static TextWriter output = Console.Out;
		// Called before each frame, for the host to set the input.
		public static Action beforeFrame;
		public static int loadedScene { get; private set; } = -1;

		static int frameCount;
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
		static int pendingScene = -1;
		static bool building;

		public static double time => frameCount * (double)step;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double at;
			public bool done;
		}

		// Starts afresh: every object is destroyed, those kept across loads too, and the scene is built.
		public static void Start(int buildIndex)
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				go.keep = false;
			}
			routines.Clear();
			destroyQueue.Clear();
			shown.Clear();
			pendingScene = -1;
			frameCount = 0;
			Input.mouseHeld = false;
			Input.touches.Clear();
			Load(buildIndex);
			Render();
		}

		public static void Run(double seconds)
		{
			for (long frames = (long)Math.Round(seconds / step); frames > 0; frames--)
			{
				Frame();
			}
		}

		// Start, FixedUpdate and the physics step, Update, coroutines, then the end of the frame: destroys,
		// the renderer, and a scene load asked for in this frame, which is seen from the next.
		public static void Frame()
		{
			frameCount++;
			beforeFrame?.Invoke();
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (behaviour.awoken && !behaviour.started && Live(behaviour))
					{
						any = true;
						behaviour.started = true;
						Call(behaviour.start);
					}
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour))
				{
					Call(behaviour.fixedUpdate);
				}
			}
			Physics.Step();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Live(behaviour))
				{
					Call(behaviour.update);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.done && frameCount >= routine.frame && time + 1e-6 >= routine.at)
				{
					Advance(routine);
				}
			}
			routines.RemoveAll(routine => routine.done);
			foreach (GameObject go in destroyQueue.ToArray())
			{
				Kill(go);
			}
			destroyQueue.Clear();
			Render();
			if (pendingScene >= 0)
			{
				int buildIndex = pendingScene;
				pendingScene = -1;
				Load(buildIndex);
			}
		}

		internal static void LoadScene(int buildIndex)
		{
			pendingScene = buildIndex;
		}

		// Every root object not kept across loads goes; the scene's objects wake once all are built.
		static void Load(int buildIndex)
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null && !go.keep && !go.destroyed)
				{
					Kill(go);
				}
			}
			loadedScene = buildIndex;
			Print("scene " + buildIndex + " loaded");
			building = true;
			try
			{
				scenes[buildIndex]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.transform.parent == null)
				{
					Awaken(go);
				}
			}
		}

		static void Kill(GameObject go)
		{
			StopRoutines(go.transform);
			foreach (Transform child in go.transform.children.ToArray())
			{
				Kill(child.gameObject);
			}
			go.transform.parentTransform?.children.Remove(go.transform);
			go.destroyed = go.transform.destroyed = true;
			go.components.ForEach(component => component.destroyed = true);
			GameObject.all.Remove(go);
		}

		// Awake, once, for the scripts of an object that is active in the hierarchy, and its children.
		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				if (component is MonoBehaviour behaviour && !behaviour.awoken && go.activeInHierarchy)
				{
					behaviour.awoken = true;
					Call(behaviour.Message<Action>("Awake"));
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Awaken(child.gameObject);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			try
			{
				routine.done = !routine.body.MoveNext();
			}
			catch (Exception e)
			{
				routine.done = true;
				Report(e);
			}
			routine.frame = frameCount + 1;
			routine.at = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		// Ends the coroutines of the scripts on an object that is deactivated or destroyed, and below it.
		internal static void StopRoutines(Transform root)
		{
			foreach (Routine routine in routines)
			{
				for (Transform t = routine.owner.transform; t != null; t = t.parentTransform)
				{
					if (ReferenceEquals(t, root))
					{
						routine.done = true;
					}
				}
			}
		}

		internal static IEnumerable<T> All<T>()
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				foreach (Component component in go.components.ToArray())
				{
					if (component is T found)
					{
						yield return found;
					}
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return All<MonoBehaviour>();
		}

		static bool Live(Component component)
		{
			return !component.destroyed && component.gameObject.activeInHierarchy;
		}

		internal static void Call(Action message)
		{
			try
			{
				message?.Invoke();
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		// A script's exception is printed and the loop goes on, as in Unity's player.
		internal static void Report(Exception e)
		{
			Print("exception " + e.GetType().Name + ": " + e.Message);
		}

		internal static void Print(string line)
		{
			output.WriteLine(time.ToString("0.00", CultureInfo.InvariantCulture).PadLeft(7) + "  " + line.Replace("\n", "\\n"));
		}

		// The screen: a Text or TextMesh that comes into view, or changes its text while in view; an
		// empty text prints nothing.
		static void Render()
		{
			var inView = new HashSet<Component>();
			foreach (Component component in All<Component>())
			{
				string text = component is UI.Text ui ? ui.text : component is TextMesh mesh ? mesh.text : null;
				if (text == null || !component.gameObject.activeInHierarchy)
				{
					continue;
				}
				inView.Add(component);
				if (!shown.TryGetValue(component, out string before) || before != text)
				{
					shown[component] = text;
					if (text.Length > 0)
					{
						Print("text " + component.name + ": " + text);
					}
				}
			}
			foreach (Component component in new List<Component>(shown.Keys))
			{
				if (!inView.Contains(component))
				{
					shown.Remove(component);
				}
			}
		}
	}
}
