/*
 * Plays UI cue sounds as one-shots on the attached AudioSource, with one public handler per cue.
 * OnRollStart also queues the roll loop clip. Update counts that delay down each frame, plays the
 * queued clip once when it runs out, then clears it.
 */
using UnityEngine;

public class UISoundBehaviour : MonoBehaviour 
{
	
	/// <summary>
	/// Public, so it can be set in the inspector, but OnRollStart overwrites it.
	/// </summary>
	public AudioClip uiClipToPlayAfterDelay;
	private float delayClipRemainingTime ;
	
	public AudioClip backUIClip ;
	public AudioClip bonusUIClip ;
	public AudioClip endUIClip ;
	public AudioClip failFindEvilUIClip ;
	public AudioClip findEvilUIClip ;
	public AudioClip readyUIClip ;
	public AudioClip rollStartUIClip ;
	public AudioClip rollLoopUIClip ;
	public AudioClip rollEndUIClip ;
	public AudioClip scoreIncrementUIClip ;
	public AudioClip selectUIClip ;
	public AudioClip startUIClip ;
	public AudioClip upDownUIClip ;


	void Start () 
	{
		audio.loop = false;
	}

	void Update () 
	{
		// A value of zero or less means nothing is queued.
		if (delayClipRemainingTime > 0f)
		{
			delayClipRemainingTime -= Time.deltaTime;
			
			if(delayClipRemainingTime <= 0f) // Lorsque le délai du son à répété est passé, on le lance
			{
				audio.PlayOneShot(uiClipToPlayAfterDelay);
				uiClipToPlayAfterDelay = null;
				delayClipRemainingTime = 0f;
			}
		}

	}
	public void OnBack(){
		audio.PlayOneShot(backUIClip) ;
	}
	public void OnBonus(){
		audio.PlayOneShot(bonusUIClip) ;
	}
	public void OnEnd(){
		audio.PlayOneShot(endUIClip) ;
	}
	public void OnFailFindEvil(){
		audio.PlayOneShot(failFindEvilUIClip) ;
	}
	public void OnFindEvil(){
		audio.PlayOneShot(findEvilUIClip) ;
	}
	public void OnReady(){
		audio.PlayOneShot(readyUIClip) ;
	}
	public void OnRollStart(){
		audio.PlayOneShot(rollStartUIClip);
		uiClipToPlayAfterDelay = rollLoopUIClip;
		// After 1.205 seconds Update plays the loop clip once as a one-shot; it does not repeat.
		// Calling this again restarts the delay.
		delayClipRemainingTime = 1.205f;
	}
	public void OnRollEnd(){
		audio.PlayOneShot(rollEndUIClip) ;
	}
	public void OnScoreIncrement(){
		audio.PlayOneShot(scoreIncrementUIClip) ;
	}
	public void OnSelect(){
		audio.PlayOneShot(selectUIClip) ;
	}
	public void OnStart(){
		audio.PlayOneShot(startUIClip) ;
	}
	public void OnUpDown(){
		audio.PlayOneShot(upDownUIClip) ;
	}
}
