/*
 * Redeems a gift code. OnClick sends the code and the device identifier through NetWorkManager.
 * CallBack then shows either the error text or a summary of the award, adds the money and
 * fragments to GameSetting, and saves them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedeemCode : MonoBehaviour
{
	public Text codeText;
	public Text tipText;

	/// <summary>
	/// This is the shape the request result is converted to; awardChange carries the amounts
	/// granted.
	/// </summary>
	[System.Serializable]
	class ResultClass
	{
		public AwardChange awardChange;
	}
	[System.Serializable]
	class AwardChange
	{
		public int money;
		public int fragment;
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Holds the tip text as first set in the scene, captured on the first OnEnable so that each
	/// reopening resets the label to it.
	/// </summary>
	string defaultStr = "";
    private void OnEnable()
    {
        if (defaultStr == "")
            defaultStr = tipText.text;

        tipText.text = defaultStr;
    }

    public void OnClick()
    {
        // An empty code sends no request.
        if (codeText.text == "")
            return;
        var net = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        Dictionary<string, object> d = NetWorkManager.Instance.GetData("user_c", "getAward");
        d.TryAdd("code", codeText.text);
        d.TryAdd("simDeviceKey", SystemInfo.deviceUniqueIdentifier);
        net.Request(this, d, CallBack);
    }
    public void CallBack(bool error, object result)
    {
        if (error)
        {
            tipText.text = result.ToString();
            Debug.Log("error:" + error + "  result:" + result);
        }
        else
        {
            ResultClass cls = (ResultClass)result;
            Debug.Log("error:" + error + "  result:" + cls.awardChange.money);
            string str = "兑换成功,获得";
            // Each part is added only when it is non-zero; for example, money 100 and fragment 0
            // gives 兑换成功,获得100魂火 with a trailing space.
            if (cls.awardChange.money != 0)
            {
                str += cls.awardChange.money + "魂火 ";
            }
            if (cls.awardChange.fragment != 0)
            {
                str += cls.awardChange.fragment + "个皮肤碎片";
            }
            tipText.text = str;
            AddMoney(cls.awardChange.money, cls.awardChange.fragment);
        }
    }
    void AddMoney(int money, int fragment)
    {
        GameSetting.hunhuonum += money;
        GameSetting.suiPianNum += fragment;
        // The user record receives the updated total, not the delta, before mSaveUser saves it.
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        GameSetting.SaveSuiPianNum();
        loadscence.mSaveUser(true);
        Uimanager._instance.au_huode.Play();
    }

}
