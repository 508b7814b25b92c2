using UnityEngine;

/// <summary>
/// Base of the player's behaviours. Each one subscribes to the BasicBehaviour on the player, which
/// runs the current one's LocalFixedUpdate every physics step.
/// </summary>
public abstract class GenericBehaviour : MonoBehaviour
{
    protected Animator anim;
    protected Rigidbody rbody;
    protected BasicBehaviour behaviourManager;
    protected ThirdPersonOrbitCam camScript;
    protected bool canSprint;
    [HideInInspector]
    public int behaviourCode;

    void Awake()
    {
        behaviourManager = GetComponent<BasicBehaviour>();
        anim = GetComponent<Animator>();
        rbody = GetComponent<Rigidbody>();
        camScript = behaviourManager.playerCamera.GetComponent<ThirdPersonOrbitCam>();
        // Each behaviour class gets its own code.
        behaviourCode = this.GetType().GetHashCode();
    }

    public virtual void LocalFixedUpdate()
    {
    }
}
