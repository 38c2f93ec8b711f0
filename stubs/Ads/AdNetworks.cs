// Stands in for the ad networks' servers: one switch says whether they have ads to fill requests.
// It sits in the GoogleMobileAds namespace, which the game imports as well.
namespace GoogleMobileAds
{
    public static class AdNetworks
    {
        /// <summary>
        /// On by default; the host's `ads off` turns it off for all three networks.
        /// </summary>
        public static bool Fill = true;
    }
}
