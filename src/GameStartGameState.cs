/*
 * Opening state that shows UI group 0 and plays the start voice line. Once eight seconds have
 * passed and the manager's audio is silent, it moves to the possession state.
 */
using UnityEngine;

public class GameStartGameState : GameState
{
    float timeToChange;

    public GameStartGameState():base()
    {
        this.stateName = GameStateName.GAMESTARTSTATE;
        this.timeToChange = 8;
    }

    public override void StartState()
    {

    }

    public override void UpdateState()
    {

        // The timer equals exactly 8 only before its first subtraction, so this block runs once,
        // on the first update.
        if (timeToChange == 8.0f)
        {
            GameStateManager.Instance.ActivateUI(true, 0);
            GameStateManager.Instance.voiceBehaviour.OnGameStart();
        }
        
        timeToChange -= Time.deltaTime;

        if (timeToChange <= 0.0 && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying )
        {
            GameStateManager.Instance.CreateGameState(GameStateName.POSSESSIONSTATE);
            GameStateManager.Instance.ActivateUI(false, 0);
        }
    }

    
}
