/*
 * On each enable, reads every player's display score from ScoreManager, asks it to update them,
 * and reads them again. The difference is shown as a "+N" label that fades out over five seconds.
 * Four coroutines then reveal the new totals one player at a time, after one, two, three and four
 * seconds. The two arrays are filled only in OnEnable and are read later by the coroutines.
 */
using UnityEngine;
using XInputDotNetPure;
using UnityEngine.UI;
using System.Collections;

public class ScoreUpdateBehaviour : MonoBehaviour 
{

	public Text playerOneScore;
	public Text playerTwoScore;
	public Text playerThreeScore;
	public Text playerFourScore;

	public Text playerOneDiff;
	public Text playerTwoDiff;
	public Text playerThreeDiff;
	public Text playerFourDiff;

	/// <summary>
	/// Slots 0 to 3 hold players One to Four.
	/// </summary>
	private uint[] beforeScores = new uint[4];
	private uint[] afterScores = new uint[4];

	void OnEnable ()
	{

		beforeScores[0] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.One);
		beforeScores[1] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Two);
		beforeScores[2] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Three);
		beforeScores[3] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Four);

					
	    // Must sit between the two rounds of reads; otherwise both snapshots match and every label
	    // shows "+0".
	    ScoreManager.Instance.UpdateDisplayScore ();

		afterScores[0] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.One);
		afterScores[1] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Two);
		afterScores[2] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Three);
		afterScores[3] = ScoreManager.Instance.GetDisplayScore(PlayerIndex.Four);

		// Unsigned subtraction per player, e.g. 100 before and 120 after shows "+20".
		playerOneDiff.text = "+" + (afterScores[0] - beforeScores[0]).ToString ();
		playerTwoDiff.text = "+" + (afterScores[1] - beforeScores[1]).ToString ();
		playerThreeDiff.text = "+" + (afterScores[2] - beforeScores[2]).ToString ();
		playerFourDiff.text = "+" + (afterScores[3] - beforeScores[3]).ToString ();

		// Fades to zero alpha over five seconds; the true argument ignores time scale, so the fade
		// still runs while the game is paused.
		playerOneDiff.CrossFadeAlpha (0f, 5f, true);
		playerTwoDiff.CrossFadeAlpha (0f, 5f, true);
		playerThreeDiff.CrossFadeAlpha (0f, 5f, true);
		playerFourDiff.CrossFadeAlpha (0f, 5f, true);

		// Started by name so that each coroutine's StopCoroutine(string) call matches it.
		StartCoroutine ("UpdatePlayerOneScore");
		StartCoroutine ("UpdatePlayerTwoScore");
		StartCoroutine ("UpdatePlayerThreeScore");
		StartCoroutine ("UpdatePlayerFourScore");
	}

	private IEnumerator UpdatePlayerOneScore(){
		yield return new WaitForSeconds(1f);

		// The score label keeps its old text until this delay ends.
		playerOneScore.text = afterScores [0].ToString ();
		StopCoroutine ("UpdatePlayerOneScore");
	}

	private IEnumerator UpdatePlayerTwoScore(){
		yield return new WaitForSeconds(2f);

		playerTwoScore.text = afterScores [1].ToString ();
		StopCoroutine ("UpdatePlayerTwoScore");
	}

	private IEnumerator UpdatePlayerThreeScore(){
		yield return new WaitForSeconds(3f);

		playerThreeScore.text = afterScores [2].ToString ();
		StopCoroutine ("UpdatePlayerThreeScore");
	}

	private IEnumerator UpdatePlayerFourScore(){
		yield return new WaitForSeconds(4f);

		playerFourScore.text = afterScores [3].ToString ();
		StopCoroutine ("UpdatePlayerFourScore");
	}
}
