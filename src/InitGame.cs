/*
 * Sends the game version in an initGame request on Start and applies the reply to GameSetting: the
 * two ad rates, the new-year event with its remaining days, and the isLiPing flag. Errors are only
 * logged, leaving earlier settings in place.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class InitGame : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		initGame();
	}

	// Update is called once per frame
	void Update ()
	{
		
	}


    public void initGame()
    {

        MyNetWork<ResultClass> mNetInstance = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        Dictionary<string, object> _data = NetWorkManager.Instance.GetData("user_c", "initGame");
      

        _data.TryAdd("version", DSDKManager.Version);



        mNetInstance.Request(this, _data, CallBack);

    }

    public void CallBack(bool e, object result)
    {
        if (e)
        {
            Debug.Log("error:" + e + "  result:" + result);
            return;
        }
        else
        {

            ResultClass data = (ResultClass)result;

			// The two rates must sum to 100, otherwise both fall back to 50; for example 70 and 20
			// sum to 90, so each becomes 50.
			GameSetting.mTouTiaoProb = data.adRateInfoChange.mTouTiaoProb;

			GameSetting.mYomobProb = data.adRateInfoChange.mYomobProb;

			if(GameSetting.mTouTiaoProb + GameSetting.mYomobProb != 100)
			{
				GameSetting.mTouTiaoProb = 50;
				GameSetting.mYomobProb = 50;
			}

            NewYearSwitch(data.newYearActiveChange.isOpen,data.newYearActiveChange.leftDay);

			ActiveSwitch(data.activeSwitchChange);
        }
    }

	/// <summary>
	/// leftDay is stored only when the event is open; when it is closed, newYearDay keeps its old
	/// value.
	/// </summary>
	private void NewYearSwitch(int status,int day)
	{
		if(status == 1){
			GameSetting.isNewYear = true;
			GameSetting.newYearDay = day;
		}else{
			GameSetting.isNewYear = false;
		}

		Debug.Log("InitGame NewYearSwitchGameSetting.isNewYear*************** "+GameSetting.isNewYear);
	}

	private void ActiveSwitch(int status)
	{
		// Sets isLiPing to true whatever status the server sends.
		GameSetting.isLiPing = true;
	}


    [Serializable]
    private class ResultClass
    {
        

        public NewYearActiveChange newYearActiveChange;

		public AdRateInfoChange adRateInfoChange;

		public int activeSwitchChange;


    }

    [Serializable]
    private class NewYearActiveChange
    {
        
		public int isOpen;
		public int leftDay;
    }

	[Serializable]
	private class AdRateInfoChange
	{

		public int mTouTiaoProb;
		public int mYomobProb;
	}

}
