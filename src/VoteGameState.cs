/*
 * Lets players vote on who was possessed. For five seconds, each pad's first press of A, B, X or Y
 * locks in a player index. When time is up and the manager's audio is silent, VerifyVotes awards
 * points and the state moves to results.
 */
using UnityEngine;
using XInputDotNetPure;

public class VoteGameState : GameState
{
    float timeToChange;
    int[] votes;

    public VoteGameState()
        : base()
    {
        this.stateName = GameStateName.VOTESTATE;
        this.timeToChange = 5;
        votes = new int[4];

        for (int i = 0; i < 4; i++)
        {
            // -1 marks a player who has not voted yet.
            votes[i] = -1;
        }
    }

    public override void StartState()
    {
        GameStateManager.Instance.ActivateUI(true, 3);
        GameStateManager.Instance.voiceBehaviour.OnVote();
    }

    public override void UpdateState()
    {
        timeToChange -= Time.deltaTime;

        for (int i = 0; i < 4; i++)
        {
            var state = GamePad.GetState((PlayerIndex)i);

            // Buttons map to votes as X to 0, Y to 1, B to 2 and A to 3. Only the first recognised
            // press counts, and later presses are ignored.
            if (state.Buttons.A == ButtonState.Pressed)
            {
                if (votes[i] == -1)
                {
                    votes[i] = 3;
                }

            }
            else if (state.Buttons.B == ButtonState.Pressed)
            {
                if (votes[i] == -1)
                {
                    votes[i] = 2;
                }

            }
            else if (state.Buttons.X == ButtonState.Pressed)
            {
                if (votes[i] == -1)
                {
                    votes[i] = 0;
                }

            }
            else if (state.Buttons.Y == ButtonState.Pressed)
            {
                if (votes[i] == -1)
                {
                    votes[i] = 1;
                }
            }
        }

        // Votes are still read until both the timer and the audio have finished, so longer audio
        // extends the voting window.
        if (timeToChange <= 0.0 && !GameStateManager.Instance.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            VerifyVotes();
            GameStateManager.Instance.CreateGameState(GameStateName.RESULTSSTATE);
            GameStateManager.Instance.ActivateUI(false, 3);
        }
    }

    /// <summary>
    /// A correct voter receives their pending score difference again plus 50 per collected star,
    /// and the possessed player receives 50 per collision. For example, 2 stars and a pending
    /// difference of 100 give a correct voter 200, and 3 collisions give the possessed player 150.
    /// </summary>
    private void VerifyVotes()
    {
        uint collectibles = (uint)ObstacleCollision.Instance.Collectibles;
        uint collisions = (uint)ObstacleCollision.Instance.Collisions;

        PlayerIndex possessedPlayer = (PlayerIndex)(GameStateManager.Instance.interStateDictionary["POSSESSED_PLAYER"]);

        for (int i = 0; i < 4; i++)
        {
            if (possessedPlayer != (PlayerIndex)i)
            {
                // A vote still at -1 never equals a player index, so players who did not vote earn
                // nothing here.
                if (votes[i] == (int)possessedPlayer)
                {
                    ScoreManager scoreManager = GameStateManager.Instance.scoreManager;

                    var diff = scoreManager.GetScoreDifference((PlayerIndex)i);

                    // The counts come from ObstacleCollision, which still holds this round's
                    // values because they are cleared only when the next gameplay state starts.
                    GameStateManager.Instance.scoreManager.IncrementScore((PlayerIndex)i, diff + collectibles * 50);
                }
            }
            else
            {
                GameStateManager.Instance.scoreManager.IncrementScore((PlayerIndex)i, collisions * 50);
            }
        }
    }
}
