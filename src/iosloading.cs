/*
 * Loads the next scene in build order in the background from Start and holds it until loinding or
 * CompletLoadScene allows activation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class iosloading : MonoBehaviour {
	
	public AsyncOperation async;
	void Start()
	{
		StartCoroutine(loadScene());
    }
	
	public void loinding()
	{
		CompletLoadScene();
	}

	IEnumerator loadScene()
	{
		//获取异步加载场景的方法，并且进度赋给 async
		async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
		//阻止当加载完成自动切换
		async.allowSceneActivation = false;
		//等待场景加载完成,然后允许 Unity 跳转到新加载好的游戏页面
		yield return async;
	}

	//当点击屏幕 场景继续显示
	public void CompletLoadScene()
	{
		// Does nothing if called before Start has created the operation.
		if (async != null)
		{
			async.allowSceneActivation = true;
		}
	}



}
