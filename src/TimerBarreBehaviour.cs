/*
 * Shrinks a bar's x scale from 0.35 at 0.07 per second, so it empties in about five seconds and
 * then refills at once to repeat.
 */
using UnityEngine;

public class TimerBarreBehaviour : MonoBehaviour 
{

	public Transform barrePosition;

	void Start()
	{
		barrePosition.localScale = new Vector3 (0.35f, barrePosition.localScale.y, barrePosition.localScale.z);
	}

	void Update () 
	{
		if (barrePosition.localScale.x > 0) {
						barrePosition.localScale = new Vector3 (barrePosition.localScale.x - 0.07f*Time.deltaTime, barrePosition.localScale.y, barrePosition.localScale.z);
				}
		else {
			// Also catches a frame that overshoots below zero.
			barrePosition.localScale = new Vector3 (0.35f, barrePosition.localScale.y, barrePosition.localScale.z);
		}
	}
}
