/*
 * Initializes the SDK manager, silences Unity logging and shows logomemu after two seconds;
 * IOS_GetOptionLan maps the stored iosLan code to a language name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using ObscuredPlayerPrefs = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs;

public class loadingscence : MonoBehaviour
{
	public static loadingscence _instacne;
	public AsyncOperation async;
	public GameObject logomemu;

	private static string iosLan = "en";
	void Start ()
    {

		MonoSingleton<DSDKManager>.Instance.Init();

		// From here on Debug.Log calls print nothing.
		Debug.unityLogger.logEnabled = false;

		StartCoroutine(jiangkangzhonggao());

	}


	/// <summary>
	/// A "zh" reply shows logomemu after the delay; any other code sets both pingjia flags and
	/// shows it at once.
	/// </summary>
	private void GetIsLanguageCallBack(string res)
	{

		iosLan = res;
		if (res.Equals("zh"))
		{

			StartCoroutine(jiangkangzhonggao());
		}
		else
		{
			PlayerPrefs.SetInt("pingjia", 1);
			PlayerPrefs.SetInt("pingjia1", 1);
			logomemu.SetActive(true);
		}
	}

   

	IEnumerator jiangkangzhonggao()
	{
		yield return new WaitForSeconds(2.0f);
		logomemu.SetActive(true);
	}

	public static string IOS_GetOptionLan()
	{

		// Codes other than zh, ko, ja, fr and es, including the initial "en", return English.
		if (iosLan == "zh")
		{

			return "Chinese";
		}
		else if (iosLan == "ko")
		{

			return "Korean";
		}
		else if (iosLan == "ja")
		{

			return "Japanese";
		}
		else if (iosLan == "fr")
		{

			return "French";
		}
		else if (iosLan == "es")
		{

			return "Spanish";
		}

		return "English";
	}


}
