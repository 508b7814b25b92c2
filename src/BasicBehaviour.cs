using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on the player and manages its behaviours. The one registered last is current until it
/// unregisters, and only it runs LocalFixedUpdate.
/// </summary>
public class BasicBehaviour : MonoBehaviour
{
    public Transform playerCamera;

    private List<GenericBehaviour> behaviours = new List<GenericBehaviour>();
    private int currentBehaviour;
    private Vector3 lastDirection;

    void FixedUpdate()
    {
        foreach (GenericBehaviour behaviour in behaviours)
        {
            if (behaviour.enabled && IsCurrentBehaviour(behaviour.behaviourCode))
            {
                behaviour.LocalFixedUpdate();
            }
        }
    }

    public void SubscribeBehaviour(GenericBehaviour behaviour)
    {
        behaviours.Add(behaviour);
    }

    public void RegisterBehaviour(int behaviourCode)
    {
        currentBehaviour = behaviourCode;
    }

    /// <summary>
    /// Only the current behaviour can unregister; none is current after it.
    /// </summary>
    public void UnregisterBehaviour(int behaviourCode)
    {
        if (currentBehaviour == behaviourCode)
        {
            currentBehaviour = 0;
        }
    }

    public bool IsCurrentBehaviour(int behaviourCode)
    {
        return currentBehaviour == behaviourCode;
    }

    /// <summary>
    /// Keeps the facing that the player turned to last.
    /// </summary>
    public void SetLastDirection(Vector3 direction)
    {
        lastDirection = direction;
    }
}
