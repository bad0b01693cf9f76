// Stand-in for the game engine's objects and components (namespace UnityEngine): the scene's game
// objects with their transforms and components, behaviours with Invoke and coroutines, sound,
// animation states, physics bodies and colliders, cameras and the other components the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	// False for null and for a destroyed object, as the engine's objects are.
	public static implicit operator bool (Object exists) { return exists != null && !exists.destroyed; }

	public static void Destroy (Object obj) { Destroy(obj, 0); }
	public static void Destroy (Object obj, float t) { Engine.Later(obj, t); }

	public static Object Instantiate (Object original) {
		// A component passed in throws InvalidCastException here, whereas Unity copies its object
		// and returns the copied component.
		GameObject copy = Engine.Copy((GameObject)original, null);
		copy.name = original.name + "(Clone)";
		return copy;
	}

	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = (GameObject)Instantiate(original);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	public override string ToString () { return name; }
}

public sealed class GameObject : Object {
	public string tag = "Untagged";
	internal readonly List<Component> components = new List<Component>();
	internal bool activeSelf = true;
	// False for a prefab or a loaded resource: an asset that is not in the scene.
	internal readonly bool inScene;

	public GameObject (string name) : this(name, true) {}

	internal GameObject (string name, bool inScene) {
		this.name = name;
		this.inScene = inScene;
		components.Add(new Transform { gameObject = this });
		if (inScene)
			Engine.objects.Add(this);
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public GameObject gameObject { get { return this; } }
	public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }

	public void SetActive (bool value) { activeSelf = value; }

	public void SetActiveRecursively (bool state) {
		activeSelf = state;
		foreach (Transform child in transform.children)
			child.gameObject.SetActiveRecursively(state);
	}

	public Component AddComponent (Type componentType) {
		foreach (RequireComponent need in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(need.type) == null)
				AddComponent(need.type);
		Component c = (Component)Activator.CreateInstance(componentType);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

	public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
	public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }

	// The active objects from this one down, as the engine leaves inactive children out.
	public Component[] GetComponentsInChildren (Type type) {
		List<Component> found = new List<Component>();
		if (activeInHierarchy) {
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren(type));
		}
		return found.ToArray();
	}

	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

	/// <summary>
	/// Only an exact name matches; Unity also reads a name containing '/' as a path down the
	/// hierarchy.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }

	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }

	// A copy for a copied object: the fields as they are, with its own state where it keeps one.
	internal virtual Component CopyTo (GameObject owner) {
		Component c = (Component)MemberwiseClone();
		c.gameObject = owner;
		return c;
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke (string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }
	public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.AddTimer(this, methodName, time, repeatRate); }
	public void CancelInvoke (string methodName) { Engine.CancelTimers(this, methodName); }

	public Coroutine StartCoroutine (IEnumerator routine) {
		Coroutine c = new Coroutine { owner = this, routine = routine };
		Engine.Step(c);
		return c;
	}

	/// <summary>
	/// Writes to the standard error stream, where Unity logs to its console as Debug.Log does.
	/// </summary>
	public static void print (object message) { Console.Error.WriteLine(message); }

	internal override Component CopyTo (GameObject owner) {
		MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
		b.started = false;
		return b;
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal float due;
	internal int frame;
}

public sealed class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

// Local values are kept; the world position and rotation follow the parents (scale is not
// inherited).
public class Transform : Component {
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	Quaternion local = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	// Setting the parent keeps the local values.
	public Transform parent {
		get { return parentTransform; }
		set {
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}
	}

	public Quaternion localRotation { get { return local; } set { local = value.normalized; } }

	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
		set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
	}

	public Quaternion rotation {
		get { return parent == null ? local : parent.rotation * local; }
		set { local = parent == null ? value.normalized : Quaternion.Inverse(parent.rotation) * value.normalized; }
	}

	public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

	public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
}

public enum RigidbodyConstraints {
	FreezeRotationX = 16,
	FreezeRotationZ = 64
}

