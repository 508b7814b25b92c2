/*
 * Moves the spider through its CharacterController using cross-platform input, and plays the walk
 * animation while the vertical axis is non-zero.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SpiderController : MonoBehaviour
{
    public float speed = 3.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    private Vector3 moveDirection = Vector3.zero;
    void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();
        moveDirection = new Vector3(CrossPlatformInputManager.GetAxis("Horizontal") / 2, 0, CrossPlatformInputManager.GetAxis("Vertical"));
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;
        if (CrossPlatformInputManager.GetAxis("Vertical") != 0)
        {
            GetComponent<Animator>().SetBool("spiderWalking", true);
            // Moves along the facing direction at full speed whenever the vertical axis is
            // non-zero, whatever its sign. The axis value only decides whether the spider walks,
            // not how fast or in which direction.
            controller.Move(transform.forward * speed * Time.deltaTime);
        }
        else
        {
            GetComponent<Animator>().SetBool("spiderWalking", false);
            controller.Move(Vector3.zero);
        }
    }
}
