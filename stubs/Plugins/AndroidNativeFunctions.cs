// Stand-in for the native functions plug-in: there is no device to stop vibrating.
public static class AndroidNativeFunctions
{
	public static void VibrateCancel() { }
}
