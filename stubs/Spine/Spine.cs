// Stand-in for the Spine runtime (namespace Spine): a skeleton's data, its animations and its animation
// state. No skeleton asset ships (it is art), so the data is a blank placeholder: every animation asked
// for exists and lasts Animation.PlaceholderDuration seconds.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		public const float PlaceholderDuration = 1f;

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}

		public string Name { get; private set; }

		public float Duration { get; private set; }
	}

	public class SkeletonData
	{
		private readonly Dictionary<string, Animation> m_Animations = new Dictionary<string, Animation>();

		public Animation FindAnimation(string animationName)
		{
			Animation anim;
			if (!m_Animations.TryGetValue(animationName, out anim))
			{
				anim = new Animation(animationName, Animation.PlaceholderDuration);
				m_Animations.Add(animationName, anim);
			}
			return anim;
		}
	}

	public class Skeleton
	{
		public Skeleton(SkeletonData data)
		{
			Data = data;
		}

		public SkeletonData Data { get; private set; }
	}

	// What plays on one track.
	public class TrackEntry
	{
		internal TrackEntry(Animation animation, bool loop)
		{
			Animation = animation;
			Loop = loop;
		}

		public Animation Animation { get; private set; }

		public bool Loop { get; private set; }
	}

	public class AnimationState
	{
		private readonly SkeletonData m_Data;

		public AnimationState(SkeletonData data)
		{
			m_Data = data;
		}

		// Replaces what plays on the track.
		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return new TrackEntry(m_Data.FindAnimation(animationName), loop);
		}
	}
}
