/*
 * While Active, every Interval seconds this picks one of the four gamepads at random and runs its
 * right motor at 0.25 for Duration seconds. While inactive, it turns all four motors off every
 * frame.
 */
using UnityEngine;
using XInputDotNetPure; // Required in C#

public class Possession : MonoBehaviour
{
    public bool Active;
    public float Interval;
    public float Duration;

    float _durationLeft;
    float _time;

    PlayerIndex _current;

    void Start()
    {
        _time = Interval;
        _durationLeft = Duration;
    }

    void Update()
    {
        if (Active)
        {
            _time -= Time.deltaTime;
            _durationLeft -= Time.deltaTime;

            // Once the duration is spent, this sends zero to the current pad every frame until the
            // next pick.
            if (_durationLeft <= 0)
                GamePad.SetVibration(_current, 0, 0);

            if (_time <= 0)
            {
                // Upper bound excluded, so 0 to 3.
                _current = (PlayerIndex)Random.Range(0, 4);

                Debug.Log(_current);

                GamePad.SetVibration(_current, 0, 0.25f);

                _durationLeft = Duration;
                _time = Interval;
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
                GamePad.SetVibration((PlayerIndex)i, 0, 0);
        }
    }
}
