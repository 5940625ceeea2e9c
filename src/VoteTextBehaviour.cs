/*
 * Sets the attached Text to a random vote prompt at start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VoteTextBehaviour : MonoBehaviour 
{
	Text text;

	void Start () 
	{
		text = GetComponent<Text> ();

		text.text = GenerateRandomText ();
	
	}

	private string GenerateRandomText(){
		// A new System.Random is seeded from the clock on each call.
		var r = new System.Random ();
		// Next with an upper bound of 801 returns 0 to 800 inclusive.
		var rand = r.Next (0, 800 + 1);

		string result;

		// Each band of 100 picks one line, e.g. 650 falls in 601 to 700 and gives the second line;
		// only exactly 0 reaches the final line.
		if (rand > 700)
			result = "C'est qui le maudit tabarnak?";
		else if (rand > 600)
		    result = "C'est qui le traitre?!!";
		else if (rand > 500)
			result = "On t'aime pu, maudit tricheur";
		else if (rand > 400)
			result = "Il faut punir le coupable!";
		else if (rand > 300)
			result = "Qui c'est qui a vendu son ame?";
		else if (rand > 200)
			result = "Quelqu'un est demoniaque...";
		else if (rand > 100)
			result = "Qui jette-t-on par-dessus bord?";
		else if (rand > 0)
			result = "On a un ennemi.";
		else
			result =  @"Qui est le traitre?¯l_(ツ)_/¯";

		return result;
	}
}
