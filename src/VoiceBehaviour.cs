/*
 * Plays voice lines on the attached AudioSource for game events. Most handlers pick one clip at
 * random from two or three. OnWhatDoWeDoNow also queues a follow-up line, which Update plays after
 * a random delay of 2.7 to 3.5 seconds. Update then clears the queue.
 */
using UnityEngine;

public class VoiceBehaviour : MonoBehaviour 
{
	
	/// <summary>
	/// Holds at most one pending clip; a new queue request overwrites it.
	/// </summary>
	private AudioClip voiceClipToPlayAfterDelay;
	private float delayClipRemainingTime ;
	
	public AudioClip guessVoiceClip ;	
	public AudioClip iWinVoiceClip ;
	public AudioClip terribleVoiceClip ;	
	public AudioClip laughterVoiceClip1 ;
	public AudioClip laughterVoiceClip2 ;
	public AudioClip noVoiceClip ;
	public AudioClip howDareYouVoiceClip ;
	public AudioClip noMatchVoiceClip ;
	public AudioClip puppetVoiceClip ;
	public AudioClip surrenderVoiceClip ;
	public AudioClip whatWillYouDoVoiceClip ;
	public AudioClip cannotResistVoiceClip ;
	public AudioClip luckyVoiceClip ;
	public AudioClip mineVoiceClip ;
	public AudioClip accelerezVoiceClip ;
	public AudioClip attentionVoiceClip ;
	public AudioClip letsGoVoiceClip ;
	public AudioClip plusViteVoiceClip ;
	public AudioClip onFaitQuoiVoiceClip ;
	public AudioClip onFaitQuoiMultiVoiceClip ;
	// Use this for initialization
	void Start () 
	{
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
				audio.PlayOneShot(voiceClipToPlayAfterDelay);
				voiceClipToPlayAfterDelay = null;
				delayClipRemainingTime = 0f;
			}
		}
		
	}
	
	
	public void OnGameStart(){
		audio.PlayOneShot(terribleVoiceClip) ;
	}
	
	public void OnPossession(){
		// Truncating a 0 to 2 value plus 0.5 gives 0 below 0.5, 1 from 0.5 to below 1.5, and 2
		// above that. The middle clip plays about half the time and each other clip about a
		// quarter, e.g. 1.6 + 0.5 = 2.1 becomes 2.
		switch ((int)(Random.Range (0f, 2f) + 0.5f)) {
			case 0: audio.PlayOneShot(surrenderVoiceClip); break;
			case 1: audio.PlayOneShot(cannotResistVoiceClip); break;
			case 2: audio.PlayOneShot(mineVoiceClip); break;
				}
	}
	
	public void OnGoalFail(){
		switch ((int)(Random.Range (0f, 2f) + 0.5f)) {
			case 0: audio.PlayOneShot(iWinVoiceClip); break;
			case 1: audio.PlayOneShot(noMatchVoiceClip); break;
			case 2: audio.PlayOneShot(laughterVoiceClip2); break;
				}
	}
	
	public void OnGoalSuccess(){
		switch ((int)(Random.Range (0f, 2f) + 0.5f)) {
			case 0: audio.PlayOneShot(luckyVoiceClip); break;
			case 1: audio.PlayOneShot(howDareYouVoiceClip); break;
			case 2: audio.PlayOneShot(noVoiceClip); break;
				}
				
	}
	
	public void OnVote(){		
		// Range 0 to 1 plus 0.5 gives an even two-way split between 0 and 1.
		switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(guessVoiceClip); break;
			case 1: audio.PlayOneShot(puppetVoiceClip); break;
				}

	}
	
	public void OnEvilLaughter()
	{
		audio.PlayOneShot(laughterVoiceClip1);
	}
	
	public void OnHitObstacle(){
		audio.PlayOneShot(attentionVoiceClip);
	}
	
	public void OnHypeFriends(){
		switch ((int)(Random.Range (0f, 2f) + 0.5f)) {
			case 0: audio.PlayOneShot(accelerezVoiceClip); break;
			case 1: audio.PlayOneShot(letsGoVoiceClip); break;
			case 2: audio.PlayOneShot(plusViteVoiceClip); break;
				}
	}
	
	public void OnWhatDoWeDoNow(){
		switch ((int)(Random.Range (0f, 1f) + 0.5f)) {
			case 0: audio.PlayOneShot(onFaitQuoiVoiceClip); break;
			case 1: audio.PlayOneShot(onFaitQuoiMultiVoiceClip); break;
				}
		// Calling again before the delay ends replaces the queued line and restarts the timer.
		voiceClipToPlayAfterDelay = whatWillYouDoVoiceClip;
		delayClipRemainingTime = Random.Range (2.7f, 3.5f);

	}
}
