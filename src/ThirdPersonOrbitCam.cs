using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Orbits the camera around the followed player from look input, and pulls it toward the pivot when
/// obstacles block the view.
/// </summary>
public class ThirdPersonOrbitCam : MonoBehaviour 
{
	public Transform player;
	public Transform SpiderPlayer;
	public Transform RobotPlayer;					// The position of the player
	public Vector3 pivotOffset = new Vector3(0.0f, 1.0f,  0.0f);	// Offset to repoint the camera
	public Vector3 camOffset   = new Vector3(0.0f, 0.7f, -3.0f);	// Offset to relocate the camera related to the player position
	public float smooth = 10f;										// Speed of camera responsiveness
	public float horizontalAimingSpeed = 400f;						// Horizontal turn speed
	public float verticalAimingSpeed = 400f;						// Vertical turn
	public float maxVerticalAngle = 30f;							// Camera max clamp
	public float minVerticalAngle = -60f;							// Camera min clamp
	private float angleH = 0;										// Float to store camera horizontal angle related to mouse movement
	private float angleV = 0;										// Float to store camera vertical angle related to mouse movement
	private Transform cam;											// This transform
	private Vector3 relCameraPos;									// Current camera position relative to the player
	private float relCameraPosMag;									// Current camera distance to the player
	private Vector3 smoothPivotOffset;								// Camera current pivot offset on interpolation
	private Vector3 smoothCamOffset;								// Camera current relative position on interpolation

	// Mouse Orbit States
	private Vector3 targetPivotOffset;								// Pivot offset target to lerp
	private Vector3 targetCamOffset;								// Cam position offset target to lerp
	private float defaultFOV;										// Default camera Field of View
	private float targetFOV;										// Target camera Field of View
	private float targetMaxVerticalAngle;							// custom camera max vertical clamp angle

	void Awake()
	{
		// reference and position the camera to the player when game starts
		cam = transform;
		cam.position = player.position + Quaternion.identity * pivotOffset + Quaternion.identity * camOffset;
		cam.rotation = Quaternion.identity; // face the player
		// Get the relative position between the player and the camera
		relCameraPos = transform.position - player.position;
		// Sets the view-check ray length 0.5 short of the starting distance. With the defaults the
		// offset is (0, 1.7, -3), about 3.45 long, so rays reach about 2.95.
		relCameraPosMag = relCameraPos.magnitude - 0.5f;
		smoothPivotOffset = pivotOffset;
		smoothCamOffset = camOffset;
		defaultFOV = cam.GetComponent<Camera>().fieldOfView;
		ResetTargetOffsets();
		ResetFOV();
		ResetMaxVerticalAngle();
	}

	public void SpiderTargetEnable()
	{
		// Only the follow target changes. Angles, offsets and the ray length from Awake stay as
		// they were.
		player = SpiderPlayer;
	}

	public void RobotTargetEnable()
	{
		player = RobotPlayer;
	}

	void LateUpdate() 								// LateUpdate is called every frame, if the Monobehaviour is enabled
	{
		// rotate mouse orbit around the character	
		angleH += Mathf.Clamp (CrossPlatformInputManager.GetAxis ("Mouse X"), -1, 1) * horizontalAimingSpeed * Time.deltaTime;
		angleV += Mathf.Clamp (CrossPlatformInputManager.GetAxis ("Mouse Y"), -1, 1) * verticalAimingSpeed * Time.deltaTime;

		// clamp vertical angle
		angleV = Mathf.Clamp (angleV, minVerticalAngle, targetMaxVerticalAngle);
			
		// set camera orientation
		Quaternion camYRotation = Quaternion.Euler(0, angleH, 0);
		// Pitch is negated so positive Mouse Y tilts the view up. The pivot uses camYRotation, yaw
		// only, so it does not swing with pitch.
		Quaternion aimRotation = Quaternion.Euler(-angleV, angleH, 0);
		cam.rotation = aimRotation;

		// Set FOV
		cam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(cam.GetComponent<Camera>().fieldOfView, targetFOV, Time.deltaTime);

		// set camera position
		Vector3 baseTempPosition = player.position + camYRotation * targetPivotOffset;
		Vector3 noCollisionOffset = targetCamOffset;
		// Tries z from the target back toward the player in 0.5 steps, e.g. -3, -2.5, ... 0, and
		// keeps the first spot that is clear both ways; z = 0 is taken regardless. A start that is
		// not a multiple of 0.5 never reaches 0 exactly, e.g. -2.8 ends at about -0.3. A positive
		// z skips the loop and keeps the target offset.
		for(float zOffset = targetCamOffset.z; zOffset <= 0; zOffset += 0.5f)
		{
			noCollisionOffset.z = zOffset;
			if (DoubleViewingPosCheck(baseTempPosition + aimRotation * noCollisionOffset, Mathf.Abs(zOffset)) || zOffset == 0)
				break;
		}
		smoothPivotOffset = Vector3.Lerp(smoothPivotOffset, targetPivotOffset, smooth * Time.deltaTime);
		// Each frame closes smooth times deltaTime of the gap, so the camera eases toward an
		// unblocked spot instead of snapping.
		smoothCamOffset = Vector3.Lerp(smoothCamOffset, noCollisionOffset, smooth * Time.deltaTime);

		cam.position = player.position + camYRotation * smoothPivotOffset + aimRotation * smoothCamOffset;
	}