// Values are kept; nothing is simulated.
public class Rigidbody : Component {
	public RigidbodyConstraints constraints;
	public bool freezeRotation;
	public float mass = 1;
	public bool useGravity = true;

	public void AddForce (Vector3 force) {}
}

public class Collider : Behaviour {}
public class BoxCollider : Collider {}
public class CharacterController : Collider {}

public class Renderer : Behaviour {}

public class ParticleSystem : Component {
	public void Play () { Engine.Report("effect " + gameObject.name); }
}

public class Camera : Behaviour {
	public float fieldOfView = 60;

	public static Camera main {
		get {
			GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
			return o == null ? null : o.GetComponent<Camera>();
		}
	}

	// From the camera's position through the viewport point (0..1 from the bottom left).
	public Ray ViewportPointToRay (Vector3 position) {
		float tan = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
		Vector3 local = new Vector3((position.x * 2 - 1) * tan * aspect, (position.y * 2 - 1) * tan, 1);
		// The ray starts at the camera's position, where Unity starts it on the near plane.
		return new Ray(transform.position, transform.rotation * local);
	}
}

public class AudioClip : Object {}

public static class AudioListener {
	public static float volume = 1;
}

// A sound started is reported with whether it is heard: the listener's volume above 0 and the
// source enabled.
public class AudioSource : Behaviour {
	public AudioClip clip;
	bool playing;

	public void PlayOneShot (AudioClip clip) { PlayOneShot(clip, 1); }
	/// <summary>
	/// volumeScale has no effect here, whereas Unity scales the clip's loudness by it.
	/// </summary>
	public void PlayOneShot (AudioClip clip, float volumeScale) { Engine.Sound(clip, enabled && gameObject.activeInHierarchy); }

	public void Play () {
		playing = true;
		Engine.Sound(clip, enabled && gameObject.activeInHierarchy);
	}

	public void Stop () {
		if (playing)
			Engine.Report("sound " + clip + " stopped");
		playing = false;
	}

	/// <summary>
	/// The position is ignored; Unity plays the clip from a temporary source placed there.
	/// </summary>
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Engine.Sound(clip, true); }
}

public class AnimationClip : Object {}

public enum WrapMode {
	Default = 0,
	Once = 1,
	Loop = 2,
	PingPong = 4
}

// A state runs on game time: a Once (or Default) state for its length over its speed, a Loop or
// PingPong state until it is stopped.
public class AnimationState {
	public WrapMode wrapMode;
	public int layer;
	public float speed = 1;
	/// <summary>
	/// Every state lasts 1.5 s at speed 1 whatever its clip; Unity takes the length from the clip.
	/// </summary>
	public float length = 1.5f;
	internal float start = float.NaN;

	public bool enabled {
		get {
			if (float.IsNaN(start))
				return false;
			return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || Time.time < start + length / speed;
		}
	}
}

public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this [string name] {
		get {
			// Any name gets a new state on first use; Unity gives null for a name with no clip.
			if (!states.ContainsKey(name))
				states[name] = new AnimationState();
			return states[name];
		}
	}

	public bool Play (string animation) {
		// Always returns true and leaves other states playing; Unity returns false when there is
		// no such clip and by default stops the others on the same layer.
		this[animation].start = Time.time;
		return true;
	}

	public void Stop () {
		foreach (AnimationState s in states.Values)
			s.start = float.NaN;
	}

	public void Stop (string name) { this[name].start = float.NaN; }

	public bool IsPlaying (string name) { return states.ContainsKey(name) && states[name].enabled; }

	internal override Component CopyTo (GameObject owner) {
		Animation a = (Animation)base.CopyTo(owner);
		a.states = new Dictionary<string, AnimationState>();
		return a;
	}
}

public class GUIText : Behaviour {
	public string text = "";
	public int fontSize;
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class AddComponentMenu : Attribute {
	public AddComponentMenu (string menuName) {}
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute {
	internal readonly Type type;

	public RequireComponent (Type requiredComponent) { type = requiredComponent; }
}
}
