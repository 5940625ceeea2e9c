/*
 * Runs the game's state machine as a scene singleton. Start registers the static Instance and
 * builds startState. While Started is true, each frame forwards to the current state's
 * UpdateState. States move on by calling CreateGameState, which replaces the current state and
 * runs its StartState, and they show or hide UI panels by index through ActivateUI.
 * interStateDictionary carries values between states, such as nbTurns and POSSESSED_PLAYER.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStateManager : MonoBehaviour
{
    public bool Started;
    public GameStateName startState;
    public GameObject[] uiGroups = new GameObject[7];

    public Dictionary<string, int> interStateDictionary;
    public VoiceBehaviour voiceBehaviour;

    public ScoreManager scoreManager;

    private GameState currentGameState;

    private static GameStateManager instance;

    /// <summary>
    /// Seeds nbTurns at 0, so the results state can read and increment it without a missing-key
    /// exception.
    /// </summary>
    private GameStateManager()
    {

        interStateDictionary = new Dictionary<string, int>();
        interStateDictionary["nbTurns"] = 0;
    }

    public static GameStateManager Instance
    {
        get { return instance; }
        private set { instance = value; }
    }

    public GameState CurrentGameState
    {
        get { return currentGameState; }
        set { currentGameState = value; }
    }

    public void Start()
    {
        GameStateManager.Instance = this;
        CreateGameState(startState);
    }

	// Update is called once per frame
	public void Update () 
	{
        // While Started is false, the state built in Start exists but never gets updated.
        if (!Started)
        {
            return;
        }

        currentGameState.UpdateState();
	}

    public void ActivateUI(bool activate, int index)
    {
        // index must fall within uiGroups; the states use indexes 0 to 5, one panel per state.
        uiGroups[index].SetActive(activate);
    }

    /// <summary>
    /// States call this from their UpdateState and then hide their own panel. The new state
    /// therefore shows its UI first, and it gets its first UpdateState on the next frame.
    /// </summary>
    public void CreateGameState(GameStateName stateName)
    {
        switch (stateName)
        {
            case GameStateName.CONTROLSTATE:
                currentGameState = new ControlsGameState();
                break;
            case GameStateName.GAMEENDSTATE:
                currentGameState = new GameEndGameState();
                break;
            case GameStateName.GAMEPLAYSTATE:
                currentGameState = new GameplayGameState();
                break;
            case GameStateName.GAMESTARTSTATE:
                currentGameState = new GameStartGameState();
                break;
            case GameStateName.LOBBYSTATE:
                currentGameState = new LobbyGameState();
                break;
            case GameStateName.MAINMENUSTATE:
                currentGameState = new MainMenuGameState();
                break;
            case GameStateName.POSSESSIONSTATE:
                currentGameState = new PossessionGameState();
                break;
            case GameStateName.RESULTSSTATE:
                currentGameState = new ResultsGameState();
                break;
            case GameStateName.SCORESTATE:
                currentGameState = new ScoreGameState();
                break;
            case GameStateName.VOTESTATE:
                currentGameState = new VoteGameState();
                break;
            // An unlisted name leaves the previous state in place and skips StartState.
            default:
                return;
        }

        currentGameState.StartState();
    }
}
