using UnityEngine;
using Facebook;

namespace AudienceNetwork
{
	/// <summary>
	/// Separate delegates for each ad format.
	/// </summary>
	public delegate void FBNativeAdBridgeCallback();
	/// <summary>
	/// Same pattern as the other formats; native ads also have a validation callback that receives
	/// one success flag.
	/// </summary>
	internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);
	public delegate void FBNativeAdBridgeErrorCallback(string error);
	internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);

	/// <summary>
	/// A delegate specific to the server-side native ad validation.
	/// </summary>
	public delegate void FBNativeAdHandlerValidationCallback(bool success);
}
