/*
 * Fades the assigned text to transparent over six seconds at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TerribleNightTextBehaviour : MonoBehaviour 
{

	public Text terribleNight;

	void Start () 
	{
		terribleNight.CrossFadeColor (new Color (255, 255, 255,0), 6, true, true);
	}
}
