/*
 * Keeps a static list of achievement records, each holding per-level completion flags and
 * per-level description strings read from this object's child UI rows, so child i must always
 * describe mytaskList[i]. On the first Start the list is read from the user's saved JSON, or built
 * from the children and saved when none exists. The achievement menu then tints completed levels
 * and reports honour. CheakTasksComplete compares each task's currentvalue against its levels
 * using one of three rules chosen by index, marks newly reached levels and writes the list back as
 * JSON into the user record. Pop-ups are instances of the achievements prefab placed under the
 * achievement panel.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// Record serialized with LitJson; targetlevel[j] becomes true once level j is reached, and
/// leveldes[j] is both the level's text and, for most tasks, its numeric threshold.
/// </summary>
public class task
{
    public int id { get; set; }
    public string name { get; set; }

    public bool[] targetlevel { get; set; }

    public string[] leveldes { get; set; }

    /// <summary>
    /// Both arrays get the same length, taken from the number of level labels under the row.
    /// </summary>
    public  void Settask(int id,string name, int targetlevelsize)
    {

        this.id = id;
        this.name = name;
        targetlevel = new bool[targetlevelsize];
        leveldes = new string[targetlevelsize];
    }
    /// <summary>
    /// Progress kept as a string: parsed as a float by CompletnumTask and CompletnumTask2, compared
    /// to "1", "2" or "-1" by CompletnumTask3.
    /// </summary>
    public string currentvalue { get; set; }
}
public class taskManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the GameObject is kept across scene loads.
    /// </summary>
    public static taskManager _instacnce;
    /// <summary>
    /// Static, so it outlives this component and is shared by every instance.
    /// </summary>
    public static List<task> mytaskList = new List<task>();
    public GameObject achievements;

    /// <summary>
    /// Static guard so LoadTasks runs only the first time a taskManager starts in the process.
    /// </summary>
    public static bool isload = false;
    public int numtotalcompletetask = 0;
    public int numhonor = 0;

    public Color completeColor;




    /// <summary>
    /// Newly reached levels are collected here and in completestr; only CompletnumTask clears them,
    /// and only when it shows a pop-up.
    /// </summary>
    public List<task> comptletask = new List<task>();
    public List<string> completestr = new List<string>();
    void Awake()
    {
        _instacnce = this;

        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Order matters: the list must be loaded before OnOpenTaskMemu indexes it by child position.
    /// </summary>
    private void Start()
    {

        if (!isload)
        {
            LoadTasks();
            isload = true;
        }

        OnOpenTaskMemu();

        GameSetting.InitTaskValue();

        Uimanager._instance.OnRxUpdateClearScore();

        Uimanager._instance.loadgame();
        Uimanager._instance.achievementmemu.gameObject.SetActive(false);
    }
    /// <summary>
    /// Debug key A spawns a sample pop-up; it is only parented to the panel when exactly two scenes
    /// are loaded.
    /// </summary>
    void Update()
    {
        //模拟成就
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameObject ob1 = Instantiate(achievements);
            Debug.Log(UnityEngine.SceneManagement.SceneManager.sceneCount);
            if (UnityEngine.SceneManagement.SceneManager.sceneCount == 2)
            {
                ob1.transform.SetParent(Uimanager._instance.achievementpanel.transform);
                ob1.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);

            }

        }

    }

    // 设置成就初始化
    public void SetTasks()
    {
        // Each child row gives the name from its first child's Text and the level count from the
        // child count of its second child.
        for (int i = 0; i < transform.childCount; i++)
        {
            task t1 = new task();
            t1.Settask(i, transform.GetChild(i).GetChild(0).GetComponent<Text>().text, transform.GetChild(i).GetChild(1).childCount);
            // Replaces the array from Settask with the taskui's own array, so both share the same
            // strings.
            t1.leveldes = transform.GetChild(i).GetComponent<taskui>().leveldes;
            mytaskList.Add(t1);

        }

        //提交服务
        loadscence.myuser.userTaskList = JsonMapper.ToJson(mytaskList);
    
        //上传去服务器服务器
        loadscence.mSaveUser(false);
        
    }

    //语言切换成就列表更新语言
    public void SetTasksForLangueChange()
    {
        // Language change refreshes only names and descriptions; flags and progress stay, and the
        // list must not be longer than the child count.
        for (int i = 0; i < mytaskList.Count; i++)
        {
            mytaskList[i].name = transform.GetChild(i).GetChild(0).GetComponent<Text>().text;
            mytaskList[i].leveldes = transform.GetChild(i).GetComponent<taskui>().leveldes;

        }
    }

    //加载成就列表
    public void LoadTasks()
    {
        // A null string means no list was ever saved; otherwise the saved list replaces the static
        // one entirely.
        string json = loadscence.myuser.userTaskList;
        if (json == null)
        {
            SetTasks();
        }
        else
        {
            mytaskList = JsonMapper.ToObject<List<task>>(json);
        }

    }
    //进入成就界面判断任务出任务
    public void OnOpenTaskMemu()
    {

        // Totals are rebuilt from scratch on each call.
        numtotalcompletetask = 0;
        numhonor = 0;

        if (mytaskList.Count > 0)
        {
            // Child i shows mytaskList[i]; rows past the end of a list saved before they were
            // added stay untinted.
            for (int i = 0; i < transform.childCount && i < mytaskList.Count; i++)
            {
                for (int j = 0; j < mytaskList[i].targetlevel.Length; j++)
                {
                    if (mytaskList[i].targetlevel[j])
                    {
                        transform.GetChild(i).GetComponent<taskui>().levlevalue[j].color = completeColor;
                        numtotalcompletetask++;

                        // 20 honour per completed level; the running total is reported after each
                        // one, so three completed levels send 20, 40, then 60.
                        numhonor = numhonor + 20;
                      //同步勋章
                        SDKManager.ReportScore(numhonor, LeaderBoardType.Honor);
                      
                   
                    }
                }
            }
        }
    }

    //核对各种成就是否完成
    public void CheakTasksComplete()
    {
        // Tasks 6, 7 and 8 use the time rule, 18 the state rule, 20 is not checked, and every
        // other task uses the threshold rule.
        for (int i = 0; i < mytaskList.Count; i++)
        {

            if (i == 6 || i == 7 || i == 8)
            {
                CompletnumTask2(i);
            }
            else if (i == 18)
            {
                CompletnumTask3(i);
            }
            else
            if(i!=20)
            {
                CompletnumTask(i);
            }

        }
        // Only the in-memory user record is updated here; mSaveUser is not called.
        string json = JsonMapper.ToJson(mytaskList);
        loadscence.myuser.userTaskList = json;
    }

    public  void bfsTasks()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
        }
    }
    //显示完成成就的提示
    public void ShowCompleteAchTip(int i, int k)
    {
        GameObject ob1 = Instantiate(achievements);
        ob1.GetComponent<showachievement>().des.text = mytaskList[i].name + mytaskList[i].leveldes[k];
        ob1.transform.SetParent(Uimanager._instance.achievementpanel.transform);
        ob1.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
    }

    //检查完成某种任务1
    public void CompletnumTask(int i)
    {

        for (int j = 0; j < mytaskList[i].targetlevel.Length; j++)
        {

            // Example: currentvalue "12" with leveldes {"10","50"} marks level 0 only; a level
            // already true is skipped, so each fires once. A non-numeric string makes float.Parse
            // throw.
            if (float.Parse(mytaskList[i].currentvalue) >= float.Parse(mytaskList[i].leveldes[j]) && mytaskList[i].targetlevel[j] == false)
            {

                comptletask.Add(mytaskList[i]);
                completestr.Add(mytaskList[i].leveldes[j]);
                mytaskList[i].targetlevel[j] = true;

                // The pop-up appears only in build index 2; there the pending lists are cleared,
                // elsewhere they keep growing.
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 2)
                {
                    GameObject ob1 = Instantiate(achievements);
                    ob1.GetComponent<showachievement>().des.text = mytaskList[i].name + mytaskList[i].leveldes[j];
                    ob1.transform.SetParent(Uimanager._instance.achievementpanel.transform);
                    ob1.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
                    completestr.Clear();
                    comptletask.Clear();
                }

            }

        }
    }

    //检查完成某种任务2
    public void CompletnumTask2(int i)
    {
        // currentvalue is read as seconds; for "7200", day is 0 and hour is 2.
        int day = (int)(float.Parse(mytaskList[i].currentvalue)) / (24 * 3600);
        int hour = (int)(float.Parse(mytaskList[i].currentvalue) - day * 24) / 3600;

        for (int j = 0; j < mytaskList[i].targetlevel.Length; j++)
        {

            // Only the first character of the level description is used as the hour threshold, so
            // it works for single-digit thresholds.
            if (hour >= float.Parse(mytaskList[i].leveldes[j][0].ToString()) && mytaskList[i].targetlevel[j] == false)
            {

                comptletask.Add(mytaskList[i]);
                completestr.Add(mytaskList[i].leveldes[j]);
                mytaskList[i].targetlevel[j] = true;
                Debug.Log("完成成就！！" + mytaskList[i].name + mytaskList[i].leveldes[j]);
            }

        }
    }

    //检查完成某种任务3
    public void CompletnumTask3(int i)
    {

        // Each state maps to a fixed level ("1" to 0, "2" to 1, "-1" to 2), so the task needs at
        // least three levels; once the flag is set, later passes of the loop add nothing.
        for (int j = 0; j < mytaskList[i].targetlevel.Length; j++)
        {

            if (mytaskList[i].currentvalue == "1" && mytaskList[i].targetlevel[0] == false)
            {

                comptletask.Add(mytaskList[i]);
                completestr.Add(mytaskList[i].leveldes[0]);
                mytaskList[i].targetlevel[j] = true;

            }
            else if (mytaskList[i].currentvalue == "2" && mytaskList[i].targetlevel[1] == false)
            {

                comptletask.Add(mytaskList[i]);
                completestr.Add(mytaskList[i].leveldes[1]);
                mytaskList[i].targetlevel[1] = true;
            }
            else if (mytaskList[i].currentvalue == "-1" && mytaskList[i].targetlevel[2] == false)
            {

                comptletask.Add(mytaskList[i]);
                completestr.Add(mytaskList[i].leveldes[2]);
                mytaskList[i].targetlevel[2] = true;
            }

        }
    }


}
