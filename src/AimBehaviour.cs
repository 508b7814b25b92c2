using UnityEngine;

public class AimBehaviour : GenericBehaviour
{
	public Texture2D crosshair;                                 // Crosshair texture to be drawn when aiming.
	private int aimBool;                                        // Animator variable related to aiming.
	private bool aim;                                           // Boolean to determine whether or not the player is aiming.
    public Transform _missileWeapon;
    public float aimTurnSmoothing = 15f;                        // Speed of turn response when aiming to turn character towards the camera's direction.
    public Vector3 aimPivotOffset = new Vector3(0f, 1.7f, -0.3f); // Offset to repoint the camera when aiming.
	public Vector3 aimCamOffset = new Vector3(0.8f, 0f, -1f);   // Offset to relocate the camera when aiming.

	// AIMING Init
	void Start ()
	{
		// Hashed once so Update avoids a string lookup each frame.
		aimBool = Animator.StringToHash("Aim");
		behaviourManager.SubscribeBehaviour(this);
	}

	// AIMING Cast values to Animator.
	void Update ()
	{
		if (aim)
		{
			// Activate aim mode.
			behaviourManager.RegisterBehaviour(this.behaviourCode);
            // Only the pitch comes from the camera; the weapon keeps its own yaw and roll.
            _missileWeapon.localRotation = Quaternion.Euler(Camera.main.transform.localEulerAngles.x, _missileWeapon.localEulerAngles.y, _missileWeapon.localEulerAngles.z);

        }
		else if (behaviourManager.IsCurrentBehaviour(this.behaviourCode))
		{
			// Disable aim mode.
			camScript.ResetTargetOffsets();
			camScript.ResetMaxVerticalAngle();
			behaviourManager.UnregisterBehaviour(this.behaviourCode);
		}

		canSprint = !aim;

		// Toggle the camera side while aiming.
		if (aim && Input.GetButtonDown("Fire3"))
		{
			// Flips the camera to the other shoulder: 0.8 becomes -0.8. It takes effect when
			// LocalFixedUpdate reapplies the offsets.
			aimCamOffset.x = aimCamOffset.x * (-1);
		}

		// Cast aim to Animator.
		anim.SetBool(aimBool, aim);
	}

	// LOCAL FIXED UPDATE: uses same Fixed framerate as the Physics system.
    public override void LocalFixedUpdate()
	{
		camScript.SetTargetOffsets(aimPivotOffset, aimCamOffset);
		AimManagement();
	}

	// Handle camera and rotation during aim mode.
	void AimManagement()
	{
		Rotating();
	}

	// Rotate the player to match correct orientation, according to camera and key pressed.
	void Rotating()
	{
		// Get camera forward direction, without vertical component.
		Vector3 forward = behaviourManager.playerCamera.TransformDirection(Vector3.forward);

		// Player is moving on ground, Y component of camera facing is not relevant.
		forward.y = 0.0f;
		forward = forward.normalized;

		// Calculate target rotation based on camera forward and direction key.
		Quaternion targetRotation = Quaternion.LookRotation(forward);
		// Blend factor is 15 × deltaTime; at a 0.02 s step that is 0.3, so 30% of the remaining
		// turn happens each step.
		Quaternion newRotation = Quaternion.Slerp(rbody.rotation, targetRotation, aimTurnSmoothing * Time.deltaTime);
		rbody.MoveRotation(newRotation);
		// Stores the flattened direction, so the facing is kept when aiming stops.
		behaviourManager.SetLastDirection(forward);
	}

	// Draw the crosshair when aiming.
	void OnGUI ()
	{
		float pivotMagnitude = camScript.getCurrentPivotMagnitude (aimPivotOffset);

		// If aiming and not making the camera too close to the player, draw the crosshair.
		if (pivotMagnitude < 0.05f)
		{
            // Centred at width/1.8, right of screen centre. The size is a fifth of the texture but
            // the offset uses half the full size: a 100 px texture is drawn 20 px wide and shifted
            // by 50 px.
            GUI.DrawTexture(new Rect(Screen.width / 1.8f - (crosshair.width * 0.5f),
				Screen.height / 2 - (crosshair.height * 0.5f),
				                            crosshair.width /5,
				                            crosshair.height/5),
				            crosshair);
		}
	}
    /// <summary>
    /// Toggles, so two calls return to not aiming; the panel gets the new state.
    /// </summary>
    public void Aim()
    {
        aim = !aim;
        RobotPanelManager_ViewPresenter.Instance.Aim_Mode(aim);
    }
}   
