/*
 * When the parent Level is Level_2, deactivates at Start every child firing manager whose type is
 * Fighter_Jet.
 */
using UnityEngine;

public class LevelObjectivesManager_ViewPresenter : MonoBehaviour
{
	public Level _level;

	public StaticEnemyFiringManager[] _enemies;

	private void Awake()
	{
		_enemies = GetComponentsInChildren<StaticEnemyFiringManager>();
	}

	private void Start()
	{
		// Requires a Level on this object or on a parent before the check below.
		_level = GetComponentInParent<Level>();
		if (_level._currentLevel == eLevelSelect.Level_2)
		{
			Debug.Log("LEVEL 2");
			for (int i = 0; i < _enemies.Length; i++)
			{
				if (_enemies[i]._enemyType == eEnemyTypes.Fighter_Jet)
				{
					_enemies[i].gameObject.SetActive(false);
				}
			}
		}
	}
}
