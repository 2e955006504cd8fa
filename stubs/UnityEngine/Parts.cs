// Stand-in for the Unity engine's parts and assets. There is no physics and no rendering: each part
// keeps the values set on it, as a blank placeholder would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class AnimationClip : Object { public float length = 1; }
	public class ParticleEmitter : Component { }

	public enum PlayMode { StopSameLayer, StopAll, StopAtEnd }
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class AnimationState
	{
		public string name;
		public float speed = 1, time, length = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState { name = name };
				return states[name];
			}
		}
		public bool Play() { return Play("default"); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		/// <summary>
		/// The clip counts as playing until Stop or another Play, with no end. IsPlaying stays true
		/// even for a clip that Unity would stop after its length.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			playing = this[animation].name;
			return true;
		}
		public bool IsPlaying(string name) { return playing == name; }
		public void Stop() { playing = null; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		public AudioClip lastClip;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { lastClip = clip; }
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotation = 112, FreezeAll = 126
	}
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// Both overloads ignore the force, so velocity changes only when it is set directly.
		/// </summary>
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { public Vector3 center; }
	public struct WheelHit { }
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque;
		// The wheels stand on the ground.
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return true; }
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Renderer : Behaviour
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public static Camera main
		{
			get
			{
				GameObject go = Host.FindObject(o => o.tag == "MainCamera" && o.components.Exists(c => c is Camera), true);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		/// <summary>
		/// Returns the world position unchanged, where Unity's camera projects it to screen pixel
		/// coordinates.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class RectTransform : Component { public Vector2 anchoredPosition; }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public float progress;
		public bool isDone;
	}
}
