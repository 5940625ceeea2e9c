using UnityEngine;

public class LobbyGameState : GameState {
    public LobbyGameState()
    {
        this.stateName = GameStateName.LOBBYSTATE;
    }
}
