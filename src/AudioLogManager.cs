/*
 * Keeps one audio log audible at a time: when a new source registers, the previous one fades out
 * if it is still playing.
 */
using UnityEngine;

public class AudioLogManager : MonoBehaviour {
	
	public static AudioLogManager instance;
	AudioLogSource currentAudioLog;
	
	void Awake() {
		instance = this;
	}
	
	public void AudioLogIsPlaying(AudioLogSource audioLogSource)
	{
		if(currentAudioLog != null && currentAudioLog.IsPlaying())
		{
			currentAudioLog.FadeOut();
		}
		
		currentAudioLog = audioLogSource;
	}
}
