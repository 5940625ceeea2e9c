using UnityEngine;

/// <summary>
/// A game state with no behaviour of its own beyond tagging itself as the score state.
/// </summary>
public class ScoreGameState : GameState
{
    public ScoreGameState()
    {
        this.stateName = GameStateName.SCORESTATE;
    }
}
