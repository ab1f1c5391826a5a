// Stand-ins for the outside libraries the scripts use, with only the members they call:
// Anti-Cheat Toolkit (ObscuredInt, ObscuredPrefs over PlayerPrefs), I2 Localization (SetLanguage),
// AnySDK (channel id), the ShareSDK namespace, GestureRecognizer's Utility, and the weapon
// gallery's demo script.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private int value;
        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
        public static implicit operator int(ObscuredInt obscured) => obscured.value;
        public override string ToString() => value.ToString();
    }

    public static class ObscuredPrefs
    {
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static int GetInt(string key, int defaultValue = 0) => PlayerPrefs.GetInt(key, defaultValue);
    }
}

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }

    public class SetLanguage : MonoBehaviour
    {
        public string _Language;
        public void ApplyLanguage() { LocalizationManager.CurrentLanguage = _Language; }
    }
}

namespace anysdk
{
    public class AnySDK
    {
        private static AnySDK instance;
        public static string channelId = "000000";
        public static AnySDK getInstance() => instance ?? (instance = new AnySDK());
        public string getChannelId() => channelId;
    }
}

namespace cn.sharesdk.unity3d
{
    internal static class Namespace { }
}

namespace GestureRecognizer
{
    public static class Utility
    {
        // A screen point as a point of the world seen by the main camera, on a plane 10 units in
        // front of it (the drawing board's depth in this stand-in).
        public static Vector3 WorldCoordinateForGesturePoint(Vector3 point) => Camera.main.ScreenToWorldPoint(new Vector3(point.x, point.y, 10f));
    }
}

public class HorizontalGalleryDemoScript : MonoBehaviour
{
    public int updates;
    public void UpdateData() { updates++; }
}
