// A stand-in for the Unity engine, not the engine: objects, game objects and components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// Takes effect at the end of the frame, or once t seconds of scaled time have passed.
		public static void Destroy(Object o, float t = 0) {
			if ((object)o != null) {
				Engine.destroys.Add(new KeyValuePair<Object, double>(o, Engine.now + t));
			}
		}
		public static void DestroyObject(Object o, float t = 0) { Destroy(o, t); }
	}

	// SetActive(true) on an inactive object wakes at once the scripts on it and its children that have
	// not woken yet; Start still waits for the next frame.
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			attach(transform);
			Engine.objects.Add(this);
		}

		void attach(Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			attach(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public T GetComponentInChildren<T>() where T : Component {
			if (!activeInHierarchy) {
				return null;
			}
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value) {
			bool waking = value && !active;
			active = value;
			if (waking) {
				wake();
			}
		}
		void wake() {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.wake(b);
			}
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.wake();
			}
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		// Finds only objects that are active in the hierarchy.
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		// Calls the method on every component that has it: how the host delivers contacts.
		public void SendMessage(string method, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (!c.destroyed) {
					Engine.call(c, method, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke(string method, float time) {
			Engine.invokes.Add(new Engine.Call { target = this, method = method, at = Engine.now + time });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }
		public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == method); }

		// Runs the body at once up to its first yield; the frame loop resumes it.
		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.advance(c);
			return c;
		}
		// A method that is not an iterator is simply called.
		public Coroutine StartCoroutine(string method) {
			System.Collections.IEnumerator routine = Engine.call(this, method, null) as System.Collections.IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}
	}
}
