// Stand-in for the Unity engine's objects: UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour and the components and assets that the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName = string.Empty;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}
	}

	public sealed class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes inside this call; Unity's SetActive itself sends OnEnable or
		/// OnDisable to the object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		internal IEnumerable<Component> Components
		{
			get { return components; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject root in Player.objects)
			{
				if (root.name != path[0] || !root.activeInHierarchy)
				{
					continue;
				}
				Transform found = root.transform;
				for (int i = 1; i < path.Length && found != null; i++)
				{
					found = found.children.Find(child => child.name == path[i] && child.gameObject.activeSelf);
				}
				if (found != null)
				{
					return found.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Only the getter is overridden, so assigning a component's name stores it in the
		/// component itself and leaves the GameObject's name unchanged, while Unity renames the
		/// GameObject.
		/// </summary>
		public override string name
		{
			get { return gameObject.name; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.rigidbody; }
		}

		public Collider collider
		{
			get { return gameObject.GetComponent<Collider>(); }
		}

		public AudioSource audio
		{
			get { return gameObject.audio; }
		}
	}

	public enum Space
	{
		World,
	}

	public sealed class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			// Parent scale is ignored here, while Unity's world position also applies the parents'
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Player.Invoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName)
		{
			Player.CancelInvoke(this, methodName);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			Player.StartCoroutine(routine);
			return new Coroutine();
		}

		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null && method.GetParameters().Length == args.Length)
			{
				try
				{
					method.Invoke(this, args);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Font : Object
	{
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class Material
	{
		public Texture mainTexture;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public sealed class AudioSource : Component
	{
		private float sourceVolume = 1f;
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public float volume
		{
			get { return sourceVolume; }
			set
			{
				if (isPlaying && value != sourceVolume)
				{
					Player.Log("volume " + clip.name + " " + Player.Number(value));
				}
				sourceVolume = value;
			}
		}

		/// <summary>
		/// Nothing is heard: Play and PlayOneShot only log the clip and volume, and nothing clears
		/// isPlaying, which Unity does when the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Player.Log("sound " + clip.name + " " + Player.Number(sourceVolume));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Player.Log("sound " + oneShot.name + " " + Player.Number(sourceVolume));
		}
	}
}
