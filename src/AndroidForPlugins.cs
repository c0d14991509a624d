/*
 * Declares enums used as option and result codes, with no behavior of their own. Where values are
 * explicit they matter: AN_LicenseRequestResult runs from 0 to 9, AN_PermissionState uses 0 for
 * granted and -1 for denied, and both AN_SoomlaSocialProvider and AN_SoomlaEventType start at 1
 * rather than 0. Compiler warnings are switched off for the whole file.
 */
#pragma warning disable


public enum AN_CameraCaptureType
{
	Thumbnail,
	FullSizePhoto
}

public enum AN_PushNotificationService
{
	Google,
	OneSignal,
	Parse
}

public enum AN_Bool
{
	Yes,
	No
}


public enum AN_PlusBtnAnnotation
{
	ANNOTATION_NONE,
	ANNOTATION_BUBBLE,
	ANNOTATION_INLINE
}

public enum AN_PlusBtnSize
{
	SIZE_SMALL, 
	SIZE_MEDIUM, 
	SIZE_TALL	,	
	SIZE_STANDARD
}

public enum AN_SoomlaSocialProvider
{
	FACEBOOK = 1, 
	TWITTER = 2, 
	GOOGLE = 3, 
	INSTAGRAM = 4
}

public enum AN_SoomlaEventType
{
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4
}
public enum AN_InAppType
{
	Consumable,
	NonConsumable,
	Subscription
}

public enum AN_LicenseRequestResult
{
	RESULT_LICENSED = 0,
	RESULT_RETRY = 1,
	RESULT_NOT_LICENSED = 2,
	ERROR_CHECK_IN_PROGRESS = 3,
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9
}


public enum AN_PermissionState {
	
	PERMISSION_GRANTED = 0,
	/// <summary>
	/// Denied is negative, so comparing against 0 is enough to tell granted from denied.
	/// </summary>
	PERMISSION_DENIED  = -1

}




#pragma warning restore
