/// <summary>
/// Enums for collection type, connection state, board time span, log level, game request type and
/// achievement type and state; GLOBAL is 0 and FRIENDS 1 here.
/// </summary>
public enum GPCollectionType
{
	GLOBAL = 0,
	FRIENDS = 1
}

public enum GPConnectionState
{
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}

public enum GPBoardTimeSpan
{
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}

public enum GPLogLevel
{
	/// <summary>
	/// No explicit values, so VERBOSE to ERROR run from 0 to 3 in order.
	/// </summary>
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}

public enum GPGameRequestType
{
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}

public enum GPAchievementType
{
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}

public enum GPAchievementState
{
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}
