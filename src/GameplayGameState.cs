using UnityEngine;
using System;

/// <summary>
/// Round play: sets ten obstacles, waits for the cylinder to come back near its start angle, then
/// scores and votes.
/// </summary>
public class GameplayGameState : GameState
{
    float timeToChange;
    float _baseAngle;

    int _amount = 10;

    public GameplayGameState()
        : base()
    {
        this.stateName = GameStateName.GAMEPLAYSTATE;
        this.timeToChange = 10;
    }

    public override void StartState()
    {
        GameStateManager.Instance.ActivateUI(true, 2);
        GameStateManager.Instance.voiceBehaviour.OnWhatDoWeDoNow();

        // ObstacleGenerator sees the count change in its Update and rebuilds the obstacles.
        ObstacleGenerator.Instance.obstacleCount = _amount;

        _baseAngle = CylinderMovement.Instance.angle;

        ObstacleCollision.Instance.Clear();
    }

    bool IsOver()
    {
        float angle = CylinderMovement.Instance.angle;

        // Ends when the angle is in the ten degrees after the base; starting at 100, any angle
        // between 100 and 110, and starting at 355, past 355 or below 5.
        return angle > _baseAngle && angle < _baseAngle + 10 || angle < _baseAngle - 350;
    }

    public override void UpdateState()
    {
        timeToChange -= Time.deltaTime;

        if (IsOver() && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            GameStateManager.Instance.CreateGameState(GameStateName.VOTESTATE);
            GameStateManager.Instance.ActivateUI(false, 2);

            // Scored while the count still holds the round's obstacles, then a zero count makes the
            // generator destroy them.
            CalculateScore();

            ObstacleGenerator.Instance.obstacleCount = 0;
        }
    }

    void CalculateScore()
    {
        // Fractions: 2 stars of 4 give 0.5, 3 hits of 10 obstacles give 0.3.
        var playFieldScoreRatio = (float)ObstacleCollision.Instance.Collectibles / Math.Max(ObstacleGenerator.Instance.collectibleCount, 1);
        var ratio = (float)ObstacleCollision.Instance.Collisions / Math.Max(ObstacleGenerator.Instance.obstacleCount, 1);
        // Four stars give 200 points per player at full ratio.
        var scorePerCopy = ObstacleGenerator.Instance.collectibleCount * 50;

        for (int i = 0; i < 4; i++)
        {
			var scoreToIncrement = (uint)(playFieldScoreRatio * scorePerCopy);

            // Requires POSSESSED_PLAYER, set in PossessionGameState before gameplay starts.
            if (GameStateManager.Instance.interStateDictionary["POSSESSED_PLAYER"] == i)
            {
                scoreToIncrement += (uint)(ratio * scorePerCopy * 2);
            }

            ScoreManager.Instance.IncrementScore((XInputDotNetPure.PlayerIndex)i, scoreToIncrement);
        }
    }
}
