// A plain stand-in for the Unity engine. A prefab line: a component type, then field=Type (a new part) or field=value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public bool destroyed;
		/// <summary>
		/// Only sets a flag at once; Unity instead removes the object at the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object obj) => obj.destroyed = true;

		public static GameObject Instantiate(GameObject original) {
			var gameObject = new GameObject(original.name);
			foreach (var words in original.prefab.Select(line => line.Split(' '))) {
				var component = gameObject.Add(Find(words[0]));
				foreach (var pair in words.Skip(1).Select(word => word.Split('='))) {
					var field = component.GetType().GetField(pair[0]);
					field.SetValue(component, field.FieldType.IsSubclassOf(typeof(Component)) ? gameObject.Add(Find(pair[1])) : Convert.ChangeType(pair[1], field.FieldType));
				}
			}
			return gameObject;
		}

		static Type Find(string name) => typeof(Object).Assembly.GetTypes().First(type => type.Name == name);
	}

	public class GameObject : Object {
		internal string[] prefab;
		readonly List<Component> components = new();
		public GameObject(string name) => this.name = name;
		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Methods no component has are skipped silently; Unity by default logs an error when a
		/// message finds no receiver.
		/// </summary>
		public void SendMessage(string method) => components.ForEach(component => Call(component, method));
		static void Call(Component component, string method) => component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);

		internal Component Add(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			Call(component, "Awake");
			return component;
		}
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object {
			string file = Path.Combine(AppContext.BaseDirectory, "src/Resources", path);
			// A missing prefab file throws here, where Unity's Load returns null.
			return (T)(typeof(T) == typeof(Sprite) ? File.Exists(file + ".png") ? new Sprite { name = path } : null : (Object)new GameObject(path) { prefab = File.ReadAllLines(file + ".prefab") });
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Animator : Component { }
	public class Sprite : Object { }
	public class Transform : Component { public Transform parent; public Vector3 localScale; }
	public class RectTransform : Transform { public Vector2 anchoredPosition; }
	public record struct Color(float r, float g, float b, float a) { public static readonly Color red = new(1, 0, 0, 1), green = new(0, 1, 0, 1); }
	public record struct Vector2(float x, float y);
	public record struct Vector3(float x, float y, float z) { public static Vector3 one => new(1, 1, 1); }
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; public Color color; }
	public class Text : Component { public string text; public Color color; }
}
