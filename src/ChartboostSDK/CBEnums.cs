using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Allows the user to change what the Chartboost SDK does with the status bar when it presents and dismisses ad views.
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Default: Chartboost passes control of the status bar to Unity, so the Chartboost 
		/// SDK doesn't make status bar changes on iOS 7. The status bar is visible by default
		/// on iOS 7 in the application's videos and Open Graph pop-ups. It is hidden on iOS 6.
		/// </summary>
		Ignore = 0,

		/// <summary>
		/// The Chartboost SDK will change the inherited UIViewController's 
		/// prefersStatusBarHidden value to YES before presenting the ad view 
		/// (and back to its previous value after dismissal). 
		/// </summary>
		RespectButtons = 1,

		/// <summary>
		/// The Chartboost SDK will change the application's info.plist setting for View 
		/// controller-based status bar appearance to NO before presenting the ad view 
		/// (and restore the application's info.plist settings after dismissal).
		/// </summary>
		Respect = 2
	}


	/// <summary>
	/// CBLocationType describes a sequential or nonsequential level type.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// This is the enum value to use if you are using level numbers and have already gone through LEVEL NUMBER
		/// 'n', so that you can avoid showing an ad for being at the same level number by accident.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,

		/// <summary>
		/// CURRENT_AREA for areas instead of levels
		/// </summary>
		CURRENT_AREA = 2,

		/// <summary>
		/// Value for a character level
		/// </summary>
		CHARACTER_LEVEL = 3,

		/// <summary>
		/// Generic location when others don't fit
		/// </summary>
		OTHER_SEQUENTIAL = 4,

		/// <summary>
		/// Used for a custom type when none of the others are applicable
		/// </summary>
		OTHER_NONSEQUENTIAL = 5
	} 


	/// <summary>
	/// Identifies all errors that can return during a click event on a Chartboost SDK view.
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// The given URI could not be parsed or its scheme is unsupported (other than http/https).
		/// </summary>
		UriInvalid,

		/// <summary>
		/// The given URI could not be opened because the URI is not valid or there is no handler on device.
		/// </summary>
		UriUnrecognized,

		/// <summary>
		/// The Chartboost SDK had a problem allowing the user to answer the agegate.
		/// </summary>
		AgeGateFailure,

		/// <summary>
		/// An internal error occurred. 
		/// </summary>
		Internal
	}
}