	public void SetTargetOffsets(Vector3 newPivotOffset, Vector3 newCamOffset)
	{
		targetPivotOffset = newPivotOffset;
		targetCamOffset = newCamOffset;
	}

	public void ResetTargetOffsets()
	{
		targetPivotOffset = pivotOffset;
		targetCamOffset = camOffset;
	}

	public void SetYCamOffset(float y)
	{
		targetCamOffset.y = y;
	}
	
	public void SetFOV (float customFOV)
	{
		this.targetFOV = customFOV;
	}

	public void ResetFOV()
	{
		this.targetFOV = defaultFOV;
	}

	public void SetMaxVerticalAngle(float angle)
	{
		this.targetMaxVerticalAngle = angle;
	}

	public void ResetMaxVerticalAngle()
	{
		this.targetMaxVerticalAngle = maxVerticalAngle;
	}

	// Double checking if the camera is colliding
	bool DoubleViewingPosCheck(Vector3 checkPos, float offset)
	{
		// Aims at half the CapsuleCollider height above the player's position, so the followed
		// player must have a CapsuleCollider.
		float playerFocusHeight = player.GetComponent<CapsuleCollider>().height * 0.5f;
		return ViewingPosCheck (checkPos, playerFocusHeight) && ReverseViewingPosCheck (checkPos, playerFocusHeight, offset);
	}

	// Check if the view from the camera position towards the player is blocked
	bool ViewingPosCheck (Vector3 checkPos, float deltaPlayerHeight)
	{
		// Hits on the player itself or on triggers do not count as blocking, and nothing hit
		// within the ray length counts as clear.
		RaycastHit hit;
		// if a raycast from the check position to the player hits something
		if(Physics.Raycast(checkPos, player.position + (Vector3.up * deltaPlayerHeight) - checkPos, out hit, relCameraPosMag))
			// if it is not the player
			if(hit.transform != player && !hit.transform.GetComponent<Collider>().isTrigger)
				return false;
		return true;
	}
    
    // Check if the view from the player back to the camera position is blocked
	bool ReverseViewingPosCheck (Vector3 checkPos, float deltaPlayerHeight, float maxDistance)
	{
		// The ray runs from the raised focus point for the current z distance. Hits on the player,
		// on this camera or on triggers do not count.
		RaycastHit hit;
		// if a raycast from the player to the check position hits something
		if(Physics.Raycast(player.position + (Vector3.up * deltaPlayerHeight), checkPos - player.position, out hit, maxDistance))
			// if it is not the player or the camera
			if(hit.transform != player && hit.transform != transform && !hit.transform.GetComponent<Collider>().isTrigger)
				return false;
		return true;
	}

	public float getCurrentPivotMagnitude(Vector3 finalPivotOffset)
	{
		// Distance between the given offset and the current smoothed pivot, which shrinks toward
		// zero as smoothing converges.
		return Mathf.Abs ((finalPivotOffset - smoothPivotOffset).magnitude);
	}
}
