/*
 * Numbers tree image positions 0 to 11 in three runs of four: icon, server, then device variants.
 */
namespace SolneDor.VAConfigurationTool
{
	// Defines image indices in tree control.
	public enum Image4Tree
	{
		ICON = 0,
		ICON_LPR = 1,
		ICON_MOTION = 2,
		ICON_TRANSCODE = 3,
		SERVER = 4,
		SERVER_LPR = 5,
		SERVER_MOTION = 6,
		SERVER_TRANSCODE = 7,
		DEVICE = 8,
		DEVICE_LPR = 9,
		DEVICE_MOTION = 10,
		DEVICE_TRANSGATE = 11
	}
}
