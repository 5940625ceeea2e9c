/*
 * Tests for single parts in a loaded scene: how the cylinder's decorations are spaced and turned
 * and how the stage orbits, how music and sound effects play and queue, how pad rumble and
 * possession drive the motors, which fades the UI asks for, how the vote bar grows, and how the
 * example's command reader behaves. Like the game tests, these check printed lines and component
 * state through Play's helpers.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;
using Xunit;

public class PartsTests : Play
{
    [Fact]
    public void DecorationsStandAtEvenStepsAndTurnWithTheCylinderWhileTheStageOrbitsIt()
    {
        Game.Load("GameLoop");
        Game.Frame();
        var cylinder = CylinderMovement.Instance.transform;
        var stage = UnityEngine.Object.FindObjectOfType<StageMovement>().transform;
        Assert.Equal(36, cylinder.childCount);
        // 36 decorations at 10 degrees apart fill one full turn.
        for (int i = 1; i < 36; i++) Assert.Equal(10, Turned(cylinder.GetChild(i).position, cylinder.GetChild(i - 1).position), 2);
        var decoration = cylinder.GetChild(0);
        var (before, stageBefore) = (decoration.position, stage.position);
        Game.Wait(3);
        // 90 degrees in three seconds is 30 degrees a second, while the stage orbits at 10 degrees
        // a second on radius 20.
        Assert.Equal(90, Turned(before, decoration.position), 1);
        Assert.Equal(30, Turned(stageBefore, stage.position), 1);
        Assert.Equal(20, Radius(stage.position), 2);
    }

    [Fact]
    public void MusicLoopsAndStopsAndSoundsQueueTheirFollowUps()
    {
        Game.Load("GameLoop");
        Game.Frame();
        var music = UnityEngine.Object.FindObjectOfType<MusicBehaviour>();
        Assert.Contains(music.audio.clip, new[] { music.audioClip1, music.audioClip2 });
        Game.Wait(2);
        Assert.True(music.audio.isPlaying);
        music.StopGameMusic();
        Assert.False(music.audio.isPlaying);

        var effects = GameStateManager.Instance.GetComponent<SoundEffectBehaviour>();
        effects.OnSparkleStart();
        Game.Wait(2);
        Assert.True(effects.audio.isPlaying);
        // OnSparkleEnd keeps a clip other than the sparkle playing, and stops playback only when
        // the sparkle clip is the one playing.
        effects.audio.clip = effects.wave1EffectClip;
        effects.OnSparkleEnd();
        Assert.True(effects.audio.isPlaying);
        effects.audio.clip = effects.sparkleEffectClip;
        effects.OnSparkleEnd();
        Assert.False(effects.audio.isPlaying);

        // The sound component is built by hand with an AudioSource on the same object, then runs a
        // frame before it is used.
        var ui = new GameObject("UISound");
        ui.AddComponent<AudioSource>();
        var sounds = ui.AddComponent<UISoundBehaviour>();
        sounds.rollStartUIClip = new AudioClip { name = "rollStart", length = 0.5f };
        sounds.rollLoopUIClip = new AudioClip { name = "rollLoop", length = 0.5f };
        Game.Frame();
        sounds.OnRollStart();
        Assert.InRange(SecondsUntil("UISound plays rollLoop"), 1.2f, 1.25f);

        GameStateManager.Instance.voiceBehaviour.OnWhatDoWeDoNow();
        Assert.InRange(SecondsUntil("plays whatWillYouDoVoiceClip"), 2.7f, 3.54f);
    }

    [Fact]
    public void RumbleControlDrivesConnectedPadsAndPossessionRumblesOneAtATime()
    {
        Game.Load("MainMenu");
        var rumble = new GameObject("Rumble").AddComponent<RumbleControl>();
        rumble.LeftPower = 0.3f;
        rumble.RightPower = 0.6f;
        // Pad Three is unplugged only for this frame, so it is left at zero while the connected
        // pads get the set powers.
        GamePad.SetConnected(PlayerIndex.Three, false);
        Game.Frame();
        GamePad.SetConnected(PlayerIndex.Three, true);
        Assert.Equal((0.3f, 0.6f), GamePad.Vibration(PlayerIndex.Two));
        Assert.Equal((0f, 0f), GamePad.Vibration(PlayerIndex.Three));
        Assert.False(rumble.Player3);

        Game.Load("MainMenu");
        var possession = new GameObject("Possession").AddComponent<Possession>();
        possession.Active = true;
        possession.Interval = 1;
        possession.Duration = 0.5f;
        // With a one-second interval, just past the first second exactly one pad rumbles, and
        // about half a second later it has stopped.
        Game.Wait(1.02f);
        var rumbling = Array.FindAll(Enum.GetValues<PlayerIndex>(), p => GamePad.Vibration(p) == (0f, 0.25f));
        Assert.Single(rumbling);
        Game.Wait(0.56f);
        Assert.Equal((0f, 0f), GamePad.Vibration(rumbling[0]));
        // Turning possession off leaves every motor at zero.
        possession.Active = false;
        Game.Frame();
        Assert.All(Enum.GetValues<PlayerIndex>(), p => Assert.Equal((0f, 0f), GamePad.Vibration(p)));
    }

    [Fact]
    public void UIEffectsAskForTheirFadesAndTheVoteBarCountsDown()
    {
        StartGame();
        Game.Wait(1);
        Assert.Equal(1, Count("BlackBackground fades to alpha 0 over 8 s"));
        Assert.Contains("Intro fades to RGBA(255, 255, 255, 0) over 6 s", output.ToString());
        var manager = GameStateManager.Instance;
        manager.ActivateUI(true, 5);
        Game.Frame();
        Assert.Contains("PlayerLineGreen fades to alpha 0 over 5 s", output.ToString());
        Assert.Contains("PlayerFourScore fades to alpha 0 over 5 s", output.ToString());

        manager.ActivateUI(true, 3);
        Game.Wait(2);
        var bar = manager.uiGroups[3].transform.GetChild(0);
        // The bar's x scale is expected near 0.21 after two seconds, and between 0.34 and 0.35
        // after 3.1 seconds more.
        Assert.Equal(0.21f, bar.localScale.x, 2);
        Game.Wait(3.1f);
        Assert.InRange(bar.localScale.x, 0.34f, 0.35f);
        Assert.False(string.IsNullOrEmpty(manager.uiGroups[3].GetComponent<Text>().text));
    }

    [Fact]
    public void ExampleReadsCommandsReportsWhatItCannotAndEndsOnQuit()
    {
        // Trace: the comment line and the blank line are skipped; UpArrow wraps the menu to
        // ExitGame, and Return quits. The lines that cannot be read are reported, and reading
        // stops at the quit, so "wait 1" is left unread.
        Console.SetIn(new StringReader("# a comment\n\nkey UpArrow\npress 5 A\njump\nkey Return\nwait 1\n"));
        typeof(Game).Assembly.EntryPoint.Invoke(null, new object[] { Array.Empty<string>() });
        // Reset so that later tests start with no quit pending.
        Engine.QuitRequested = false;
        Assert.Contains("cannot read \"press 5 A\"", output.ToString());
        Assert.Contains("cannot read \"jump\"", output.ToString());
        Assert.Equal("wait 1", Console.In.ReadLine());
    }

    /// <summary>Runs frames until the line is printed; returns the seconds it took.</summary>
    float SecondsUntil(string line)
    {
        float seconds = 0;
        // Each frame adds Game.FrameLength; after ten seconds with no such line, the test fails.
        for (; !output.ToString().Contains(line); seconds += Game.FrameLength)
        {
            Assert.True(seconds < 10, "never printed " + line);
            Game.Frame();
        }
        return seconds;
    }
}
