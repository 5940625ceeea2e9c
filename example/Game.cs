// The engine's part, for the console example and the tests: the game's two scenes, MainMenu and GameLoop,
// built in code with the inspector values that make a round playable, and the frame loop.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;

public static class Game
{
    public const float FrameLength = 0.02f;
    const float ClipLength = 0.5f;
    static GameState shownState;

    static Game()
    {
        Engine.Scenes["MainMenu"] = BuildMainMenu;
        Engine.Scenes["GameLoop"] = BuildGameLoop;
    }

    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame(0);
    }

    /// <summary>One frame; prints the state and the scores each time GameStateManager's state changes.</summary>
    public static void Frame()
    {
        Engine.Frame(FrameLength);
        GamePad.EndFrame();
        var state = GameStateManager.Instance?.CurrentGameState;
        if (state == null || state == shownState) return;
        shownState = state;
        Engine.Log(state.StateName + ", scores " + Scores());
    }

    public static void Wait(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds / FrameLength); i > 0 && !Engine.QuitRequested; i--) Frame();
    }

    /// <summary>A key held for one frame, then let go.</summary>
    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Frame();
        Input.Release(key);
    }

    /// <summary>A pad's button (pad 1 to 4) pressed for one frame and let go the next.</summary>
    public static void Press(int pad, string button)
    {
        GamePad.Press(Pad(pad), button);
        Frame();
        Frame();
    }

    public static PlayerIndex Pad(int pad) => pad >= 1 && pad <= 4 ? (PlayerIndex)(pad - 1) : throw new System.ArgumentException("no pad " + pad);

    /// <summary>A player's score: the display score plus its difference.</summary>
    public static uint Score(PlayerIndex player) => ScoreManager.Instance.GetDisplayScore(player) + ScoreManager.Instance.GetScoreDifference(player);

    public static string Scores() => string.Join(" ", Enumerable.Range(0, 4).Select(i => Score((PlayerIndex)i)));

    public static void BuildMainMenu()
    {
        var menu = Add<MainMenuBehaviour>(new GameObject("MainMenu"));
        menu.startGameButtonBehaviour = Button("StartGame");
        menu.showHighScoresButtonBehaviour = Button("ShowHighScores");
        menu.exitGameButtonBehaviour = Button("ExitGame");
    }

    public static void BuildGameLoop()
    {
        // The states wait on this object's AudioSource, and ObstacleCollision finds the sound effects here.
        var managerObject = new GameObject("GameStateManager");
        Add<AudioSource>(managerObject);
        var manager = Add<GameStateManager>(managerObject);
        manager.startState = GameStateName.GAMESTARTSTATE;
        manager.Started = false;
        manager.voiceBehaviour = Add<VoiceBehaviour>(managerObject);
        Add<SoundEffectBehaviour>(managerObject);
        manager.scoreManager = Add<ScoreManager>(managerObject);

        var groups = new[] { "Intro", "Possession", "Gameplay", "Vote", "Results", "GameEnd" }.Select(n => new GameObject(n)).ToArray();
        groups.CopyTo(manager.uiGroups, 0);
        Add<TerribleNightTextBehaviour>(groups[0]).terribleNight = Add<Text>(groups[0]);
        Add<Text>(groups[3]);
        Add<VoteTextBehaviour>(groups[3]);
        var bar = Child("TimerBar", groups[3]);
        Add<TimerBarreBehaviour>(bar).barrePosition = bar.transform;

        var results = Add<ScoreUpdateBehaviour>(groups[4]);
        results.playerOneScore = Part<Text>("PlayerOneScore", groups[4]);
        results.playerTwoScore = Part<Text>("PlayerTwoScore", groups[4]);
        results.playerThreeScore = Part<Text>("PlayerThreeScore", groups[4]);
        results.playerFourScore = Part<Text>("PlayerFourScore", groups[4]);
        results.playerOneDiff = Part<Text>("PlayerOneDiff", groups[4]);
        results.playerTwoDiff = Part<Text>("PlayerTwoDiff", groups[4]);
        results.playerThreeDiff = Part<Text>("PlayerThreeDiff", groups[4]);
        results.playerFourDiff = Part<Text>("PlayerFourDiff", groups[4]);
        var end = Add<EndGameUIBehaviour>(groups[5]);
        end.playerLineBlue = Part<Image>("PlayerLineBlue", groups[4]);
        end.playerLineYellow = Part<Image>("PlayerLineYellow", groups[4]);
        end.playerLineRed = Part<Image>("PlayerLineRed", groups[4]);
        end.playerLineGreen = Part<Image>("PlayerLineGreen", groups[4]);
        end.playerOneScore = results.playerOneScore;
        end.playerTwoScore = results.playerTwoScore;
        end.playerThreeScore = results.playerThreeScore;
        end.playerFourScore = results.playerFourScore;
        foreach (var group in groups) group.SetActive(false);

        var tutorial = Add<TutoBehaviour>(new GameObject("Tutorial"));
        tutorial.Img0 = Part<Image>("Tutorial0", tutorial.gameObject);
        tutorial.Img1 = Part<Image>("Tutorial1", tutorial.gameObject);
        tutorial.Img2 = Part<Image>("Tutorial2", tutorial.gameObject);
        var black = new GameObject("BlackBackground");
        Add<BlackBackgroundBehaviour>(black).image = Add<Image>(black);
        var music = new GameObject("Music");
        Add<AudioSource>(music);
        Add<MusicBehaviour>(music);

        // One turn of the cylinder, 12 s, is a round; the obstacles pass under the ship one by one.
        var cylinder = new GameObject("Cylinder");
        var movement = Add<CylinderMovement>(cylinder);
        movement.cylinder = cylinder;
        movement.speed = 30;
        var obstacles = Add<ObstacleGenerator>(cylinder);
        obstacles.cylinder = cylinder;
        obstacles.obstacleCount = 0;
        obstacles.obstacleRange = 2;
        obstacles.tree = Prefab("Sapin", 1);
        obstacles.steeple = Prefab("Eglise", 1);
        obstacles.star = Prefab("Etoile_collectible", 1);
        var decorations = Add<DecorationGenerator>(cylinder);
        decorations.cylinder = cylinder;
        decorations.decorationCount = 36;
        decorations.decorationRange = 6;
        decorations.forest = Prefab("Forest", 0);
        decorations.village = Prefab("Village", 0);
        decorations.montRoyal = Prefab("MontRoyal", 0);
        var stage = new GameObject("Stage");
        stage.transform.position = new Vector3(0, -20, 0);
        var orbit = Add<StageMovement>(stage);
        orbit.cylinder = cylinder;
        orbit.speed = 10;

        // Between the trees' and the stars' radius (9 and 11); any pad's trigger steers it out of reach.
        var ship = new GameObject("Ship");
        ship.transform.position = new Vector3(0, 10, 0);
        Add<Rigidbody>(ship);
        Add<Collider>(ship).radius = 1.5f;
        Add<Animator>(ship);
        var shipMovement = Add<ShipMovement>(ship);
        shipMovement.MaxInfluence = 300;
        shipMovement.SideLimit = 5;
        shipMovement.MaxAngle = 20;
        for (int i = 0; i < 4; i++) shipMovement.playerAnimator[i] = Part<Animator>("Rower" + (i + 1), ship);
        Add<ObstacleCollision>(ship);
    }

    /// <summary>Adds a component, with a blank placeholder, named after its field, in each clip and sprite field.</summary>
    static T Add<T>(GameObject gameObject) where T : Component
    {
        var component = gameObject.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name, length = ClipLength });
            if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite { name = field.Name });
        }
        return component;
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Part<T>(string name, GameObject parent) where T : Component => Add<T>(Child(name, parent));

    static ButtonBehaviour Button(string name)
    {
        var button = new GameObject(name);
        Add<Image>(button).sprite = new Sprite { name = name };
        return Add<ButtonBehaviour>(button);
    }

    /// <summary>A prefab: a collider of that radius (none for 0) and a child mesh, kept out of the scene.</summary>
    static GameObject Prefab(string name, float radius)
    {
        var prefab = new GameObject(name);
        if (radius > 0) Add<Collider>(prefab).radius = radius;
        Part<MeshRenderer>("Mesh", prefab);
        Engine.Prefab(prefab);
        return prefab;
    }
}
