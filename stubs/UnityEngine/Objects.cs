// Stand-in for UnityEngine's scene objects and components (Unity can't be had here): only what the
// scripts call. Components that physics, sound or drawing would drive keep plain state instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		/// <summary>The object's root survives Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).transform.root.gameObject.keep = true;

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		/// <summary>Every object of the loaded scenes, active or not.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		/// <summary>
		/// Any string can be set here, while Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		/// <summary>Calls methodName on every behaviour here, with value when the method takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour has is skipped silently here, while Unity's default logs
			// an error that the message had no receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Call(methodName, value);
		}

		public Component[] GetComponentsInChildren(Type type) => transform.GetComponentsInChildren(type);

		/// <summary>
		/// Matches the exact name only, while Unity's Find also takes a slash-separated path.
		/// </summary>
		public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public Collider collider => (Collider)GetComponent(typeof(Collider));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		/// <summary>This object's components of the type and its children's, depth first, inactive ones too.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			// Unity's one-argument overload leaves out components on inactive objects, but this
			// one returns them.
			IEnumerable<Component> found = gameObject.components.Where(type.IsInstanceOfType);
			return found.Concat(transform.children.SelectMany(c => c.GetComponentsInChildren(type))).ToArray();
		}
	}

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get => _parent;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => _parent == null ? this : _parent.root;

		public Vector3 position
		{
			get => _parent == null ? localPosition : _parent.rotation * localPosition + _parent.position;
			set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
		}

		public Quaternion rotation
		{
			get => _parent == null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}

		public Vector3 forward
		{
			get => rotation * Vector3.forward;
			set => rotation = Quaternion.LookRotation(value);
		}

		/// <summary>Finds a child by name or "a/b" path, active or not.</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string name in path.Split('/')) found = found?.children.Find(c => c.gameObject.name == name);
			return found;
		}

		public Transform FindChild(string path) => Find(path);

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}

		public void RotateAroundLocal(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle / Mathf.Deg2Rad, axis);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>Each running coroutine with the frame it last yielded in.</summary>
		internal readonly List<(IEnumerator routine, int frame)> routines = new List<(IEnumerator, int)>();

		/// <summary>Runs the routine up to its first yield now; the host resumes it on later frames.</summary>
		public void StartCoroutine_Auto(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((routine, Time.frameCount));
		}

		internal object Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Both start as identity here and nothing updates them, unlike Unity, which derives them
		/// from the camera's projection settings and transform.
		/// </summary>
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;
		public Matrix4x4 worldToCameraMatrix = Matrix4x4.identity;
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, steerAngle;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		private bool sleeping;

		/// <summary>No physics steps here: the force changes the velocity at once, as on a unit mass.</summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force;
			sleeping = false;
		}

		public void Sleep() => sleeping = true;
		public bool IsSleeping() => sleeping;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true once set here, while in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
	}

	public class Material : Object { }

	public class GUISkin : Object { }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
	}
}
