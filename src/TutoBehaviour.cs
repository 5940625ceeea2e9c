/*
 * Steps through three tutorial images when player one presses A. A press counts only on the frame
 * the button changes from released to pressed. The third press sets
 * GameStateManager.Instance.Started and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;

public class TutoBehaviour : MonoBehaviour {

	public Image Img0;
	public Image Img1;
	public Image Img2;

	private int _current;
	private GamePadState _old;

	// Use this for initialization
	void Start () {
		// Seeding the old state here means an A button already held at start is not counted as a
		// press.
		_old = GamePad.GetState(PlayerIndex.One);
		this.Img0.enabled = true;
		this.Img1.enabled = false;
		this.Img2.enabled = false;
	}

	void Next(){
		switch(this._current){
			case 0 :
				this.Img0.enabled = false;
				this.Img1.enabled = true;
				this.Img2.enabled = false;
				_current++;
				break;
			case 1 :
				this.Img0.enabled = false;
				this.Img1.enabled = false;
				this.Img2.enabled = true;
				_current++;
				break ;
			case 2 : 
				GameStateManager.Instance.Started = true;
				gameObject.SetActive(false);
				break;
		}
	}

	// Update is called once per frame
	void Update () {
		if (this._current < 3){
		    var state = GamePad.GetState (PlayerIndex.One);
		
		    if(state.Buttons.A == ButtonState.Pressed)
		        if(this._old.Buttons.A == ButtonState.Released)
		            Next();
		
		    this._old = state;
		}
	}
}
