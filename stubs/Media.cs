// Stand-in for the Unity engine's animation, audio and render types (UnityEngine.Animation,
// AnimationClip, AnimationState, AudioClip, AudioSource, AudioListener, Texture, Material, Renderer).
// Clips play by name and run for their length; audio is logged by clip name; nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public WrapMode wrapMode = WrapMode.Once;
		public int layer;
		internal bool playing;
		internal float time;

		public float length => clip.length;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] => states.TryGetValue (name, out AnimationState state) ? state : null;

		public void AddClip (AnimationClip clip, string newName) => states [newName] = new AnimationState { clip = clip };

		public bool Play (string animation) => Play (animation, PlayMode.StopSameLayer);

		// A clip that already plays goes on from where it is.
		public bool Play (string animation, PlayMode mode)
		{
			AnimationState state = this [animation];
			if (state == null)
				return false;
			foreach (AnimationState other in states.Values)
				if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer))
					other.playing = false;
			if (!state.playing)
				state.time = 0;
			state.playing = true;
			return true;
		}

		public void CrossFade (string animation) => Play (animation);

		public void Stop (string name)
		{
			if (this [name] != null)
				this [name].playing = false;
		}

		public bool IsPlaying (string name) => this [name]?.playing == true;

		// A Once clip stops at its end; Loop and ClampForever go on.
		internal void Advance (float dt)
		{
			foreach (AnimationState state in states.Values.Where (s => s.playing)) {
				state.time += dt;
				if (state.wrapMode == WrapMode.Once && state.time >= state.length)
					state.playing = false;
			}
		}

		internal void CopyStates () => states = states.ToDictionary (s => s.Key, s => new AnimationState { clip = s.Value.clip, wrapMode = s.Value.wrapMode, layer = s.Value.layer });
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;

		public void Play () => Debug.Log ("Audio " + clip.name);

		public void PlayOneShot (AudioClip clip, float volumeScale) => Debug.Log ("Audio " + clip.name);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public Material material;
	}
}
