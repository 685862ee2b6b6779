/*
 * Enumerates three status bar behavior options, numbered 0 to 2 by default.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

namespace ChartboostSDK {
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
