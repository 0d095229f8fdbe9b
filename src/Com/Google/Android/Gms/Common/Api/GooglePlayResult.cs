using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <returns>The status.</returns>
		Com.Google.Android.Gms.Common.Api.Status getStatus();
	}

	/// <summary>
	/// The constraint limits callbacks to Result types, so every delivered result exposes
	/// getStatus.
	/// </summary>
	public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result {
		/// <summary>
		/// Delivers the result of the call.
		/// </summary>
		/// <param name="arg_Result_1">Arg result_1.</param>
		void onResult(R arg_Result_1);
	}
}
