/*
 * Sends the server a checkReset request with the device ID, money, fragments, channel and version,
 * asking whether this player's scores must be reset, and applies the reply. CallBack shows an
 * announcement when one comes back, copies the crack flag, and sets the gift buttons and new-year
 * flag. It then either resets scores or shows a rank-award tip. ResetScore zeros the saved best
 * scores and sends a resetRank request whose reply comes back through the same CallBack. The
 * optional ClearCallBack given to CheckReset runs only when no reset happens.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class ClearNativeScore : MonoBehaviour
{
    /// <summary>
    /// Null when the check is started from Start.
    /// </summary>
    private ClearCallBack clearCB;

	void Start () {
		// The flag is set right after the request is issued, so later Start calls skip the check
		// while it stays true.
		if (!GameSetting.isCheckReset)
		{
			CheckReset (null);
			GameSetting.isCheckReset = true;
		}
	}

	void Update () {
		
	}


    public void CheckReset(ClearCallBack cb)
    {
        clearCB = cb;

        MyNetWork<ResultClass> mNetInstance = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        Dictionary<string, object> _data = NetWorkManager.Instance.GetData("user_c", "checkReset");

        _data.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        _data.TryAdd("money", loadscence.myuser.userhunhuonum);
        _data.TryAdd("fragment", GameSetting.suiPianNum);

        Debug.Log("魂火数=" + loadscence.myuser.userhunhuonum);
        Debug.Log("碎片数=" + GameSetting.suiPianNum);

        // channelId is only sent for the anysdk and google channels.
        if (SDKManager.curChannelId == "anysdk")
        {
            if (DSDKManager.isUsing)
            {
                _data.TryAdd("channelId", MonoSingleton<DSDKManager>.Instance.ChannelId);
            }
            else
            {
                _data.TryAdd("channelId", anysdk.AnySDK.getInstance().getChannelId());
            }
        }

        if (SDKManager.curChannelId == "google")
        {
            _data.TryAdd("channelId", "google");
        }

        _data.TryAdd("version", DSDKManager.Version);

        Debug.Log(SystemInfo.deviceUniqueIdentifier);

        mNetInstance.Request(this, _data, CallBack);

    }

    /// <summary>
    /// Zeros the best score in GameSetting, the UI, the first task's progress and the time-mode
    /// record, then saves the user before telling the server.
    /// </summary>
    private void ResetScore()
    {
        
        taskManager.mytaskList[0].currentvalue = "0";
        GameSetting.maxscore = 0;  
        Uimanager._instance.maxscore.text = "0";
        loadscence.myuser.userTaskList = JsonMapper.ToJson(taskManager.mytaskList);
        GameSetting.timeModMaxScore = 0;

        ObscuredPrefs.SetInt("timeModMaxScore", 0);
        loadscence.mSaveUser();


        MyNetWork<ResultClass> mNetInstance = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        Dictionary<string, object> _data = NetWorkManager.Instance.GetData("user_c", "resetRank");
       
        _data.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
       

        mNetInstance.Request(this, _data, CallBack);

    }

    /// <summary>
    /// e is true on error; the reply is then only logged, and clearCB is not called.
    /// </summary>
    public void CallBack(bool e, object result)
    {
        if (e)
        {
            Debug.Log("error:" + e + "  result:" + result);
            return;
        }
        else
        {

            ResultClass data = (ResultClass)Convert.ChangeType(result, typeof(ResultClass));
            // noticeChange, checkCrackInfoChange and newYearActiveChange are read without null
            // checks, so each reply is expected to carry all three.
            if(data.noticeChange.msg != null)
            {
				Uimanager._instance.GongGao.SetActive(true);
				Uimanager._instance.GongGao_msg.GetComponent<Text>().text = data.noticeChange.msg;
				Uimanager._instance.GongGao.GetComponent<TipPanel>().ShowPanel();
				Uimanager._instance.GongGao_Title.text = data.noticeChange.title;
			}
			else
            {
                Debug.Log("沒有公告內容");
            }
           
            GameSetting.isCrack = data.checkCrackInfoChange.isCrack;
			
            ActiveSwitch(data.activeSwitchChange);
            NewYearSwitch(data.newYearActiveChange.isOpen);


			// Only isReset 1 resets; then the tip and clearCB are skipped, and the resetRank reply
			// runs this method again.
			if (data.resetChange != null && data.resetChange.isReset == 1)
            {
                ResetScore();
            }
            else
            {
                // Both branches call clearCB; they differ only in whether the award text is shown
                // first.
                if (data.rankAwardChange != null && data.rankAwardChange.text != null)
                {
                    Uimanager._instance.Tip(data.rankAwardChange.text);
                    if (clearCB != null)
                    {
                        clearCB();
                    }
                }
                else
                {
                    if (clearCB != null)
                    {
                        clearCB();
                    }
                }
            }




			
        }
    }

	/// <summary>
	/// Language 0 or 6, 0 also being the value when no language is saved, shows the gift button,
	/// and shows the kezhan button when SDKManager.IsCanShowHeimai allows, else leaves it as it
	/// was; other languages hide both.
	/// </summary>
	private void ActiveSwitch(int status)
	{

		if(PlayerPrefs.GetInt("language") == 0 || PlayerPrefs.GetInt("language") == 6 ){
			Uimanager._instance.giftButton.SetActive(true);
			if(SDKManager.IsCanShowHeimai()){
				Uimanager._instance.kezhanButton.SetActive(true);
			}
		}else{
			Uimanager._instance.giftButton.SetActive(false);
			Uimanager._instance.kezhanButton.SetActive(false);
		}
	}

	private void NewYearSwitch(int status)
	{
		// Any value but 1 turns the event off.
		if(status == 1){
			GameSetting.isNewYear = true;
		}else{
			GameSetting.isNewYear = false;
		}

		Debug.Log("NewYearSwitchGameSetting.isNewYear*************** "+GameSetting.isNewYear);
	}

    [Serializable]
    private class ResultClass
    {
        public ResetChange resetChange;

        public RankAwardChange rankAwardChange;

		public int activeSwitchChange;

        public CheckCrackInfoChange checkCrackInfoChange;

        public NoticeChange noticeChange;

        public NewYearActiveChange newYearActiveChange;
    }

    [Serializable]
    private class ResetChange
    {
        public int isReset;
    }

    [Serializable]
    private class NewYearActiveChange
    {
        public int isOpen;
    }

    [Serializable]
    private class RankAwardChange
    {
        public int rankNum;
        public String text;

    }

    [Serializable]
    private class CheckCrackInfoChange
    {
        public int isCrack;
    }

    [Serializable]
    private class NoticeChange
    {
        public string msg;
        public string title;
    }
}
