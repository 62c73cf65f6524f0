/*
 * Sets default analytics event fields for More Games clicks.
 */
using UnityEngine;

namespace WelbeVel.HouseAds.Api
{
	public class MoreGamesAnalytics: HouseAdAnalyticsBase
	{
		private void Reset()
		{
			_eventCategory = "More Games";
			_eventAction = "Click";
		}
	}
}
