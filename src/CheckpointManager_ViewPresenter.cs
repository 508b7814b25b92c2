/*
 * Registers each child as a Checkpoint in Awake, numbering them by sibling order and hiding them
 * all. On each enable it shows the first checkpoint and makes it current. Update_CheckpointManager
 * only moves the current reference by index and changes no object's active state.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckpointManager_ViewPresenter : MonoBehaviour
{
    private _GameplayManager _gameplayManager;
    
    public _GameplayManager mGameplayManager {
        get {
            if (_ClassExtensions.IsNull(_gameplayManager))
            {
                _gameplayManager = FindObjectOfType<_GameplayManager>();
            }
            return _gameplayManager;
        }
    }

    public List<Checkpoint> checkpoints;
    public Checkpoint _current_active_checkpoint;

    void Awake()
    {
        Debug.Log("=-=-= Awake of CheckpointManager_ViewPresenter called =-=-=-");
        // Assumes every child has a Checkpoint and the inspector list starts empty, so that list
        // index equals ID.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<Checkpoint>().ID = i;
            checkpoints.Add(transform.GetChild(i).GetComponent<Checkpoint>());
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Needs at least one child, since index 0 is read.
        checkpoints[0].gameObject.SetActive(true);
        _current_active_checkpoint = checkpoints[0];
    }
    void OnDisable()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Toggle_Checkpoint()
    {
    }

    public void Update_CheckpointManager(int id)
    {
        _current_active_checkpoint = checkpoints[id];
    }
}
