// A plain stand-in for the Unity engine, which is not on this machine and is not rebuilt: only the
// members that the launcher's scripts and their host (the example and the tests) call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public struct Vector2
	{
		public static readonly Vector2 zero = new Vector2(0f, 0f);

		public float x;

		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public enum KeyCode
	{
		None, Return, Z, LeftArrow, RightArrow, UpArrow, DownArrow, Keypad2, Keypad4, Keypad6, Keypad8, KeypadEnter
	}

	public enum FilterMode
	{
		Trilinear
	}

	public class GameObject
	{
		public string name;

		public readonly Transform transform;

		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
		}

		// As the engine does, the new component's Awake runs before this returns.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)this.components.Find(c => c is T);
		}

		// Calls the named method on every component that has one; the host runs a frame with "Update".
		public void SendMessage(string methodName)
		{
			foreach (Component component in this.components.ToArray())
			{
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform => this.gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
	}

	// Nothing is laid out, so a parent changes nothing.
	public class Transform : Component
	{
		public void SetParent(Transform parent)
		{
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin;

		public Vector2 anchorMax;

		public Vector2 anchoredPosition;

		public Vector2 sizeDelta;
	}

	// Nothing is drawn, so a texture keeps no pixels.
	public class Texture2D
	{
		public FilterMode filterMode;

		public Texture2D(int width, int height)
		{
		}

		public bool LoadImage(byte[] data)
		{
			return data.Length > 0;
		}
	}

	public static class Application
	{
		// The engine sets it; here the host does.
		public static string dataPath;

		public static string streamingAssetsPath => dataPath + "/StreamingAssets";

		public static event Action quitting;

		// The process does not end: the host learns of the call through quitting.
		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }

		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Input
	{
		// The key that the host holds down for the frame it runs.
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	public class RawImage : Component
	{
		public Texture2D texture;
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter, PointerClick
	}

	public class BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class Entry
		{
			public EventTriggerType eventID;

			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent
		{
			private Action<BaseEventData> listeners;

			public void AddListener(Action<BaseEventData> call)
			{
				this.listeners += call;
			}

			public void Invoke(BaseEventData data)
			{
				this.listeners?.Invoke(data);
			}
		}
	}
}
