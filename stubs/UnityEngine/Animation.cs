// Stand-in for Unity's Animator. The clips are art; the host gives, as data, the few clips whose
// events the game needs: an event is a message sent by name to the animator's object at its time
// (scaled by speed), and a clip can end in a state whose StateMachineBehaviour gets OnStateEnter.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public int intParameter;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public bool loop;
		public AnimationEvent[] events = new AnimationEvent[0];
		/// <summary>
		/// The transition into this clip; a clip without one plays only through Animator.Play.
		/// </summary>
		public Func<Animator, bool> when;
		/// <summary>
		/// Called each frame with the clip's normalized time, for the curves the host needs.
		/// </summary>
		public Action<Animator, float> curve;
		public StateMachineBehaviour endState;
	}

	public struct AnimatorStateInfo
	{
	}

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public List<AnimationClip> clips = new List<AnimationClip> ();
		private Dictionary<string, object> parameters = new Dictionary<string, object> ();
		private AnimationClip clip;
		private float time;

		public int GetInteger (string name)
		{
			object v;
			return parameters.TryGetValue (name, out v) ? (int)v : 0;
		}

		public void SetInteger (string name, int value) { parameters[name] = value; }
		public void SetFloat (string name, float value) { parameters[name] = value; }
		public void SetBool (string name, bool value) { parameters[name] = value; }

		public float GetFloat (string name)
		{
			object v;
			return parameters.TryGetValue (name, out v) ? (float)v : 0f;
		}

		public void Play (string stateName)
		{
			clip = clips.FirstOrDefault (c => c.name == stateName);
			time = 0f;
		}

		/// <summary>
		/// A clip that does not loop plays to its end; otherwise the first clip whose transition
		/// holds takes over.
		/// </summary>
		internal void Tick ()
		{
			if (clip == null || clip.loop) {
				AnimationClip next = clips.FirstOrDefault (c => c.when != null && c.when (this));
				if (next != clip) {
					clip = next;
					time = 0f;
				}
			}
			if (clip == null)
				return;
			AnimationClip playing = clip;
			float from = time;
			time += Time.deltaTime * speed;
			bool end = time >= playing.length;
			playing.curve?.Invoke (this, Mathf.Min (time / playing.length, 1f));
			foreach (AnimationEvent e in playing.events)
				if (e.time >= from && (e.time < time || end))
					Engine.Send (gameObject, e.functionName, e.intParameter);
			if (!end)
				return;
			if (playing.loop) {
				time -= playing.length;
				return;
			}
			if (clip == playing)
				clip = null;
			playing.endState?.OnStateEnter (this, new AnimatorStateInfo (), 0);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Stands for the sound device: it only notes what was played.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public List<AudioClip> played { get; } = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip)
		{
			played.Add (clip);
		}
	}

	/// <summary>
	/// Stands for the renderer's particles: it only notes that it was played.
	/// </summary>
	public class ParticleSystem : Component
	{
		public int plays { get; private set; }

		public void Play ()
		{
			plays++;
		}
	}
}
