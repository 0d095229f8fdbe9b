using UnityEngine;

/// <summary>
/// Ad size.
/// </summary>
namespace AudienceNetwork
{
	/// <summary>
	/// Each banner name carries its height: 50, 90 or 250.
	/// </summary>
	public enum AdSize
	{
		/// <summary>
		/// Сommon short banner size used on both tablets and phones in both portrait and landscape mode, supports all device resolutions and is smartphone and tablet optimized.
		/// </summary>
		BANNER_HEIGHT_50,

		/// <summary>
		/// A larger version of the banner ad unit and is smartphone and tablet optimized.
		/// </summary>
		BANNER_HEIGHT_90,

		/// <summary>
		/// Medium Rectangle. Designed for tablets. Also works on phones as regular banner placement (320 X 50).
		/// </summary>
		RECTANGLE_HEIGHT_250
	}

	/// <summary>
	/// Separate delegates for each ad format.
	/// </summary>
	public delegate void FBAdViewBridgeCallback();
	/// <summary>
	/// The internal forms add a uniqueId, so one callback type can serve several ad instances.
	/// </summary>
	internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);
	public delegate void FBAdViewBridgeErrorCallback(string error);
	internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);
}
