using UnityEngine;
using WelbeVel.Analytics.Api;
using WelbeVel.Analytics.Impl;

namespace WelbeVel
{
	/// <summary>
	/// Sits in the first scene: starts the ad service once and hands out the ad and analytics
	/// services to the other scripts.
	/// </summary>
	public class WelbeVelManager : MonoBehaviour
	{
		/// <summary>
		/// The handler in use; null when there is none.
		/// </summary>
		public static HeyzapHandler Advertisement { get { return HeyzapHandler.Instance; } }

		public static IAnalyticsService Analytics { get; private set; }

		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
			Analytics = new GoogleAnalyticsService();
		}

		private void Start()
		{
			if (Advertisement != null)
			{
				Advertisement.Init();
			}
		}
	}
}
