using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Where a banner is placed; only the top and bottom edges are offered.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>Position a banner ad at the top of the screen.</summary>
		Top,

		/// <summary>Position a banner ad at the bottom of the screen.</summary>
		Bottom,
	}

}
