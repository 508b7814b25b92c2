/*
 * Swaps the player between a spider, a ground robot and a flying robot, and drives the spider's
 * animator from buttons, callbacks and keys. The two public change methods flip the mode flags,
 * set the shared character mode, move the ground robot to where the current character stands, and
 * set the robot animator's transition bools. Each then starts a coroutine that, after a 3-second
 * fade, activates the target character at that spot and retargets the minimap. Update moves the
 * spider from the walk and run flags. Each attack sets a shared attacking flag, and a delayed
 * Invoke clears it 1.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AnimationSwitching : MonoBehaviour {

	private const int MODE_SPIDER = 1;
	private const int MODE_ROBOT = 2;

    private int CurrMode = -1;

	private Animator spiderAnimator;
	private Animator robotAnimator;
	private Animator flyingRobotAnimator;

	/// <summary>
	/// One of these two is true at a time: each change method sets one and clears the other, and
	/// runs only when its own target flag is false, so a second press in the same mode does
	/// nothing.
	/// </summary>
	private bool isSpiderEnabled;
	private bool isRobotEnabled = true;

	public GameObject SpiderUIPanel;
	public GameObject RobotUIPanel;
	public GameObject Spider ;
	public GameObject AnimationRobot ;
	public GameObject FlyingRobot;

	public GameObject RandomGameObject;

	/// <summary>
	/// The Spider*Anim methods set walk, run and idle together; Update reads only walking and
	/// running.
	/// </summary>
	private bool isIdle = true;
	private bool isWalking;
	private bool isRunning;

	/// <summary>
	/// Flipped on each SpiderLeftRightAttackCallback, so side attacks alternate.
	/// </summary>
	private bool isSpiderSideAttack;
    public bl_MiniMap _minimap;



	// Use this for initialization
	void Start () {

		// Play starts as the ground robot, matching isRobotEnabled's initial true.
		CurrMode = MODE_ROBOT;
		// Animators are cached once here, so AnimationRobot and Spider must be assigned before
		// Start runs.
		robotAnimator = AnimationRobot.GetComponent<Animator>();
		spiderAnimator = Spider.GetComponent<Animator>();
	}

	/// <summary>
	/// Started by name, so StopCoroutine("RevertToSpider") can cancel it during the 3-second fade,
	/// before any object is toggled.
	/// </summary>
	IEnumerator RevertToSpider() {

        _UIController.Instance.FadeInOut();
		yield return new WaitForSeconds (3.0f);
        Debug.Log("RevertToSpider -- called");
        AnimationRobot.SetActive (false);
        _minimap.m_Target = Spider;
		FlyingRobot.SetActive (false);
		Spider.SetActive (true);
		// The robot's transform can still be read after it is deactivated, so the spider appears
		// exactly where the robot stood.
		Spider.transform.position = new Vector3 (AnimationRobot.transform.position.x, AnimationRobot.transform.position.y, AnimationRobot.transform.position.z);
		// Find returns null if no active object has this name, and the next call then throws.
		ThirdPersonOrbitCam orbitCam = GameObject.Find ("Main Camera").GetComponent<ThirdPersonOrbitCam>();
        orbitCam.SpiderTargetEnable();
		yield return new WaitForSeconds (0.5f);
	}

	/// <summary>
	/// The ground robot stays visible through the fade, then the flying robot replaces it at the
	/// same position.
	/// </summary>
	IEnumerator RevertToRobot() {
        
        _UIController.Instance.FadeInOut();

        yield return new WaitForSeconds (3.0f);

		Debug.Log ("RevertToRobot -- called");
		AnimationRobot.SetActive (false);
		FlyingRobot.SetActive (true);
        _minimap.m_Target = FlyingRobot;        
		FlyingRobot.transform.position = new Vector3 (AnimationRobot.transform.position.x, AnimationRobot.transform.position.y, AnimationRobot.transform.position.z);
		yield return new WaitForSeconds(1.5f);
	}

	/// <summary>
	/// Puts the ground robot back at the flying robot's position so the spider swap starts from
	/// where the player is.
	/// </summary>
	private void ChangeFlyingRobotToRobot() {
		Debug.Log ("ChangeFlyingRobotToRobot -- called");
        AnimationRobot.transform.position = new Vector3(FlyingRobot.transform.position.x, FlyingRobot.transform.position.y, FlyingRobot.transform.position.z);
		AnimationRobot.SetActive (true);
		FlyingRobot.SetActive (false);
	}

	private void ChangeSpiderToRobot() {
		Debug.Log ("ChangeSpiderToRobot -- called");
        AnimationRobot.transform.position = new Vector3(Spider.transform.position.x, Spider.transform.position.y, Spider.transform.position.z);
		AnimationRobot.SetActive (true);
		Spider.SetActive (false);
	}

	public void ChangeRobotToSPider() {

		if (!isSpiderEnabled) {
			GameManager.instance.CharacterMode = GameManager.instance.Mode_SPIDER;
			isSpiderEnabled = true;
			isRobotEnabled = false;

			// Cancels a robot swap still waiting out its fade, then lands the flying robot so the
			// ground robot's animator can play the change.
			StopCoroutine ("RevertToRobot");
			ChangeFlyingRobotToRobot ();

            // The two transition bools are always set as an opposite pair.
            robotAnimator.SetBool ("revertToSpider", true);
			robotAnimator.SetBool ("revertToRobot", false);

			StartCoroutine ("RevertToSpider");

			SpiderUIPanel.SetActive (true);
			RobotUIPanel.SetActive (false);
		}
	}

	public void ChangeToFlyingRobot() {

		if (!isRobotEnabled) {

			GameManager.instance.CharacterMode = GameManager.instance.Mode_ROBOT;
			isSpiderEnabled = false;
			isRobotEnabled = true;

            // Unlike the spider swap, the camera is retargeted at once rather than after the fade.
            ThirdPersonOrbitCam orbitCam = GameObject.Find("Main Camera").GetComponent<ThirdPersonOrbitCam>();
            orbitCam.RobotTargetEnable();
            StopCoroutine ("RevertToSpider");
            ChangeSpiderToRobot();
            robotAnimator.SetBool ("revertToRobot", true);
			robotAnimator.SetBool ("revertToSpider", false);

			StartCoroutine ("RevertToRobot");

			SpiderUIPanel.SetActive (false);
			RobotUIPanel.SetActive (true);
		}		
	}

	/// <summary>
	/// Each Spider*Anim method sets one locomotion bool and clears the other two, so only one is
	/// true in the animator.
	/// </summary>
	public void SpiderWalkAnim() {

		isWalking = true;
		isRunning = false;
		isIdle = false;

		spiderAnimator.SetBool ("spiderIdle", false);
		spiderAnimator.SetBool ("spiderRunning", false);
		spiderAnimator.SetBool ("spiderWalking", true);
	}

	public void SpiderRunAnim() {

		isWalking = false;
		isRunning = true;
		isIdle = false;

		spiderAnimator.SetBool ("spiderIdle", false);
		spiderAnimator.SetBool ("spiderWalking", false);
		spiderAnimator.SetBool ("spiderRunning", true);
	}

	public void SpiderIdleAnim() {

		isWalking = false;
		isRunning = false;
		isIdle = true;

		spiderAnimator.SetBool ("spiderWalking", false);
		spiderAnimator.SetBool ("spiderRunning", false);
		spiderAnimator.SetBool ("spiderIdle", true);
	}

	/// <summary>
	/// Called through Invoke by its name string, so renaming it stops those calls without an error;
	/// it clears every attack bool and the shared flag at once.
	/// </summary>
	private void DisbaleSpiderAttackBoolean() {
        LevelManager.isSpiderAttacking = false;
		spiderAnimator.SetBool ("spiderAttacking", false);
		spiderAnimator.SetBool ("spiderAttackRight", false);
		spiderAnimator.SetBool ("spiderAttackLeft", false);
	}

	void Update() {

		if (isWalking ){			
			// Translate moves along the spider's local forward at 1.2 units a second without
			// collision; at 60 fps that is 0.02 a frame.
			Spider.transform.Translate (Vector3.forward * 1.2f * Time.deltaTime);

		}

		if ( isRunning ){		
            // Running goes through the CharacterController, so it collides, at 5 units a second.
            Spider.GetComponent<CharacterController>().Move(Spider.transform.forward * 5 * Time.deltaTime);						
		}

		// GetKey is true every frame while the key is held, so those bools are set again as long
		// as the key is down; the swap (x) and the attack (a) start once a press, with GetKeyDown.
		if ( Input.GetKeyDown ( "x" ) ) {
            // This path starts the spider swap without the mode flags, the UI panels or the game
            // manager's mode.
            robotAnimator.SetBool ("revertToSpider", true);
            StartCoroutine("RevertToSpider");

		}

		if ( Input.GetKeyDown ( "a" ) ) {
            LevelManager.isSpiderAttacking = true;

			spiderAnimator.SetBool ("spiderAttacking", true);
            RandomGameObject.transform.position = Spider.transform.position;
			Invoke ("DisbaleSpiderAttackBoolean", 1.5f);
		}

		if ( Input.GetKey ( "s" ) ) {
			spiderAnimator.SetBool ("spiderAttackLeft", true);
		}

		if ( Input.GetKey ( "d" ) ) {
			spiderAnimator.SetBool ("spiderDeath", true);
		}

		if ( Input.GetKey ( "e" ) ) {
			spiderAnimator.SetBool ("spiderAttackRight", true);
		}

		if ( Input.GetKey ( "r" ) ) {
			spiderAnimator.SetBool ("spiderRunning", true);
		}

		if ( Input.GetKey ( "z" ) ) {
			spiderAnimator.SetBool ("spiderIdle", true);
		}
	}

	public void SpiderChangeToRobotCallback() {
	}

	public void SpiderRunCallback() {
	}
	
	public void SpiderFrontAttackAnim() {
        LevelManager.isSpiderAttacking = true;
        spiderAnimator.SetBool ("spiderAttacking", true);
        RandomGameObject.transform.position = Spider.transform.position;
		Invoke ("DisbaleSpiderAttackBoolean", 1.5f);
	}

	/// <summary>
	/// The right attack plays at once and the left one second later; nothing here clears either
	/// bool.
	/// </summary>
	public void SpiderLeftRightAttack() {
		spiderAnimator.SetBool("spiderAttackRight", true);

		Invoke("SpiderAttackLeftAnim", 1.0f);
	}

	private void SpiderAttackLeftAnim() {
		spiderAnimator.SetBool("spiderAttackLeft", true);
	}

	public void SpiderFrontAttackCallback() {
		print ("SpiderFrontAttackCallback");

        LevelManager.isSpiderAttacking = true;
        spiderAnimator.SetBool ("spiderAttacking", true);
        RandomGameObject.transform.position = Spider.transform.position;
		Invoke ("DisbaleSpiderAttackBoolean", 1.5f);
	}

	public void SpiderLeftRightAttackCallback() {

		// The else-if branch runs whenever the first does not, so calls go left, right, left.
		if ( !isSpiderSideAttack ) {

			print ("SpiderLeftRightAttackCallback");
			isSpiderSideAttack = true;
			spiderAnimator.SetBool("spiderAttackLeft", true);
		}else if ( isSpiderSideAttack ) {
			print ("SpiderLeftRightAttackCallback1");
			isSpiderSideAttack = false;
			spiderAnimator.SetBool("spiderAttackRight", true);
		}

        // Set for every side attack; DisbaleSpiderAttackBoolean clears it 1.5 seconds later.
        LevelManager.isSpiderAttacking = true;

        RandomGameObject.transform.position = Spider.transform.position;
		Invoke ("DisbaleSpiderAttackBoolean", 1.5f);
	}

	public void RobotChangeToSpiderCallback() {
        robotAnimator.SetBool ("revertToSpider", true);
        StartCoroutine("RevertToSpider");
	}
	
	public void RobotRunCallback() {
	}
	
	public void RobotFlyCallback() {	
	}
	
	public void RobotShootCallback() {
	}

	public void RobotSwitchWeaponCallback() {
	}

}
