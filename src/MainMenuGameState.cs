using UnityEngine;

/// <summary>
/// A game state with no behaviour of its own beyond tagging itself as the main menu state.
/// </summary>
public class MainMenuGameState : GameState
{
    public MainMenuGameState()
    {
        this.stateName = GameStateName.MAINMENUSTATE;
    }
}
