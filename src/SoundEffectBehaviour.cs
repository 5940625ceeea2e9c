/*
 * Plays the scene's effect sounds through the attached AudioSource. Most handlers pick one of two
 * clips at random and play it as a one-shot. The sparkle pair instead sets a looping clip as the
 * source's main clip until it is ended. Update counts down a delay and plays a queued clip once it
 * runs out.
 */
using UnityEngine;

public class SoundEffectBehaviour : MonoBehaviour 
{
	
	private AudioClip effectClipToPlayAfterDelay;
	private float delayClipRemainingTime ;
	
	public AudioClip clocher1EffectClip ;
	public AudioClip clocher2EffectClip ;
	public AudioClip collect1EffectClip ;
	public AudioClip collect2EffectClip ;
	public AudioClip sapin1EffectClip ;
	public AudioClip sapin2EffectClip ;
	public AudioClip sparkleEffectClip ;
	public AudioClip wave1EffectClip ;
	public AudioClip wave2EffectClip ;
	public AudioClip windtEffectClip ;
	
	// Use this for initialization
	void Start () 
	{
		// One-shots do not loop; only OnSparkleStart turns looping on.
		audio.loop = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A value of zero or less means nothing is queued.
		if (delayClipRemainingTime > 0f)
		{
			delayClipRemainingTime -= Time.deltaTime;
			
			if(delayClipRemainingTime <= 0f) // Lorsque le délai du son à répété est passé, on le lance
			{
				audio.PlayOneShot(effectClipToPlayAfterDelay);
				effectClipToPlayAfterDelay = null;
				delayClipRemainingTime = 0f;
			}
		}

	}
	
	public void OnClocher(){
		// Truncating a 0 to 1 value plus 0.5 gives 0 below 0.5 and 1 from 0.5 up, about an even
		// split, e.g. 0.7 + 0.5 = 1.2 becomes 1.
		switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(clocher1EffectClip); break;
			case 1: audio.PlayOneShot(clocher2EffectClip); break;

				}
	}
	
	public void OnCollect(){
		switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(collect1EffectClip); break;
			case 1: audio.PlayOneShot(collect2EffectClip); break;
				}
	}
	
	public void OnSapin(){
			switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(sapin1EffectClip); break;
			case 1: audio.PlayOneShot(sapin2EffectClip); break;
				}
	}
	
	public void OnSparkleStart(){
		// Replaces whatever main clip the source had; one-shots already playing are not cut.
		audio.clip = sparkleEffectClip;
		audio.loop = true;
		audio.Play();
	}

	public void OnSparkleEnd(){
		// Stops only if sparkle is still the main clip, so a different clip set in the meantime
		// keeps playing.
		if(audio.clip == sparkleEffectClip) {
			audio.clip = null;
			audio.loop = false;
			audio.Stop ();
		}
	}

	public void OnWave(){
		switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(wave1EffectClip); break;
			case 1: audio.PlayOneShot(wave2EffectClip); break;
				}
	}
	
	public void OnWind(){
		audio.PlayOneShot(windtEffectClip) ;
	}
}
