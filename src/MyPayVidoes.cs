/*
 * Tracks watched rewarded ads against a goal shown as "count/goal" in the first grandchild's Text.
 * Each OnAdClose adds one view and hands that label's text to mCheakPay, which pays coins when the
 * goal is reached and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyPayVidoes : MonoBehaviour
{
	private int vidoesnum;
	// Use this for initialization
	void Start ()
	{
		string[] str = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>().text.Split('/');
		// The part before the slash seeds vidoesnum, so the label must start with an integer.
		vidoesnum = int.Parse(str[0]);
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void PayViodes()
	{
	}

	public void mCheakPay(string str)
	{
		string[] parts = str.Split('/');
		
	     // The label still shows the previous count, so reaching the goal means old count equals
	     // goal minus one; for example "5/6" after the sixth ad pays 1500 coins and shows "0/6".
	     if (int.Parse(parts[0]) == int.Parse(parts[1]) - 1)
		 {
			 // Only goals 6, 10, 20, 30 and 100 pay; any other goal at its last ad neither pays
			 // nor updates the label.
			 if (int.Parse(parts[1]) == 6)
			 {
				 GameManger.coin += 1500;
				 vidoesnum = 0;
				 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
				 documentnumText.text = vidoesnum + "/" + parts[1];
				 Uimanager._instance.RewardMemu.SetActive(true);

				 return;
			 }

			 if (int.Parse(parts[1]) == 10)
			 {
				 GameManger.coin += 3999;
				 vidoesnum = 0;
				 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
				 documentnumText.text = vidoesnum + "/" + parts[1];
				 Uimanager._instance.RewardMemu.SetActive(true);

				 return;
			 }
			 if (int.Parse(parts[1]) == 20)
			 {
				 GameManger.coin += 9999;
				 vidoesnum = 0;
				 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
				 documentnumText.text = vidoesnum + "/" + parts[1];
				 Uimanager._instance.RewardMemu.SetActive(true);

				 return;
			 }
			 if (int.Parse(parts[1]) == 30)
			 {
				 GameManger.coin += 14999;
				 vidoesnum = 0;
				 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
				 documentnumText.text = vidoesnum + "/" + parts[1];
				 Uimanager._instance.RewardMemu.SetActive(true);

				 return;
			 }
			 if (int.Parse(parts[1]) == 100)
			 {
				 GameManger.coin += 50000;
				 vidoesnum = 0;
				 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
				 documentnumText.text = vidoesnum + "/" + parts[1];
				 Uimanager._instance.RewardMemu.SetActive(true);

				 return;
			 }
		 }
		 else
		 {
			 // Shows the new count, already raised by OnAdClose.
			 var documentnumText = gameObject.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
			 documentnumText.text = vidoesnum + "/" + parts[1];
        }
	}

	public void OnAdClose(string ret)
	{
		 vidoesnum += 1;

		 mCheakPay(gameObject.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
	}
}
