namespace Agent.Constants
{
	/// <summary>
	/// Token elevation type.
	/// </summary>
	public enum ElevationTypeEnum : int
	{
		/// <summary>
		/// Numbering starts at 1 to line up with the Windows TOKEN_ELEVATION_TYPE values.
		/// </summary>
		TokenElevationTypeDefault = 1,
		TokenElevationTypeFull,
		TokenElevationTypeLimited
	} 
}
