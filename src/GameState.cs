/*
 * Base for the state machine's states. Each state sets stateName, and the manager calls StartState
 * once when it creates the state and UpdateState every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class GameState
{
    protected GameStateName stateName;
    public GameStateName StateName
    {
        get { return stateName; }
    }
	
    public virtual void StartState()
    {
    }

    public virtual void UpdateState()
    {
    }

    public virtual void GetInfosFromPreviousState(Dictionary<string, int> infos)
    {

    }
}
