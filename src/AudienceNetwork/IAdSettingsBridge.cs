namespace AudienceNetwork
{
	/// <summary>
	/// Bridge to the native ad settings.
	/// </summary>
	internal interface IAdSettingsBridge
	{
		/// <summary>
		/// Internal, so implementations can come only from this assembly.
		/// </summary>
		void addTestDevice(string deviceID);
		void setUrlPrefix(string urlPrefix);
	}
}
