/*
 * Enumerates four reasons a click can fail: URI problems, age gate failure, or internal error.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ChartboostSDK {
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
