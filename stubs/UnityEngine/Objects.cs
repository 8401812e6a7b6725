// A plain stand-in for the Unity engine: objects, their components and what they are made of.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		internal Object Copy() => (Object)MemberwiseClone();

		public static T Instantiate<T>(T original) where T : Object
		{
			Transform place = Source(original).transform;
			return Instantiate(original, place.position, place.rotation);
		}

		// Clones the original's object with all its components into the scene and returns the clone's
		// counterpart of the original.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Copies only this object's components, not objects parented to it, unlike Unity,
			// which clones the whole hierarchy.
			GameObject source = Source(original);
			var clone = (GameObject)source.Copy();
			clone.components = source.components.ConvertAll(component =>
			{
				var copy = (Component)component.Copy();
				copy.gameObject = clone;
				return copy;
			});
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.objects.Add(clone);
			Engine.SendAll(clone, "Awake");
			if (original is GameObject)
				return (T)(Object)clone;
			return (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
		}

		static GameObject Source(Object original) => original as GameObject ?? ((Component)original).gameObject;

		// Takes effect at the end of the frame; an object takes its children with it.
		public static void Destroy(Object obj)
		{
			if (obj == null || obj.dead)
				return;
			obj.dead = true;
			Engine.doomed.Add(obj);
			if (obj is GameObject gameObject)
			{
				foreach (Component component in gameObject.components)
					component.dead = true;
				foreach (GameObject other in Engine.objects)
					if (other.transform.parent == gameObject.transform)
						Destroy(other);
			}
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true)
		{
		}

		GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
				Engine.objects.Add(this);
		}

		// A prefab is kept outside the scene: never updated, found or drawn until instantiated.
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (Engine.objects.Contains(this))
				Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

		/// <summary>
		/// A tag no object has gives an empty array here, unlike Unity, which throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();

		/// <summary>
		/// Gives null for a tag nobody has, where Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public Renderer renderer => gameObject.GetComponent<Renderer>();
	}

	// Without rotation or scale: a child keeps its offset from its parent.
	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		// Every rotation is the identity, so the object's own axes are the world's.
		public void Translate(Vector3 translation) => position = position + translation;

		public void Translate(Vector3 translation, Space relativeTo) => Translate(translation);

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Returns nothing, where Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		/// <summary>
		/// Writes straight to the console, where Unity's print logs through Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// No physics: unlike Unity's Rigidbody, nothing here moves the object under gravity or forces.
	/// </summary>
	public class Rigidbody : Component
	{
	}

	// Two colliders touch when their distance in x and y is below the sum of their radii.
	public class Collider : Component
	{
		public float radius;
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		internal bool visible;
		bool ownMaterial;

		// The renderer's own copy of its material, made on first use.
		public Material material
		{
			get
			{
				if (!ownMaterial)
					sharedMaterial = sharedMaterial == null ? new Material(name) : sharedMaterial.Clone();
				ownMaterial = true;
				return sharedMaterial;
			}
		}
	}

	// Orthographic, looking along z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// Takes the first object with a Camera, whatever its tag, where Unity takes the camera
			// tagged MainCamera.
			get
			{
				foreach (GameObject o in Engine.objects)
				{
					Camera camera = o.GetComponent<Camera>();
					if (camera != null)
						return camera;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 center = transform.position;
			return new Vector3(center.x + (position.x / Screen.width * 2 - 1) * halfWidth, center.y + (position.y / Screen.height * 2 - 1) * orthographicSize, center.z + position.z);
		}

		internal bool Sees(Vector3 point)
		{
			Vector3 low = ScreenToWorldPoint(new Vector3(0, 0, 0));
			Vector3 high = ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
			return point.x >= low.x && point.x <= high.x && point.y >= low.y && point.y <= high.y;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material(string name)
		{
			this.name = name;
		}

		internal Material Clone() => new Material(name) { offsets = new Dictionary<string, Vector2>(offsets), scales = new Dictionary<string, Vector2>(scales) };

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;

		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);

		public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;

		public Vector2 GetTextureScale(string propertyName) => scales.GetValueOrDefault(propertyName);
	}
}
