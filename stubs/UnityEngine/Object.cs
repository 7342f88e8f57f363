// Stand-in for the Unity engine (see README.md): objects, components and the scene graph.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool dead => destroyed;

		public static void DontDestroyOnLoad(Object target)
		{
			// Only the root's flag counts when a scene loads (Runtime.Load checks Root(go).keep),
			// so marking a child keeps nothing, while Unity applies this only to root objects and
			// warns otherwise.
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.dead;
			bool bNull = ReferenceEquals(b, null) || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && dead;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Runtime.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (ReferenceEquals(transform.parent, null) || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (Runtime.building)
				return;
			if (!was && activeInHierarchy)
				Runtime.Wake(this);
			else if (was && !activeInHierarchy)
				Runtime.Sleep(this);
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			if (typeof(T) == typeof(RectTransform))
			{
				Transform old = transform;
				RectTransform rt = new RectTransform { gameObject = this, localPosition = old.localPosition, localScale = old.localScale };
				components[0] = rt;
				rt.parent = old.parent;
				old.parent = null;
				foreach (Transform child in old.children.ToArray())
					child.parent = rt;
				return (T)(Component)rt;
			}
			T component = Activator.CreateInstance<T>();
			Attach(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			if (!activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				var method = Runtime.FindMethod(script.GetType(), methodName);
				if (method == null)
					continue;
				received = true;
				Runtime.Call(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Runtime.objects.FirstOrDefault(go => go.activeInHierarchy && go.PathEndsWith(path));
		}

		bool PathEndsWith(string[] path)
		{
			Transform t = transform;
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (ReferenceEquals(t, null) || t.gameObject.name != path[i])
					return false;
			return true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool dead => ReferenceEquals(gameObject, null) || gameObject.dead;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour script && !Runtime.building && gameObject.activeInHierarchy)
					Runtime.Enable(script, value);
				else if (this is AudioSource audio && gameObject.activeInHierarchy)
					audio.Switch(value);
			}
		}

		public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine, null);

		public Coroutine StartCoroutine(string methodName) =>
			Runtime.StartCoroutine(this, (IEnumerator)Runtime.Call(this, Runtime.FindMethod(GetType(), methodName), null), methodName);

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Runtime.coroutines)
				if (c.owner == this && c.name == methodName)
					c.done = true;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Stored but never read, so position and lossyScale ignore it, while in Unity rotation
		/// turns child positions.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get => parentTransform; set => SetParent(value); }

		public void SetParent(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 d = value - parentTransform.position, s = parentTransform.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Matches only a direct child's name, while Unity's Transform.Find also follows paths with
		/// slashes.
		/// </summary>
		public Transform Find(string name) => children.Find(c => c.name == name);
		public int childCount => children.Count;
	}

	public class RectTransform : Transform
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required components, unlike Unity.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}
}
