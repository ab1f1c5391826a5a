/*
 * The scripts' way to the game server. Instance is a plain singleton: GetNetInstance<T>() gives a
 * MyNetWork<T> that reads replies as T, and GetData(controller, action) starts the request data
 * with those two keys; callers then add their own keys with TryAdd. ServerUrl is the server's
 * address, taken from the GAME_SERVER_URL environment variable, else this machine's port 5080.
 */
using System;
using System.Collections.Generic;

public class NetWorkManager
{
    private static NetWorkManager instance;

    public static NetWorkManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NetWorkManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Read when each request is sent, so host code may point it elsewhere at any time.
    /// </summary>
    public static string ServerUrl = DefaultServerUrl();

    private static string DefaultServerUrl()
    {
        string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
        if (string.IsNullOrEmpty(url))
        {
            url = "http://localhost:5080/";
        }
        return url;
    }

    public MyNetWork<T> GetNetInstance<T>()
    {
        return new MyNetWork<T>();
    }

    public Dictionary<string, object> GetData(string controller, string action)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("controller", controller);
        data.Add("action", action);
        return data;
    }
}
