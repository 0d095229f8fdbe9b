using UnityEngine;

namespace AudienceNetwork
{
	/// <summary>
	/// Separate delegates for each ad format.
	/// </summary>
	public delegate void FBInterstitialAdBridgeCallback();
	/// <summary>
	/// Same pattern as the ad view delegates: public callbacks without ids, internal ones keyed by
	/// uniqueId.
	/// </summary>
	internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);
	public delegate void FBInterstitialAdBridgeErrorCallback(string error);
	internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);
}
