using System;
using System.IO;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

// The engine stand-in is one scene for the whole process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the example joins it, and reads what it prints.</summary>
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
    }

    protected static GameStateManager Manager => GameStateManager.Instance;

    protected static int Possessed => Manager.interStateDictionary["POSSESSED_PLAYER"];

    protected static uint Score(int player) => Game.Score((PlayerIndex)player);

    /// <summary>Loads GameLoop and pages through the tutorial, which starts the game.</summary>
    protected static void StartGame()
    {
        Game.Load("GameLoop");
        Game.Wait(0.1f);
        PassTutorial();
    }

    protected static void PassTutorial()
    {
        for (int i = 0; i < 3; i++) Game.Press(1, "A");
    }

    /// <summary>Runs frames until the game is in that state; returns the seconds it took.</summary>
    protected static float ToState(GameStateName state)
    {
        float seconds = 0;
        for (; Manager.CurrentGameState.StateName != state; seconds += Game.FrameLength)
        {
            Assert.True(seconds < 400, "never reached " + state);
            Game.Frame();
        }
        return seconds;
    }

    /// <summary>
    /// Plays a round into the vote, with the ship steered out of reach and the round's counts set once
    /// the last obstacle has passed; returns the seconds the round took.
    /// </summary>
    protected static float PlayRound(int stars, int starsBuilt, int collisions)
    {
        ToState(GameStateName.GAMEPLAYSTATE);
        GamePad.SetTrigger(PlayerIndex.One, "Right", 1);
        Game.Wait(11.2f);
        GamePad.SetTrigger(PlayerIndex.One, "Right", 0);
        ObstacleCollision.Instance.Collectibles = stars;
        ObstacleCollision.Instance.Collisions = collisions;
        ObstacleGenerator.Instance.collectibleCount = starsBuilt;
        return 11.2f + ToState(GameStateName.VOTESTATE);
    }

    /// <summary>Distance from the cylinder's axis (z).</summary>
    protected static double Radius(Vector3 p) => Math.Sqrt(p.x * p.x + p.y * p.y);

    /// <summary>Degrees from b to a round the cylinder's axis (z), counterclockwise, 0 to 360.</summary>
    protected static double Turned(Vector3 a, Vector3 b)
    {
        return ((Math.Atan2(-a.x, a.y) - Math.Atan2(-b.x, b.y)) * 180 / Math.PI + 360) % 360;
    }

    protected int Count(string text) => output.ToString().Split(text).Length - 1;
}
