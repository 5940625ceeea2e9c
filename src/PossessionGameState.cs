/*
 * Secretly picks one of four players as possessed and shows UI group 1. It buzzes that player's
 * pad for one second and stores the pick as POSSESSED_PLAYER for the gameplay and vote states.
 * After six seconds, once the manager's audio has stopped, it moves to the gameplay state.
 */
using UnityEngine;
using System;
using XInputDotNetPure;

public class PossessionGameState : GameState
{
    float timeToChange;
    float rumbleDuration;
    int nbConnectedPlayers;

    public PossessionGameState()
        : base()
    {
        this.stateName = GameStateName.POSSESSIONSTATE;
        this.timeToChange = 6;
        this.rumbleDuration = 1;
        this.nbConnectedPlayers = 4;
    }

    public override void StartState()
    {
        GameStateManager.Instance.ActivateUI(true, 1);

        System.Random rnd = new System.Random();

        // Next excludes the upper bound, so chosen is 0 to 3, matching PlayerIndex One to Four.
        int chosen = rnd.Next(0, nbConnectedPlayers);

        GamePad.SetVibration((PlayerIndex)chosen, 0, 0.25f);

        GameStateManager.Instance.interStateDictionary["POSSESSED_PLAYER"] = chosen;

        GameStateManager.Instance.voiceBehaviour.OnPossession();
    }

    public override void UpdateState()
    {
        timeToChange -= Time.deltaTime;
        rumbleDuration -= Time.deltaTime;

        // After the first second, this keeps sending zero vibration every frame until the state
        // ends.
        if (rumbleDuration <= 0)
        {
            GamePad.SetVibration(
                (PlayerIndex)GameStateManager.Instance.interStateDictionary["POSSESSED_PLAYER"],
                0,
                0
                );
        }

        if (timeToChange <= 0.0f && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            GameStateManager.Instance.CreateGameState(GameStateName.GAMEPLAYSTATE);
            GameStateManager.Instance.ActivateUI(false, 1);
        }
    }
}
