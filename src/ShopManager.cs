/*
 * Runs the cosmetics shop: it loads the lock state of each main skin, ball, custom-character
 * variant, hat and glasses entry from PlayerPrefs, shows a 3D preview of whatever is picked, and
 * toggles the select, unlock, watch-video and paid buttons to match. Lock state lives both in the
 * Inspector lists and in PlayerPrefs keys built from a prefix plus the list index. SaveDefaults
 * writes the lists out and the Setup methods read them back. Main skin slot 0 stands for the
 * custom character, whose variant, hat and glasses come from their own lists. Unlocks come from
 * goals checked in SetupModels, from reward-video callbacks and from currency purchases; the
 * single-item ones mark the entry owned in both places and then refresh the buttons, so every
 * current and next index must already be a valid list position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    /// <summary>
    /// Variants for the custom character. They appear only while main skin slot 0 is picked, and
    /// the chosen variant's index is saved under currentCustomCharacterSkin.
    /// </summary>
    public List<CustomSkinInfo> customSkinModels = new List<CustomSkinInfo>();
    /// <summary>
    /// When true, Start only spawns the saved character under randomParent at a smaller scale. It
    /// skips loading lock state, balls and the shop preview.
    /// </summary>
    public bool randomScene;
    public GameObject randomParent;
    /// <summary>
    /// Number of main skins still locked, recounted by IsTHereSkinForRv.
    /// WathedVideoForRandomCharacterUnlock keeps its own local counter and leaves this field alone.
    /// </summary>
    public int count = 0;
    public ShopMenu _shopMenu;
    /// <summary>
    /// Scratch list rebuilt on each random reward unlock. It holds one entry per locked main skin
    /// index, in ascending index order.
    /// </summary>
    public List<RandomRewarCustomSkins> availableSkins = new List<RandomRewarCustomSkins>();

    /// <summary>
    /// Whole seconds since 1970 UTC, filled in by GetTime.
    /// </summary>
    int currentDate;
    /// <summary>
    /// The seconds value stored under firstTime on the first GetTime call. It is read back on every
    /// later call.
    /// </summary>
    int oldDate;
    /// <summary>
    /// currentDate minus oldDate, in seconds. SetupModels and SetupProgress compare it against
    /// whole days of 86400 seconds.
    /// </summary>
    int diference;
    [Header ("Custom Settings")]
    public int currentCustomCharacterSkin;
    /// <summary>
    /// Custom variant being previewed. It becomes the saved choice only through
    /// SelectCustomCharacter or a video unlock.
    /// </summary>
    public int nextCustomCharacterSkin;
    public int currentCustomHat;
    /// <summary>
    /// Hat being previewed. NextHat sets it, and SelectHat or an unlock saves it as
    /// currentCustomHat.
    /// </summary>
    public int nextCustomHat;
    public int currentCustomGlasses;
    /// <summary>
    /// Glasses being previewed. NextGlasses sets it, and SelectGlasses or an unlock saves it as
    /// currentCustomGlasses.
    /// </summary>
    public int nextCustomGlasses;
    public GameObject selectcustomSkinModelsButton;
    public GameObject selectedcustomSkinModelsButton;
    public GameObject unlockButtoncustomSkinModels;
    /// <summary>
    /// Paid-unlock buttons, one per panel. Each is shown when its entry's unlock type is
    /// CurrencyUnlock, next to a label with the entry's price formatted as currency.
    /// </summary>
    public GameObject unlockButtonCharacterSkinModelsPaid;
    public GameObject unlockButtonHatModelsPaid;
    public GameObject unlockButtonGlassesModelsPaid;
    public GameObject unlockButtonBallModelsPaid;

    public GameObject watchRVBallcustomSkinModels;
    public Text unlockRuleTextcustomSkinModels;
    public Text watchVideoTextcustomSkinModels;
    public Text selectTextcustomSkinModels;
    public Text progressionTextcustomSkinModels;
    public GameObject selectcustomHatsModelsButton;
    public GameObject selectedcustomHatsModelsButton;
    public GameObject unlockButtoncustomHatsModels;
    public GameObject watchRVcustomHatsModelsButton;
    public Text unlockRuleTextcustomHatsModels;
    public Text watchVideoTextcustomHatsModels;
    public Text selectTextcustomHatsModels;
    public Text progressionTextcustomHatsModels;

    /// <summary>
    /// Shows the rule text and price when a locked hat that is not a video unlock is previewed.
    /// </summary>
    public Text unlockDollarsHatsDescription;

    public GameObject selectcustomGlassesModelsButton;
    public GameObject selectedcustomGlassesModelsButton;
    public GameObject unlockButtoncustomGlassesModels;
    public GameObject watchRVcustomGlassesModelsButton;
    public Text unlockRuleTextcustomGlassesModels;
    public Text watchVideoTextcustomGlassesModels;
    public Text selectTextcustomGlassesModels;
    public Text progressionTextcustomGlassesModels;

    /// <summary>
    /// Shows the rule text and price for a paid glasses unlock.
    /// </summary>
    public Text unlockDollarsGlassesDescription;

    [Header ("Custom Hat Settings")]
    public List<CustomHatsInfo> customHatsModels = new List<CustomHatsInfo>();
    [Header ("Custom Glasses Settings")]
    public List<CustomGlassesInfo> customGlassesModels = new List<CustomGlassesInfo>();
    /// <summary>
    /// Main character skins. Index 0 is the custom-character slot: spawning or naming it reads
    /// customSkinModels instead of this entry's model and name.
    /// </summary>
    public List<ShopSkinsInfo> skinModels = new List<ShopSkinsInfo>();
    [Space(10)]
    [Header("Character Settings")]
    public int currentCharaterSkin;
    /// <summary>
    /// Skin being previewed. SetupCharacter and the unlock paths copy it into currentCharaterSkin,
    /// the value that actually gets saved.
    /// </summary>
    public int nextCharacterSkin;
    public GameObject skinParent;

    public Text playerName;
    /// <summary>
    /// The preview instance spawned under skinParent. Each preview or load destroys it and spawns a
    /// new one. EnableHat, EnableGlasses, NextHat and NextGlasses attach accessories under its
    /// PlayerStuff parents, so it must hold that component.
    /// </summary>
    public GameObject currentCharacter;
    public Animator currentAnimator;
    public GameObject selectCharacterButton;
    public GameObject selectedCharacterButton;
    public GameObject unlockButtonCharacter;
    public GameObject watchRVButton;
    public Text unlockRuleText;
    public Text watchVideoText;
    public Text selectText;
    public Text progressionText;
    /// <summary>
    /// Paid-unlock label for characters: the rule text followed by the price. SetupButtons clears
    /// it when the previewed skin is the saved one.
    /// </summary>
    public Text dollarUnlockTextWithPrice;
    /// <summary>
    /// Badge lit after achievement and bulk unlocks. Its state is stored under shopNotification,
    /// and Start restores it from that key.
    /// </summary>
    public GameObject notificationIcon;

    /// <summary>
    /// Receives the normal and fever objects of the chosen ball from NextBall and LoadBall.
    /// </summary>
    public BallConstantForce ballForceScript;
    [Space(10)]
    [Header("Ball Settings")]
    public List<BallInfo> ballSkins = new List<BallInfo>();
    /// <summary>
    /// Ball whose state SetupButtons reads. LoadBall loads it from the currentBallID key, and
    /// NextBall sets it on preview.
    /// </summary>
    public int currentBallID;
    /// <summary>
    /// Ball last previewed. SetupButtons compares it with the saved ball to decide whether to show
    /// the selected badge.
    /// </summary>
    public int nextBallSKinID;
    public GameObject selectBallButton;
    public GameObject selectedBallButton;
    public GameObject unlockButtonBallr;
    public GameObject watchRVBallButton;
    public Text unlockRuleTextBall;
    public Text watchVideoTextBall;
    public Text selectTextBall;
    public Text progressionTextBall;

    public Text unlockBallDollarTextRule;

    public GameObject currentSelcetedObject;

    /// <summary>
    /// Scroll content rectangles for the four shop lists. Start sets their widths and, for the
    /// currencyOn cohort, activates all their children.
    /// </summary>
    public RectTransform scrollIndexCharaters;
    public RectTransform scrollIndexBall;
    public RectTransform scrollIndexGlasses;
    public RectTransform scrollIndexHats;
    /// <summary>
    /// Shown when a purchase lacks funds, and hidden two seconds later by HideNoMOney.
    /// </summary>
    public GameObject noMoneyPanel;


    /// <summary>
    /// Second player, used only by the 2v2 cohort in LoadCharacter. Any previous instance is
    /// destroyed before a new one is spawned.
    /// </summary>
    public GameObject currentCharacter2;
    public Animator currentAnimator2;
    public GameObject playerParent2;
    public GameObject playerGameObject2;
    /// <summary>
    /// In the shop scene, Start reads the saved skin and ball indices and restores the badge. It
    /// then loads lock state before spawning the ball and character, because LoadBall and
    /// LoadCharacter both call SetupButtons, which reads the lists that SetupModels fills.
    /// </summary>
    void Start()
    {
        GGManager.Log("ShopManager start");
       
        if (randomScene == false)
        {
            currentCharaterSkin = PlayerPrefs.GetInt("currentCharaterSkin");
            // Takes the Animator from the scene's existing preview object. LoadCharacter later
            // destroys that object and replaces both references.
            currentAnimator = currentCharacter.GetComponent<Animator>();
            currentBallID = PlayerPrefs.GetInt("currentBallID");
            if (PlayerPrefs.GetInt("shopNotification") == 1)
            {
                notificationIcon.SetActive(true);
            }
            SetupModels();
            LoadBall();
            LoadCharacter();
        }
        else
        {
            SpawnRandomSceneCurrentCharacter();
        }

         // The currencyOn cohort reveals every scroll entry, sets the widths and returns early. It
         // therefore keeps the Inspector names and skips clearing the watch-video labels at the
         // end of Start.
         if (DalmevanSauce.GetPlayerCohort() == "currencyOn")
        {
            // Activates every child entry of each scroll content, whether or not it was active
            // before.
            foreach (Transform rectTransform in scrollIndexCharaters)
            {
                rectTransform.gameObject.SetActive(true); 
            }
            foreach (Transform rectTransform in scrollIndexBall)
            {
                rectTransform.gameObject.SetActive(true); 
            }
            foreach (Transform rectTransform in scrollIndexGlasses)
            {
                rectTransform.gameObject.SetActive(true); 
            }
            foreach (Transform rectTransform in scrollIndexHats)
            {
                rectTransform.gameObject.SetActive(true); 
            }
            //wider scroll room 

            scrollIndexCharaters.sizeDelta = new Vector2(9050f, scrollIndexCharaters.sizeDelta.y);
            // Each assignment changes only the x size of the content rectangle and keeps its
            // current height.
            scrollIndexBall.sizeDelta = new Vector2(3750f, scrollIndexBall.sizeDelta.y);
            scrollIndexGlasses.sizeDelta = new Vector2(4300f, scrollIndexGlasses.sizeDelta.y);
            scrollIndexHats.sizeDelta = new Vector2(7500f, scrollIndexHats.sizeDelta.y);
            return;
        }
        else
        {
            //wider scroll room 

            scrollIndexCharaters.sizeDelta = new Vector2(9050f, scrollIndexCharaters.sizeDelta.y);
            scrollIndexBall.sizeDelta = new Vector2(3750f, scrollIndexBall.sizeDelta.y);
            scrollIndexGlasses.sizeDelta = new Vector2(4300f, scrollIndexGlasses.sizeDelta.y);
            scrollIndexHats.sizeDelta = new Vector2(7500f, scrollIndexHats.sizeDelta.y);
            // Display names are assigned by index, so entry i of each list takes entry i of its
            // array. Only skinModels checks the array length, and only for the rule texts, so
            // every other list must be no longer than its name array.
            string [] nameList = {"鲁尼", "刀片", "可怕的水池", "杀手", "粉碎", "雷声", "自由船长", "灯芯", "尼基", "埃及艳后", "伽莫拉", "莱娅", "尼科", "病童", "部队", "耐莉", "任务D", "三位一体", "米娅", "余烬", "茶先生", "那鲁", "巴特曼", "皮卡犬", "迪博", "马苏糖", "李", "推土机", "厕所", "拉斯普京", "特斯拉", "沃尔特", "5美分"};
            string [] nameListiOnly = { "鲁尼", "爵士乐", "乔", "琼", "太阳", "向日葵", "秋田", "河野", "格拉斯先生", "格拉斯女士" };
            string[] nameHatsAll = { "默认", "黄色绷带", "红色绷带", "白色绷带", "黄色胶带", "redish磁带", "粉红角", "红喇叭", "黄帽", "粉色DJ", "红领带", "绿色领带", "蓝兔", "读帽", "红色延长帽", "红白帽", "红色耶罗帽", "粉白色帽子", "牙买加", "牙买加黑", "猫耳", "蓝色绷带", "没有帽子" ,"拉斯普金帽", "蓝盔", "粉色头盔", "黑色头盔" };
            string[] nameGlassesAll = { "没有眼镜", "橙色星", "粉红星", "冷蓝色", "冷黄色", "冷绿", "冷白色", "黑蓝色", "黑粉", "蓝星", "暴徒生活粉", "3D白色", "3D黑色", "暴徒生活黑" };
            string[] nameBallsAll = { "沙滩球", "草莓球", "鸭蛋球", "甜甜圈球", "三条纹球", "4条纹球", "波基球", "切片球", "瓢虫球", "美元球2", "模因愤怒",  "迷因狂" };
            string[] unlockRuleTextList = { "拥有","观看奖励视频解锁", "观看奖励视频解锁","明天玩游戏解锁这个角色","通过在第7天玩游戏来解锁这个角色","观看奖励视频解锁","在第14天通过玩游戏来解锁这个角色","通过赢得10个比赛来解锁这个角色","通过赢得50个比赛来解锁这个角色","通过赢得100个比赛来解锁这个角色","通过超级粉碎50次来解锁这个角色","通过超级粉碎100次来解锁这个角色","通过超级粉碎200次解锁这个角色","击败粉碎","击败雷霆","击败克莉奥佩特拉","通过跳跃500次解锁该角色","通过跳跃2000次解锁该角色","观看奖励视频解锁","观看奖励视频解锁","击败所有对手解锁此角色" };

            // The rule text set here can be replaced again later, when SetupModels reads the
            // stored text and SetupModelCustomCharacters refills it.
            for (int i = 0; i < skinModels.Count; i++)
            {
                skinModels[i].playerName = nameList[i];
                if(i < unlockRuleTextList.Length)
                    skinModels[i].unlockRuleText = unlockRuleTextList[i];
            }

            for (int i = 0; i < customSkinModels.Count; i++)
            {
                customSkinModels[i].playerName = nameListiOnly[i];    
            }

            for (int i = 0; i < customHatsModels.Count; i++)
            {
                customHatsModels[i].hatName = nameHatsAll[i];
            }

            for (int i = 0; i < customGlassesModels.Count; i++)
            {
                customGlassesModels[i].glassesName = nameGlassesAll[i];
            }

            for (int i = 0; i < ballSkins.Count; i++)
            {
                ballSkins[i].ballName = nameBallsAll[i];
            }
        }


        // Clears the first Text under each watch-video button. Passing true includes inactive
        // children, so the label is found even while its button is hidden.
        watchRVButton.GetComponentsInChildren<Text>(true)[0].text = "";
        watchRVBallButton.GetComponentsInChildren<Text>(true)[0].text = "";
        watchRVcustomGlassesModelsButton.GetComponentsInChildren<Text>(true)[0].text = "";
        watchRVcustomHatsModelsButton.GetComponentsInChildren<Text>(true)[0].text = "";
        watchRVBallcustomSkinModels.GetComponentsInChildren<Text>(true)[0].text = "";
    }


    /// <summary>
    /// Loads each main skin's and ball's locked flag, rule text and unlock way from PlayerPrefs,
    /// and tests the time and stat goals of main skins along the way. After that it loads the
    /// custom variants, hats and glasses.
    /// </summary>
    public void SetupModels()
    {

        for (int i = 0; i < skinModels.Count; i++)
        {
            // An empty stored type means this index was never saved. The start time is recorded
            // and every list's Inspector state is written out before the reads below.
            if (PlayerPrefs.GetString("unlockType"+i) == "")
            {
                GetTime();
                SaveDefaults();
            }
            // Any nonzero stored value counts as locked.
            if (PlayerPrefs.GetInt("needToUnlock"+i) == 0)
            {
                skinModels[i].needToUnlock = false;
            }
            else
            {
                skinModels[i].needToUnlock = true;
            }

            skinModels[i].unlockRuleText = PlayerPrefs.GetString("unlockRuleText" + i);
            // The stored enum name picks the unlock way. Goal cases also test their goal and call
            // AchievementUnlockCheck, which calls SetupModels itself, so a met goal restarts this
            // whole load from inside the loop.
            switch (PlayerPrefs.GetString("unlockType"+i))
            {
                case "Owned":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Owned;
                    break;
                case "UnlockRV":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.UnlockRV;
                    break;
                case "Day1":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Day1;
                    GetTime();
                     // Time goals count seconds since the first recorded GetTime call. For
                     // example, a first time of 1,000,000 and a current time of 1,090,000 give
                     // 90,000, which is over 86,400, so Day1 unlocks.
                     if (diference > 86400)//1day
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;
                case "Day7":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Day7;
                    GetTime();
                    // 604800 seconds is seven days. The Day14 case below uses 1209600, which is
                    // fourteen days.
                    if (diference > 604800)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;
                case "Day14":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Day14;
                    GetTime();
                    if (diference > 1209600)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;


                case "Win10matches":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Win10matches;
                    // Win, super-smash and jump goals compare lifetime counters held on the
                    // GameManager instance. Since the test is >=, reaching the target exactly is
                    // enough.
                    if(GameManager._theGamemanagerInstance.totalWins >= 10)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;    
                  case "Win20matches":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Win20matches;
                     if(GameManager._theGamemanagerInstance.totalWins >= 20)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;
                case "Win50matches":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Win50matches;
                      if(GameManager._theGamemanagerInstance.totalWins >= 50)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;
                case "Win100matches":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Win100matches;
                     if(GameManager._theGamemanagerInstance.totalWins >= 100)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;   
                case "UseSuperSmash50times":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.UseSuperSmash50times;
                    if(GameManager._theGamemanagerInstance.smatches >= 50)
                    {
                        print("#supersmash 50");
                         AchievementUnlockCheck(i);
                    }
                    break;    
                case "UseSuperSmash100times":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.UseSuperSmash100times;
                    if(GameManager._theGamemanagerInstance.smatches >= 100)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;    
                case "UseSuperSmash200times":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.UseSuperSmash200times;
                    if(GameManager._theGamemanagerInstance.smatches >= 200)
                    {
                         AchievementUnlockCheck(i);
                    }
                    break;    
                case "DefeatSmash":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatSmash;
                    // The Defeat goals are decided by total wins too, each against its own
                    // threshold, rather than by a separate record of opponents beaten.
                    if(GameManager._theGamemanagerInstance.totalWins >= 14)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;
                case "DefeatThunder":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatThunder;
                    if(GameManager._theGamemanagerInstance.totalWins >= 58)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;
                 case "DefeatKleopatra":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatKleopatra;
                    if(GameManager._theGamemanagerInstance.totalWins >= 34)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;

                    case "DefeatAllOpponents":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatAllOpponents;
                    if(GameManager._theGamemanagerInstance.totalWins >= 98)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;

                    case "Jump500times":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Jump500times;
                    if(GameManager._theGamemanagerInstance.totalJumps >= 500)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;

                    case "Jump2000times":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Jump2000times;
                    if(GameManager._theGamemanagerInstance.totalJumps >= 2000)
                    {
                        AchievementUnlockCheck(i);
                    }
                    break;

                    // A stored CurrencyUnlock loads as the UnlockRV value for main skins.
                    case "CurrencyUnlock":
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.UnlockRV;
                    break;

                // Unknown or missing type strings fall back to Owned.
                default:
                    skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Owned;
                    break;
            }

              // Ball state is loaded inside the skin loop, so only ball indices below
              // skinModels.Count are read here.
              if (i < ballSkins.Count)
               {
                       
                    if (PlayerPrefs.GetInt("ballSkinsneedToUnlock" + i) == 0)
                    {
                        ballSkins[i].needToUnlock = false;
                    }
                    else
                    {
                        ballSkins[i].needToUnlock = true;
                    }

                    ballSkins[i].unlockRuleText = PlayerPrefs.GetString("ballSkinsunlockRuleText" +i);

                  // This switch has no default case. An unmatched string leaves the ball's
                  // Inspector unlock type as it was.
                  switch (PlayerPrefs.GetString("ballSkinsunlockType"+i))
                   {
                    case "Owned":
                        ballSkins[i].unlockType = BallInfo.UnlockWay.Owned;
                        break;
                    case "UnlockRV":
                        ballSkins[i].unlockType = BallInfo.UnlockWay.UnlockRV;
                        break;
                    case "CurrencyUnlock":
                        ballSkins[i].unlockType = BallInfo.UnlockWay.UnlockRV;
                        break;
                 
                }

            }
        }

         // Each of these may call SaveDefaults itself when its own keys are missing.
         SetupModelCustomCharacters();
         SetupHats();
         SetupGlasses();
        // This one-time flag forces every list to be saved again once per install, once every list
        // holds its stored unlock state.
        if (PlayerPrefs.GetInt("newUpdate1.7") == 0)
        {
            PlayerPrefs.SetInt("newUpdate1.7",1);
            print("#update1.7 initiated");
            SaveDefaults();

        }
    }

    /// <summary>
    /// Refills the rule texts of main skins from a fixed array, then loads the custom variants'
    /// lock state the same way as the main skins, using only the Owned and UnlockRV ways.
    /// </summary>
    public void SetupModelCustomCharacters()
    {
        string[] unlockRuleTextList = { "拥有", "观看奖励视频解锁", "观看奖励视频解锁", "明天玩游戏解锁这个角色", "通过在第7天玩游戏来解锁这个角色", "观看奖励视频解锁", "在第14天通过玩游戏来解锁这个角色", "通过赢得10个比赛来解锁这个角色", "通过赢得50个比赛来解锁这个角色", "通过赢得100个比赛来解锁这个角色", "通过超级粉碎50次来解锁这个角色", "通过超级粉碎100次来解锁这个角色", "通过超级粉碎200次解锁这个角色", "击败粉碎", "击败雷霆", "击败克莉奥佩特拉", "通过跳跃500次解锁该角色", "通过跳跃2000次解锁该角色", "观看奖励视频解锁", "观看奖励视频解锁", "击败所有对手解锁此角色" };

         // This runs after SetupModels has read rule texts from PlayerPrefs, so for indices the
         // array covers, these values replace the stored ones.
         for (int i = 0; i < skinModels.Count; i++)
        {
           if(i < unlockRuleTextList.Length)
                    skinModels[i].unlockRuleText = unlockRuleTextList[i];
        }
        
        for (int i = 0; i < customSkinModels.Count; i++)
        {
            // A missing type key means this list was never saved. SaveDefaults then writes all
            // five lists, not just this one.
            if (PlayerPrefs.GetString("customSkinModelsunlockType"+i) == "")
            {
                SaveDefaults();
            }
            if (PlayerPrefs.GetInt("customSkinModelsneedToUnlock"+i) == 0)
            {
                customSkinModels[i].needToUnlock = false;
            }
            else
            {
                customSkinModels[i].needToUnlock = true;
            }

            customSkinModels[i].unlockRuleText = PlayerPrefs.GetString("customSkinModelsunlockRuleText" + i);

            // There is no CurrencyUnlock case here, so a stored CurrencyUnlock falls to the
            // default and loads as Owned.
            switch (PlayerPrefs.GetString("customSkinModelsunlockType"+i))
            {
                case "Owned":
                    customSkinModels[i].unlockType = CustomSkinInfo.UnlockWay.Owned;
                    break;
                case "UnlockRV":
                    customSkinModels[i].unlockType = CustomSkinInfo.UnlockWay.UnlockRV;
                    break;
                
                default:
                    customSkinModels[i].unlockType = CustomSkinInfo.UnlockWay.Owned;
                    break;
            }


        }
    }


     /// <summary>
     /// Loads each hat's locked flag, rule text and unlock way from the customHatsModels keys. A
     /// stored CurrencyUnlock loads as UnlockRV, and unknown strings load as Owned.
     /// </summary>
     public void SetupHats()
    {
        for (int i = 0; i < customHatsModels.Count; i++)
        {
            if (PlayerPrefs.GetString("customHatsModelsunlockType" + i) == "")
            {
                SaveDefaults();
            }
            if (PlayerPrefs.GetInt("customHatsModelsneedToUnlock"+i) == 0)
            {
                customHatsModels[i].needToUnlock = false;
            }
            else
            {
                customHatsModels[i].needToUnlock = true;
            }

            customHatsModels[i].unlockRuleText = PlayerPrefs.GetString("customHatsModelsunlockRuleText" + i);
            switch (PlayerPrefs.GetString("customHatsModelsunlockType"+i))
            {
                case "Owned":
                    customHatsModels[i].unlockType = CustomHatsInfo.UnlockWay.Owned;
                    break;
                case "UnlockRV":
                    customHatsModels[i].unlockType = CustomHatsInfo.UnlockWay.UnlockRV;
                    break;
                case "CurrencyUnlock":
                    customHatsModels[i].unlockType = CustomHatsInfo.UnlockWay.UnlockRV;
                    break;
                default:
                    customHatsModels[i].unlockType = CustomHatsInfo.UnlockWay.Owned;
                    break;
            }
        }
    }

    /// <summary>
    /// Loads each pair of glasses from the customGlassesModels keys, with the same mapping as the
    /// hats.
    /// </summary>
    public void SetupGlasses()
    {
        for (int i = 0; i < customGlassesModels.Count; i++)
        {
            if (PlayerPrefs.GetString("customGlassesModelsunlockType" + i) == "")
            {
                SaveDefaults();
            }
            if (PlayerPrefs.GetInt("customGlassesModelsneedToUnlock"+i) == 0)
            {
                customGlassesModels[i].needToUnlock = false;
            }
            else
            {
                customGlassesModels[i].needToUnlock = true;
            }

            customGlassesModels[i].unlockRuleText = PlayerPrefs.GetString("customGlassesModelsunlockRuleText" + i);
            switch (PlayerPrefs.GetString("customGlassesModelsunlockType"+i))
            {
                case "Owned":
                    customGlassesModels[i].unlockType = CustomGlassesInfo.UnlockWay.Owned;
                    break;
                case "UnlockRV":
                    customGlassesModels[i].unlockType = CustomGlassesInfo.UnlockWay.UnlockRV;
                    break;
                case "CurrencyUnlock":
                    customGlassesModels[i].unlockType = CustomGlassesInfo.UnlockWay.UnlockRV;
                    break;
                default:
                    customGlassesModels[i].unlockType = CustomGlassesInfo.UnlockWay.Owned;
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the in-memory state of all five lists to PlayerPrefs: locked as 1 or 0, the unlock
    /// type as its enum name, the rule text, and for every list except the custom variants a price
    /// under its own key. The Setup methods switch on the stored names, so enum members must keep
    /// the spellings used in those cases.
    /// </summary>
    public void SaveDefaults()
    {
        
        for (int i = 0; i < skinModels.Count; i++)
        {
            if (skinModels[i].needToUnlock == true)
            {
                PlayerPrefs.SetInt("needToUnlock"+i,1);
            }
            else
            {
                PlayerPrefs.SetInt("needToUnlock" + i,0);
            }

            // ToString gives the enum member's name, for example Day7, which is the string
            // SetupModels and SetupProgress switch on.
            PlayerPrefs.SetString("unlockType" + i , skinModels[i].unlockType.ToString());
            PlayerPrefs.SetString("unlockRuleText" + i, skinModels[i].unlockRuleText);
            PlayerPrefs.SetInt("skinCurrencyUnlock" + i, skinModels[i].skinCurrencyUnlock);
        }

         for (int i = 0; i < ballSkins.Count; i++)
        {
            if (ballSkins[i].needToUnlock == true)
            {
                PlayerPrefs.SetInt("ballSkinsneedToUnlock"+i,1);
            }
            else
            {
                PlayerPrefs.SetInt("ballSkinsneedToUnlock" + i,0);
            }

            PlayerPrefs.SetString("ballSkinsunlockType" + i , ballSkins[i].unlockType.ToString());
            PlayerPrefs.SetString("ballSkinsunlockRuleText" + i, ballSkins[i].unlockRuleText);
            PlayerPrefs.SetInt("ballCurrencyUnlock" + i, ballSkins[i].skinCurrencyUnlock);
        }

        for (int i = 0; i < customSkinModels.Count; i++)
        {
            if (customSkinModels[i].needToUnlock == true)
            {
                PlayerPrefs.SetInt("customSkinModelsneedToUnlock"+i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("customSkinModelsneedToUnlock" + i, 0);
            }

            PlayerPrefs.SetString("customSkinModelsunlockType" + i, customSkinModels[i].unlockType.ToString());
            PlayerPrefs.SetString("customSkinModelsunlockRuleText" + i, customSkinModels[i].unlockRuleText);
        }

        for (int i = 0; i < customHatsModels.Count; i++)
        {
            if (customHatsModels[i].needToUnlock == true)
            {
                PlayerPrefs.SetInt("customHatsModelsneedToUnlock"+i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("customHatsModelsneedToUnlock" + i, 0);
            }

            PlayerPrefs.SetString("customHatsModelsunlockType" + i, customHatsModels[i].unlockType.ToString());
            PlayerPrefs.SetString("customHatsModelsunlockRuleText" + i, customHatsModels[i].unlockRuleText);
            PlayerPrefs.SetInt("hatsCurrencyUnlock" + i, customHatsModels[i].skinCurrencyUnlock);
        }

        for (int i = 0; i < customGlassesModels.Count; i++)
        {
            if (customGlassesModels[i].needToUnlock == true)
            {
                PlayerPrefs.SetInt("customGlassesModelsneedToUnlock"+i, 1);
            }
            else
            {
                PlayerPrefs.SetInt("customGlassesModelsneedToUnlock" + i, 0);
            }

            PlayerPrefs.SetString("customGlassesModelsunlockType" + i, customGlassesModels[i].unlockType.ToString());
            PlayerPrefs.SetString("customGlassesModelsunlockRuleText" + i, customGlassesModels[i].unlockRuleText);
            PlayerPrefs.SetInt("glassesCurrencyUnlock" + i, customGlassesModels[i].skinCurrencyUnlock);
        }
    }

    /// <summary>
    /// Slot 0 shows the saved custom variant's name instead of skinModels[0]'s. Any other ID
    /// indexes skinModels directly.
    /// </summary>
    public void SetPlayerName(int ID)
    {
        if(ID == 0)
            playerName.text = customSkinModels[currentCustomCharacterSkin].playerName;
        else
            playerName.text = skinModels[ID].playerName;
    }

    /// <summary>
    /// Previews main skin ID without saving it. It swaps the preview model, sets the name, toggles
    /// the character buttons, then shows or hides the custom-character controls.
    /// </summary>
    public void NextCharacter(int ID)
    {
        // Destroy only takes effect at the end of the frame. The reference is replaced below, so
        // later calls in this method work on the new model.
        Destroy(currentCharacter);
        nextCharacterSkin = ID;
        GameObject modelToSpawn;
        if (nextCharacterSkin == 0)
        {
            // Slot 0 spawns the variant saved under currentCustomCharacterSkin, not the one
            // previewed in the custom panel.
            currentCustomCharacterSkin = PlayerPrefs.GetInt("currentCustomCharacterSkin");
            modelToSpawn = customSkinModels[currentCustomCharacterSkin].playerModel;
            print("spawnujem custom skin");
        }
        else
        {
            modelToSpawn = skinModels[nextCharacterSkin].playerModel;
            print("spawnujem default skin");
        }

        GameObject character = Instantiate(modelToSpawn);
        character.transform.parent = skinParent.transform;
        // This is the same local pose that SetupCharacter, LoadCharacter and NextCustomSkin use,
        // so swapping models keeps the preview in place.
        character.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
        character.transform.localRotation = Quaternion.Euler(90, 0, 0);
        character.transform.localScale = new Vector3(1,1,1);

        character.SetActive(true);
     
        SetPlayerName(ID);

        currentCharacter = character;
        currentAnimator = currentCharacter.GetComponent<Animator>();

        // Locked skins that are not video unlocks fall into two cases. Goal-based ones show the
        // rule and progress. CurrencyUnlock ones show the paid button with the rule text and
        // price; for example, 500 formatted with C0 reads $500 under an en-US culture.
        if (skinModels[ID].needToUnlock == true && skinModels[ID].unlockType != ShopSkinsInfo.UnlockWay.UnlockRV)
        {
            if (skinModels[ID].unlockType != ShopSkinsInfo.UnlockWay.CurrencyUnlock)
            {
                unlockButtonCharacter.SetActive(true);
                watchRVButton.SetActive(false);
                selectCharacterButton.SetActive(false);
                selectedCharacterButton.SetActive(false);
                unlockRuleText.text = skinModels[ID].unlockRuleText;
                unlockButtonCharacterSkinModelsPaid.SetActive(false);

                SetupProgress(ID);
                GGManager.Log("this.unlockRuleText.text:" + unlockRuleText.text);
            }
            else
            {
                unlockButtonCharacter.SetActive(false);
                watchRVButton.SetActive(false);
                selectCharacterButton.SetActive(false);
                selectedCharacterButton.SetActive(false);
                unlockButtonCharacterSkinModelsPaid.SetActive(true);
                dollarUnlockTextWithPrice.text = skinModels[ID].unlockRuleText + " " + skinModels[ID].skinCurrencyUnlock.ToString("C0"); 

                SetupProgress(ID);
            }
        }
        else if (skinModels[ID].needToUnlock == false)
        {
            // An unlocked skin shows only the select button.
            selectCharacterButton.SetActive(true);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(false);
            selectedCharacterButton.SetActive(false);
            unlockButtonCharacterSkinModelsPaid.SetActive(false);
        }
        else if (skinModels[ID].needToUnlock == true && skinModels[ID].unlockType == ShopSkinsInfo.UnlockWay.UnlockRV)
        {
            // A video-locked skin shows only the watch button.
            selectCharacterButton.SetActive(false);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(true);
            selectedCharacterButton.SetActive(false);
            unlockButtonCharacterSkinModelsPaid.SetActive(false);
        }

        else if(skinModels[ID].needToUnlock == true && skinModels[ID].unlockType == ShopSkinsInfo.UnlockWay.CurrencyUnlock)
        {
            selectCharacterButton.SetActive(false);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(false);
            selectedCharacterButton.SetActive(false);
            unlockButtonCharacterSkinModelsPaid.SetActive(true);
            dollarUnlockTextWithPrice.text = skinModels[ID].unlockRuleText + " " + skinModels[ID].skinCurrencyUnlock.ToString("C0"); 
        }

        // When the preview matches the saved skin, the selected badge is shown in addition to
        // whatever the branches above set.
        if (PlayerPrefs.GetInt("currentCharaterSkin") == nextCharacterSkin)
        {
            selectedCharacterButton.SetActive(true);
        }

        GGManager.Log("needToUnlock = " + skinModels[ID].needToUnlock);
        GGManager.Log("unlockType = " + skinModels[ID].unlockType);

        // Hat and glasses are reattached only for slot 0. By this point currentCharacter already
        // points at the new model.
        if (nextCharacterSkin == 0)
        {
            _shopMenu.ShowCustomCharacterButtons();
            EnableHat();
            EnableGlasses();
        }
        else
        {
            _shopMenu.HideCustomCharacterButtons();
        }
    }

    public void SelectCharacter()
    {
        // Saves currentCharaterSkin, not nextCharacterSkin. It therefore stores whatever
        // SetupCharacter or an unlock last committed.
        PlayerPrefs.SetInt("currentCharaterSkin",currentCharaterSkin);       
    }

    public void SelectCustomCharacter()
    {
        // Saves the previewed variant as the chosen one. SetupButtons then shows it as selected.
        PlayerPrefs.SetInt("currentCustomCharacterSkin", nextCustomCharacterSkin);       
        SetupButtons();
    }

    public void SelectHat()
    {
        // Saves the previewed hat as worn, then refreshes the panels.
        PlayerPrefs.SetInt("currentCustomHat", nextCustomHat);
        SetupButtons();
    }

     public void SelectGlasses()
    {
        // Saves the previewed glasses as worn, then refreshes the panels.
        PlayerPrefs.SetInt("currentCustomGlasses", nextCustomGlasses);
        SetupButtons();
    }

    /// <summary>
    /// Refreshes all five button panels from the current indices. Each panel first picks unlock,
    /// paid, watch-video or select from the entry's state, then switches to the selected badge when
    /// the saved index equals the previewed one. Every index used here must be a valid list
    /// position, or the list lookups throw.
    /// </summary>
    public void SetupButtons()
    {
        if (skinModels[currentCharaterSkin].needToUnlock == true && skinModels[currentCharaterSkin].unlockType != ShopSkinsInfo.UnlockWay.UnlockRV)
        {
            unlockButtonCharacter.SetActive(true);
            watchRVButton.SetActive(false);
            selectCharacterButton.SetActive(false);
            unlockButtonCharacterSkinModelsPaid.SetActive(false);

            // Inside the locked branch, CurrencyUnlock swaps the plain unlock button for the paid
            // one and writes its price label.
            if(skinModels[currentCharaterSkin].unlockType == ShopSkinsInfo.UnlockWay.CurrencyUnlock)
            {
                unlockButtonCharacterSkinModelsPaid.SetActive(true);
                dollarUnlockTextWithPrice.text = skinModels[currentCharaterSkin].unlockRuleText + " " + skinModels[currentCharaterSkin].skinCurrencyUnlock.ToString("C0"); 
                unlockButtonCharacter.SetActive(false);

            }
        }
        else if (skinModels[currentCharaterSkin].needToUnlock == false)
        {
            selectCharacterButton.SetActive(true);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(false);
        }
        else if (skinModels[currentCharaterSkin].needToUnlock == true && skinModels[currentCharaterSkin].unlockType == ShopSkinsInfo.UnlockWay.UnlockRV)
        {
            selectCharacterButton.SetActive(false);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(true);
        }

        // Compares the saved skin with the previewed one. On a match it hides the select, unlock
        // and watch buttons and clears the price text.
        if (PlayerPrefs.GetInt("currentCharaterSkin") == nextCharacterSkin)
        {
            selectedCharacterButton.SetActive(true);
            selectCharacterButton.SetActive(false);
            unlockButtonCharacter.SetActive(false);
            watchRVButton.SetActive(false);
             dollarUnlockTextWithPrice.text = "";
        }

        // The ball panel reads its state from currentBallID, while the selected check below uses
        // nextBallSKinID. NextBall sets both to the same value.
        if (ballSkins[currentBallID].needToUnlock == true && ballSkins[currentBallID].unlockType != BallInfo.UnlockWay.UnlockRV)
        {
            if (ballSkins[currentBallID].unlockType != BallInfo.UnlockWay.CurrencyUnlock)
            {
                selectBallButton.SetActive(false);
                unlockButtonBallr.SetActive(true);
                watchRVBallButton.SetActive(false);
                unlockRuleTextBall.text = "";
                unlockButtonBallModelsPaid.SetActive(false);
            }
            else
            {
                selectBallButton.SetActive(false);
                unlockButtonBallr.SetActive(false);
                watchRVBallButton.SetActive(false);
                unlockRuleTextBall.text = "";
                unlockButtonBallModelsPaid.SetActive(true);
                // The paid label is the rule text plus the price in currency format, for example
                // 250 shown as $250 under en-US.
                unlockBallDollarTextRule.text = ballSkins[currentBallID].unlockRuleText + " " + ballSkins[currentBallID].skinCurrencyUnlock.ToString("C0"); 
            }
           
        }
        else if (ballSkins[currentBallID].needToUnlock == false)
        {
            selectBallButton.SetActive(true);
            unlockButtonBallr.SetActive(false);
            watchRVBallButton.SetActive(false);
            unlockRuleTextBall.text = "";
            unlockButtonBallModelsPaid.SetActive(false);
        }
        
        else if (ballSkins[currentBallID].needToUnlock == true && ballSkins[currentBallID].unlockType == BallInfo.UnlockWay.UnlockRV)
        {
            selectBallButton.SetActive(false);
            unlockButtonBallr.SetActive(false);
            watchRVBallButton.SetActive(true);
            unlockRuleTextBall.text = ballSkins[currentBallID].unlockRuleText;
            unlockRuleTextBall.text = ballSkins[currentBallID].unlockRuleText;
            unlockButtonBallModelsPaid.SetActive(false);
        }

        // The saved ball hides every action button, the paid one included. Any other ball clears
        // the selected badge.
        if (PlayerPrefs.GetInt("currentBallID") == nextBallSKinID)
        {
            selectedBallButton.SetActive(true);
            selectBallButton.SetActive(false);
            unlockButtonBallr.SetActive(false);
            watchRVBallButton.SetActive(false);
            unlockButtonBallModelsPaid.SetActive(false);
        }
        else
        {
            selectedBallButton.SetActive(false);
        }

        //CustomSkin
        if (customSkinModels[currentCustomCharacterSkin].needToUnlock == true && customSkinModels[currentCustomCharacterSkin].unlockType != CustomSkinInfo.UnlockWay.UnlockRV)
        {
            // Custom variants have no paid branch. Any locked variant that is not a video unlock
            // shows the plain unlock button.
            unlockButtoncustomSkinModels.SetActive(true);
            watchRVBallcustomSkinModels.SetActive(false);
            selectcustomSkinModelsButton.SetActive(false);
        }
        else if (customSkinModels[currentCustomCharacterSkin].needToUnlock == false)
        {
            selectcustomSkinModelsButton.SetActive(true);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(false);
        }
        
        else if (customSkinModels[currentCustomCharacterSkin].needToUnlock == true && customSkinModels[currentCustomCharacterSkin].unlockType == CustomSkinInfo.UnlockWay.UnlockRV)
        {
            selectcustomSkinModelsButton.SetActive(false);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(true);
        }

        if (PlayerPrefs.GetInt("currentCustomCharacterSkin") == nextCustomCharacterSkin)
        {
            selectedcustomSkinModelsButton.SetActive(true);
            selectcustomSkinModelsButton.SetActive(false);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(false);
        }

        //CustomHats
        if (customHatsModels[currentCustomHat].needToUnlock == true && customHatsModels[currentCustomHat].unlockType != CustomHatsInfo.UnlockWay.UnlockRV)
        {
            // Hats, like the character panel, split locked non-video entries into a plain unlock
            // and a paid unlock.
            if (customHatsModels[currentCustomHat].unlockType != CustomHatsInfo.UnlockWay.CurrencyUnlock)
            {
                unlockButtoncustomHatsModels.SetActive(true);
                watchRVcustomHatsModelsButton.SetActive(false);
                selectcustomHatsModelsButton.SetActive(false);
                unlockButtonHatModelsPaid.SetActive(false);

                print("usao sam ovde ali sam nesto usrao 1");
            }
            else
            {
                print("usao sam ovde ali sam nesto usrao 2");
                unlockButtoncustomHatsModels.SetActive(false);
                watchRVcustomHatsModelsButton.SetActive(false);
                selectcustomHatsModelsButton.SetActive(false);
                unlockRuleTextcustomHatsModels.text = "sranjevic";
                unlockButtonHatModelsPaid.SetActive(true);
            }

            print("usao sam ovde ali sam nesto usrao 3");

        }
        else if (customHatsModels[currentCustomHat].needToUnlock == false)
        {
            selectcustomHatsModelsButton.SetActive(true);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(false);
        }
        
        else if (customHatsModels[currentCustomHat].needToUnlock == true && customHatsModels[currentCustomHat].unlockType == CustomHatsInfo.UnlockWay.UnlockRV)
        {
            selectcustomHatsModelsButton.SetActive(true);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(true);
        }

        // Compares the saved hat with nextCustomHat, which NextHat sets on every preview.
        if (PlayerPrefs.GetInt("currentCustomHat") == nextCustomHat)
        {
            selectedcustomHatsModelsButton.SetActive(true);
            selectcustomHatsModelsButton.SetActive(false);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(false);
        }


         //CustomGlasses

        if (customGlassesModels[currentCustomGlasses].needToUnlock == true && customGlassesModels[currentCustomGlasses].unlockType != CustomGlassesInfo.UnlockWay.UnlockRV)
        {
            // Glasses follow the same split. The paid case also empties the rule label and writes
            // the price description.
            if(customGlassesModels[currentCustomGlasses].unlockType != CustomGlassesInfo.UnlockWay.CurrencyUnlock)
            {
                unlockButtoncustomGlassesModels.SetActive(true);
                watchRVcustomGlassesModelsButton.SetActive(false);
                selectcustomGlassesModelsButton.SetActive(false);
                unlockButtonGlassesModelsPaid.SetActive(false);
            }
            else
            {
                unlockButtoncustomGlassesModels.SetActive(false);
                watchRVcustomGlassesModelsButton.SetActive(false);
                selectcustomGlassesModelsButton.SetActive(false);
                unlockButtonGlassesModelsPaid.SetActive(true);
                unlockRuleTextcustomGlassesModels.text = "" ;
                 unlockDollarsGlassesDescription.text = customGlassesModels[currentCustomGlasses].unlockRuleText + " " + customGlassesModels[currentCustomGlasses].skinCurrencyUnlock.ToString("C0"); 
            }

        }
        else if (customGlassesModels[currentCustomGlasses].needToUnlock == false)
        {
            selectcustomGlassesModelsButton.SetActive(true);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(false);
        }
        
        else if (customGlassesModels[currentCustomGlasses].needToUnlock == true && customGlassesModels[currentCustomGlasses].unlockType == CustomGlassesInfo.UnlockWay.UnlockRV)
        {
            selectcustomGlassesModelsButton.SetActive(false);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(true);
        }

        if (PlayerPrefs.GetInt("currentCustomGlasses") == nextCustomGlasses)
        {
            selectedcustomGlassesModelsButton.SetActive(true);
            selectcustomGlassesModelsButton.SetActive(false);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(false);
        }
    }

    #region RewardVideoAdWatching

    /// <summary>
    /// Shows a rewarded video only when one is available; otherwise the tap does nothing. The
    /// callback receives whether the reward was earned.
    /// </summary>
    public void DalmevanWatchRewardVideoToUnlock()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlock");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockVideoWatched);
        }
    }

    /// <summary>
    /// Same pattern as above, unlocking the previewed custom variant on reward.
    /// </summary>
    public void DalmevanWatchRewardVideoToUnlockCustomSkin()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlockCustomSkin");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockCustomSkinVideoWatched);
        }
    }

     /// <summary>
     /// Same pattern as above, unlocking the previewed hat on reward.
     /// </summary>
     public void DalmevanWatchRewardVideoToUnlockCustomSkinHat()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlockCustomSkinHat");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockHatVideoWatched);
        }
    }

    /// <summary>
    /// Same pattern as above, unlocking the previewed glasses on reward.
    /// </summary>
    public void DalmevanWatchRewardVideoToUnlockCustomSkinGlasses()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlockCustomSkinGlasses");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockGlassesVideoWatched);
        }
    }

    /// <summary>
    /// Same pattern as above, unlocking the previewed ball on reward.
    /// </summary>
    public void DalmevanWatchRewardVideoToUnlockBall()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlockBall");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockBallVideoWatched);
        }
    }

    /// <summary>
    /// Same pattern as above, unlocking a random locked main skin on reward.
    /// </summary>
    public void DalmevanWatchRewardVideoToUnlockRandomCharacter()
    {
        GGManager.Log("ShopManager DalmevanWatchRewardVideoToUnlockRandomCharacter");

        if (DalmevanSauce.IsRewardedVideoAvailable())
        {
            DalmevanSauce.ShowRewardedVideo(UnlockRandomCharacterVideoWatched);
        }
    }

    /// <summary>
    /// An earned reward unlocks a random skin, and that path loads scene index 2. Any other outcome
    /// loads scene index 1, so the player moves on either way.
    /// </summary>
    void UnlockRandomCharacterVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WathedVideoForRandomCharacterUnlock();
        }
        else
        {
        SceneManager.LoadSceneAsync(1);
        }
    }

    /// <summary>
    /// Only an earned reward unlocks anything. A skipped or failed video leaves all state
    /// unchanged.
    /// </summary>
    void UnlockVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WatchEdAdToUnlock();
        }
    }

    void UnlockBallVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WatchEdAdToUnlockBall();
        }
    }
    void UnlockCustomSkinVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WatchEdAdToUnlockCustomSkin();
        }
    }
    void UnlockHatVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WatchEdAdToUnlockHat();
        }
    }

    void UnlockGlassesVideoWatched(bool rewarded)
    {
        print("video completed " + rewarded);

       if (rewarded)
        {
            WatchEdAdToUnlockGlasses();
        }
    }

    /// <summary>
    /// Counts the main skins that are still locked into the count field. It returns nothing.
    /// </summary>
    public void IsTHereSkinForRv()
    {
        count = 0;
        for (int i = 0; i < skinModels.Count; i++)
        {
           if(skinModels[i].needToUnlock == true)
               count++;
        }
    }

    /// <summary>
    /// Gathers every locked main skin index into availableSkins, unlocks one at random, commits it
    /// as the current skin and loads scene index 2. At least one skin must be locked: with none,
    /// Random.Range(0, 0) returns 0 and indexing the empty list throws.
    /// </summary>
    public void WathedVideoForRandomCharacterUnlock()
    {
        availableSkins.Clear();
        // This local count shadows the field and tracks the next free slot in availableSkins.
        int count = 0;
         for (int i = 0; i < skinModels.Count; i++)
        {
           if(skinModels[i].needToUnlock == true)
           {
               availableSkins.Add(new RandomRewarCustomSkins());
               availableSkins[count].skinID = i;
               count++;
               print("slobodni skinovi su " + i);
           }
        }
        print("otkljucanju skin " + availableSkins[Random.Range(0,availableSkins.Count)].skinID);
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to Count
        // - 1 can be drawn.
        nextCharacterSkin = availableSkins[Random.Range(0,availableSkins.Count)].skinID;
        // Records the unlocked index under the justUnlocked key.
        PlayerPrefs.SetInt("justUnlocked",nextCharacterSkin);
        skinModels[nextCharacterSkin].unlockType = ShopSkinsInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("unlockType"+nextCharacterSkin,0);
        PlayerPrefs.SetInt("needToUnlock"+nextCharacterSkin,0);
        skinModels[nextCharacterSkin].needToUnlock = false;
        currentCharaterSkin = nextCharacterSkin;
        // SetupCharacter commits and spawns the skin. SetupModels then reloads lock state, and
        // SetupButtons redraws the panels.
        SetupCharacter();
        SetupModels();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_RewardVideoWatched_For_Random_Skin_" + skinModels[nextCharacterSkin].playerName);
        SceneManager.LoadSceneAsync(2); 
    }

    /// <summary>
    /// Unlocks the previewed main skin after an earned video. It marks the skin owned in memory and
    /// PlayerPrefs, commits it as current, respawns it and refreshes the shop.
    /// </summary>
    public void WatchEdAdToUnlock()
    {
        print("odgledao reklamu i unlockovo sam ga " + nextCharacterSkin);        
        skinModels[nextCharacterSkin].unlockType = ShopSkinsInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("unlockType"+nextCharacterSkin,0);
        PlayerPrefs.SetInt("needToUnlock"+nextCharacterSkin,0);
        skinModels[nextCharacterSkin].needToUnlock = false;
        currentCharaterSkin = nextCharacterSkin;
        SetupCharacter();
        SetupModels();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_RewardVideoWatched_For_Skin_" + skinModels[nextCharacterSkin].playerName);

    }


    /// <summary>
    /// Unlocks the previewed custom variant and saves it as the chosen variant. It then respawns,
    /// reloads state, marks the variant selected and reattaches the hat and glasses.
    /// </summary>
    public void WatchEdAdToUnlockCustomSkin()
    {
        print("odgledao reklamu i unlockovo sam ga " + nextCustomCharacterSkin);        
        customSkinModels[nextCustomCharacterSkin].unlockType = CustomSkinInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("customSkinModelsunlockType"+nextCustomCharacterSkin,0);
        PlayerPrefs.SetInt("customSkinModelsneedToUnlock"+nextCustomCharacterSkin,0);
        customSkinModels[nextCustomCharacterSkin].needToUnlock = false;
        currentCustomCharacterSkin = nextCustomCharacterSkin;
        // Saved before SetupCharacter runs, because SetupCharacter reads
        // currentCustomCharacterSkin from PlayerPrefs when it spawns slot 0.
        PlayerPrefs.SetInt("currentCustomCharacterSkin",nextCustomCharacterSkin);
        SetupCharacter();
        SetupModels();
        SetupModelCustomCharacters();
        SelectCustomCharacter();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_RewardVideoWatched_For_Custom_Skin_" + customSkinModels[nextCustomCharacterSkin].playerName);
        // Reattaches the saved accessories to the model SetupCharacter just spawned.
        EnableHat();
        EnableGlasses();
    }

    /// <summary>
    /// Unlocks the previewed hat and reloads all lock state. SelectHat then saves the hat and
    /// refreshes the buttons. The worn hat instance is not respawned here.
    /// </summary>
    public void WatchEdAdToUnlockHat()
    {
        print("odgledao reklamu i unlockovo sam HAT " + nextCustomHat);        
        customHatsModels[nextCustomHat].unlockType = CustomHatsInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("customHatsModelsunlockType"+nextCustomHat,0);
        PlayerPrefs.SetInt("customHatsModelsneedToUnlock"+nextCustomHat,0);
        customHatsModels[nextCustomHat].needToUnlock = false;
        currentCustomHat = nextCustomHat;
        SetupModels();
        SelectHat();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_RewardVideoWatched_For_Hat_" + customHatsModels[nextCustomHat].hatName);
    }

     /// <summary>
     /// Unlocks the previewed glasses the same way, ending with SelectGlasses.
     /// </summary>
     public void WatchEdAdToUnlockGlasses()
    {
        print("odgledao reklamu i unlockovo sam HAT " + nextCustomGlasses);        
        customGlassesModels[nextCustomGlasses].unlockType = CustomGlassesInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("customGlassesModelsunlockType"+nextCustomGlasses,0);
        PlayerPrefs.SetInt("customGlassesModelsneedToUnlock"+nextCustomGlasses,0);
        customGlassesModels[nextCustomGlasses].needToUnlock = false;
        currentCustomGlasses = nextCustomGlasses;
        SetupModels();
        SelectGlasses();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_RewardVideoWatched_For_Glasses_" + customGlassesModels[nextCustomGlasses].glassesName);
    }

    /// <summary>
    /// Unlocks the previewed ball and makes it current. SelectBall saves it and reshows the ball
    /// models before the buttons are drawn again.
    /// </summary>
    public void WatchEdAdToUnlockBall()
    {
        print("odgledao reklamu i unlockovo sam ga loptu " + nextBallSKinID);        
        PlayerPrefs.SetInt("ballSkinsunlockType"+nextBallSKinID,0);
        PlayerPrefs.SetInt("ballSkinsneedToUnlock"+nextBallSKinID,0);
        ballSkins[nextBallSKinID].unlockType = BallInfo.UnlockWay.Owned;
        ballSkins[nextBallSKinID].needToUnlock = false;
        currentBallID = nextBallSKinID;
        SelectBall();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("Ball_Unlock_RewardVideoWatched_For_Ball_" + ballSkins[nextBallSKinID].ballName);
    }
    #endregion

    
    public void CharacterLocked()
    {
      
    }


    /// <summary>
    /// Commits nextCharacterSkin as the saved current skin. It spawns that skin's model, or the
    /// saved custom variant for slot 0, sets the name and refreshes the buttons. Unlike
    /// NextCharacter, it does not reattach the hat and glasses.
    /// </summary>
    public void SetupCharacter()
    {
        Destroy(currentCharacter);
        currentCharaterSkin = nextCharacterSkin;
        GameObject modelToSpawn;

       
        // Both branches save the index, so the choice persists whichever model is spawned.
        if (currentCharaterSkin == 0)
        {
            currentCustomCharacterSkin = PlayerPrefs.GetInt("currentCustomCharacterSkin");
            print("setapujem default roonie");
            modelToSpawn = customSkinModels[currentCustomCharacterSkin].playerModel;
            PlayerPrefs.SetInt("currentCharaterSkin",currentCharaterSkin);
            playerName.text = customSkinModels[currentCustomCharacterSkin].playerName;
        }
        else
        {
            print("setapujem default nekog" + skinModels[currentCharaterSkin].playerName);
            modelToSpawn = skinModels[currentCharaterSkin].playerModel;
            PlayerPrefs.SetInt("currentCharaterSkin",currentCharaterSkin);
            SetPlayerName(currentCharaterSkin);
        }
        
        GameObject character = Instantiate(modelToSpawn);
        character.transform.parent = skinParent.transform;
        character.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
        character.transform.localRotation = Quaternion.Euler(90,0,0);
        character.transform.localScale = new Vector3(1,1,1);

        character.SetActive(true);

        currentCharacter = character;
        currentAnimator = currentCharacter.GetComponent<Animator>();


        print("#SHOP ODABRAO SAM SKIN ID " + currentCharaterSkin);
        SetupButtons();
    }

    /// <summary>
    /// Restores the saved skin and custom variant from PlayerPrefs and spawns the preview. On a
    /// first launch GetInt returns 0 for both, so slot 0 with variant 0 is shown, and writing the
    /// index back stores that 0.
    /// </summary>
    public void LoadCharacter()
    {
        Destroy(currentCharacter);
        currentCharaterSkin = PlayerPrefs.GetInt("currentCharaterSkin");
        currentCustomCharacterSkin = PlayerPrefs.GetInt("currentCustomCharacterSkin");
        GameObject myCharacter;
        if (currentCharaterSkin == 0)
        {
            myCharacter = customSkinModels[currentCustomCharacterSkin].playerModel;
            playerName.text = customSkinModels[currentCustomCharacterSkin].playerName;
        }
        else
        {
            myCharacter = skinModels[currentCharaterSkin].playerModel;
        }

        
        GameObject character = Instantiate(myCharacter);
        character.transform.parent = skinParent.transform;
        character.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
        character.transform.localRotation = Quaternion.Euler(90,0,0);
        character.transform.localScale = new Vector3(1,1,1);

        character.SetActive(true);

        PlayerPrefs.SetInt("currentCharaterSkin", currentCharaterSkin);

        currentCharacter = character;
        currentAnimator = currentCharacter.GetComponent<Animator>();

          // Buttons are refreshed before the custom-slot steps below. SetupButtons reads the
          // indices loaded above.
          SetupButtons();

        if (currentCharaterSkin == 0)
        {
            playerName.text = customSkinModels[currentCustomCharacterSkin].playerName;
            // The coroutine is started by name, so the string must match the method name exactly.
            // Its event fires two seconds later.
            StartCoroutine("trackCustomSkin");
            EnableHat();
            EnableGlasses();
        }
        else
        {
            SetPlayerName(currentCharaterSkin);
            DalmevanSauce.TrackCustomEvent("game_played_with_skin_" + skinModels[currentCharaterSkin].playerName);
        }

        // For slot 0 the custom scroll is opened. Other skins leave the custom controls as they
        // were.
        if (currentCharaterSkin == 0)// to open custom scroll        
            _shopMenu.ShowCustomCharacterButtons();

        // In the 2v2 cohort a second player is spawned from skinModels[1], whatever skin the first
        // player wears.
        if(DalmevanSauce.GetPlayerCohort() == "2v2")
        {
            GameObject myCharacter2 = skinModels[1].playerModel;
            if(currentCharacter2 != null)
            {
                Destroy(currentCharacter2.gameObject);
                print("unistio sam playera jer je postojao");
            }

            GameObject character2 = Instantiate(myCharacter2);
            character2.transform.parent = playerParent2.transform;

            // Moves the second player's parent to local z 10, taking x and y from its world
            // position.
            playerParent2.transform.localPosition = new Vector3(playerParent2.transform.position.x, playerParent2.transform.position.y, 10f);
            character2.transform.localPosition = new Vector3(-6.5f, -0.88f, -2.57f);
            character2.transform.localRotation = Quaternion.Euler(90,0,0);
            character2.transform.localScale = new Vector3(1,1,1);

            playerParent2.SetActive(true);
            character2.SetActive(true);

            currentCharacter2 = character2;
            playerGameObject2.SetActive(true);
            currentAnimator2 = currentCharacter2.GetComponent<Animator>();

            // Flags the second player's jump and follow scripts so they act as player two.
            playerGameObject2.GetComponent<PlayerJump>().isPlayer2 = true;
            playerGameObject2.GetComponent<FollowBallSmoothly>().isPlayer2 = true;
        }
    }

    /// <summary>
    /// The random scene spawns the saved skin; slot 0 stands for the saved custom character.
    /// </summary>
    public void SpawnRandomSceneCurrentCharacter()
    {
         currentCharaterSkin = PlayerPrefs.GetInt("currentCharaterSkin");
         currentCustomCharacterSkin = PlayerPrefs.GetInt("currentCustomCharacterSkin");
        // skinModels[currentCharaterSkin] is read first even for slot 0, so the saved index must
        // exist in skinModels before the custom swap.
        GameObject myCharacter= skinModels[currentCharaterSkin].playerModel;
        if (currentCharaterSkin == 0)
            myCharacter = customSkinModels[currentCustomCharacterSkin].playerModel;
        
        GameObject character = Instantiate(myCharacter);
        character.transform.parent = randomParent.transform;
        // Placed at 0.7 scale under randomParent. The rotation is left as the prefab's.
        character.transform.localPosition = new Vector3(-4.7f, -0.6f, -2.57f);
        character.transform.localScale = new Vector3(.7f, .7f, .7f);

        character.SetActive(true);
    }

    public void LoadNextScene()
    {
        // Loads build index 1 asynchronously.
        SceneManager.LoadSceneAsync(1);
    }

    /// <summary>
    /// Marks main skin ID as owned in memory and PlayerPrefs, lights the badge and stores it, then
    /// reloads lock state and refreshes the buttons. SetupModels calls this while checking goals,
    /// so each unlock reruns the full load from inside that loop.
    /// </summary>
    public void AchievementUnlockCheck(int ID)
    {
        print("#achievement unlocked " + ID);
        skinModels[ID].unlockType = ShopSkinsInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("unlockType"+ID,0);
        PlayerPrefs.SetInt("needToUnlock"+ID,0);
        skinModels[ID].needToUnlock = false;
        notificationIcon.SetActive(true);
        PlayerPrefs.SetInt("shopNotification",1);
        SetupModels();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("achievement_unlocked_for_skin_ID_" + skinModels[ID].playerName);
    }

    /// <summary>
    /// Sets currentDate to whole seconds since 1970 UTC. On the first call, where a stored 0 counts
    /// as never set, it stores that value as firstTime. It then sets diference to the seconds
    /// elapsed since firstTime.
    /// </summary>
    public void GetTime()
     {
         System.DateTime epoch = new System.DateTime(1970, 1,1, 0, 0, 0, System.DateTimeKind.Utc);
         currentDate = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
         oldDate = PlayerPrefs.GetInt ("firstTime");
         if (oldDate == 0) 
         { 
             PlayerPrefs.SetInt("firstTime",currentDate);
             oldDate = currentDate;
         }
         diference = currentDate-oldDate;         
     }

     /// <summary>
     /// Writes the progress label for main skin index i from its stored unlock type. It shows
     /// count/target for goals not yet met, elapsed days for time goals, 0/1 for one-step unlocks,
     /// and the default label otherwise.
     /// </summary>
     public void SetupProgress(int i)
    {
        string currentString="锁定";
        switch (PlayerPrefs.GetString("unlockType"+i))
        {
            case "UnlockRV":
                currentString = "0/1";
                break;
            case "Day1":
                currentString = "0/1";
                break;
            case "Day7":
                GetTime();
                // Each full 86400-second day adds one. For example, a diference of 200000 is at
                // least 172800 and below 259200, so the label reads 2/7. At 604800 or more no
                // branch matches and the default label stays.
                if (diference < 86400)// 1
                {
                    currentString = "0/7";
                }
                else if (diference < 172800)// 2
                {
                    currentString = "1/7";
                }
                else if (diference < 259200)// 3
                {
                    currentString = "2/7";
                }
                else if (diference < 345600)// 4
                {
                    currentString = "3/7";
                }
                else if (diference < 432000)// 5
                {
                    currentString = "4/7";
                }
                else if (diference < 518400)// 6
                {
                    currentString = "5/7";
                }
                else if (diference < 604800)
                {
                    currentString = "6/7";
                }
                
                break;
            case "Day14":
                GetTime();
                 // Same day buckets, running up to 1209600 seconds, which is fourteen days.
                 if (diference < 86400)// 1
                {
                    currentString = "0/14";
                }
                else if (diference < 172800)// 2
                {
                    currentString = "1/14";
                }
                else if (diference < 259200)// 3
                {
                    currentString = "2/14";
                }
                else if (diference < 345600)// 4
                {
                    currentString = "3/14";
                }
                else if (diference < 432000)// 5
                {
                    currentString = "4/14";
                }
                else if (diference < 518400)// 6
                {
                    currentString = "5/14";
                }
                else if (diference < 604800)// 7
                {
                    currentString = "6/14";
                }
                else if (diference < 691200)// 8
                {
                    currentString = "7/14";
                }
                else if (diference < 777600)// 9
                {
                    currentString = "8/14";
                }
                else if(diference < 864000)// 10
                {
                    currentString = "9/14";
                }
                else if(diference < 950400)// 11
                {
                    currentString = "10/14";
                }
                else if(diference < 1036800)// 12
                {
                    currentString = "11/14";
                }
                else if(diference < 1123200)// 13
                {
                    currentString = "12/14";
                }
                else if (diference < 1209600)
                {
                    currentString = "13/14";
                }
                break;
            case "Win10matches":
                // Shows wins/10 only while below the target; for example, 7 wins gives 7/10. At 10
                // or more the default label stays.
                if (GameManager._theGamemanagerInstance.totalWins < 10)
                {
                    currentString = GameManager._theGamemanagerInstance.totalWins.ToString() + "/10";
                }

                break;    
            case "Win20matches":
                if (GameManager._theGamemanagerInstance.totalWins < 20)
                {
                    currentString = GameManager._theGamemanagerInstance.totalWins.ToString() + "/20";
                }
                break;
            case "Win50matches":
                if (GameManager._theGamemanagerInstance.totalWins < 50)
                {
                    currentString = GameManager._theGamemanagerInstance.totalWins.ToString() + "/50";
                }

                break;
            case "Win100matches":
                  if (GameManager._theGamemanagerInstance.totalWins < 100)
                {
                    currentString = GameManager._theGamemanagerInstance.totalWins.ToString() + "/100";
                }
                break;   
            case "UseSuperSmash50times":
                 // Super-smash goals show the smash count against the target in the same way, for
                 // example 30/50.
                 if (GameManager._theGamemanagerInstance.smatches < 50)
                    {
                        currentString = GameManager._theGamemanagerInstance.smatches.ToString() + "/50";
                    }
                break;    
            case "UseSuperSmash100times":
                if (GameManager._theGamemanagerInstance.smatches < 100)
                    {
                        currentString = GameManager._theGamemanagerInstance.smatches.ToString() + "/100";
                    }
                break;    
            case "UseSuperSmash200times":
                if (GameManager._theGamemanagerInstance.smatches < 200)
                    {
                        currentString = GameManager._theGamemanagerInstance.smatches.ToString() + "/200";
                    }
                break;    
            case "DefeatSmash":
                // The Defeat cases set no text. They retest the win threshold and may unlock the
                // skin right here, leaving the default label.
                skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatSmash;
                if(GameManager._theGamemanagerInstance.totalWins >= 14)
                {
                    AchievementUnlockCheck(i);
                }
                break;
            case "DefeatThunder":
                skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatThunder;
                if(GameManager._theGamemanagerInstance.totalWins >= 58)
                {
                    AchievementUnlockCheck(i);
                }
                break;
                case "DefeatKleopatra":
                skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.DefeatKleopatra;
                if(GameManager._theGamemanagerInstance.totalWins >= 34)
                {
                    AchievementUnlockCheck(i);
                }
                break;
            case "DefeatAllOpponents":
                // Shown against 100 while total wins are below 99.
                if (GameManager._theGamemanagerInstance.totalWins < 99)
                {
                    currentString = GameManager._theGamemanagerInstance.totalWins.ToString() + "/100";
                }
                break;
            case "Jump500times":
                // Jump goals show the jump count against the target, for example 120/500.
                if (GameManager._theGamemanagerInstance.totalJumps < 500)
                {
                    currentString = GameManager._theGamemanagerInstance.totalJumps.ToString() + "/500";
                }
                break;
            case "Jump2000times":
                if (GameManager._theGamemanagerInstance.totalJumps < 2000)
                {
                    currentString = GameManager._theGamemanagerInstance.totalJumps.ToString() + "/2000";
                }
                break;
            default:
                currentString = "锁定";
                break;
        }
        progressionText.text = currentString;
    }

    void Update()
    {
        // Pressing B unlocks every ball, main skin and custom item through UnlockEverything.
        if(Input.GetKeyDown(KeyCode.B))
        {
            UnlockEverything();
        }
    }

    //ball
     public void SelectBall()
    {
        // Saves the ball. LoadBall then reads it back, refreshes the buttons and shows its model.
        PlayerPrefs.SetInt("currentBallID",currentBallID);       
        LoadBall();
    }

    /// <summary>
    /// Previews ball ID by making it both current and next. Only its normal model is shown, every
    /// fever model is hidden, and the pair is handed to ballForceScript. The shared name label
    /// shows the ball's name.
    /// </summary>
    public void NextBall(int ID)
    {
        currentBallID = ID;
        nextBallSKinID = ID;
        for (int i = 0; i < ballSkins.Count; i++)
        {
            if (i == currentBallID)
            {
                ballForceScript.normalBall = ballSkins[i].ballModel;
                ballForceScript.fireBall = ballSkins[i].ballFeverModel;
                ballSkins[i].ballModel.SetActive(true);              
                ballSkins[i].ballFeverModel.SetActive(false);
            }
            else
            {
                ballSkins[i].ballModel.SetActive(false);              
                ballSkins[i].ballFeverModel.SetActive(false);
            }
        }
        playerName.text = ballSkins[ID].ballName;
        SetupButtons();
    }

    /// <summary>
    /// Restores the saved ball. SetupButtons runs before the models are swapped and compares
    /// against nextBallSKinID, which this method leaves unchanged.
    /// </summary>
    public void LoadBall()
    {
        currentBallID = PlayerPrefs.GetInt("currentBallID");
         SetupButtons();
        for (int i = 0; i < ballSkins.Count; i++)
        {
            if (i == currentBallID)
            {
                ballForceScript.normalBall = ballSkins[i].ballModel;
                ballForceScript.fireBall = ballSkins[i].ballFeverModel;
                ballSkins[i].ballModel.SetActive(true);              
                ballSkins[i].ballFeverModel.SetActive(false);
            }
            else
            {
                ballSkins[i].ballModel.SetActive(false);              
                ballSkins[i].ballFeverModel.SetActive(false);
            }
        }
    }

    public void TrackWhichBallIsUsed()
    {
        // The event name ends with the current ball's name, so currentBallID must be a valid
        // index.
        DalmevanSauce.TrackCustomEvent("game_played_with_ball_" + ballSkins[currentBallID].ballName);
    }

    //custom Skins

     public void NextCustomSkin(int ID)
    {
        // Previews custom variant ID. It respawns the preview with that model, sets its buttons
        // and progress, marks it selected when it matches the saved variant, and reattaches the
        // saved hat and glasses to the new model.
        print("next custom skin " + ID);
        Destroy(currentCharacter);
        nextCustomCharacterSkin = ID;

        GameObject modelToSpawn= customSkinModels[ID].playerModel;
        GameObject currentModel = Instantiate(modelToSpawn);
        currentModel.transform.parent = skinParent.transform;
        currentModel.transform.localPosition = new Vector3(-6.34f, -0.88f, -2.57f);
        currentModel.transform.localRotation = Quaternion.Euler(90,0,0);
        currentModel.transform.localScale = new Vector3(1,1,1);

        currentModel.SetActive(true);
     
        // SetPlayerName treats ID as a main skin index. The name set near the end of this method
        // replaces whatever it writes.
        SetPlayerName(ID);

        currentCharacter = currentModel;
        currentAnimator = currentCharacter.GetComponent<Animator>();

        if (customSkinModels[ID].needToUnlock == true && customSkinModels[ID].unlockType != CustomSkinInfo.UnlockWay.UnlockRV)
        {
            unlockButtoncustomSkinModels.SetActive(true);
            watchRVBallcustomSkinModels.SetActive(false);
            selectcustomSkinModelsButton.SetActive(false);
            selectedcustomSkinModelsButton.SetActive(false);
            unlockRuleTextcustomSkinModels.text = customSkinModels[ID].unlockRuleText;

            // SetupProgress looks up the main skin keys for this index.
            SetupProgress(ID);

        }
        else if (customSkinModels[ID].needToUnlock == false)
        {
            selectcustomSkinModelsButton.SetActive(true);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(false);
            selectedcustomSkinModelsButton.SetActive(false);
            
        }
        else if (customSkinModels[ID].needToUnlock == true && customSkinModels[ID].unlockType == CustomSkinInfo.UnlockWay.UnlockRV)
        {
            selectcustomSkinModelsButton.SetActive(false);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(true);
            selectedcustomSkinModelsButton.SetActive(false);
        }

        // Compares the saved variant with the one being previewed.
        if (PlayerPrefs.GetInt("currentCustomCharacterSkin") == nextCustomCharacterSkin)
        {
            print("currentCustomCharacterSkin je " + currentCustomCharacterSkin + " nextCustomCharacterSkin " + nextCustomCharacterSkin + " a sacuvan current je " + PlayerPrefs.GetInt("currentCustomCharacterSkin"));
            selectedcustomSkinModelsButton.SetActive(true);
            selectcustomSkinModelsButton.SetActive(false);
            unlockButtoncustomSkinModels.SetActive(false);
            watchRVBallcustomSkinModels.SetActive(false);
        }
        else
        {
            print("else currentCustomCharacterSkin je " + currentCustomCharacterSkin + " nextCustomCharacterSkin " + nextCustomCharacterSkin + " a sacuvan current je " + PlayerPrefs.GetInt("currentCustomCharacterSkin"));
        }
        playerName.text = customSkinModels[ID].playerName;
        // Must follow the currentCharacter swap, because both methods read PlayerStuff from it.
        EnableHat();
        EnableGlasses();
    }


    //custom hats

    public void NextHat(int ID)
    {
        // Clears every hat under the preview's hatsParent before spawning the chosen one, so only
        // one hat is worn.
        foreach (Transform child in currentCharacter.GetComponent<PlayerStuff>().hatsParent)
        {
            Destroy(child.gameObject);
        }

        GameObject hatToSpawn= customHatsModels[ID].hatModel;
        GameObject hatModel = Instantiate(hatToSpawn);
        hatModel.transform.parent = currentCharacter.GetComponent<PlayerStuff>().hatsParent.transform;
        // The prefab's own position is reused as the local offset under hatsParent. Rotation and
        // scale are fixed.
        hatModel.transform.localPosition = new Vector3(customHatsModels[ID].hatModel.transform.position.x, customHatsModels[ID].hatModel.transform.position.y, customHatsModels[ID].hatModel.transform.position.z);
        hatModel.transform.localRotation = Quaternion.Euler(-90,0,-90);
        hatModel.transform.localScale = new Vector3(1,1,1);

        hatModel.SetActive(true);

        nextCustomHat = ID;

        // Here any locked hat that is not a video unlock is offered as a paid unlock, with its
        // rule text and price.
        if (customHatsModels[ID].needToUnlock == true && customHatsModels[ID].unlockType != CustomHatsInfo.UnlockWay.UnlockRV)
        {
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(false);
            selectcustomHatsModelsButton.SetActive(false);
            selectedcustomHatsModelsButton.SetActive(false);
            unlockRuleTextcustomHatsModels.text = "";
            unlockButtonHatModelsPaid.SetActive(true);

            unlockDollarsHatsDescription.text = customHatsModels[nextCustomHat].unlockRuleText + " " + customHatsModels[nextCustomHat].skinCurrencyUnlock.ToString("C0"); 

        }
        else if (customHatsModels[ID].needToUnlock == false)
        {
            selectcustomHatsModelsButton.SetActive(true);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(false);
            selectedcustomHatsModelsButton.SetActive(false);
            unlockButtonHatModelsPaid.SetActive(false);
        }
        else if (customHatsModels[ID].needToUnlock == true && customHatsModels[ID].unlockType == CustomHatsInfo.UnlockWay.UnlockRV)
        {
            selectcustomHatsModelsButton.SetActive(false);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(true);
            selectedcustomHatsModelsButton.SetActive(false);
            unlockButtonHatModelsPaid.SetActive(false);
        }

        // A hat that matches the saved one shows only the selected badge.
        if (PlayerPrefs.GetInt("currentCustomHat") == ID)
        {
            selectedcustomHatsModelsButton.SetActive(true);
            selectcustomHatsModelsButton.SetActive(false);
            unlockButtoncustomHatsModels.SetActive(false);
            watchRVcustomHatsModelsButton.SetActive(false);
            unlockButtonHatModelsPaid.SetActive(false);
        }

        // The shared name label shows the hat's name.
        playerName.text = customHatsModels[ID].hatName;
    }

    //glasses

    public void NextGlasses(int ID)
    {
        // Clears every pair under glassesParent so only the newly chosen pair is worn.
        Transform glassesParent = currentCharacter.GetComponent<PlayerStuff>().glassesParent;
        foreach (Transform child in glassesParent)
        {
            Destroy(child.gameObject);
        }

        GameObject glassesToSpawn= customGlassesModels[ID].glassesModel;
        GameObject glassesModel = Instantiate(glassesToSpawn);
        glassesModel.transform.parent = currentCharacter.GetComponent<PlayerStuff>().glassesParent.transform;
        glassesModel.transform.localPosition = new Vector3(customGlassesModels[ID].glassesModel.transform.position.x, customGlassesModels[ID].glassesModel.transform.position.y, customGlassesModels[ID].glassesModel.transform.position.z);
        glassesModel.transform.localRotation = Quaternion.Euler(-90,0,-90);
        glassesModel.transform.localScale = new Vector3(1,1,1);

        glassesModel.SetActive(true);
        print("next Glasses " + ID);

        nextCustomGlasses = ID;

        // As with hats, any locked pair that is not a video unlock is offered as a paid unlock.
        if (customGlassesModels[ID].needToUnlock == true && customGlassesModels[ID].unlockType != CustomGlassesInfo.UnlockWay.UnlockRV)
        {
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(false);
            selectcustomGlassesModelsButton.SetActive(false);
            selectedcustomGlassesModelsButton.SetActive(false);
            unlockRuleTextcustomGlassesModels.text = "";
            unlockButtonGlassesModelsPaid.SetActive(true);
            unlockDollarsGlassesDescription.text = customGlassesModels[nextCustomGlasses].unlockRuleText + " " + customGlassesModels[nextCustomGlasses].skinCurrencyUnlock.ToString("C0"); 

        }
        else if (customGlassesModels[ID].needToUnlock == false)
        {
            selectcustomGlassesModelsButton.SetActive(true);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(false);
            selectedcustomGlassesModelsButton.SetActive(false);
            unlockButtonGlassesModelsPaid.SetActive(false);
        }
        else if (customGlassesModels[ID].needToUnlock == true && customGlassesModels[ID].unlockType == CustomGlassesInfo.UnlockWay.UnlockRV)
        {
            selectcustomGlassesModelsButton.SetActive(false);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(true);
            selectedcustomGlassesModelsButton.SetActive(false);
            unlockButtonGlassesModelsPaid.SetActive(false);
        }

        if (PlayerPrefs.GetInt("currentCustomGlasses") == ID)
        {
            selectedcustomGlassesModelsButton.SetActive(true);
            selectcustomGlassesModelsButton.SetActive(false);
            unlockButtoncustomGlassesModels.SetActive(false);
            watchRVcustomGlassesModelsButton.SetActive(false);
            unlockButtonGlassesModelsPaid.SetActive(false);
        }

        // Index 0 wears nothing. This second pass runs after the new instance was parented, so it
        // destroys that instance too.
        if (ID == 0)
        {
            foreach (Transform child in glassesParent)
            {
                Destroy(child.gameObject);
            }
        }
        playerName.text = customGlassesModels[ID].glassesName;
    }

    /// <summary>
    /// Unlocks every main skin through AchievementUnlockCheck and every ball through the video
    /// unlock path. Each pass reloads state and redraws the buttons once per entry.
    /// </summary>
    public void DebugUnlock()
    {
        for (int i = 0; i < skinModels.Count; i++)
        {
            nextCharacterSkin = i;
            currentCharaterSkin = i;
            AchievementUnlockCheck(i);
        }

        //ball
         for (int i = 0; i < ballSkins.Count; i++)
        {
            nextBallSKinID = i;
          
            WatchEdAdToUnlockBall();
        }
    }

    public void EnableHat()
    {
        // Rebuilds the hat on the current preview from the saved hat index, not from
        // nextCustomHat.
        int currentHat = PlayerPrefs.GetInt("currentCustomHat");
        foreach (Transform child in currentCharacter.GetComponent<PlayerStuff>().hatsParent)
        {
            Destroy(child.gameObject);
        }

        GameObject hatToSpawn= customHatsModels[currentHat].hatModel;
        GameObject hatModel = Instantiate(hatToSpawn);
        hatModel.transform.parent = currentCharacter.GetComponent<PlayerStuff>().hatsParent.transform;
        hatModel.transform.localPosition = new Vector3(customHatsModels[currentHat].hatModel.transform.position.x, customHatsModels[currentHat].hatModel.transform.position.y, customHatsModels[currentHat].hatModel.transform.position.z);
        hatModel.transform.localRotation = Quaternion.Euler(-90,0,-90);
        hatModel.transform.localScale = new Vector3(1,1,1);

        hatModel.SetActive(true);
    }

    public void EnableGlasses()
    {
        // Rebuilds the glasses from the saved index. Saved index 0 ends with no glasses attached,
        // as in NextGlasses.
        int currentGasses = PlayerPrefs.GetInt("currentCustomGlasses");
        Transform glassesParent = currentCharacter.GetComponent<PlayerStuff>().glassesParent;
        foreach (Transform child in glassesParent)
        {
           
            Destroy(child.gameObject);
        }

        GameObject glassessToSpawn= customGlassesModels[currentGasses].glassesModel;
        GameObject glassesModel = Instantiate(glassessToSpawn);
        glassesModel.transform.parent = currentCharacter.GetComponent<PlayerStuff>().glassesParent.transform;
        glassesModel.transform.localPosition = new Vector3(customGlassesModels[currentGasses].glassesModel.transform.position.x, customGlassesModels[currentGasses].glassesModel.transform.position.y, customGlassesModels[currentGasses].glassesModel.transform.position.z);
        glassesModel.transform.localRotation = Quaternion.Euler(-90,0,-90);
        glassesModel.transform.localScale = new Vector3(1,1,1);

        glassesModel.SetActive(true);

        if (currentGasses == 0)
        {
            foreach (Transform child in glassesParent)
            {
                Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Buys the previewed skin if funds cover its price. For example, 1200 dollars against a price
    /// of 1000 leaves 200, which is saved under currencyDollars before the unlock. Otherwise the
    /// no-money panel shows for two seconds.
    /// </summary>
    public void UnlockCharacter()
    {
        print("current skin buy " + skinModels[nextCharacterSkin].skinCurrencyUnlock + " a imam para " + GameManager._theGamemanagerInstance.currencyDollars);
        if(GameManager._theGamemanagerInstance.currencyDollars >= skinModels[nextCharacterSkin].skinCurrencyUnlock)       
        {
            print("ima para!!");
            GameManager._theGamemanagerInstance.currencyDollars -= skinModels[nextCharacterSkin].skinCurrencyUnlock;
            PlayerPrefs.SetInt ("currencyDollars", GameManager._theGamemanagerInstance.currencyDollars);
            UnlockedSkinWithCash();
        }
        else
        {
            print("nema para!!");
            noMoneyPanel.SetActive(true);
            StartCoroutine("HideNoMOney");
        }
    }


    /// <summary>
    /// Runs the same unlock steps as WatchEdAdToUnlock, then a purchase event and a refresh of the
    /// currency display through GameManager.
    /// </summary>
    public void UnlockedSkinWithCash()
    {
        print("odgledao reklamu i unlockovo sam ga " + nextCharacterSkin);        
        skinModels[nextCharacterSkin].unlockType = ShopSkinsInfo.UnlockWay.Owned;
        PlayerPrefs.SetInt("unlockType"+nextCharacterSkin,0);
        PlayerPrefs.SetInt("needToUnlock"+nextCharacterSkin,0);
        skinModels[nextCharacterSkin].needToUnlock = false;
        currentCharaterSkin = nextCharacterSkin;
        SetupCharacter();
        SetupModels();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("Skin_Unlock_Paid_Cash_For_Skin_" + skinModels[nextCharacterSkin].playerName);
        GameManager._theGamemanagerInstance.SetCurrentDollarAmoun();
    }

     /// <summary>
     /// Buys the previewed ball with the same funds check, deduction and no-money panel as
     /// UnlockCharacter.
     /// </summary>
     public void UnlockBallWithDollar()
    {
         print("current skin buy " + ballSkins[nextBallSKinID].skinCurrencyUnlock + " a imam para " + GameManager._theGamemanagerInstance.currencyDollars);
        if(GameManager._theGamemanagerInstance.currencyDollars >= ballSkins[nextBallSKinID].skinCurrencyUnlock)       
        {
            print("ima para!!");
            GameManager._theGamemanagerInstance.currencyDollars -= ballSkins[nextBallSKinID].skinCurrencyUnlock;
            PlayerPrefs.SetInt ("currencyDollars", GameManager._theGamemanagerInstance.currencyDollars);
            UnlockBallWithDollarFinal();
        }
        else
        {
            print("nema para!!");
            noMoneyPanel.SetActive(true);
            StartCoroutine("HideNoMOney");
        }
    }

    /// <summary>
    /// Marks the bought ball owned in PlayerPrefs and memory, makes it current and saved, then
    /// refreshes the currency display.
    /// </summary>
    public void UnlockBallWithDollarFinal()
    {
        print("kupio sam loptu ID " + nextBallSKinID);        
        PlayerPrefs.SetInt("ballSkinsunlockType"+nextBallSKinID,0);
        PlayerPrefs.SetInt("ballSkinsneedToUnlock"+nextBallSKinID,0);
        ballSkins[nextBallSKinID].unlockType = BallInfo.UnlockWay.Owned;
        ballSkins[nextBallSKinID].needToUnlock = false;
        currentBallID = nextBallSKinID;
        SelectBall();
        SetupButtons();
        DalmevanSauce.TrackCustomEvent("Ball_Unlock_Paid_Cash_For_Ball_" + ballSkins[nextBallSKinID].ballName);
        GameManager._theGamemanagerInstance.SetCurrentDollarAmoun();
    }

    /// <summary>
    /// Buys the previewed glasses. On success it deducts and saves funds, marks them owned, reloads
    /// state, saves them as worn and refreshes the currency display.
    /// </summary>
    public void UnlockGlasseslWithDollar()
    {
         print("current skin buy " + customGlassesModels[nextCustomGlasses].skinCurrencyUnlock + " a imam para " + GameManager._theGamemanagerInstance.currencyDollars);
        if(GameManager._theGamemanagerInstance.currencyDollars >= customGlassesModels[nextCustomGlasses].skinCurrencyUnlock)       
        {
            print("ima para!!");
            GameManager._theGamemanagerInstance.currencyDollars -= customGlassesModels[nextCustomGlasses].skinCurrencyUnlock;
            PlayerPrefs.SetInt ("currencyDollars", GameManager._theGamemanagerInstance.currencyDollars);
            print("odgledao reklamu i unlockovo sam glasses " + nextCustomGlasses);        
            customGlassesModels[nextCustomGlasses].unlockType = CustomGlassesInfo.UnlockWay.Owned;
            PlayerPrefs.SetInt("customGlassesModelsunlockType"+nextCustomGlasses,0);
            PlayerPrefs.SetInt("customGlassesModelsneedToUnlock"+nextCustomGlasses,0);
            customGlassesModels[nextCustomGlasses].needToUnlock = false;
            currentCustomGlasses = nextCustomGlasses;
            SetupModels();
            SelectGlasses();
            DalmevanSauce.TrackCustomEvent("Glasses_Unlock_Paid_Cash_For_hat_" + customGlassesModels[nextCustomGlasses].glassesName);
            GameManager._theGamemanagerInstance.SetCurrentDollarAmoun();
        }
        else
        {
            print("nema para!!");
            noMoneyPanel.SetActive(true);
            StartCoroutine("HideNoMOney");
        }
    }

    /// <summary>
    /// Buys the previewed hat with the same steps as the glasses purchase.
    /// </summary>
    public void UnlockHatWithDollar()
    {
         print("current skin buy " + customHatsModels[nextCustomHat].skinCurrencyUnlock + " a imam para " + GameManager._theGamemanagerInstance.currencyDollars);
        if(GameManager._theGamemanagerInstance.currencyDollars >= customHatsModels[nextCustomHat].skinCurrencyUnlock)       
        {
            print("ima para!!");
            GameManager._theGamemanagerInstance.currencyDollars -= customHatsModels[nextCustomHat].skinCurrencyUnlock;
            PlayerPrefs.SetInt ("currencyDollars", GameManager._theGamemanagerInstance.currencyDollars);
            print("kupio sam HAT " + nextCustomHat);        
            customHatsModels[nextCustomHat].unlockType = CustomHatsInfo.UnlockWay.Owned;
            PlayerPrefs.SetInt("customHatsModelsunlockType"+nextCustomHat,0);
            PlayerPrefs.SetInt("customHatsModelsneedToUnlock"+nextCustomHat,0);
            customHatsModels[nextCustomHat].needToUnlock = false;
            currentCustomHat = nextCustomHat;
            SetupModels();
            SelectHat();
            DalmevanSauce.TrackCustomEvent("Hat_Unlock_Paid_Cash_For_hat_" + customHatsModels[nextCustomHat].hatName);
            GameManager._theGamemanagerInstance.SetCurrentDollarAmoun();
        }
        else
        {
            print("nema para!!");
            noMoneyPanel.SetActive(true);
            StartCoroutine("HideNoMOney");
        }
    }

    /// <summary>
    /// Hides the no-money panel after two seconds of scaled time. Each failed purchase starts
    /// another timer of its own.
    /// </summary>
    IEnumerator HideNoMOney()
    {
        yield return new WaitForSeconds(2);
        noMoneyPanel.SetActive(false);
    }

    /// <summary>
    /// Reads currentCustomCharacterSkin when the delay ends, not when the coroutine starts.
    /// </summary>
    IEnumerator trackCustomSkin()
    {
        yield return new WaitForSeconds(2);
        DalmevanSauce.TrackCustomEvent("game_played_with_custom_skin_" + customSkinModels[currentCustomCharacterSkin].playerName);
    }

    /// <summary>
    /// Tracks the current ball after a two-second delay.
    /// </summary>
    IEnumerator trackBall()
    {
        yield return new WaitForSeconds(2);
        TrackWhichBallIsUsed();
    }

    /// <summary>
    /// Marks every custom variant, pair of glasses and hat as owned in memory and PlayerPrefs, then
    /// lights the badge. Buttons are not refreshed here.
    /// </summary>
    public void UnlockAllCustomSkins()
    {
        for (int i = 0; i < customSkinModels.Count; i++)
        {      
            customSkinModels[i].unlockType = CustomSkinInfo.UnlockWay.Owned;
            customSkinModels[i].needToUnlock = false;         
            PlayerPrefs.SetInt("customSkinModelsneedToUnlock"+i,0);
            PlayerPrefs.SetString("customSkinModelsunlockType"+i, customSkinModels[i].unlockType.ToString());
        }

        for (int i = 0; i < customGlassesModels.Count; i++)
        {      
            customGlassesModels[i].unlockType = CustomGlassesInfo.UnlockWay.Owned;
            customGlassesModels[i].needToUnlock = false;         
            PlayerPrefs.SetInt("customGlassesModelsneedToUnlock"+i,0);
            PlayerPrefs.SetString("customGlassesModelsunlockType"+i, customGlassesModels[i].unlockType.ToString());
        }

        for (int i = 0; i < customHatsModels.Count; i++)
        {      
            customHatsModels[i].unlockType = CustomHatsInfo.UnlockWay.Owned;
            customHatsModels[i].needToUnlock = false;         
            PlayerPrefs.SetInt("customHatsModelsneedToUnlock"+i,0);
            PlayerPrefs.SetString("customHatsModelsunlockType"+i, customHatsModels[i].unlockType.ToString());
        }

        notificationIcon.SetActive(true);
        PlayerPrefs.SetInt("shopNotification",1);
    }

    /// <summary>
    /// Marks every main skin as owned in memory and PlayerPrefs and lights the badge.
    /// </summary>
    public void UnlockAllSkins()
    {
        for (int i = 0; i < skinModels.Count; i++)
        {      
            skinModels[i].unlockType = ShopSkinsInfo.UnlockWay.Owned;
            skinModels[i].needToUnlock = false;         
            PlayerPrefs.SetInt("needToUnlock"+i,0);
            PlayerPrefs.SetString("unlockType"+i,skinModels[i].unlockType.ToString());
            
        }
        notificationIcon.SetActive(true);
        PlayerPrefs.SetInt("shopNotification",1);
    }

    /// <summary>
    /// Marks every ball as owned in memory and PlayerPrefs and lights the badge.
    /// </summary>
    public void UnlockAllBalls()
    {
         for (int i = 0; i < ballSkins.Count; i++)
        {      
            ballSkins[i].unlockType = BallInfo.UnlockWay.Owned;
            ballSkins[i].needToUnlock = false;         
            PlayerPrefs.SetInt("ballSkinsneedToUnlock"+i,0);
            PlayerPrefs.SetString("ballSkinsunlockType"+i,ballSkins[i].unlockType.ToString());
            
        }
        notificationIcon.SetActive(true);
        PlayerPrefs.SetInt("shopNotification",1);
    }

    /// <summary>
    /// Runs the three bulk unlocks in turn. None of them refreshes the buttons.
    /// </summary>
    public void UnlockEverything()
    {
        UnlockAllBalls();
        UnlockAllSkins();
        UnlockAllCustomSkins();
    }
}
