// Stand-in for the Unity engine (not rebuilt): the components that the game's scripts call.
// Nothing is drawn and no physics is simulated; the speaker is a printed line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		private void Say(string what, AudioClip played)
		{
			Console.WriteLine("[sound] " + name + " " + what + " " + (played ? played.name : "nothing"));
		}

		public void Play()
		{
			isPlaying = true;
			Say(loop ? "plays in a loop" : "plays", clip);
		}

		public void Stop()
		{
			isPlaying = false;
			Say("stops", clip);
		}

		public void Pause()
		{
			isPlaying = false;
			Say("pauses", clip);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Say("plays once", oneShot);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}
	}

	public enum ForceMode2D
	{
		Force,
		Impulse
	}

	// Values are kept; no physics is simulated.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
		}
	}

	public class SpringJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
		public Vector2 connectedAnchor;
		public bool autoConfigureDistance = true;
		private float fixedDistance;

		// Auto-configured, the distance follows the body and the anchor it is joined to.
		public float distance
		{
			get { return autoConfigureDistance && connectedBody ? Vector2.Distance(transform.position, connectedBody.transform.position + (Vector3)connectedAnchor) : fixedDistance; }
			set { fixedDistance = value; }
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
	}

	public enum TextAnchor
	{
		LowerCenter
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	// One state of stateLength seconds; endEvent is sent to its own object once the state has
	// played through after the object was enabled, as an animation event is.
	public class Animator : Behaviour
	{
		public float stateLength;
		public string endEvent;
		private float played;
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { length = stateLength };
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		private void OnEnable()
		{
			played = 0;
		}

		private void Update()
		{
			if (endEvent == null || played > stateLength)
			{
				return;
			}
			played += Time.deltaTime;
			if (played >= stateLength)
			{
				played = float.PositiveInfinity;
				gameObject.SendMessage(endEvent);
			}
		}
	}
}
