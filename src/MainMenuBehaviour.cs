/*
 * Keyboard-driven main menu with three options. The arrow keys move a wrapping selection. Every
 * frame the three buttons are redrawn so that only the selected one shows its selected sprite.
 * Return runs the selected option: loading the GameLoop scene, logging "High scores" or quitting.
 */
using UnityEngine;

public class MainMenuBehaviour : MonoBehaviour
{
    /// <summary>
    /// The values start at 0, so a fresh selectedOption defaults to STARTGAME.
    /// </summary>
    private enum MainMenuOptions
    {
        STARTGAME = 0,
        SHOWHIGHSCORES,
        EXITGAME,
    };

    /// <summary>
    /// Changed only by the two move methods.
    /// </summary>
    private MainMenuOptions selectedOption;

    //Pointeur vers les boutons
    public ButtonBehaviour startGameButtonBehaviour;
    /// <summary>
    /// These must be assigned in the Inspector, because Update dereferences all three every frame.
    /// </summary>
    public ButtonBehaviour showHighScoresButtonBehaviour;
    public ButtonBehaviour exitGameButtonBehaviour;

    void Update()
    {

        //Mise à jour dynamique du bouton sélectionné
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            MoveDownInMenu();
        }
        // Both keys react on release, so releasing both in the same frame moves down and then up,
        // which leaves the selection where it was.
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            MoveUpInMenu();
        }
        //Mise à jour visuelle des boutons
        switch (selectedOption)
        {
            // The buttons are redrawn every frame rather than only when the selection changes, so
            // the sprites always match selectedOption.
            case MainMenuOptions.STARTGAME:
                startGameButtonBehaviour.SelectButton(true);
                showHighScoresButtonBehaviour.SelectButton(false);
                exitGameButtonBehaviour.SelectButton(false);
                break;
            case MainMenuOptions.SHOWHIGHSCORES:
                startGameButtonBehaviour.SelectButton(false);
                showHighScoresButtonBehaviour.SelectButton(true);
                exitGameButtonBehaviour.SelectButton(false);
                break;
            case MainMenuOptions.EXITGAME:
                startGameButtonBehaviour.SelectButton(false);
                showHighScoresButtonBehaviour.SelectButton(false);
                exitGameButtonBehaviour.SelectButton(true);
                break;
            default:
                break;
        }

        //Quand on appui sur enter
        if (Input.GetKeyDown(KeyCode.Return))
        {
            //on exécute le code associé au bouton sélectionné (en haut)
            switch (selectedOption)
            {
                // Return fires on key press, unlike the arrow keys, which act on release.
                case MainMenuOptions.STARTGAME:
                    StartGame();
                    break;
                case MainMenuOptions.SHOWHIGHSCORES:
                    ShowHighScores();
                    break;
                case MainMenuOptions.EXITGAME:
                    ExitGame();
                    break;
                default:
                    break;
            }
        }
    }

    private void MoveUpInMenu()
    {
        // Moving up wraps from STARTGAME to EXITGAME. The default case resets any value outside
        // the enum to STARTGAME.
        switch (selectedOption)
        {
            case MainMenuOptions.STARTGAME:
                selectedOption = MainMenuOptions.EXITGAME;
                break;
            case MainMenuOptions.SHOWHIGHSCORES:
                selectedOption = MainMenuOptions.STARTGAME;
                break;
            case MainMenuOptions.EXITGAME:
                selectedOption = MainMenuOptions.SHOWHIGHSCORES;
                break;
            default:
                selectedOption = MainMenuOptions.STARTGAME;
                break;
        }
    }

    private void MoveDownInMenu()
    {
        switch (selectedOption)
        {
            // Moving down wraps from EXITGAME back to STARTGAME.
            case MainMenuOptions.STARTGAME:
                selectedOption = MainMenuOptions.SHOWHIGHSCORES;
                break;
            case MainMenuOptions.SHOWHIGHSCORES:
                selectedOption = MainMenuOptions.EXITGAME;
                break;
            case MainMenuOptions.EXITGAME:
                selectedOption = MainMenuOptions.STARTGAME;
                break;
            default:
                selectedOption = MainMenuOptions.STARTGAME;
                break;
        }
    }
    /*
     * Méthodes à lier avec les boutons avec lesquels on les active en cliquant à la souris(optionnel);
     */
    public void ClickHighScoresButton()
    {
        // Public so that a UI button's click event can reach the private ShowHighScores.
        ShowHighScores();
    }
    private void StartGame()
    {
        // The scene is loaded by name, so GameLoop must be included in the build settings.
        Application.LoadLevel("GameLoop");
    }

    private void ShowHighScores()
    {
        Debug.Log("High scores");
    }

    private void ExitGame()
    {
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }

}
