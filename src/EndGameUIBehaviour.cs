/*
 * As soon as it starts, fades eight end-game UI graphics to fully transparent over five seconds:
 * four player lines and four score texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameUIBehaviour : MonoBehaviour 
{
    public Image playerLineBlue;
    public Image playerLineYellow;
    public Image playerLineRed;
    public Image playerLineGreen;

    public Text playerOneScore;
    public Text playerTwoScore;
    public Text playerThreeScore;
    public Text playerFourScore;

	// Use this for initialization
	void Start () 
	{
        RemoveVisualElement(playerLineBlue);
        RemoveVisualElement(playerLineYellow);
        RemoveVisualElement(playerLineRed);
        RemoveVisualElement(playerLineGreen);

        RemoveVisualElement(playerOneScore);
        RemoveVisualElement(playerTwoScore);
        RemoveVisualElement(playerThreeScore);
        RemoveVisualElement(playerFourScore);

        
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    /// <summary>
    /// The true argument makes the fade ignore Time.timeScale, so the fade still completes while
    /// the game is paused.
    /// </summary>
    private void RemoveVisualElement(Graphic g)
    {
        g.CrossFadeAlpha(0f, 5f, true);
    }
}
