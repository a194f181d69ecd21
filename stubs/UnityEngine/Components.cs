// A stand-in for the Unity engine, not the engine: transforms, physics, rendering, audio and text.
// Physics, rendering and audio keep state only: no collision detection, drawing or sound.
using System.Collections.Generic;

namespace UnityEngine {

	// World values kept: moving a parent moves its children by as much, and turning it (rotation or
	// Rotate) turns their rotation and their offset about it; local angles are relative to the parent.
	public class Transform : Component {
		Vector3 pos;
		Quaternion rot = Quaternion.identity;
		Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return pos; }
			set {
				Vector3 d = value - pos;
				pos = value;
				foreach (Transform c in children) {
					c.position = c.position + d;
				}
			}
		}
		public Quaternion rotation {
			get { return rot; }
			set {
				Quaternion d = value * Quaternion.Inverse(rot);
				rot = value;
				foreach (Transform c in children) {
					c.turn(d, pos);
				}
			}
		}
		void turn(Quaternion d, Vector3 pivot) {
			pos = pivot + d * (pos - pivot);
			rot = d * rot;
			foreach (Transform c in children) {
				c.turn(d, pivot);
			}
		}
		public Quaternion localRotation {
			get { return parentT == null ? rot : Quaternion.Inverse(parentT.rot) * rot; }
			set { rotation = parentT == null ? value : parentT.rot * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent {
			get { return parentT; }
			set {
				if (parentT != null) {
					parentT.children.Remove(this);
				}
				parentT = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}
		public Transform Find(string childName) { return children.Find(c => c.name == childName); }

		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v) { position = position + rotation * v; }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(localScale, p); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) {
			if (point != position) {
				rotation = Quaternion.LookRotation(point - position);
			}
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
		public float mass = 1;
		bool sleeping;

		public void AddForce(Vector3 force) {
			velocity = velocity + force * Time.fixedDeltaTime / mass;
			sleeping = false;
		}
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
		public void Sleep() {
			velocity = Vector3.zero;
			angularVelocity = Vector3.zero;
			sleeping = true;
		}
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() { return sleeping; }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CapsuleCollider : Collider { }

	// No ground detection: the host sets isGrounded.
	public class CharacterController : Collider {
		public bool isGrounded = true;
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	// A contact as the host hands it to OnCollisionEnter/Stay/Exit.
	public class Collision {
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	// A contact as the host hands it to OnControllerColliderHit.
	public class ControllerColliderHit {
		public GameObject gameObject;
		public ControllerColliderHit(GameObject other) { gameObject = other; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
	}

	public class Texture { }
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class Material {
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class Camera : Behaviour { }
	public class Animator : Behaviour { }

	// There are no clips: every sound lasts one second of frames, then stops by itself.
	public class AudioSource : Behaviour {
		float left;
		public bool isPlaying { get; private set; }
		public void Play() {
			left = 1;
			isPlaying = true;
		}
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		internal void advance() {
			if (isPlaying && (left -= 0.02f) <= 1e-4f) {
				isPlaying = false;
			}
		}
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public TextAnchor anchor;
		public Vector2 pixelOffset;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.white;
		public Transform rectTransform { get { return transform; } }
	}
}
