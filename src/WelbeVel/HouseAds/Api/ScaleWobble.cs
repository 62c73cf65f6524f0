/*
 * Pulses the object's local scale around startScale every frame.
 */
using System;
using UnityEngine;

namespace WelbeVel.HouseAds.Api
{
	public class ScaleWobble : MonoBehaviour
	{
		public float pulseScale; 
		public Vector3 startScale;
		public float speed = 1.0f;

		// Update is called once per frame
		void Update()
		{
			Vector3 newScale = Vector3.one;

			// Using unscaledTime keeps the pulse going while timeScale is 0; with pulseScale 0.1
			// and startScale 1, the scale swings from 0.9 to 1.1.
			newScale.x = startScale.x + (float)(Math.Cos(Time.unscaledTime * speed) * pulseScale) ;
			newScale.y = startScale.y + (float)(Math.Cos(Time.unscaledTime * speed) * pulseScale) ;
			newScale.z = startScale.z + (float)(Math.Cos(Time.unscaledTime * speed) * pulseScale) ;

			transform.localScale = newScale;
		}
	}

}
