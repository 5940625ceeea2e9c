using System;
using System.Linq;
using UnityEngine;
using XInputDotNetPure;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// The tests take index i as the button that names player i in a vote: X for player 0, Y for 1,
    /// B for 2 and A for 3.
    /// </summary>
    static readonly string[] VoteButtons = { "X", "Y", "B", "A" };

    [Fact]
    public void MainMenuArrowsWrapAndReturnRunsTheSelection()
    {
        Game.Load("MainMenu");
        Game.Frame();
        Assert.Equal(1, Count("StartGame shows sprite selectedSprite"));
        // The menu runs StartGame, ShowHighScores, ExitGame, so Up from the first entry wraps
        // round to the last.
        Game.Key(KeyCode.UpArrow);
        Game.Frame();
        Assert.Equal(1, Count("ExitGame shows sprite selectedSprite"));
        Assert.Equal(2, Count("StartGame shows sprite StartGame"));
        // Trace: from ExitGame, Down wraps to StartGame, then Down again reaches ShowHighScores,
        // and Return runs it.
        Game.Key(KeyCode.DownArrow);
        Game.Key(KeyCode.DownArrow);
        Game.Key(KeyCode.Return);
        Assert.Equal(1, Count("ShowHighScores shows sprite selectedSprite"));
        Assert.Contains("High scores", output.ToString());
        // Up twice goes from ShowHighScores through StartGame to ExitGame, so Return asks the
        // engine to quit.
        Game.Key(KeyCode.UpArrow);
        Game.Key(KeyCode.UpArrow);
        Game.Key(KeyCode.Return);
        Assert.True(Engine.QuitRequested);
        // Reset so that the last selection below runs with no quit pending.
        Engine.QuitRequested = false;
        // Down from ExitGame wraps to StartGame, which loads GameLoop.
        Game.Key(KeyCode.DownArrow);
        Game.Key(KeyCode.Return);
        Assert.Contains("scene GameLoop", output.ToString());
    }

    [Fact]
    public void TutorialPagesOnPlayerOnesAAndTheThirdPressStartsTheGame()
    {
        Game.Load("GameLoop");
        Game.Wait(0.1f);
        // Raw presses, each held for one frame; the test expects none of them to page past
        // Tutorial1.
        for (int i = 0; i < 5; i++)
        {
            GamePad.Press(PlayerIndex.One, "A");
            Game.Frame();
        }
        Game.Frame();
        Assert.Equal(1, Count("Tutorial1 shown"));
        // Only player one's A pages; player two's press leaves the tutorial where it is.
        Game.Press(2, "A");
        Assert.Equal(0, Count("Tutorial2 shown"));
        Game.Press(1, "A");
        Assert.Equal(1, Count("Tutorial2 shown"));
        // Even after waiting, the intro group stays hidden and the game does not start until the
        // third page's press.
        Game.Wait(1);
        Assert.False(Manager.Started);
        Assert.False(Manager.uiGroups[0].activeSelf);
        Game.Press(1, "A");
        Assert.True(Manager.Started);
        Assert.Contains("Tutorial inactive", output.ToString());
    }

    [Fact]
    public void IntroShowsItsGroupAndWaitsEightSecondsAndTheVoice()
    {
        StartGame();
        Assert.True(Manager.uiGroups[0].activeSelf);
        Assert.Contains("plays terribleVoiceClip", output.ToString());
        // The intro group is shown and then hidden again, about eight seconds later, at the change
        // to POSSESSIONSTATE.
        Assert.InRange(ToState(GameStateName.POSSESSIONSTATE), 7.9f, 8.1f);
        Assert.False(Manager.uiGroups[0].activeSelf);

        Game.Load("GameLoop");
        Game.Wait(0.1f);
        // With a voice clip longer than eight seconds, the intro is expected to last the clip's
        // length instead.
        Manager.voiceBehaviour.terribleVoiceClip.length = 9.5f;
        PassTutorial();
        Assert.InRange(ToState(GameStateName.POSSESSIONSTATE), 9.4f, 9.6f);
    }

    [Fact]
    public void PossessionRumblesOnePadForASecondThenPlays()
    {
        StartGame();
        ToState(GameStateName.POSSESSIONSTATE);
        var possessed = (PlayerIndex)Possessed;
        Assert.True(Manager.uiGroups[1].activeSelf);
        // Only the right motor runs, at 0.25, and it stops between 0.9 s and 1.1 s.
        Assert.Equal((0f, 0.25f), GamePad.Vibration(possessed));
        Game.Wait(0.9f);
        Assert.Equal((0f, 0.25f), GamePad.Vibration(possessed));
        Game.Wait(0.2f);
        Assert.Equal((0f, 0f), GamePad.Vibration(possessed));
        // The 1.1 s already waited is added, so the whole possession state lasts about six
        // seconds.
        Assert.InRange(1.1f + ToState(GameStateName.GAMEPLAYSTATE), 5.9f, 6.1f);
    }

    [Fact]
    public void GameplayBuildsTenObstaclesLastsAboutOneTurnAndScoresTheRatios()
    {
        StartGame();
        ToState(GameStateName.GAMEPLAYSTATE);
        // One more frame after the state change, so that the obstacles are built before they are
        // read.
        Game.Frame();
        var obstacles = ObstacleGenerator.Instance.obstacles;
        Assert.Equal(10, obstacles.Length);
        // Stars stand at radius 11 and every other obstacle at radius 9, measured from the z axis.
        Assert.All(obstacles, o => Assert.Equal(o.name.StartsWith("Etoile") ? 11 : 9, Radius(o.transform.position), 2));
        // The first stands under the ship: a star there is caught and destroyed at once, and stays put.
        Assert.All(obstacles.Skip(2).Zip(obstacles.Skip(1)), p => Assert.Equal(36, Turned(p.First.transform.position, p.Second.transform.position), 1));
        // The generator's star count must match the stars it built.
        Assert.Equal(obstacles.Count(o => o.name.StartsWith("Etoile")), ObstacleGenerator.Instance.collectibleCount);

        // 2 stars of 4 give everyone 100; 3 hits of 10 give the possessed player 0.3 x 200 x 2 more.
        StartGame();
        Assert.InRange(PlayRound(2, 4, 3), 11.5f, 12f);
        // Trace for the possessed player: 100 for the stars plus 0.3 × 200 × 2 = 120, which makes
        // 220.
        for (int i = 0; i < 4; i++) Assert.Equal(i == Possessed ? 220u : 100u, Score(i));
        // Every obstacle is gone once the round ends.
        Assert.Empty(ObstacleGenerator.Instance.obstacles);
    }

    [Fact]
    public void ShipSteersWithTriggersAndCountsWhatItPasses()
    {
        StartGame();
        var ship = ObstacleCollision.Instance.gameObject.GetComponent<ShipMovement>();
        GamePad.SetTrigger(PlayerIndex.Two, "Right", 1);
        Game.Frame();
        // Pad Two drives animator 1, so animators are numbered from 0 while pads are named from
        // One; a full right trigger sets direction 300, and a left trigger sets -300.
        Assert.True(ship.playerAnimator[1].GetBool("IsRowing"));
        Assert.Equal(300, ship.playerAnimator[1].GetFloat("ShipDirection"));
        Assert.False(ship.playerAnimator[0].GetBool("IsRowing"));
        Game.Wait(3);
        // The ship is expected to move between 5 and 5.5 along z in three seconds of rowing.
        Assert.InRange(ship.transform.position.z, 5f, 5.5f);
        GamePad.SetTrigger(PlayerIndex.Two, "Right", 0);
        GamePad.SetTrigger(PlayerIndex.Three, "Left", 1);
        Game.Frame();
        Assert.Equal(-300, ship.playerAnimator[2].GetFloat("ShipDirection"));
        GamePad.SetTrigger(PlayerIndex.Three, "Left", 0);
        // The ship is stopped and moved to (0, 10, 0), so an obstacle moved to the origin leaves
        // it.
        ship.rigidbody.velocity = new Vector3(0, 0, 0);
        ship.transform.position = new Vector3(0, 10, 0);

        var generator = ObstacleGenerator.Instance;
        // Cleared before the passes, so that the count of 2 below covers only the tree and the
        // steeple.
        ObstacleCollision.Instance.Clear();
        var tree = Pass(generator.tree);
        // A tree passing the ship turns green and plays sapin1 or sapin2; the regex accepts either
        // clip.
        Assert.Equal(Color.green, Tint(tree));
        Assert.Matches("GameStateManager plays sapin[12]EffectClip", output.ToString());
        // Moving the copy away gives one trigger exit, and its colour goes back to white.
        tree.transform.position = new Vector3(0, 0, 0);
        Game.Frame();
        Assert.Equal(Color.white, Tint(tree));
        Assert.Equal(1, Count("OnTriggerExit"));
        // Only the copy's colour changed; the prefab's stays white.
        Assert.Equal(Color.white, Tint(generator.tree));
        Assert.Equal(Color.cyan, Tint(Pass(generator.steeple)));
        Assert.Matches("GameStateManager plays clocher[12]EffectClip", output.ToString());
        Assert.Equal(2, ObstacleCollision.Instance.Collisions);

        // The star goes away for a frame and comes back onto the ship, so it enters the ship again
        // and counts as one collectible.
        var star = Pass(generator.star);
        star.transform.position = new Vector3(0, 0, 0);
        Game.Frame();
        star.transform.position = ship.transform.position;
        Game.Frame();
        Assert.Equal(1, ObstacleCollision.Instance.Collectibles);
        Assert.Matches("GameStateManager plays collect[12]EffectClip", output.ToString());
    }

    [Fact]
    public void VoteCountsEachPlayersFirstButton()
    {
        StartGame();
        PlayRound(2, 4, 3);
        int[] others = Enumerable.Range(0, 4).Where(i => i != Possessed).ToArray();
        // Trace: others[0] first names the possessed player, a right guess, so their second press
        // does not count. others[1] first names others[2], a wrong guess, so their later press for
        // the possessed player does not count.
        Game.Press(others[0] + 1, VoteButtons[Possessed]);
        Game.Press(others[0] + 1, VoteButtons[others[1]]);
        Game.Press(others[1] + 1, VoteButtons[others[2]]);
        Game.Press(others[1] + 1, VoteButtons[Possessed]);
        Game.Press(Possessed + 1, VoteButtons[others[0]]);
        ToState(GameStateName.RESULTSSTATE);
        // A right guess gets the round's 100 again plus 50 a star; the possessed player 50 a collision.
        Assert.Equal(300u, Score(others[0]));
        Assert.Equal(100u, Score(others[1]));
        Assert.Equal(100u, Score(others[2]));
        // others[0] gets 100 + 100 + 2 × 50 = 300; the possessed player gets 220 + 3 × 50 = 370.
        Assert.Equal(370u, Score(Possessed));
    }

    [Fact]
    public void ResultsShowEachRoundsGainAndTenRoundsEndTheGame()
    {
        StartGame();
        var results = Manager.uiGroups[4].GetComponent<ScoreUpdateBehaviour>();
        PlayRound(2, 2, 0);
        ToState(GameStateName.RESULTSSTATE);
        Assert.True(Manager.uiGroups[4].activeSelf);
        // The gain shows at once; the total stays unset until about four seconds later.
        Assert.Equal("+100", results.playerThreeDiff.text);
        Assert.Null(results.playerThreeScore.text);
        Game.Wait(4.1f);
        Assert.Equal("100", results.playerThreeScore.text);

        PlayRound(2, 2, 0);
        // Player 0 or player 1, whichever is not possessed, votes for the possessed player.
        int guesser = Possessed == 0 ? 1 : 0;
        Game.Press(guesser + 1, VoteButtons[Possessed]);
        ToState(GameStateName.RESULTSSTATE);
        // Trace: 100 for the round plus 100 for the right guess plus 2 × 50 for the stars makes
        // +300, and 100 + 300 makes the total 400.
        Assert.Equal("+300", new[] { results.playerOneDiff, results.playerTwoDiff }[guesser].text);
        Game.Wait(4.1f);
        Assert.Equal("400", new[] { results.playerOneScore, results.playerTwoScore }[guesser].text);

        // The remaining rounds play out with no input, and they must end within ToState's
        // 400-second limit.
        ToState(GameStateName.GAMEENDSTATE);
        Assert.Equal(9, Manager.interStateDictionary["nbTurns"]);
        Assert.True(Manager.uiGroups[5].activeSelf);
        // The end group stays up for about five seconds before the score state.
        Assert.InRange(ToState(GameStateName.SCORESTATE), 4.9f, 5.1f);
        Assert.False(Manager.uiGroups[5].activeSelf);
    }

    [Fact]
    public void ScoreManagerAndStateManagerRules()
    {
        Game.Load("GameLoop");
        Game.Frame();
        var scores = ScoreManager.Instance;
        // The shown score catches up only at UpdateDisplayScore: it keeps 30 and holds the later
        // 20 as the difference.
        scores.IncrementScore(PlayerIndex.Two, 30);
        scores.UpdateDisplayScore();
        scores.IncrementScore(PlayerIndex.Two, 20);
        Assert.Equal(30u, scores.GetDisplayScore(PlayerIndex.Two));
        Assert.Equal(20u, scores.GetScoreDifference(PlayerIndex.Two));

        var state = Manager.CurrentGameState;
        // Asking for a state while the game is in it keeps the same state object.
        Manager.CreateGameState(GameStateName.TUTOSTATE);
        Assert.Same(state, Manager.CurrentGameState);
    }

    /// <summary>
    /// The colour of the first material on the first MeshRenderer found in the object's children.
    /// </summary>
    static Color Tint(GameObject gameObject) => gameObject.transform.GetComponentInChildren<MeshRenderer>().materials[0].color;

    /// <summary>A prefab's copy put where the ship is, for one frame.</summary>
    GameObject Pass(GameObject prefab)
    {
        // ObstacleCollision sits on the ship's object, so the copy appears on the ship with no
        // rotation, and the next frame sees the overlap.
        var copy = (GameObject)UnityEngine.Object.Instantiate(prefab, ObstacleCollision.Instance.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        Game.Frame();
        return copy;
    }
}
