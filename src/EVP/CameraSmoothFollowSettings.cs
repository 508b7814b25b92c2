/*
 * Serializable set of follow-camera defaults shown in the inspector and grouped by [Space(5)]
 * gaps; it carries data only and does not validate the values.
 */
using UnityEngine;
using System;

namespace EVP{
	[System.Serializable]
	public class CameraSmoothFollowSettings
	{
		public float				distance						= 10.0f;				
		public float				height							= 5.0f;					
		public float				viewHeightRatio					= 0.5f;					
		[Space(5)]
		public float				heightDamping					= 2.0f;					
		public float				rotationDamping					= 3.0f;					
		[Space(5)]
		public bool					followVelocity					= true;					
		public float				velocityDamping					= 5.0f;					
	}
}
