/*
 * A button that opens a store search link for the publisher's games when clicked.
 */
using UnityEngine;
using WelbeVel.UI.Api;

namespace WelbeVel.HouseAds.Api
{
    public class MoreGames : ButtonBase
    {
        const string URL = "https://play.google.com/store/apps/developer?id=Sample+Studio";
        const string MarketURL = "market://search?q=pub:Sample+Studio";

        /// <summary>
        /// Only MarketURL is opened here.
        /// </summary>
        protected override void OnClick()
        {
            Application.OpenURL(MarketURL);
        }
    }
}
