using System;
using Seltalio.HTTP;

/// <summary>
/// Downloads from the game's servers and calls back on the main thread with the finished request.
/// </summary>
public class RequestManager
{
    static RequestManager _instance;

    public static RequestManager Instance
    {
        get { return _instance ?? (_instance = new RequestManager()); }
    }

    public void Request(string key, string url, Action<IRequest, bool> callback)
    {
        IRequest request = new Seltalio.HTTP.Request("GET", url);
        request.SendAsync();
        request.ThenInvoke(callback);
    }
}
