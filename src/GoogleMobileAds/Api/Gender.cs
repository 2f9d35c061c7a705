namespace GoogleMobileAds.Api
{
	/// <summary>Represents an enumeration of gender.</summary>
	public enum Gender
	{
		/// <summary>Unknown gender.</summary>
		Unknown,

		/// <summary>Male.</summary>
		Male,

		/// <summary>Female.</summary>
		Female
	}

}
