/*
 * The server stand-in's settings, read from settings.json. Each field is named as the scripts'
 * ResultClass types read it, so the server hands these objects back as they are. resetDevices and
 * the used codes are the server's state: the server changes this object while it runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServer
{
    public class Settings
    {
        public AdRate adRateInfoChange = new AdRate();
        public NewYear newYearActiveChange = new NewYear();
        public int activeSwitchChange;
        public CrackInfo checkCrackInfoChange = new CrackInfo();
        public Notice noticeChange = new Notice();
        public RankAward rankAwardChange;
        public List<string> resetDevices = new List<string>();
        public List<Award> awards = new List<Award>();

        /// <summary>
        /// settings.json beside the built server (the build copies it there, and into the output
        /// of a project that references the server).
        /// </summary>
        public static string DefaultPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "settings.json"); }
        }

        public static Settings Load()
        {
            return Load(DefaultPath);
        }

        public static Settings Load(string path)
        {
            return JsonMapper.ToObject<Settings>(File.ReadAllText(path));
        }
    }

    public class AdRate
    {
        public int mTouTiaoProb;
        public int mYomobProb;
    }

    public class NewYear
    {
        public int isOpen;
        public int leftDay;
    }

    public class CrackInfo
    {
        public int isCrack;
    }

    public class Notice
    {
        public string title;
        public string msg;
    }

    public class RankAward
    {
        public int rankNum;
        public string text;
    }

    /// <summary>
    /// A redeem code and what it gives, once per device.
    /// </summary>
    public class Award
    {
        public string code;
        public int money;
        public int fragment;
    }
}
