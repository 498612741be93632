// Stand-in for the Spine runtime's animated skeleton: it only keeps what is queued on each track.
using System.Collections.Generic;

public class SkeletonAnimation : UnityEngine.MonoBehaviour {
	public Spine.AnimationState state = new Spine.AnimationState();
}

namespace Spine {
	public record TrackEntry(string Animation, bool Loop, float Delay);

	public class AnimationState {
		public readonly Dictionary<int, List<TrackEntry>> Tracks = new Dictionary<int, List<TrackEntry>>();

		/// <summary>
		/// Queues the animation behind whatever the track already holds.
		/// </summary>
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) {
			if (!Tracks.TryGetValue(trackIndex, out List<TrackEntry> track)) {
				Tracks[trackIndex] = track = new List<TrackEntry>();
			}
			TrackEntry entry = new TrackEntry(animationName, loop, delay);
			track.Add(entry);
			return entry;
		}
	}
}
