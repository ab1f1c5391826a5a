/*
 * Runs the boss fight. Start sets boss life from weapon attack, splits it over three sliders and
 * applies per-boss setup chosen by the is...Boss flags. While both boss life and player life are
 * above zero, Update calls every movement method, and each acts only when its boss flag is set.
 * The Tan and Wang bosses follow TanNianLastPos until bossTime drops below zero, then charge
 * toward -z until more than 30 pieces have been created, when the cycle resets. The Wang boss also
 * switches sky, light, ambient and material between two looks on a timer. The final region tweens
 * the camera and player for the boss entrance.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class BossManager : MonoBehaviour
{

    public static BossManager _instance;
    public GameObject mNerYearFont;
    public bool isBossMove = true;
    public float maxSpeed;

    public bool HenNianBossStartBool;
    public floorcreat HenNianFloorCreat;
    public GameObject HenNianStartPos;

    public GameObject playerButton;

    public GameObject player;
    public GameObject targetPos;
    /// <summary>
    /// Used only as SmoothDamp's velocity reference; only its x component is read.
    /// </summary>
    private Vector3 velocity = new Vector3(1f, 1f, 1f);
    public float speed = 20;

    [HideInInspector]
    public float bossTime = 0;

    public GameObject bossTimeSlider;

    public GameObject bossTimeSliderTu;
    public Animator wangnianqiehuan;

    public bool isZhiNianBoss = false;
    public bool isTanNianBoss = false;
    public bool isWangNianBoss = false;

    public bool isHenNianBoss = false;

    public bool isChenNianBoss = false;

    [HideInInspector]
    public int TanNianCreatNum = 0;
    [HideInInspector]
    public int WangNianCreatNum = 0;
    [HideInInspector]
    public Vector3 TanNianLastPos;

    public GameObject BossLifeUi;
    public GameObject BossSucessMenu;

    public Slider bossLifeSliderRed;
    public Slider bossLifeSliderViolet;
    public Slider bossLifeSliderYellow;

    public float lastBossLifeValue = 200;
    public  float bossLifeValue = 200 ;


    public float minSpeed = 40;

    //王年技能
    private float bossSkillTimer;
    public bool isBossWangNianSkill;
    public Color[] WangNianSkyColor;
    public Material WangNianMaterial;

    public DG.Tweening.Tween playerTW;
    void Awake()
    {
        _instance = this;

    }
    void Start()
    {
        // Example: weaponAtk 5 gives 900 life, split as 300 per slider.
        bossLifeValue = GameSetting.weaponAtk * 180;
        InitBossLifeSlider();

        // The idle trigger is only set for bosses without the Wang, Hen or Chen flags.
        if (!isWangNianBoss && !isHenNianBoss && !isChenNianBoss)
        {
            transform.GetComponent<Animator>().SetTrigger("idle");
        }
        if (isWangNianBoss)
        {
            // 4.5 is the normal-look offset; the skill moves it to 4 and back.
            WangNianMaterial.mainTextureOffset = new Vector2(4.5f, 0);
            bossTime = 4f;
        }
        if (isTanNianBoss)
        {
            bossTime = 4;
        }
        if (isZhiNianBoss)
        {
            GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
            bossTime = 7f;
        }
        if (isHenNianBoss)
        {
            bossTime = 4;
            GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
            playercontrol._instance.fangchuban.SetActive(true);
        }

        GameSetting.OnWinBoss();
    }


    void Update()
    {

        if (bossLifeValue > 0 && GameManger.num_lifetime > 0)
        {
            bossTime -= Time.deltaTime;
            MoveForZhiNian();
            MoveForTanNian();
            MoveForWangNian();
            MoveForHenNian();
            BossChenNian();
        }
    }


    public void BossChenNian()
    {
    }

    public void MoveForZhiNian()
    {
        if (isZhiNianBoss)
        {
            // Resets when the target is more than √80 ≈ 8.94 units from the player and over 6.8
            // units above it.
            if ((targetPos.transform.position - player.transform.position).sqrMagnitude > 80 && targetPos.transform.position.y - player.transform.position.y > 6.8f)
            {
                speed = minSpeed;
                playercontrol._instance.isboss = false;

                bossTime = 6;
            }
            if (isBossMove)
            {
                transform.Rotate(Vector3.up * speed * Time.deltaTime);
                // x and z are pinned to 0; at speed 40 the boss climbs 0.019083332 × 40 ≈ 0.763
                // units/s while spinning 40°/s.
                transform.position = new Vector3(0, transform.position.y + 0.019083332f * speed * Time.deltaTime, 0);
            }
        }

    }
    public void MoveForTanNian()
    {
        if (isTanNianBoss)
        {

            if (!playercontrol._instance.isboss)
            {

                // x eases toward TanNianLastPos.x over about 0.5 s while y snaps to it.
                transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, TanNianLastPos.x, ref velocity.x, 0.5f), TanNianLastPos.y, transform.position.z);

            }

            if (bossTime < 0)
            {
                speed = 40;
                transform.GetChild(0).eulerAngles = new Vector3(0, 0, 0);

                // Charging moves z down by speed per second, 40 units/s here.
                transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, TanNianLastPos.x, ref velocity.x, 0.5f), TanNianLastPos.y, transform.position.z - speed * Time.deltaTime);//转换时改速度
                playercontrol._instance.isboss = false;
                // Past 3.5 units behind, the camera distance tweens to 17 over one second; past 5
                // units, invincibility ends.
                if (targetPos.transform.position.z - player.transform.position.z < -3.5f) {
                    BossMovePlay();
                    DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 17f, 1);
                }
                if (targetPos.transform.position.z - player.transform.position.z < -5f)
                {
                    playercontrol._instance.isinvincible = false;
                }
              


                // More than 30 created pieces end the charge: bossTime returns to 4 and speed to
                // minSpeed.
                if (TanNianCreatNum > 30)
                {
                    bossTime = 4;
                    TanNianCreatNum = 0;
                    speed = minSpeed;
                }
            }
        }
    }

    public void MoveForHenNian()
    {
        if (isHenNianBoss)
        {
            if (bossTime < 0)
            {
                // The Hen boss only resets its timer and pulls the camera back whenever bossTime
                // drops below zero.
                bossTime = 4;
                DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 17f, 1);
            }
        }
    }

    public void MoveForWangNian()
    {
        if (isWangNianBoss)
        {
            BossWangNianSkill(); 
            if (!playercontrol._instance.isboss)
            {

                transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, TanNianLastPos.x, ref velocity.x, 0.5f), TanNianLastPos.y, transform.position.z);//转换时改速度

            }

            if (bossTime < 0)
            {
                speed =40;
                Debug.Log(speed + "!!@@@@speed");
                transform.GetChild(0).eulerAngles = new Vector3(0, 0, 0);
                transform.position = new Vector3(Mathf.SmoothDamp(transform.position.x, TanNianLastPos.x, ref velocity.x,0.2f), TanNianLastPos.y, transform.position.z - speed * Time.deltaTime);//转换时改速度
                playercontrol._instance.isboss = false;
                // Movement is re-enabled every charging frame, not only when the player is passed.
                BossMovePlay();
                if (targetPos.transform.position.z - player.transform.position.z < -3.5f)
                {
                    BossMovePlay();
                    DOTween.To(() => CamFollow._instance.distance, x => CamFollow._instance.distance = x, 17f, 1);
                }

                if (targetPos.transform.position.z - player.transform.position.z < -5f)
                {
                    playercontrol._instance.isinvincible = false;
                }
                
                if (WangNianCreatNum > 30)
                {
                    
                    speed = minSpeed;
                    bossTime = 4;
                    WangNianCreatNum = 0;
                }
            }
        }
    }

    public void BossWangNianSkill()
    {
        bossSkillTimer += Time.deltaTime;
        // Every 6 s; Random.Range(0, 101) yields 0–100, so the skill fires for 95 of 101 values
        // (about 94%), and the timer resets either way.
        if (bossSkillTimer > 6)
        {
            if (Random.Range(0, 101) < 95)
            {
                if (!playercontrol._instance.isboss && !GameManger.GameOver)
                {
                    WangNianSkill();
                }
            }
            bossSkillTimer = 0;
        }
    }

    public void BossMovePause()
    {
        isBossMove = false;
    }
    public void BossMovePlay()
    {
        isBossMove = true;
    }
    /// <summary>
    /// 技能
    /// </summary>
    public void WangNianSkill()
    {
        playercontrol._instance.fangchuban.SetActive(true);
        // Time scale is set to 0 in both branches, and nothing in this class restores it.
        Time.timeScale = 0;
        // Enters the skill look only when it is off and buttonChange is 0; any other combination
        // takes the revert branch. Index 1 of each colour array is the skill look, index 0 the
        // normal one.
        if (!isBossWangNianSkill && Uimanager.buttonChange == 0)
        {
       
            isBossWangNianSkill = true;
            playerButton.GetComponent<Animator>().SetBool("change", true);

            cameracontrol._instance.GetComponent<Camera>().DOColor(WangNianSkyColor[1], 1f);
            GameManger._instance.mLight.DOColor(GameManger._instance.lightcolor[1], 1f);

            WangNianMaterial.DOOffset(new Vector2(4, 0), 1f);
            transform.GetComponent<Animator>().SetBool("wangnian_idle2", true);
            transform.GetComponent<Animator>().SetBool("wangnian_idle1", false);

            Uimanager.buttonChange = 1;

            RenderSettings.ambientLight = GameManger._instance.lightAmbient[1];
            GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
        }
        else
        {
            isBossWangNianSkill = false;
            playerButton.GetComponent<Animator>().SetBool("change", false);
            playerButton.GetComponent<Animator>().SetBool("change2", true);

            cameracontrol._instance.GetComponent<Camera>().DOColor(WangNianSkyColor[0], 1f);
            GameManger._instance.mLight.DOColor(GameManger._instance.lightcolor[0], 1f);
            WangNianMaterial.DOOffset(new Vector2(4.5f, 0), 1f);
            transform.GetComponent<Animator>().SetBool("wangnian_idle2", false);
            transform.GetComponent<Animator>().SetBool("wangnian_idle1", true);

            Uimanager.buttonChange = 0;

            RenderSettings.ambientLight = GameManger._instance.lightAmbient[0];
            GameManger._instance.blackrenzhe.SetTextureOffset("_MainTex", new Vector2(0, 0));

        }
        Debug.Log("Boss技能切换 " + isBossWangNianSkill + " isBossWangNianSkill");
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so this wait does not finish while the time scale is 0.
    /// </summary>
    public IEnumerator SetTimeScaleZero(float time)
    {
        yield return new WaitForSeconds(time);
        if (!GameManger.GameOver)
        {
            Time.timeScale = 0;
            playercontrol._instance.fangchuban.SetActive(false);
        }
    }


    public void InitBossLifeSlider()
    {
        lastBossLifeValue = bossLifeValue;
        // Each slider holds a third of the total life.
        bossLifeSliderRed.maxValue = lastBossLifeValue / 3;
        bossLifeSliderViolet.maxValue = lastBossLifeValue / 3;
        bossLifeSliderYellow.maxValue = lastBossLifeValue / 3;
        bossLifeSliderRed.value = lastBossLifeValue / 3;
        bossLifeSliderViolet.value = lastBossLifeValue / 3;
        bossLifeSliderYellow.value = lastBossLifeValue / 3;
    }

    public void OnBossDie()
    {

        // Nothing happens unless life has reached zero.
        if (bossLifeValue <= 0)
        {
            _instance.BossSucessMenu.SetActive(true);
            GameSetting.BossShouLieComplte();//狩猎成就

        }
    }
    Tween mPosyTw;

    #region BOSS演出

    public void BossStart()
    {
        StartCoroutine(BossStartCameraChange());
        // Stops the camera Y tween from BossCameraChangeMove without completing it, before the
        // camera is repositioned.
        mPosyTw.Kill(false);

        cameracontrol._instance.transform.position = new Vector3(-1f, 10, 140);
        // The player slides to its parent's origin over 5 s; the tween is kept in playerTW.
        playerTW = player.transform.DOLocalMove(Vector3.zero, 5f);
        playercontrol._instance.fangchuban.SetActive(false);
        cameracontrol._instance.transform.DORotate(new Vector3(16.8f, cameracontrol._instance.transform.eulerAngles.y, cameracontrol._instance.transform.eulerAngles.z), 2);
        cameracontrol._instance.GetComponent<Camera>().DOFieldOfView(100f, 2f);
        Debug.Log("BossStart!!!!");
    }

    public IEnumerator BossStartCameraChange()
    {

        // cameracontrol is enabled again one second after the entrance starts.
        yield return new WaitForSeconds(1f);
        cameracontrol._instance.enabled = true;
    }

    public void BossCameraNear()
    {
        cameracontrol._instance.transform.DOMove(new Vector3(-2f, 4, -210), 1f);
        cameracontrol._instance.GetComponent<Camera>().DOFieldOfView(150f, 2f);
    }
    

    public void BossCameraChangeMove()
    {
        cameracontrol._instance.transform.DORotate(new Vector3(-65, cameracontrol._instance.transform.eulerAngles.y, cameracontrol._instance.transform.eulerAngles.z), 4);
        mPosyTw = cameracontrol._instance.transform.DOMoveY(50, 4);
        cameracontrol._instance.GetComponent<Camera>().DOFieldOfView(140f, 2f);
    }

    #endregion
}
