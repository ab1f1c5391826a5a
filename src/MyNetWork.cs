/*
 * One kind of request to the game server, whose replies are read as T. Request posts the data as
 * JSON to NetWorkManager.ServerUrl, waits for the reply in a coroutine of the given MonoBehaviour,
 * and then calls back on the frame loop: (false, the reply's data read as T), or (true, the error
 * text) when the server answers with an error or the request fails. The server answers
 * {"status":0,"data":{...}} or {"status":1,"error":"text"}.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

public class MyNetWork<T>
{
    private static readonly HttpClient client = new HttpClient();

    private class Reply
    {
        public int status;
        public string error;
        public T data;
    }

    public void Request(MonoBehaviour mono, Dictionary<string, object> data, Action<bool, object> callBack)
    {
        string json = JsonMapper.ToJson(data);
        Task<string> task = Post(NetWorkManager.ServerUrl, json);
        mono.StartCoroutine(WaitReply(task, callBack));
    }

    private static async Task<string> Post(string url, string json)
    {
        StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
        using (HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false))
        {
            string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase);
            }
            return text;
        }
    }

    private IEnumerator WaitReply(Task<string> task, Action<bool, object> callBack)
    {
        while (!task.IsCompleted)
        {
            yield return null;
        }

        bool error;
        object result;
        if (task.IsFaulted || task.IsCanceled)
        {
            error = true;
            result = ErrorText(task.Exception);
        }
        else
        {
            try
            {
                Reply reply = JsonMapper.ToObject<Reply>(task.Result);
                if (reply.status != 0)
                {
                    error = true;
                    result = reply.error ?? ("status " + reply.status);
                }
                else
                {
                    error = false;
                    result = reply.data;
                }
            }
            catch (Exception ex)
            {
                error = true;
                result = ex.Message;
            }
        }

        if (callBack != null)
        {
            callBack(error, result);
        }
    }

    private static string ErrorText(AggregateException ex)
    {
        // A cancelled task has no exception; a timed-out HttpClient request ends that way.
        if (ex == null)
        {
            return "request cancelled";
        }
        Exception inner = ex.InnerException ?? ex;
        return inner.Message;
    }
}
