// Stand-in for Unity's UnityEngine scene objects (Object, GameObject, Component, MonoBehaviour,
// Transform): only the members that the game's scripts call, and the few the player needs.
// Unity can't be had here; the frame loop that drives these lives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using Num = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool dead => destroyed;

		/// Clones a GameObject with its children and components; references inside the copied
		/// hierarchy are pointed at the copies, and the clone's scripts are woken at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.CloneUnder(null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (MonoBehaviour copy in map.Values.OfType<MonoBehaviour>())
				for (Type t = copy.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(copy) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
			Engine.Wake();
			return map[original];
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		public static void Destroy(Object obj, float t)
		{
			if (obj is not null) Engine.DestroyLater(obj, t);
		}

		public static bool operator ==(Object a, Object b) =>
			ReferenceEquals(a, b) || (a is null ? b.dead : b is null && a.dead);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		internal bool active => activeSelf && (transform.parent is null || transform.parent.gameObject.active);

		/// <summary>
		/// Only the activeSelf flag changes here; Unity's SetActive also calls OnEnable or
		/// OnDisable on the object's scripts, and this stub calls neither.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) =>
			type == typeof(Transform) ? transform : components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour b) Engine.Add(b);
			return c;
		}

		/// Sends the message to every script on the object that has a method of that name.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Call(b, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag).ToArray();

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal GameObject CloneUnder(Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			map[this] = clone;
			map[transform] = clone.transform;
			foreach (Component c in components.Where(c => !c.destroyed))
			{
				Component copy = c.Copy();
				clone.Attach(copy);
				map[c] = copy;
				if (copy is MonoBehaviour b) Engine.Add(b, later: true);
			}
			foreach (Transform child in transform.children) child.gameObject.CloneUnder(clone.transform, map);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool dead => destroyed || gameObject.destroyed;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;

		/// <summary>
		/// The copy is shallow, so a list or array field is shared by the original and the clone.
		/// Unity's Instantiate gives the clone its own copy of each serialized collection.
		/// </summary>
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	/// Position and rotation are kept relative to the parent, as Unity's local values are.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		internal Transform(GameObject owner) => gameObject = owner;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get => parent is null ? localPosition : Vector3.From(parent.position.N + Num.Vector3.Transform(localPosition.N, parent.rotation.N));
			set => localPosition = parent is null ? value : Vector3.From(Num.Vector3.Transform((value - parent.position).N, Num.Quaternion.Inverse(parent.rotation.N)));
		}

		public Quaternion rotation
		{
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.From(Num.Quaternion.Inverse(parent.rotation.N) * value.N);
		}

		/// Finds a child, active or not, by name or by a path of names such as "a/b".
		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
				if ((found = found?.children.FirstOrDefault(c => c.name == part && !c.dead)) is null) return null;
			return found;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}
}
