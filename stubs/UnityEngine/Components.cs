// Stand-in for Unity's UnityEngine components and assets (Light, AudioSource, Rigidbody,
// Animation, Renderer, Collider, AudioClip, Material), WaitForSeconds and the script attributes:
// the members that the game's scripts call. No sound is played and nothing is drawn.
using System;

namespace UnityEngine
{
	public class Light : Component
	{
		public float intensity = 1f;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePositionZ = 4,
		FreezeRotation = 8
	}

	/// A body of mass 1 that the physics step moves by its velocity and gravity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;

		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		public void AddForce(Vector3 force) => velocity = Vector3.From(velocity.N + force.N * Time.fixedDeltaTime);

		public void MoveRotation(Quaternion rot) => rotation = rot;

		internal void Step(float dt)
		{
			if (useGravity) velocity.y -= 9.81f * dt;
			if (constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) velocity.x = 0f;
			if (constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) velocity.y = 0f;
			if (constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) velocity.z = 0f;
			transform.position = Vector3.From(transform.position.N + velocity.N * dt);
		}
	}

	/// Plays from the start, as an animation set to play automatically does.
	public class Animation : Component
	{
		public bool isPlaying { get; private set; } = true;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Collider : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
