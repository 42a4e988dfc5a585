/*
 * Enumerates named ad states: fetching, quartile progress, playback actions, completion and error.
 */
namespace Adman
{
	public enum AdmanState
	{
		Initial,
		FetchingInfo,
		FirstQuartile,
		Midpoint,
		SecondQuartile,
		ThirdQuartile,
		ReadyForPlayback,
		MissingAd,
		PlaybackAction,
		Playing,
		Rewind,
		Paused,
		Impression,
		PlaybackStarted,
		PlaybackResumed,
		PlaybackStopped,
		PlaybackCompleted,
		Error
	}
}
