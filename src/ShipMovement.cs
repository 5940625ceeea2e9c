/*
 * Moves and tilts a ship from the analog triggers of four XInput pads. Each frame, Update sums
 * every pad's trigger input, pushes the rigidbody along world z by the total, and clamps z to
 * within SideLimit either way. It also eases a yaw angle toward plus or minus MaxAngle. Each
 * player's animator receives that player's rowing state, and the ship's animator receives the
 * total as banking.
 */
using UnityEngine;
using XInputDotNetPure;

public class ShipMovement : MonoBehaviour
{

	private float _oldVertical;
	private float _oldHorizontal;
	private Vector3 _pos;

	private Vector3 _angle;
	private float _yaw;

	private GamePadState[] _oldstate = new GamePadState[4];

	private Animator _animator;

	/// <summary>
	/// Indexed by PlayerIndex cast to int, so Update needs all four slots filled.
	/// </summary>
	public Animator[] playerAnimator = new Animator[4];

	public float MaxInfluence;
	public float SideLimit;
	public float MaxAngle;

	// Use this for initialization
	void Start ()
	{
		_pos = transform.position;
		_angle = transform.rotation.eulerAngles;

		for (var i = PlayerIndex.One; i <= PlayerIndex.Four; i++) {
			_oldstate [(int)i] = GamePad.GetState (i);
		}
		_yaw = 0;

		_animator = GetComponent<Animator>();
	}

	private void CheckInput (string num)
	{
		if (Input.GetAxis ("X" + num) > 0) {
			Debug.Log ("x" + num);
		}
		
		if (Input.GetAxis ("A" + num) > 0) {
			Debug.Log ("a" + num);
		}

		if (Input.GetAxis ("B" + num) > 0) {
			Debug.Log ("b" + num);
		}

		if (Input.GetAxis ("Y" + num) > 0) {
			Debug.Log ("y" + num);
		}

		if (Input.GetAxis ("RB" + num) > 0) {
			Debug.Log ("rb" + num);
		}

		if (Input.GetAxis ("LB" + num) > 0) {
			Debug.Log ("lb" + num);
		}
	}

	private void CheckGamePad (PlayerIndex i)
	{
		var state = GamePad.GetState (i);

		if (state.Buttons.X == ButtonState.Pressed) {
			Debug.Log ("x" + i);
		}

		if (state.Buttons.A == ButtonState.Pressed) {
			Debug.Log ("a" + i);
		}

		if (state.Buttons.B == ButtonState.Pressed) {
			Debug.Log ("b" + i);
		}

		if (state.Buttons.Y == ButtonState.Pressed) {
			Debug.Log ("y" + i);
		}

		if (state.Buttons.RightShoulder == ButtonState.Pressed) {
			Debug.Log ("rb" + i);
		}

		if (state.Buttons.LeftShoulder == ButtonState.Pressed) {
			Debug.Log ("lb" + i);
		}
	}

	private void CheckAxis ()
	{
		if (Input.GetAxis ("Vertical") > 0) {
			Debug.Log ("up");
		}

		if (Input.GetAxis ("Vertical") < 0) {
			Debug.Log ("dawwn");
		}

		if (Input.GetAxis ("Horizontal") < 0) {
			Debug.Log ("left");
		}

		if (Input.GetAxis ("Horizontal") > 0) {
			Debug.Log ("right");
		}
	}

	/// <summary>
	/// Right trigger minus left trigger, each 0 to 1, giving -1 to 1; both triggers fully pressed
	/// cancel to 0.
	/// </summary>
	private float CalculateInfluence (PlayerIndex i)
	{
		var state = GamePad.GetState (i);

		float impact = 0.0f;
		var left = -state.Triggers.Left;
		var right = state.Triggers.Right;
		impact = left + right;

		return impact;
	}


	// Update is called once per frame
	void Update ()
	{
		float impact = 0;

		for (var i = PlayerIndex.One; i <= PlayerIndex.Four; i++) {
			
			float influence = CalculateInfluence (i);

			// Any nonzero input is pushed to at least MaxInfluence in size, e.g. MaxInfluence 50
			// and a trigger at 0.3 gives Max(50, 0.3) = 50, and -0.3 gives -50.
			influence = influence < 0 ? Mathf.Min (-MaxInfluence, influence) : influence > 0 ? Mathf.Max (MaxInfluence, influence) : influence;

			impact += influence;

			// Row toggle
			playerAnimator[(int)i].SetBool("IsRowing", influence != 0);

			playerAnimator[(int)i].SetFloat("ShipDirection", influence);
		}

		// Force is the summed influence times deltaTime, applied along world z.
		rigidbody.AddForce (Vector3.forward * Time.deltaTime * impact);

		// Clamping also snaps x and y back to the position recorded in Start.
		if (transform.position.z > SideLimit) {
			transform.position = new Vector3 (_pos.x, _pos.y, SideLimit);
		} else if (transform.position.z < -SideLimit) {
			transform.position = new Vector3 (_pos.x, _pos.y, -SideLimit);
		}
		
		// Yaw moves one degree per frame, not per second, and drifts back toward zero by one per
		// frame when there is no net input.
		if (impact > 0) {
			_yaw = Mathf.Min (_yaw + 1, MaxAngle);
		} else if (impact < 0) {
			_yaw = Mathf.Max (_yaw - 1, -MaxAngle);
		} else if (_yaw > 0) {
			_yaw -= 1;
		} else if (_yaw < 0) {
			_yaw += 1;
		}

		// Banking
		_animator.SetFloat("Banking", impact);
		// Yaw is added to the Euler angles saved in Start, so the starting orientation is kept.
		transform.rotation = Quaternion.Euler (_angle + new Vector3 (0, _yaw, 0));

	}
}
