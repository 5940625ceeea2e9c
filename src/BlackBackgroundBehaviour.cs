using UnityEngine;
using UnityEngine.UI;


//Classe qui permet de faire afficher un black background qui cache la scène avant d'y entrer
public class BlackBackgroundBehaviour : MonoBehaviour
{
    /// <summary>
    /// Each frame restarts an 8 second fade to zero alpha, ignoring time scale, so the image fades
    /// out over time.
    /// </summary>
    public Image image;
	
	// Update is called once per frame
    void Update()
    {

        image.CrossFadeAlpha(0f, 8f, true);

    }
}
