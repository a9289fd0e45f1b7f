// Stands in for the Unity engine (not Unity's code): text, sound and art. Clips and sprites are
// named placeholders; a sound played is a line from the host's renderer.
using System;

namespace UnityEngine
{
	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Host.Print("sound " + clip.name);
		}
	}

	public class Canvas : Component
	{
		// There is no layout pass: positions stay as set.
		public static void ForceUpdateCanvases()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public FontStyle fontStyle;
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();

		// The host's click: a button that is hidden or not interactable does nothing.
		public void Click()
		{
			if (interactable && gameObject.activeInHierarchy)
			{
				try
				{
					onClick.Invoke();
				}
				catch (Exception e)
				{
					Host.Report(e);
				}
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction calls;

		public void AddListener(UnityAction call)
		{
			calls += call;
		}

		public void Invoke()
		{
			calls?.Invoke();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// At the end of the frame, as in Unity.
		public static void LoadScene(int sceneBuildIndex)
		{
			Host.LoadScene(sceneBuildIndex);
		}
	}
}

namespace UnityEngine.Advertisements
{
	// src/ imports this namespace and calls nothing in it.
	public static class Advertisement
	{
	}
}
