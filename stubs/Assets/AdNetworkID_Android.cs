// Stand-in for the ad SDK's app settings: the app's package name and the feedback mail's subject
// and version.
public static class AdNetworkID_Android {
	public const string PACKAGE_NAME = "com.example.airportflight.airplanerescue.plane";
	public const string EMAIL_SUBJECT = "Airport Rescue";
	public const string EMAIL_VERSION = "1.0";
}
