/*
 * Keeps destroy counts per enemy type as floats, so one instance can hold a level's target and
 * another the player's running tally. The overloaded operators compare those counts field by
 * field. Reset zeroes the tally. The two virtual image methods return empty strings unless a
 * subclass overrides them.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelObjective
{
	public string _objective;

	public float _shipsToDestroy;

	public float _jetsToDestroy;

	public float _helicoptersToDestroy;

	public float _tanksToDestroy;

	public float _antiAircraftsToDestroy;

	public void Reset()
	{
		// The chained assignment sets all five counts to 0 and leaves _objective untouched.
		_shipsToDestroy = _jetsToDestroy = _helicoptersToDestroy = _tanksToDestroy = _antiAircraftsToDestroy = 0f;
	}

	/// <summary>
	/// Only the five counts are compared, not _objective, and each float must match exactly.
	/// </summary>
	public static bool operator ==(LevelObjective _achieved, LevelObjective _target)
	{
		if (_achieved._shipsToDestroy == _target._shipsToDestroy && _achieved._jetsToDestroy == _target._jetsToDestroy && _achieved._helicoptersToDestroy == _target._helicoptersToDestroy && _achieved._tanksToDestroy == _target._tanksToDestroy && _achieved._antiAircraftsToDestroy == _target._antiAircraftsToDestroy)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every count must reach its target; for example, ships 3 vs 3 with jets 1 vs 2 returns false,
	/// because one short count fails the whole check.
	/// </summary>
	public static bool operator >=(LevelObjective _achieved, LevelObjective _target)
	{
		if (_achieved._shipsToDestroy >= _target._shipsToDestroy && _achieved._jetsToDestroy >= _target._jetsToDestroy && _achieved._helicoptersToDestroy >= _target._helicoptersToDestroy && _achieved._tanksToDestroy >= _target._tanksToDestroy && _achieved._antiAircraftsToDestroy >= _target._antiAircraftsToDestroy)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True as soon as any single count differs, the exact negation of ==.
	/// </summary>
	public static bool operator !=(LevelObjective _achieved, LevelObjective _target)
	{
		if (_achieved._shipsToDestroy != _target._shipsToDestroy || _achieved._jetsToDestroy != _target._jetsToDestroy || _achieved._helicoptersToDestroy != _target._helicoptersToDestroy || _achieved._tanksToDestroy != _target._tanksToDestroy || _achieved._antiAircraftsToDestroy != _target._antiAircraftsToDestroy)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mirrors &gt;=, so every achieved count must be at most its target.
	/// </summary>
	public static bool operator <=(LevelObjective _achieved, LevelObjective _target)
	{
		if (_achieved._shipsToDestroy <= _target._shipsToDestroy && _achieved._jetsToDestroy <= _target._jetsToDestroy && _achieved._helicoptersToDestroy <= _target._helicoptersToDestroy && _achieved._tanksToDestroy <= _target._tanksToDestroy && _achieved._antiAircraftsToDestroy <= _target._antiAircraftsToDestroy)
		{
			return true;
		}
		return false;
	}

	public virtual string getGridImagePath()
	{
		return string.Empty;
	}

	public virtual string getInGameImageName()
	{
		return string.Empty;
	}
}
