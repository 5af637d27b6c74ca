/*
 * Registers with AudioLogManager on Start, which fades out the log registered before it. While a
 * fade is active and the clip is still playing, Update lowers the volume by one per second from
 * its level when the fade began, so 0.5 reaches zero after half a second.
 */
using UnityEngine;

public class AudioLogSource : MonoBehaviour 
{
	AudioSource audioSource;

	float startVolume;
	bool isFading;
	
	void Awake () 
	{
		audioSource = GetComponent<AudioSource>();
	}
	
	void Start () 
	{
		isFading = false;
		
		if(AudioLogManager.instance != null)
		{
			AudioLogManager.instance.AudioLogIsPlaying(this);
		}
	}

	public bool IsPlaying () 
	{
		if(audioSource != null)
		{
			return audioSource.isPlaying;
		}
		
		return false;
	}

	public void FadeOut() 
	{
		isFading = true;
		startVolume = audioSource.volume;
	}
	
	void Update () 
	{
		if(isFading && IsPlaying())
		{
			startVolume -= Time.deltaTime;
			if(startVolume < 0)
			{
				audioSource.Stop();
				// Restores full volume after stopping, so a later play is not silent.
				audioSource.volume = 1;
				isFading = false;
			}
			else
			{
				audioSource.volume = startVolume;
			}
		}
	}
}
