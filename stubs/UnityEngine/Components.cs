// A stand-in for the Unity engine (not Unity's code): audio, animation, navigation, colliders,
// renderers and canvases. No sound device, animation, physics or rendering: each keeps its state
// so that it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		// The last clip PlayOneShot played.
		public AudioClip lastShot;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip)
		{
			lastShot = clip;
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object> ();

		public bool GetBool (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) && (bool)value;
		}

		public float GetFloat (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) ? (float)value : 0f;
		}

		public void SetBool (string name, bool value)
		{
			parameters [name] = value;
		}

		public void SetFloat (string name, float value)
		{
			parameters [name] = value;
		}

		// A trigger reads as a bool that is set.
		public void SetTrigger (string name)
		{
			parameters [name] = true;
		}

		internal override Object Clone ()
		{
			Animator copy = (Animator)base.Clone ();
			copy.parameters = new Dictionary<string, object> (parameters);
			return copy;
		}
	}

	// Moves its object straight toward the destination at speed units a second.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool going;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			going = true;
			return true;
		}

		public void Stop ()
		{
			going = false;
		}

		internal void Move (float deltaTime)
		{
			Vector3 way = destination - transform.position;
			float step = speed * deltaTime;
			if (going) {
				transform.position = way.magnitude <= step ? destination : transform.position + way / way.magnitude * step;
			}
		}
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform {
			get { return collider ? collider.transform : null; }
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value)
		{
			floats [name] = value;
		}

		public float GetFloat (string name)
		{
			float value;
			return floats.TryGetValue (name, out value) ? value : 0f;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Canvas : Behaviour
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
