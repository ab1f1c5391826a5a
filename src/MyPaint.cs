/*
 * MyPaint draws pointer strokes as LineRenderer children while ispaint is set. For every frame the
 * button is held it charges GameSetting.hunhuonum, and it keeps the running total charged in
 * subhunhuonum so that mChongHua can refund it. Each press starts a new stroke through AddStroke,
 * and a point is appended whenever the pointer moves farther than distanceBetweenPoints from the
 * last one. CheakStrokePoint judges the collected strokes, and destoreStarke tears them down.
 * Eight flags, set through the setMyTriggerenter methods, decide which entry of timers accumulates
 * time; releasing the button clears all the flags and ispaint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// Generic script to be used as on-screen line gesture drawer.
/// </summary>
public class MyPaint : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake so other scripts can reach the board; if several instances exist, the last
    /// one to wake wins.
    /// </summary>
    public static MyPaint _instance;
    /// <summary>
    /// Indexed 0 to 7 by judegeMyFuWenTimers, so it must hold at least eight entries before any
    /// istimer flag is set, or the indexing throws.
    /// </summary>
    public List<float> timers = new List<float>();

    /// <summary>
    /// Running total of fire charged while drawing, kept as a non-positive number; mChongHua adds
    /// back its negation and then zeroes it. ObscuredInt keeps the value encrypted in memory.
    /// </summary>
    public static ObscuredInt subhunhuonum = 0;

    /// <summary>
    /// Incremented before each use, so the first stroke is named "Stroke 0".
    /// </summary>
    private int lastStrokeID = -1;

    LineRenderer gestureRenderer;
    private LineRenderer currentStrokeRenderer;

    /// <summary>
    /// Screen position of the pointer with z left at 0; it is passed to the gesture utility as is.
    /// </summary>
    Vector3 virtualKeyPosition = Vector2.zero;
    Vector2 point = Vector2.zero;
    /// <summary>
    /// Reset to zero on each press, so the first point of a stroke is added as soon as the pointer
    /// lies more than distanceBetweenPoints from the screen origin.
    /// </summary>
    Vector2 lastPoint = Vector2.zero;

    /// <summary>
    /// Static and created in Start; destoreStarke checks for null because it may run before Start.
    /// </summary>
    public static List<GameObject> strokes;//笔画组合

    /// <summary>
    /// Measured in screen pixels, since points come from Input.mousePosition.
    /// </summary>
    [Tooltip("A new point will be placed if it is this further than the last point.")]
    public float distanceBetweenPoints = 10f;
    [Tooltip("Start thickness of the gesture.")]
    public float startThickness = 0.25f;
    [Tooltip("End thickness of the gesture.")]
    public float endThickness = 0.05f;
    [Tooltip("Start color of the gesture.")]
    public Color startColor = new Color(0, 0.67f, 1f);
    [Tooltip("End color of the gesture.")]
    public Color endColor = new Color(0.48f, 0.83f, 1f);
    [Tooltip("Material for the line renderer.")]
    public Material lineMaterial;

    RuntimePlatform platform;//当前运行平台

    public float timer01;
    public float timer02;
    public float timer03;
    public float timer04;
    public float timer05;
    public float timer06;
    public float timer07;
    public float timer08;
    public bool istimer01;
    public bool istimer02;
    public bool istimer03;
    public bool istimer04;
    public bool istimer05;
    public bool istimer06;
    public bool istimer07;
    public bool istimer08;
    /// <summary>
    /// Vertex count of the current stroke; AddStroke resets it to 0.
    /// </summary>
    private int vertexCount = 0;
    public bool ispaint = false;
    public bool paintenable = false;
    /// <summary>
    /// Set on the first press that opens the full-library menu, so later presses do not reopen it
    /// while it stays true.
    /// </summary>
    public bool isclick = false;

    /// <summary>
    /// Grows by 6 per second while the button is held and has a floor of 1; its truncated value is
    /// charged every frame. At 60 fps it reaches 2 after about ten frames, doubling the charge.
    /// Only destoreStarke resets it, so the rate carries over between strokes.
    /// </summary>
    public float hunhuotime = 0; //控制扣除魂火的速度
    void Awake()
    {
        //获取游戏当前运行平台
        _instance = this;
        platform = Application.platform;
    }
    // Use this for initialization
    void Start()
    {
        // The stroke list is created here, after Awake, so strokes is null until this runs.
        strokes = new List<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        // The timers advance every frame, whether or not painting is on.
        judegeMyFuWenTimers();
        // At exactly 27 entries painting is flagged as full, and below 27 it is enabled; above 27
        // neither branch runs, so paintenable keeps its last value.
        if (loadscence.loadMyFuWenList.Count == 27)
        {
            paintenable = false;
        }
        else if (loadscence.loadMyFuWenList.Count < 27)
        {
            paintenable = true;
        }
        // Clamps a negative balance to 0 and refreshes both fire labels.
        if (GameSetting.hunhuonum < 0)
        {
            GameSetting.hunhuonum = 0;
            myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
            Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        }


        if (ispaint)
        {
            //扣除魂火
            if (Input.GetMouseButtonDown(0))
            {
                //如果纹角库已满，提示bug
                if (!paintenable&&!isclick)
                {
                    myfuwen._instance.manfuwenMemu.SetActive(true);
                    isclick = true;
                }

                // With no fire the press opens the shortage menu and returns before a stroke is
                // created; the held branch then returns every frame as well, so no stroke is
                // drawn.
                if (GameSetting.hunhuonum <= 0)
                {
                    myfuwen._instance.hunhuobuzuMemu.SetActive(true);
                    return;
                }

            }
            if (Input.GetMouseButton(0))
            {
                // On the first held frame at 60 fps this gives 0.1, which is raised to 1, so the
                // minimum charge is 1 per frame.
                hunhuotime += Time.deltaTime * 6;
                if (hunhuotime < 1)
                {
                    hunhuotime = 1;
                }

                virtualKeyPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
                // The charge is taken only while at least 1 fire remains; it can push the balance
                // below zero, which the check that follows clamps back to 0 in the same frame, so
                // only what the balance held is recorded for the refund.
                if (GameSetting.hunhuonum >= 1)
                {
                    subhunhuonum = subhunhuonum - Mathf.Min((int)hunhuotime, GameSetting.hunhuonum);
                    GameSetting.hunhuonum -= (int)hunhuotime;
                }
                myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
                Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
                if (GameSetting.hunhuonum <= 0)
                {
                    myfuwen._instance.hunhuobuzuMemu.SetActive(true);
                    GameSetting.hunhuonum = 0;
                    myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
                    Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
                    return;
                }
            }

            // The stroke is started only after the charge step, so a press that ran out of fire
            // above never creates one.
            if (Input.GetMouseButtonDown(0))
            {
                point = Vector2.zero;
                lastPoint = Vector2.zero;
                AddStroke();
            }
            if (Input.GetMouseButton(0))
            {
                // Negating y flips both points alike, so distances between them are unchanged;
                // only the comparison with the zeroed lastPoint is affected.
                point = new Vector2(virtualKeyPosition.x, -virtualKeyPosition.y);
                if (Vector2.Distance(point, lastPoint) > distanceBetweenPoints)
                {
                    lastPoint = point;
                    // Grows the renderer by one vertex and stores the screen position converted by
                    // the gesture utility, not the flipped point.
                    currentStrokeRenderer.SetVertexCount(++vertexCount);
                    currentStrokeRenderer.SetPosition(vertexCount - 1, GestureRecognizer.Utility.WorldCoordinateForGesturePoint(virtualKeyPosition));

                }
            }
        }

        // Handled outside the ispaint check, so any release clears every timer flag and stops
        // painting.
        if (Input.GetMouseButtonUp(0))
        {
            istimer01 = false;
            istimer02 = false;
            istimer03 = false;
            istimer04 = false;
            istimer05 = false;
            istimer06 = false;
            istimer07 = false;
            istimer08 = false;
            ispaint = false;
        }
    }

    /// <summary>
    /// Creates a new child GameObject with its own LineRenderer, makes it the current stroke and
    /// records it in strokes.
    /// </summary>
    void AddStroke()
    {
        AnimationCurve ac = new AnimationCurve();
        lastStrokeID++;
        vertexCount = 0;
        GameObject go = new GameObject();
        go.name = "Stroke " + lastStrokeID;
        // Parented to the board and zeroed locally, so stroke positions are offset by the board's
        // transform.
        go.transform.parent = this.transform;
        currentStrokeRenderer = go.AddComponent<LineRenderer>();
        currentStrokeRenderer.SetVertexCount(0);
        go.transform.localPosition = new Vector3(0, 0, 0);
        currentStrokeRenderer.material = lineMaterial;
        currentStrokeRenderer.SetColors(startColor, endColor);
        currentStrokeRenderer.SetWidth(startThickness, endThickness);


        // The width is 0.05 at both ends and 0.3 in the middle; with the 0.3 multiplier this
        // becomes 0.015 at the ends and 0.09 at the centre.
        ac.AddKey(0f, 0.05f);
        ac.AddKey(0.5f, 0.3f);
        ac.AddKey(1f, 0.05f);

        currentStrokeRenderer.widthCurve = ac;
        currentStrokeRenderer.widthMultiplier = 0.3f;
        strokes.Add(go);
        // Every stroke is placed on layer 9.
        go.layer = 9;
    }

    /// <summary>
    /// Returns false when fewer than 8 points exist across all strokes. Otherwise it returns true
    /// as soon as any one stroke holds two points at least 0.9 world units apart. Points from
    /// different strokes are never compared, so two 4-point strokes that each fit within 0.9 units
    /// return false.
    /// </summary>
    public bool CheakStrokePoint()
    {
        //可以计算所有点总数  少于8个点false
        int pointnum = 0;
        for (int i = 0; i < strokes.Count; i++)
        {
            for (int j = 0; j < strokes[i].GetComponent<LineRenderer>().positionCount; j++)
            {
                pointnum++;
            }
        }
        if (pointnum < 8)
        {
            return false;//不符合绘画规范
        }


        for (int i = 0; i < strokes.Count; i++)
        {
            for (int j = 0; j < strokes[i].GetComponent<LineRenderer>().positionCount; j++)
            {
                for (int k = j + 1; k < strokes[i].GetComponent<LineRenderer>().positionCount; k++)
                {
                    if ((strokes[i].GetComponent<LineRenderer>().GetPosition(j) - strokes[i].GetComponent<LineRenderer>().GetPosition(k)).magnitude >= 0.9f)
                    {
                        return true;//符合规范
                    }
                }
                pointnum++;
            }
        }
        return false;

    }

    /// <summary>
    /// 销毁画板
    /// </summary>
    public void destoreStarke()
    {
        // Null if Start has not run yet.
        if (strokes == null)
        {
            return;
        }
        for (int i = 0; i < strokes.Count; i++)
        {
            // Destroy takes effect at the end of the frame; the list is cleared only after the
            // loop.
            Destroy(strokes[i]);
            strokes[i] = null;
            Resources.UnloadUnusedAssets();//销毁预置体
        }
        strokes.Clear();
        // Resets the timers and the charge rate so the next drawing starts fresh.
        ClerTimers();
        hunhuotime = 0;

    }

    /// <summary>
    /// Refunds everything charged since the last reset: with subhunhuonum at -12 and a balance of
    /// 30, the balance becomes 42. The balance is copied into loadscence.myuser before the save,
    /// and subhunhuonum is zeroed before the board is destroyed, so the same charge cannot be
    /// refunded twice.
    /// </summary>
    public void mChongHua()
    {
        GameSetting.hunhuonum = GameSetting.hunhuonum + (-subhunhuonum);
        myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
        Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
        loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
        subhunhuonum = 0;
        destoreStarke();
        loadscence.mSaveUser(false);
    }
    /// <summary>
    /// 判断哪个绘画板
    /// </summary>
    public void judegeMyFuWenTimers()
    {
        // Only the first true flag, checked in order from 01 to 08, advances its timer, so if
        // several flags are set the lowest-numbered one wins.
        if (istimer01)
        {
            timers[0] += Time.deltaTime;
            return;
        }
        else if (istimer02)
        {
            timers[1] += Time.deltaTime;
            return;
        }
        else if (istimer03)
        {
            timers[2] += Time.deltaTime;
            return;
        }
        else if (istimer04)
        {
            timers[3] += Time.deltaTime;
            return;
        }
        else if (istimer05)
        {
            timers[4] += Time.deltaTime;
            return;
        }
        else if (istimer06)
        {
            timers[5] += Time.deltaTime;
            return;
        }
        else if (istimer07)
        {
            timers[6] += Time.deltaTime;
            return;
        }
        else if (istimer08)
        {
            timers[7] += Time.deltaTime;
            return;
        }

    }

    /// <summary>
    /// Zeroes every entry but keeps the list length.
    /// </summary>
    public void ClerTimers()
    {
        for (int i = 0; i < timers.Count; i++)
        {
            timers[i] = 0;
        }
    }


    /// <summary>
    /// 设置按钮启动绘画板
    /// </summary>
    /// <param name="mybool"></param>
    public void setIsPaint(bool mybool)
    {
        // Drawing input is read only while this is true; releasing the button sets it back to
        // false.
        ispaint = mybool;
    }


    // 设置初始 生成的时候出现该板
    public void setMyTriggerenter01(bool mybool)
    {
        istimer01 = mybool;
    }
    public void setMyTriggerenter02(bool mybool)
    {
        istimer02 = mybool;
    }
    public void setMyTriggerenter03(bool mybool)
    {
        istimer03 = mybool;
    }
    public void setMyTriggerenter04(bool mybool)
    {
        istimer04 = mybool;
    }
    public void setMyTriggerenter05(bool mybool)
    {
        istimer05 = mybool;
    }
    public void setMyTriggerenter06(bool mybool)
    {
        istimer06 = mybool;
    }
    public void setMyTriggerenter07(bool mybool)
    {
        istimer07 = mybool;
    }
    public void setMyTriggerenter08(bool mybool)
    {
        istimer08 = mybool;
    }

}
