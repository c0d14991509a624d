/*
 * Declares banner size codes starting at 1 and in-app resolution codes starting at 0; neither enum
 * has behavior.
 */
#pragma warning disable

public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}

#pragma warning restore
