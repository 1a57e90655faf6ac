// Stand-in for the Unity engine, which is not rebuilt here: the members the scripts call, a flat scene
// of objects, and Engine, which runs frames as the engine's player loop does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		
		public static Object Instantiate(Object original)
		{
			// This cast throws for anything but a GameObject, unlike Unity, which clones any
			// Object. Only public instance fields are copied, where Unity also copies private
			// fields marked [SerializeField].
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			
			Dictionary<object, object> clones = new Dictionary<object, object>();
			clones[source] = copy;
			foreach (Component component in source.components)
			{
				Component clone = (Component)Activator.CreateInstance(component.GetType());
				copy.Add(clone);
				clones[component] = clone;
			}
			
			foreach (Component component in source.components)
			{
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					object value = field.GetValue(component);
					field.SetValue(clones[component], value != null && clones.ContainsKey(value) ? clones[value] : value);
				}
			}
			return copy;
		}
		
		public static void Destroy(Object obj)
		{
			// The object is removed at once, unlike Unity, which destroys it after the current
			// Update loop. A Component passed here is ignored, where Unity would remove it from
			// its object.
			Engine.objects.Remove(obj as GameObject);
		}
	}
	
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		
		public bool activeSelf { get; private set; }
		
		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
		}
		
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			return component;
		}
		
		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}
		
		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				received |= Engine.Call(component, methodName);
			}
			if (!received)
			{
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
		
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject obj in Engine.objects)
			{
				if (obj.activeSelf && obj.tag == tag)
				{
					return obj;
				}
			}
			return null;
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		
		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}
	
	public class Behaviour : Component
	{
	}
	
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}
	
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent)
		{
		}
	}
	
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		
		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}
	
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}
	
	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}
	
	/// <summary>
	/// A sphere around center, in world space.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 center;
		public float radius = 0.5f;
		
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 offset = ray.origin - center;
			float b = Vector3.Dot(offset, ray.direction);
			float d = b * b - Vector3.Dot(offset, offset) + radius * radius;
			if (d < 0)
			{
				return false;
			}
			float distance = -b - (float)Math.Sqrt(d);
			if (distance < 0)
			{
				distance = -b + (float)Math.Sqrt(d);
			}
			if (distance < 0 || distance > maxDistance)
			{
				return false;
			}
			hitInfo.point = ray.origin + ray.direction * distance;
			hitInfo.collider = this;
			return true;
		}
	}
	
	public class CapsuleCollider : Collider
	{
	}
	
	public class Camera : Behaviour
	{
		public static Camera main
		{
			// This throws when no active object is tagged MainCamera, unlike Unity, which returns
			// null.
			get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
		}
		
		public Ray ScreenPointToRay(Vector3 position)
		{
			// The ray runs straight along +z from the screen point itself, unlike Unity, which
			// projects it through the camera's position and view.
			return new Ray(new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}
	
	public enum KeyCode
	{
		Tab,
		Escape,
		I
	}
	
	public static class Input
	{
		internal static KeyCode[] keys = new KeyCode[0];
		internal static bool click;
		
		public static Vector3 mousePosition { get; internal set; }
		
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && click;
		}
		
		public static bool GetKeyDown(KeyCode key)
		{
			return Array.IndexOf(keys, key) >= 0;
		}
	}
	
	public static class Time
	{
		public static float timeScale = 1;
		
		public static float deltaTime { get; internal set; }
	}
	
	public static class Application
	{
		/// <summary>
		/// This stays null until LoadLevel is called, unlike Unity, which gives the name of the
		/// scene already loaded; LoadLevel here only records the name.
		/// </summary>
		public static string loadedLevelName { get; private set; }
		
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}
	
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
	
	public class AudioClip : Object
	{
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		
		public bool isPlaying { get; private set; }
		
		public void Play()
		{
			isPlaying = true;
		}
	}
	
	public class Texture : Object
	{
	}
	
	public class Texture2D : Texture
	{
	}
	
	public class Material : Object
	{
		public Texture mainTexture;
	}
	
	public class SkinnedMeshRenderer : Component
	{
		public Material material = new Material();
	}
	
	public class Animation : Behaviour
	{
		string playing;
		
		public void Play(string animation)
		{
			playing = animation;
		}
		
		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}
	
	/// <summary>
	/// The engine's own part: the objects of the loaded scene, and one frame of the player loop.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		
		public static GameObject[] Objects
		{
			get { return objects.ToArray(); }
		}
		
		public static void Clear()
		{
			objects.Clear();
		}
		
		public static void Frame(float seconds, Vector3? click, params KeyCode[] keys)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.keys = keys;
			Input.click = click.HasValue;
			Input.mousePosition = click ?? Input.mousePosition;
			
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && objects.Contains(behaviour.gameObject))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.gameObject.activeSelf && objects.Contains(behaviour.gameObject))
				{
					Call(behaviour, "Update");
				}
			}
			Input.keys = new KeyCode[0];
			Input.click = false;
		}
		
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
			{
				if (obj.activeSelf)
				{
					foreach (Component component in obj.components)
					{
						if (component is MonoBehaviour behaviour)
						{
							behaviours.Add(behaviour);
						}
					}
				}
			}
			return behaviours;
		}
		
		internal static bool Call(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
