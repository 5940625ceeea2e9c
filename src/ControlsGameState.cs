/*
 * A game state with no behaviour of its own beyond tagging itself as the controls state.
 */
using UnityEngine;

public class ControlsGameState : GameState {

    public ControlsGameState()
    {
        this.stateName = GameStateName.CONTROLSTATE;
    }
}
