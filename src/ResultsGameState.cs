/*
 * Shows the results panel (UI group 4) with a voice cue. After five seconds and silence, it either
 * starts another round at the possession state or ends the game.
 */
using UnityEngine;

public class ResultsGameState : GameState
{
    float timeToChange;

    public ResultsGameState():base()
    {
        this.stateName = GameStateName.RESULTSSTATE;
        this.timeToChange = 5;
    }

    public override void StartState()
    {

        GameStateManager.Instance.ActivateUI(true, 4);
        GameStateManager.Instance.voiceBehaviour.OnHypeFriends();
    }

    public override void UpdateState()
    {
        timeToChange -= Time.deltaTime;

        if (timeToChange <= 0.0 && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            // nbTurns starts at 0 and rises by one on each loop back. Results screens seen with
            // nbTurns 0 through 8 start a new round, and the tenth, with nbTurns 9, goes to the
            // end state, so a game lasts ten rounds.
            if (GameStateManager.Instance.interStateDictionary["nbTurns"] < 9)
            {
                GameStateManager.Instance.CreateGameState(GameStateName.POSSESSIONSTATE);
                GameStateManager.Instance.interStateDictionary["nbTurns"] = GameStateManager.Instance.interStateDictionary["nbTurns"] + 1;
            }
            else
            {
                GameStateManager.Instance.CreateGameState(GameStateName.GAMEENDSTATE);
            }

            GameStateManager.Instance.ActivateUI(false, 4);
        }
    }
}
