/*
 * Sets the game language from the system language on first launch, from the saved dropdown index
 * afterwards, and from the dropdown when the user changes it. MyDropdownValueChange,
 * MyCheakLanguage and MyGetLanguage share one mapping of indices 0 to 6 to seven language names,
 * so they must change together. A dropdown change also relabels the quality dropdown, saves the
 * index and refreshes tasks, skins and the weapon gallery.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class LanguagesOption : MonoBehaviour
{
	
	public SetLanguage setLanguage;
	public Dropdown mDropdown;
	void Start () {

		Debug.Log(PlayerPrefs.GetInt("language") + "language");
		Debug.Log(PlayerPrefs.GetInt("fristOpenGamelan") + "language");
		// fristOpenGamelan stays 0 until this branch runs once, so the system language is used
		// only on the very first start.
		if (PlayerPrefs.GetInt("fristOpenGamelan") == 0){
			string language = Application.systemLanguage.ToString();
			// A system language outside the seven names, for example German, is still passed to
			// SetLanguage but leaves the dropdown at its current value.
			SetLanguage(language);
			MyCheakLanguage(language);
			PlayerPrefs.SetInt("fristOpenGamelan", 1);
        }else{
			Debug.Log("!!!!!!!!!!!!!!!测试！！");
			MyGetLanguage(PlayerPrefs.GetInt("language"));
			mDropdown.value = PlayerPrefs.GetInt("language");
		} 
		
	}

	void Update () {
		
	}


    

    private void SetLanguage(string language) {
		setLanguage._Language = language;
        setLanguage.ApplyLanguage();

	}

	public void MyDropdownValueChange(){
		// An index outside 0 to 6 sets no language but still saves the index and refreshes the UI.
		if(mDropdown.value == 0){
			SetLanguage("Chinese");
		}else if(mDropdown.value == 1){
			SetLanguage("English");
		}else if(mDropdown.value == 2){
			SetLanguage("Japanese");
		}else if(mDropdown.value == 3){
			SetLanguage("Korean");
		}else if (mDropdown.value == 4){
			SetLanguage("French");
		}else if (mDropdown.value == 5){
			SetLanguage("Spanish");
		}else if (mDropdown.value == 6){
			SetLanguage("Chinese (Hong Kong)");
		}

		//画质下拉
        Uimanager._instance.qualityDrop.options[0].text = Uimanager._instance.qualitytext[0].text;
        Uimanager._instance.qualityDrop.options[1].text = Uimanager._instance.qualitytext[1].text;
        Uimanager._instance.qualityDrop.options[2].text = Uimanager._instance.qualitytext[2].text;
		// The caption reads the saved quality without a default, so a missing key shows option 0,
		// while SetQualityDrop below falls back to 1.
		Uimanager._instance.qualityDrop.captionText.text = Uimanager._instance.qualityDrop.options[PlayerPrefs.GetInt("quality")].text;


		Uimanager._instance.ClosedScreenSwitch();
		Uimanager._instance.SetQualityDrop(PlayerPrefs.GetInt("quality", 1));
		PlayerPrefs.SetInt("language", mDropdown.value);
        
		taskManager._instacnce.SetTasksForLangueChange();
		Uimanager._instance.OnSkinPropertyLanguageChange();
		MyWeaponGM._instance.weaponuiManager.horizontalGalleryDemoScript.UpdateData();
	}

	public void MyCheakLanguage(string language){
		if(language == "Chinese"){
			mDropdown.value = 0;
		}else if(language == "English"){
			mDropdown.value = 1;
		}else if(language == "Japanese"){
			mDropdown.value = 2;
		}else if(language == "Korean"){
			mDropdown.value = 3;
		}else if(language == "French"){
			mDropdown.value = 4;
		}else if(language == "Spanish"){
			mDropdown.value = 5;
		}else if(language == "Chinese (Hong Kong)"){
			mDropdown.value = 6;
		}
	}

	public void MyGetLanguage(int value){
		if (value == 0){
			SetLanguage("Chinese");
		}else if(value == 1){
			SetLanguage("English");
		}else if(value == 2){
			SetLanguage("Japanese");
		}else if(value == 3){
			SetLanguage("Korean");
		}else if(value == 4){
			SetLanguage("French");
		}else if(value == 5){
			SetLanguage("Spanish");
		}else if(value == 6){
			SetLanguage("Chinese (Hong Kong)");
		}
	}
}
