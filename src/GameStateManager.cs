using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owns the current state, the UI groups indexed by state and values shared between states.
/// </summary>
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
    /// Runs when Unity creates the component, so the dictionary exists before any state reads
    /// nbTurns.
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
        // Nothing advances until Started is set, even though Start already created the first
        // state.
        if (!Started)
        {
            return;
        }

        currentGameState.UpdateState();
	}

    /// <summary>
    /// Index must be within uiGroups; each state uses its own fixed index.
    /// </summary>
    public void ActivateUI(bool activate, int index)
    {
        uiGroups[index].SetActive(activate);
    }

    /// <summary>
    /// Replaces the current state and calls its StartState; an unknown name leaves the current
    /// state and starts nothing.
    /// </summary>
    public void CreateGameState(GameStateName stateName)
    {
        switch (stateName)
        {
            case GameStateName.CONTROLSTATE:
                ControlsGameState cGS = new ControlsGameState();
                currentGameState = cGS;
                break;
            case GameStateName.GAMEENDSTATE:
                GameEndGameState geGS = new GameEndGameState();
                currentGameState = geGS;
                break;
            case GameStateName.GAMEPLAYSTATE:
                GameplayGameState gpGS = new GameplayGameState();
                currentGameState = gpGS;
                break;
            case GameStateName.GAMESTARTSTATE:
                GameStartGameState gsGS = new GameStartGameState();
                currentGameState = gsGS;
                break;
            case GameStateName.LOBBYSTATE:
                LobbyGameState lGS = new LobbyGameState();
                currentGameState = lGS;
                break;
            case GameStateName.MAINMENUSTATE:
                MainMenuGameState mmGS = new MainMenuGameState();
                currentGameState = mmGS;
                break;
            case GameStateName.POSSESSIONSTATE:
                PossessionGameState poGS = new PossessionGameState();
                currentGameState = poGS;
                break;
            case GameStateName.RESULTSSTATE:
                ResultsGameState reGS = new ResultsGameState();
                currentGameState = reGS;
                break;
            case GameStateName.SCORESTATE:
                ScoreGameState sGS = new ScoreGameState();
                currentGameState = sGS;
                break;
            case GameStateName.VOTESTATE:
                VoteGameState vGS = new VoteGameState();
                currentGameState = vGS;
                break;
            default:
                return;
        }

        currentGameState.StartState();
    }
}
