/*
 * End-of-game state that shows UI group 5 on entry. Once five seconds have passed and the
 * manager's AudioSource has gone silent, it switches to the score state and hides that group.
 */
using UnityEngine;
using XInputDotNetPure;

public class GameEndGameState : GameState
{
    float timeToChange;

    public GameEndGameState(): base()
    {
        this.stateName = GameStateName.GAMEENDSTATE;
        this.timeToChange = 5;
    }

    public override void StartState()
    {
        GameStateManager.Instance.ActivateUI(true, 5);
    }

    public override void UpdateState()
    {
        timeToChange -= Time.deltaTime;

        if (timeToChange <= 0.0 && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            GameStateManager.Instance.CreateGameState(GameStateName.SCORESTATE);
            GameStateManager.Instance.ActivateUI(false, 5);
        }
    }
}
