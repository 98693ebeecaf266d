// Stand-in for the Unity engine, which can't run here: its objects, components and transforms,
// with only the members that the scripts and the host (example/) call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// False when null or destroyed, as the scripts' "grounded = Physics2D.OverlapCircle(...)" expects.
		public static implicit operator bool(Object o)
		{
			return o is not null && !(o is Component c ? c.gameObject : o).destroyed;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		// Removed at the end of the frame.
		public static void Destroy(Object obj)
		{
			Engine.destroys.Add((GameObject)obj);
		}

		// Copies the object with its children and components; public fields are copied, and those that
		// point into the original point at the copy.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			var copy = Copy(original, null, copies);
			foreach (var pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					var value = field.GetValue(pair.Key);
					field.SetValue(pair.Value, value is Object o && copies.ContainsKey(o) ? copies[o] : value);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (var component in original.components.Skip(1))
			{
				var clone = (Component)Activator.CreateInstance(component.GetType());
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// As the engine does, a destroyed object's transform can't be read any more.
		public Transform transform
		{
			get
			{
				if (destroyed)
					throw new MissingReferenceException("The object of type '" + name + "' has been destroyed but you are still trying to access it.");
				return (Transform)components[0];
			}
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			return Engine.Active().FirstOrDefault(g => g.name == name);
		}

		// Calls the method on each of the object's behaviours, as a UI button's click does.
		public void SendMessage(string methodName)
		{
			if (components.OfType<MonoBehaviour>().ToList().Count(b => Engine.Call(b, methodName)) == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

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

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, wait = time, rate = repeatRate });
		}
	}

	// Children follow their parent: a child's place is kept relative to it.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}
}
