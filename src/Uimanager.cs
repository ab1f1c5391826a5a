/*
 * The main menu's UI: rune texts, best score, soul fire count, notice, reward and achievement
 * panels, the quality dropdown and the confirm dialog that Tip opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class Uimanager : MonoBehaviour
{
    public static Uimanager _instance;
    public static GameObject selectfuwen;
    /// <summary>
    /// 1 while the Wang boss's skill has switched the look, 0 otherwise.
    /// </summary>
    public static int buttonChange;

    public Text fuwentext;
    public Text fuwentext2;
    public Text maxscore;
    public Text iaphunhuonum;
    public Text GongGao_Title;
    public GameObject RewardMemu;
    public GameObject GongGao;
    public GameObject GongGao_msg;
    public GameObject giftButton;
    public GameObject kezhanButton;
    public GameObject achievementpanel;
    public GameObject achievementmemu;
    public AudioSource au_anniu;
    public AudioSource au_huode;
    public Dropdown qualityDrop;
    public Text[] qualitytext;
    public TipPanel tipPanel;

    void Awake()
    {
        _instance = this;
    }

    public void Tip(string text)
    {
        tipPanel.gameObject.SetActive(true);
        tipPanel.Tip(text);
    }

    public void SetQualityDrop(int quality)
    {
        qualityDrop.value = quality;
        qualityDrop.captionText.text = qualityDrop.options[quality].text;
        QualitySettings.SetQualityLevel(quality);
        PlayerPrefs.SetInt("quality", quality);
    }

    public void ClosedScreenSwitch()
    {
        RewardMemu.SetActive(false);
        GongGao.SetActive(false);
    }

    public void OnSkinPropertyLanguageChange()
    {
        if (selectfuwen != null)
        {
            fuwentext.text = selectfuwen.GetComponent<fuwenbtn>().des;
            fuwentext2.text = fuwentext.text;
        }
    }

    public void OnRxUpdateClearScore()
    {
        maxscore.text = GameSetting.maxscore.ToString();
    }

    public void loadgame()
    {
        GameSetting.hunhuonum = loadscence.myuser.userhunhuonum;
        iaphunhuonum.text = GameSetting.hunhuonum + "";
    }
}
