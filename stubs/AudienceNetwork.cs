// Stand-in for the Audience Network SDK's device bridge: the interface AdUtilityBridge implements,
// and the Android bridge, which here answers as the plain bridge does.
namespace AudienceNetwork.Utility
{
	internal interface IAdUtilityBridge
	{
		double deviceWidth ();

		double deviceHeight ();

		double width ();

		double height ();

		double convert (double deviceSize);

		void prepare ();
	}

	internal class AdUtilityBridgeAndroid : AdUtilityBridge
	{
	}
}
