/*
 * Serializable bundle of orbit-camera tuning defaults edited in the inspector; [Space(5)] only
 * inserts gaps between the groups.
 */
using UnityEngine;
using System;

namespace EVP{
	[System.Serializable]
	public class CameraOrbitSettings
	{
		public float					distance						= 10.0f;				
		[Space(5)]
		public float					horizontalSpeed					= 5.0f;					
		public float					verticalSpeed					= 2.5f;					
		public float					distanceSpeed					= 10.0f;				
		[Space(5)]
		public float					minVerticalAngle				= -20;					
		public float					maxVerticalAngle				= 80;					
		/// <summary>
		/// No check here keeps distance between minDistance and maxDistance.
		/// </summary>
		public float					minDistance						= 5;					
		public float					maxDistance						= 50;					
		[Space(5)]
		public float					orbitDamping					= 4;					
		public float					distanceDamping					= 4;					
	}
}
