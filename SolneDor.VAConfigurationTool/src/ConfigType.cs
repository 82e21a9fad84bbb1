namespace SolneDor.VAConfigurationTool
{
	// Indicator subordinate type.
	// Defines which type a config module represents.
	public enum ConfigType
	{
		/// <summary>
		/// Gaps at 3 and 9 are unassigned; existing values must stay fixed.
		/// </summary>
		UNKNOWN = -1,
		OV = 0,
		LPR = 1,
		TRANSCODE = 2,	// LEGACY, not used anymore
		SAG = 4,	    // LEGACY!
		GENERICAPI = 5,
		AVEXPORT = 6,
		APIPE = 7,
		GENERICDVR = 8,
		GENERICACCESSCONTROL = 10,
		DIGITALBARRIERS = 11,
		EVENTINTERFACE = 12
	}
}
