using UnityEngine;
using WelbeVel.UI.Api;

namespace WelbeVel.HouseAds.Api
{
	/// <summary>
	/// Logs a click on a house ad as an analytics event, labelled with the button's name.
	/// </summary>
	public abstract class HouseAdAnalyticsBase : ButtonBase
	{
		[SerializeField]
		protected string _eventCategory;
		[SerializeField]
		protected string _eventAction;

		protected override void OnClick()
		{
			// Skip quietly when no analytics service exists.
			if (WelbeVelManager.Analytics != null)
			{
				WelbeVelManager.Analytics.LogEvent(_eventCategory, _eventAction, name, 0);
			}
		}
	}
}
