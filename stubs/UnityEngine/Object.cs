// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b) || !a && !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		internal Object Clone()
		{
			// MemberwiseClone leaves reference fields pointing at the source's objects, whereas
			// Unity's Instantiate redirects references within the copied hierarchy to the copies.
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Engine.Copy(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is Component component ? copy.components[source.components.IndexOf(component)] : copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj)
			{
				Engine.destroys.Add((obj, Time.time + t));
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform { get; internal set; }
		public bool activeSelf { get; private set; } = true;
		internal bool activeInHierarchy => activeSelf && (transform.parentField == null || transform.parentField.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value)
		{
			// Only the flag changes, whereas Unity also sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			// Inactive children are searched too, whereas Unity's GetComponentInChildren skips
			// inactive objects unless asked to include them.
			return Engine.Tree(this).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public T GetComponentInParent<T>() where T : class
		{
			return GetComponent<T>() ?? (transform.parentField ? transform.parentField.GetComponentInParent<T>() : null);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool Alive => !destroyed && gameObject.activeInHierarchy;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();
		public NetworkView networkView => GetComponent<NetworkView>();

		public bool active
		{
			get => gameObject.activeSelf;
			set => gameObject.SetActive(value);
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T GetComponentInParent<T>() where T : class
		{
			return gameObject.GetComponentInParent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentField;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentField?.children.Remove(this);
				parentField = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			// Parent scale is left out, whereas Unity multiplies the local position by the
			// parent's scale, so under a scaled parent the two give different world positions.
			get => parentField ? parentField.position + parentField.rotation * localPosition : localPosition;
			set => localPosition = parentField ? Quaternion.Inverse(parentField.rotation) * (value - parentField.position) : value;
		}

		public Quaternion rotation
		{
			get => parentField ? parentField.rotation * localRotation : localRotation;
			set => localRotation = parentField ? Quaternion.Inverse(parentField.rotation) * value : value;
		}

		internal Vector3 lossyScale => parentField ? Vector3.Scale(parentField.lossyScale, localScale) : localScale;

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = (worldPosition - position).normalized;
			if (direction.magnitude > 0)
			{
				rotation = Quaternion.Euler(-Quaternion.Degrees(System.Math.Asin(direction.y)), Quaternion.Degrees(System.Math.Atan2(direction.x, direction.z)), 0);
			}
		}
	}
}
