// Stand-in for XInputDotNetPure, through which the game reads four Xbox pads (XInput, Windows only).
// Four pads, plugged in; the host presses buttons for one frame, holds triggers and may unplug a pad.
// Each pad keeps its two motor values and prints a line when they change.
using System;

namespace XInputDotNetPure
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four,
    }

    public enum ButtonState
    {
        Released,
        Pressed,
    }

    public struct GamePadButtons
    {
        public ButtonState A, B, X, Y, LeftShoulder, RightShoulder;
    }

    public struct GamePadTriggers
    {
        public float Left, Right;
    }

    public struct GamePadState
    {
        public bool IsConnected;
        public GamePadButtons Buttons;
        public GamePadTriggers Triggers;
    }

    public static class GamePad
    {
        static readonly GamePadState[] pads = new GamePadState[4];
        static readonly float[,] motors = new float[4, 2];

        static GamePad()
        {
            for (int i = 0; i < 4; i++) pads[i].IsConnected = true;
        }

        /// <summary>An unplugged pad reads as not connected, with nothing pressed.</summary>
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return pads[(int)playerIndex].IsConnected ? pads[(int)playerIndex] : new GamePadState();
        }

        public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            int i = (int)playerIndex;
            if (motors[i, 0] == leftMotor && motors[i, 1] == rightMotor) return;
            motors[i, 0] = leftMotor;
            motors[i, 1] = rightMotor;
            Console.WriteLine($"pad {playerIndex} motors {leftMotor} {rightMotor}");
        }

        /// <summary>The host's side: the motors' values as the game last set them.</summary>
        public static (float Left, float Right) Vibration(PlayerIndex playerIndex) => (motors[(int)playerIndex, 0], motors[(int)playerIndex, 1]);

        /// <summary>The host presses a button (A, B, X, Y, LeftShoulder, RightShoulder) until EndFrame.</summary>
        public static void Press(PlayerIndex playerIndex, string button)
        {
            object buttons = pads[(int)playerIndex].Buttons;
            Field(typeof(GamePadButtons), button).SetValue(buttons, ButtonState.Pressed);
            pads[(int)playerIndex].Buttons = (GamePadButtons)buttons;
        }

        /// <summary>The host holds a trigger (Left or Right) at a value from 0 to 1.</summary>
        public static void SetTrigger(PlayerIndex playerIndex, string trigger, float value)
        {
            object triggers = pads[(int)playerIndex].Triggers;
            Field(typeof(GamePadTriggers), trigger).SetValue(triggers, value);
            pads[(int)playerIndex].Triggers = (GamePadTriggers)triggers;
        }

        public static void SetConnected(PlayerIndex playerIndex, bool connected) => pads[(int)playerIndex].IsConnected = connected;

        /// <summary>The host ends a frame: presses end, triggers hold.</summary>
        public static void EndFrame()
        {
            for (int i = 0; i < 4; i++) pads[i].Buttons = new GamePadButtons();
        }

        static System.Reflection.FieldInfo Field(Type type, string name)
        {
            return type.GetField(name) ?? throw new ArgumentException("no " + name + " on a pad");
        }
    }
}
