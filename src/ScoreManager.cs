/*
 * Keeps each of the four players' scores twice: as a running total and as a displayed snapshot.
 * IncrementScore adds to the total, UpdateDisplayScore copies the totals into the snapshot, and
 * GetScoreDifference reports what has accrued since the last copy.
 */
using UnityEngine;
using XInputDotNetPure;

public class ScoreManager : MonoBehaviour
{
    uint[] scores = new uint[4];
    uint[] displayScores = new uint[4];

    public static ScoreManager Instance { get; private set; }

    void Start()
    {
        ScoreManager.Instance = this;
        ResetScores();
    }

    public uint GetDisplayScore(PlayerIndex playerIndex)
    {
        return displayScores[(int)playerIndex];
    }

    public uint GetScoreDifference(PlayerIndex playerIndex)
    {
        // Unsigned subtraction. The shown code only ever adds to totals, and ResetScores zeroes
        // both arrays, so the total never falls below the snapshot.
        return scores[(int)playerIndex] - displayScores[(int)playerIndex];
    }

    public void IncrementScore(PlayerIndex playerIndex, uint score)
    {
        scores[(int)playerIndex] += score;
    }

    public void UpdateDisplayScore()
    {
        for (uint i = 0; i < 4; i++)
        {
            displayScores[i] = scores[i];
        }
    }

    public void ResetScores()
    {
        for (uint i = 0; i < 4; i++)
        {
            scores[i] = 0;
            displayScores[i] = 0;
        }
    }
}
