/*
 * Provides device and view size values through IAdUtilityBridge. One shared Instance is created
 * when the class loads: an AdUtilityBridgeAndroid on Android, this class on every other platform.
 * On this class, every size method returns a fixed number.
 */
using UnityEngine;

namespace AudienceNetwork.Utility
{
	internal class AdUtilityBridge : IAdUtilityBridge
	{
		public static readonly IAdUtilityBridge Instance = createInstance();

		internal AdUtilityBridge()
		{

		}

		private static IAdUtilityBridge createInstance()
		{
			// Only Android gets the Android bridge; every other platform gets this plain one.
			if (UnityEngine.Application.platform == RuntimePlatform.Android)
			{
				return new AdUtilityBridgeAndroid();
			}
			else
			{
				return new AdUtilityBridge();
			}
		}

		public virtual double deviceWidth()
		{
			return 2208;
		}

		public virtual double deviceHeight()
		{
			return 1242;
		}

		public virtual double width()
		{
			return 1104;
		}

		public virtual double height()
		{
			return 621;
		}

		/// <summary>
		/// Returns 2 whatever deviceSize is passed.
		/// </summary>
		public virtual double convert(double deviceSize)
		{
			return 2;
		}

		public virtual void prepare()
		{

		}
	}
}
