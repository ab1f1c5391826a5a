/*
 * Starts loading build index 1 asynchronously with scene activation held off and logs its progress
 * each frame. While allowSceneActivation stays false, Unity stops progress at 0.9 and never
 * switches scenes; processBar is not updated here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class LoadingScene : MonoBehaviour
{
    public Slider processBar;

    AsyncOperation async;
    uint nowprocess;

    // Use this for initialization
    void Start()
    {

        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        //异步加载
        async = Application.LoadLevelAsync(1);
        async.allowSceneActivation = false;
        // With activation held off, the operation never completes, so this coroutine does not
        // resume.
        yield return async;
    }

    // Update is called once per frame
    void Update()
    {
        // async stays null until the coroutine has started the load.
        if (async == null)
        {
            return;
        }
        Debug.Log(async.progress * 100);

    }
}
