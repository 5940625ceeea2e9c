/*
 * Each frame polls the four XInput pads and records which are connected in Player1 to Player4. It
 * drives each connected pad's motors at LeftPower and RightPower and sends zero to each
 * disconnected one. Because the four flags are rewritten every frame, values typed into them in
 * the Inspector do not last.
 */
using UnityEngine;
using XInputDotNetPure; // Required in C#

public class RumbleControl : MonoBehaviour
{

    public bool Player1;
    public bool Player2;
    public bool Player3;
    public bool Player4;

    /// <summary>
    /// The Range attributes limit the Inspector sliders to 0–1, the motor-strength scale that
    /// SetVibration takes.
    /// </summary>
    [Range(0f, 1f)]
    public float LeftPower;

    [Range(0f, 1f)]
    public float RightPower;

    void Start()
    {

    }

    void Update()
    {
        Player1 = GamePad.GetState(PlayerIndex.One).IsConnected;
        Player2 = GamePad.GetState(PlayerIndex.Two).IsConnected;
        Player3 = GamePad.GetState(PlayerIndex.Three).IsConnected;
        Player4 = GamePad.GetState(PlayerIndex.Four).IsConnected;

        if (Player1)
        {
            GamePad.SetVibration(PlayerIndex.One, LeftPower, RightPower);
        }
        else
        {
            GamePad.SetVibration(PlayerIndex.One, 0, 0);
        }

        if (Player2)
        {
            GamePad.SetVibration(PlayerIndex.Two, LeftPower, RightPower);
        }
        else
        {
            GamePad.SetVibration(PlayerIndex.Two, 0, 0);
        }

        if (Player3)
        {
            GamePad.SetVibration(PlayerIndex.Three, LeftPower, RightPower);
        }
        else
        {
            GamePad.SetVibration(PlayerIndex.Three, 0, 0);
        }

        if (Player4)
        {
            GamePad.SetVibration(PlayerIndex.Four, LeftPower, RightPower);
        }
        else
        {
            GamePad.SetVibration(PlayerIndex.Four, 0, 0);
        }
    }
}
