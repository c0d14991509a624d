/*
 * Declares enums for dialog results, activity result codes, camera image formats and months; only
 * the declared order and explicit values carry meaning.
 */
#pragma warning disable

using UnityEngine;

public enum AndroidDialogResult
{
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}



public enum AndroidActivityResultCodes {
	
	/// <summary>
	/// RESULT_OK is -1 and RESULT_CANCELED is 0, so here zero means cancelled, not success.
	/// </summary>
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
	
}

public enum AndroidCameraImageFormat {
	
	JPG = 0,
	PNG = 1
	
}

public enum AndroidMonth {
	JANUARY,
	FEBRUARY,
	MARCH, 
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER

}
#pragma warning restore
