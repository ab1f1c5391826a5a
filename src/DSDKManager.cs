/*
 * The channel SDK: Init starts it and keeps the channel it reports.
 */
public class DSDKManager : MonoSingleton<DSDKManager>
{
    public static string Version = "1.0.0";
    public static bool isUsing;
    public string ChannelId;

    public void Init()
    {
        ChannelId = anysdk.AnySDK.getInstance().getChannelId();
        isUsing = true;
    }
}
