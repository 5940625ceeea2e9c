/*
 * Lists eleven named game phases, from the main menu to the tutorial.
 */
using UnityEngine;
using XInputDotNetPure;

public enum GameStateName
{
    MAINMENUSTATE,
    LOBBYSTATE,
	CONTROLSTATE,
    GAMESTARTSTATE,
    POSSESSIONSTATE,
    GAMEPLAYSTATE,
    VOTESTATE,
    RESULTSSTATE,
    GAMEENDSTATE,
	SCORESTATE,
	TUTOSTATE,
}
