/*
 * Waits a serialized delay after startup, then asks the SwitchScene component on the same object
 * to load a named level.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace WelbeVel.HouseAds.Api
{
	[RequireComponent(typeof(SwitchScene))]
	public class AutomaticSceneSwitch : MonoBehaviour
	{
		SwitchScene _switchScene;
		[SerializeField]
		private float _waitTime = 1;
		[SerializeField]
		private string _levelToLoad = "Home";

		/// <summary>
		/// Start is a coroutine, so the wait doesn't block the frame.
		/// </summary>
		private IEnumerator Start()
		{
			yield return new WaitForSeconds(_waitTime);

			// Lookup is lazy and cached; Reset fills it too.
			GetSwitchScene();

			if (_switchScene != null)
			{
				_switchScene.LoadLevel(_levelToLoad);
			}
		}

		private void Reset()
		{
			GetSwitchScene();
		}

		private void GetSwitchScene()
		{
			if (_switchScene == null)
			{
				_switchScene = GetComponent<SwitchScene>();
			}
		}
	}
}
