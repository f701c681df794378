/*
 * Keeps the game's saved play statistics and achievement counters, and forwards in-app purchase
 * requests to an Android Java object. A single instance survives scene loads; Awake enforces this,
 * and other scripts reach it through Instance or getInstance. On Start it either treats the run as
 * a first launch, wiping saved progress through resetStatistic and resetAchivements and storing a
 * start count, or copies every counter back from PlayerPrefs. Gameplay code changes the public
 * fields and calls saveStatistic to write them back. mmHandle maps an ItemId to its pay code and
 * calls the Java method named after the chosen mmFunc.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so it must sit on a GameObject in a scene; the public fields are serialized, so
/// Inspector values replace the initializers of 1 until Start reads stored values over them.
/// </summary>
public class StatisticManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the Awake of the first instance; it is null until that Awake runs, so another
    /// script reading it in its own Awake may get null, depending on script execution order.
    /// </summary>
    public static StatisticManager Instance;

    //启动次数
    public int StartsUseCount = 1;
    //理想启动次数
    public int IdealStartsCount = 1;
    //解锁理想启动次数
    public int AchivementsIdealStartsCount = 1;

    /// <summary>
    /// Stored as a float under the key "BestTime"; Start reads it back only on later launches, and
    /// resetStatistic zeroes the stored value but not this field.
    /// </summary>
    public float BestTime;

    //火箭人攻击次数
    public int MeteorUseCount = 1;
    //解锁火箭人攻击次数
    public int AchivementsMeteorUseCount = 1;

    //弹射攻击次数
    public int StormUseCount = 1;
    //解锁弹射攻击次数
    public int AchivementsStormUseCount = 1;

    //飞行装置次数
    public int JetPackUseCount = 1;
    //解锁飞行装置次数
    public int AchivementsJetPackUseCount = 1;

    //杀死轰炸机
    public int BomberDestroyCount = 1;
    //解锁杀死轰炸机
    public int AchivementsBomberDestroyCount = 1;

    //杀死武士
    public int SamuraiDestroyCount = 1;
    //解锁杀死武士
    public int AchivementsSamuraiDestroyCount = 1;

    //杀死肥子
    public int FatDestroyCount = 1;
    //解锁杀死肥子
    public int AchivementsFatDestroyCount = 1;

    //杀死灯笼
    public int LanternDestroyCount = 1;
    //解锁杀死灯笼
    public int AchivementsLanternDestroyCount = 1;

    //杀死直升机
    public int HelicopterDestroyCount = 1;
    //解锁杀死直升机
    public int AchivementsHelicopterDestroyCount = 1;

    //杀死武跳者
    public int JumperDestroyCount = 1;
    //解锁杀死武跳者
    public int AchivementsJumperDestroyCount = 1;

    //杀死暴雷人
    public int RocketDestroyCount = 1;
    //解锁杀死暴雷人
    public int AchivementsRocketDestroyCount = 1;

    //杀死辣椒人
    public int ChilliDestroyCount = 1;
    //解锁杀死辣椒人
    public int AchivementsChilliDestroyCount = 1;

    //杀死伞人
    public int UmbrellaDestroyCount = 1;
    //解锁杀死伞人
    public int AchivementsUmbrellaDestroyCount = 1;

    //破坏门
    public int DoorDestroyCount = 1;
    //解锁破坏门
    public int AchivementsDoorDestroyCount = 1;

    //最快速度
    public int MaxSpeedCount = 1;
    //解锁最快速度
    public int AchivementsMaxSpeedCount = 1;

    //穿过终点
    public int GameCompletedCount = 1;
    //解锁穿过终点
    public int AchivementsGameCompletedCount = 1;

    //最高评分
    public int MaxGradeCount = 1;
    //解锁最高评分
    public int AchivementsMaxGradeCount = 1;

    public int PlayHavenShowIndex = 1;

    //支付道具编号
    public enum ItemId
    {
        /// <summary>
        /// Each member is a key in s_payCodes, and mmHandle indexes that dictionary directly, so a
        /// member added here without an entry there makes the lookup throw KeyNotFoundException
        /// before the null check is reached.
        /// </summary>
        item1,
        item2,
        item3,
        item4,
        item5,
        item6,
        item7,
        item8,
        item9,
        item10,
        item11,
        item12,
        item13,
        item14,
        item15,
    }

    //道具对应的支付代码
    public static Dictionary<ItemId, string> s_payCodes = new Dictionary<ItemId, string>
	{
        { ItemId.item1,"PAY_CODE_ITEM1"},
        { ItemId.item2,"PAY_CODE_ITEM2"},
        { ItemId.item3,"PAY_CODE_ITEM3"},
        { ItemId.item4,"PAY_CODE_ITEM4"},
        { ItemId.item5,"PAY_CODE_ITEM5"},
        { ItemId.item6,"PAY_CODE_ITEM6"},
        { ItemId.item7,"PAY_CODE_ITEM7"},
        { ItemId.item8,"PAY_CODE_ITEM8"},
        { ItemId.item9,"PAY_CODE_ITEM9"},
        { ItemId.item10,"PAY_CODE_ITEM10"},
        { ItemId.item11,"PAY_CODE_ITEM11"},
        { ItemId.item12,"PAY_CODE_ITEM12"},
        { ItemId.item13,"PAY_CODE_ITEM13"},
        { ItemId.item14,"PAY_CODE_ITEM14"},
        { ItemId.item15,"PAY_CODE_ITEM15"},
	};

    /// <summary>
    /// 这个代码是游戏接入基地用的ID，必须保证正确，这个 ID 不能超过20个字符
    /// </summary>
    public static string mmAppId = "YOUR_MM_APP_ID";

	/// <summary>
	/// Keeps one instance: a later copy, for example from reloading the scene that holds this
	/// object, destroys its own whole GameObject, with any other components on it, while the first
	/// one stays registered.
	/// </summary>
	private void  Awake()
	{
		print ("load statistic manager ");
		//只允许实例化一个游戏管理器
		if (Instance != null && Instance != this)
		{
			//摧毁已存在的游戏管理器
			Destroy (gameObject);
		}
		else
		{
			// Only the first instance gets here; DontDestroyOnLoad keeps its GameObject across
			// scene loads, which Unity applies only to root GameObjects.
			Instance = this;
			//开启游戏管理器跨场景
			DontDestroyOnLoad (gameObject);
		}
	}

    /// <summary>
    /// The Java object that receives every purchase call; nothing in this class assigns it, so it
    /// must be set before mmHandle runs, or s_jo.Call throws NullReferenceException.
    /// </summary>
    public static AndroidJavaObject s_jo = null;

    /// <summary>
    /// Returns the same reference as Instance, so it is null before the first Awake.
    /// </summary>
    public static StatisticManager getInstance()
	{
		return Instance;
	}

    /// <summary>
    /// mmHandle passes ToString() of the chosen member as the Java method name, so renaming a
    /// member changes which Java method is called.
    /// </summary>
    public enum mmFunc
    {
        /// <summary>
        /// 内容不包年或包月的按条内容传值调用的接口方法名称
        /// </summary>
        order_n,
        /// <summary>
        /// 内容包月的按条内容传值调用的接口方法名称
        /// </summary>
        order_time,
        /// <summary>
        /// 查询是否已订购
        /// </summary>
        query,
        /// <summary>
        /// 退订接口
        /// </summary>
        unsubscribe,
    }

    /// <summary>
    /// 这个方法是welcome和游戏中购买按钮中调用，c#端的方法结构和java端匹配，不允许修改。
    /// m_mmF 当前执行的解脱方法名称，m_payCode 当前道具Id， m_count 当前道具的数量， gameObject 调用该方法的对象。 m_isNextCycle指示是否支持周期包月
    /// </summary>
    /// <param name="m_mmF"></param>
    /// <param name="m_payCode"></param>
    /// <param name="gameObject"></param>
    /// <param name="m_count"></param>
    /// <param name="m_isNextCycle"></param>
	public void mmHandle(mmFunc m_mmF, ItemId m_payCode, GameObject gameObject, int m_count = 1, bool m_isNextCycle = false)
    {
        print("m_payCode = " + m_payCode);
        GameObject tempGameObject = null;
        //获取对应的payCode
        string tempPayCode = s_payCodes[m_payCode];
        // Catches an entry mapped to null or an empty code; a missing key never gets this far,
        // because the dictionary indexer throws first.
        if (tempPayCode == null || tempPayCode == string.Empty)
        {
            Debug.LogError("get item id error!!!!");
            return;
        }

        // tempGameObject is always null at this point, so it always takes the caller's object; a
        // null argument makes tempGameObject.name throw before any Java call.
        if (tempGameObject == null) tempGameObject = gameObject;

        // Example: mmFunc.order_n gives the string "order_n", which becomes the method name passed
        // to s_jo.Call below.
        string tempMmFuncName = m_mmF.ToString();
        Debug.Log("mm function name : " + tempMmFuncName);
        Debug.Log("item id : " + tempPayCode);
        Debug.Log("callBack object name : " + tempGameObject.name);
        Debug.Log("buy count : " + m_count);

        // Each case sends a different argument list; AndroidJavaObject.Call finds the Java method
        // by name and argument types, so the Java side needs a method matching each list exactly,
        // boxed int and bool included.
        switch (m_mmF)
        {
            case mmFunc.order_n:
                // Sends the pay code, the callback object's name and the count, e.g.
                // ("PAY_CODE_ITEM1", name, 1) for item1 with the default count.
                s_jo.Call(tempMmFuncName, new object[] { tempPayCode, tempGameObject.name, m_count });
                break;
            case mmFunc.order_time:
                // Same first three arguments as order_n, plus m_isNextCycle and an empty string as
                // the fourth and fifth.
                s_jo.Call(tempMmFuncName, new object[] { tempPayCode, tempGameObject.name, m_count, m_isNextCycle, string.Empty });
                break;
            case mmFunc.query:
                // Sends no count, only the pay code, the object name and an empty string.
                s_jo.Call(tempMmFuncName, new object[] { tempPayCode, tempGameObject.name, string.Empty });
                break;
            case mmFunc.unsubscribe:
                // The shortest list: only the pay code and the object name.
                s_jo.Call(tempMmFuncName, new object[] { tempPayCode, tempGameObject.name });
                break;
            default:
                // Reached only for a value outside the four named members, such as an int cast to
                // mmFunc; nothing is sent to Java then.
                Debug.LogError("please select a mm function");
                break;
        }
    }

    

    /// <summary>
    /// Runs after every Awake in the scene, so Instance is already settled; on first launch
    /// PlayerAnimationManager.Instance must also exist by now, since that branch calls it.
    /// </summary>
    void Start()
    {
        print("reset all statistic");
        print("start statistic manager");
        print("start statistic manager with StartsUseCount" + this.StartsUseCount);
        // PlayerPrefs.GetInt returns 0 for a missing key, and this branch always stores a
        // StartsUseCount of at least 1, so a zero here means first launch or cleared storage.
        if (PlayerPrefs.GetInt("StartsUseCount") == 0)
        {//判断是否运行第一次，如果是第一次就开始从存储中取记录，没有就是0
        
            // resetStatistic writes defaults to PlayerPrefs but leaves the fields of this object
            // unchanged; resetAchivements then zeroes the Achivements fields in memory only.
            resetStatistic();
            resetAchivements();

            // The scene sets the field to 0, so the first launch stores 1; that nonzero value is
            // what sends every later launch to the else branch.
            StartsUseCount++;
            PlayerPrefs.SetInt("StartsUseCount", StartsUseCount);

            // The hero key and the skin refresh happen only on first launch; later launches keep
            // whatever hero value is stored.
            PlayerPrefs.SetString("hero", "Ninja");
            PlayerAnimationManager.Instance.ChangePLayerSkinAnimation();
        }
        else
        {
            // Each GetInt or GetFloat here returns 0 for a key that was never stored, so such a
            // field becomes 0, not its initializer of 1.
            BestTime = PlayerPrefs.GetFloat("BestTime");
            // Nothing in this class raises the count on later launches, so it stays at the value
            // stored on first launch unless the field is changed and saveStatistic is called.
            StartsUseCount = PlayerPrefs.GetInt("StartsUseCount");
            IdealStartsCount = PlayerPrefs.GetInt("IdealStartsCount");
            MeteorUseCount = PlayerPrefs.GetInt("MeteorUseCount");
            StormUseCount = PlayerPrefs.GetInt("StormUseCount");
            JetPackUseCount = PlayerPrefs.GetInt("JetPackUseCount");
            BomberDestroyCount = PlayerPrefs.GetInt("BomberDestroyCount");
            SamuraiDestroyCount = PlayerPrefs.GetInt("SamuraiDestroyCount");
            FatDestroyCount = PlayerPrefs.GetInt("FatDestroyCount");
            LanternDestroyCount = PlayerPrefs.GetInt("LanternDestroyCount");
            HelicopterDestroyCount = PlayerPrefs.GetInt("HelicopterDestroyCount");
            JumperDestroyCount = PlayerPrefs.GetInt("JumperDestroyCount");
            RocketDestroyCount = PlayerPrefs.GetInt("RocketDestroyCount");
            ChilliDestroyCount = PlayerPrefs.GetInt("ChilliDestroyCount");
            UmbrellaDestroyCount = PlayerPrefs.GetInt("UmbrellaDestroyCount");
            DoorDestroyCount = PlayerPrefs.GetInt("DoorDestroyCount");
            MaxSpeedCount = PlayerPrefs.GetInt("MaxSpeedCount");
            GameCompletedCount = PlayerPrefs.GetInt("GameCompletedCount");
            MaxGradeCount = PlayerPrefs.GetInt("MaxGradeCount");

            // No method in this class stores the Achivements keys, since saveStatistic and
            // resetAchivements leave them untouched, so each read returns 0 unless that exact key
            // has been set with PlayerPrefs.SetInt.
            AchivementsIdealStartsCount = PlayerPrefs.GetInt("AchivementsIdealStartsCount");
            AchivementsMeteorUseCount = PlayerPrefs.GetInt("AchivementsMeteorUseCount");
            AchivementsStormUseCount = PlayerPrefs.GetInt("AchivementsStormUseCount");
            AchivementsJetPackUseCount = PlayerPrefs.GetInt("AchivementsJetPackUseCount");
            AchivementsBomberDestroyCount = PlayerPrefs.GetInt("AchivementsBomberDestroyCount");
            AchivementsSamuraiDestroyCount = PlayerPrefs.GetInt("AchivementsSamuraiDestroyCount");
            AchivementsFatDestroyCount = PlayerPrefs.GetInt("AchivementsFatDestroyCount");
            AchivementsLanternDestroyCount = PlayerPrefs.GetInt("AchivementsLanternDestroyCount");
            AchivementsHelicopterDestroyCount = PlayerPrefs.GetInt("AchivementsHelicopterDestroyCount");
            AchivementsJumperDestroyCount = PlayerPrefs.GetInt("AchivementsJumperDestroyCount");
            AchivementsRocketDestroyCount = PlayerPrefs.GetInt("AchivementsRocketDestroyCount");
            AchivementsChilliDestroyCount = PlayerPrefs.GetInt("AchivementsChilliDestroyCount");
            AchivementsUmbrellaDestroyCount = PlayerPrefs.GetInt("AchivementsUmbrellaDestroyCount");
            AchivementsDoorDestroyCount = PlayerPrefs.GetInt("AchivementsDoorDestroyCount");
            AchivementsMaxSpeedCount = PlayerPrefs.GetInt("AchivementsMaxSpeedCount");
            AchivementsGameCompletedCount = PlayerPrefs.GetInt("AchivementsGameCompletedCount");
            AchivementsMaxGradeCount = PlayerPrefs.GetInt("AchivementsMaxGradeCount");
        }
        print("start statistic manager with StartsUseCount" + this.StartsUseCount);
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void saveStatistic()
    {
        // Writes BestTime and the 18 counters under the same keys Start reads; the Achivements
        // fields are not written. PlayerPrefs writes to disk on PlayerPrefs.Save or when the
        // application quits normally.
        PlayerPrefs.SetFloat("BestTime", BestTime);
        // If this were ever stored as 0, the next Start would take the first-launch branch and
        // wipe the saved progress.
        PlayerPrefs.SetInt("StartsUseCount", StartsUseCount);
        PlayerPrefs.SetInt("IdealStartsCount", IdealStartsCount);
        PlayerPrefs.SetInt("MeteorUseCount", MeteorUseCount);
        PlayerPrefs.SetInt("StormUseCount", StormUseCount);
        PlayerPrefs.SetInt("JetPackUseCount", JetPackUseCount);
        PlayerPrefs.SetInt("BomberDestroyCount", BomberDestroyCount);
        PlayerPrefs.SetInt("SamuraiDestroyCount", SamuraiDestroyCount);
        PlayerPrefs.SetInt("FatDestroyCount", FatDestroyCount);
        PlayerPrefs.SetInt("LanternDestroyCount", LanternDestroyCount);
        PlayerPrefs.SetInt("HelicopterDestroyCount", HelicopterDestroyCount);
        PlayerPrefs.SetInt("JumperDestroyCount", JumperDestroyCount);
        PlayerPrefs.SetInt("RocketDestroyCount", RocketDestroyCount);
        PlayerPrefs.SetInt("ChilliDestroyCount", ChilliDestroyCount);
        PlayerPrefs.SetInt("UmbrellaDestroyCount", UmbrellaDestroyCount);
        PlayerPrefs.SetInt("DoorDestroyCount", DoorDestroyCount);
        PlayerPrefs.SetInt("MaxSpeedCount", MaxSpeedCount);
        PlayerPrefs.SetInt("GameCompletedCount", GameCompletedCount);
        PlayerPrefs.SetInt("MaxGradeCount", MaxGradeCount);
    }

    //重置解锁内容
    private void resetAchivements()
    {
        // Sets all 17 Achivements fields to 0 in memory only; nothing goes to PlayerPrefs, so the
        // stored achievement keys survive a reset.
        AchivementsIdealStartsCount = 0;
        AchivementsMeteorUseCount = 0;
        AchivementsStormUseCount = 0;
        AchivementsJetPackUseCount = 0;
        AchivementsBomberDestroyCount = 0;
        AchivementsSamuraiDestroyCount = 0;
        AchivementsFatDestroyCount = 0;
        AchivementsLanternDestroyCount = 0;
        AchivementsHelicopterDestroyCount = 0;
        AchivementsJumperDestroyCount = 0;
        AchivementsRocketDestroyCount = 0;
        AchivementsChilliDestroyCount = 0;
        AchivementsUmbrellaDestroyCount = 0;
        AchivementsDoorDestroyCount = 0;
        AchivementsMaxSpeedCount = 0;
        AchivementsGameCompletedCount = 0;
        AchivementsMaxGradeCount = 0;
    }

    /// <summary>
    /// 重置数据,开启新游戏时调用
    /// </summary>
    public void resetStatistic()
    {
        //首次引导关卡
        PlayerPrefs.SetInt("guide1", 0);
        //NPC说话
        PlayerPrefs.SetInt("FullScreenStoryContainer", 0);
        //连击
        PlayerPrefs.SetInt("window8", 0);
        //首次引导关卡
        PlayerPrefs.SetInt("guide1", 0);
        //今天是否第一次开启复活
        PlayerPrefs.SetInt("frist_resurrection", 0);
        //哆啦a梦
        PlayerPrefs.SetInt("PauseShopButton", 0);
        //是否是第一次启动游戏
        PlayerPrefs.SetInt("MMwindow2", 0);
        //是否领过今天开始的奖励
        PlayerPrefs.SetInt("GiftCount", 0);
        //记录今天领过的奖励
        PlayerPrefs.SetString("GiftString", string.Empty);
        //记录每日签到数据
        PlayerPrefs.SetString("m_NumCount", string.Empty);
        //记录免费体力值的数量
        PlayerPrefs.SetInt("m_PlusPhysical", 0);
        //勇士系列首次得分
        PlayerPrefs.SetInt("FristWarrior", 0);
        //暴雷人首次出现
        PlayerPrefs.SetInt("FristRocket", 0);
        //弹射人首次出现
        PlayerPrefs.SetInt("FristBouncingBall", 0);
        //风扇哥首次出现
        PlayerPrefs.SetInt("FristFan", 0);
        //辣椒人
        PlayerPrefs.SetInt("FristChilli", 0);
        //风扇人首次出现
        PlayerPrefs.SetInt("FristUmbrella", 0);
        //创建引导
        PlayerPrefs.SetInt("FristHelpClose", 0);
        //条红线
        PlayerPrefs.SetInt("FristWindow1_1", 0);
        //跳第二格
        PlayerPrefs.SetInt("FristWindow1_2", 0);
        //三格连跳
        PlayerPrefs.SetInt("FristWindow1_3", 0);
        //两条红线
        PlayerPrefs.SetInt("FristWindow1_4", 0);
        //长按二格
        PlayerPrefs.SetInt("FristWindow1_5", 0);
        //点击一侧跳跃
        PlayerPrefs.SetInt("FristWindow1_6", 0);
        //首次出现冒险点介绍
        PlayerPrefs.SetInt("FristImageView", 0);
        //判断是否开启幸运转盘的值
        PlayerPrefs.SetInt("label4", 10);
        //记录幸运转盘开启的时间
        PlayerPrefs.SetString("phtime", string.Empty);
        //判断是否开启幸运转盘数据
        PlayerPrefs.SetInt("label4s", 0);
        //火箭人首次出现
        PlayerPrefs.SetInt("Frist_RocketMan", 0);
        //弹射侠首次出现
        PlayerPrefs.SetInt("Frist_BouncingMan", 0);
        //近战轰炸机首次出现
        PlayerPrefs.SetInt("Frist_MeleeBomber", 0);
        //辣椒人首次出现
        PlayerPrefs.SetInt("Frist_ChilliMan", 0);
        //是否触发1000分事件
        PlayerPrefs.SetInt("isTwo", 0);
        // The flags above are all written as 0 or an empty string, the same values a never-stored
        // key returns, except label4, which is set to 10.
        print("reset statistic !!!!!!");

        // Of the counters Start loads, only BestTime and IdealStartsCount are zeroed in storage
        // here; the other counter keys keep their stored values until saveStatistic overwrites
        // them, and no field of this object changes.
        PlayerPrefs.SetFloat("BestTime", 0);
        PlayerPrefs.SetInt("IdealStartsCount", 0);
        print("reset all bonuses");
        PlayerPrefs.SetInt("BonusDoughnutsCount", 0);
        PlayerPrefs.SetInt("BonusSkipjacksCount", 0);
        PlayerPrefs.SetInt("BonusChineseUmbrellasCount", 0);
        PlayerPrefs.SetInt("BonusHelibikeCount", 0);
        PlayerPrefs.SetInt("BonusSalsaCount", 0);
        PlayerPrefs.SetInt("BonusFireworksCount", 0);
        PlayerPrefs.SetInt("BonusMoreRiceCount", 0);
        PlayerPrefs.SetInt("BonusRubberSuspendersCount", 0);
        PlayerPrefs.SetInt("BonusSpringenessCount", 0);
        PlayerPrefs.SetInt("BonusFighterCount", 0);
        PlayerPrefs.SetInt("BonusStrengthCount", 0);
        PlayerPrefs.SetInt("BonusSpeedCount", 0);
        // Stored as -1, not 0, so a later GetInt on this key returns -1, unlike the 0 returned for
        // a missing key.
        PlayerPrefs.SetInt("BonusThunderAttackCount", -1);
        PlayerPrefs.SetInt("BonusStormBlastCount", 0);
        PlayerPrefs.SetInt("BonusThundererCount", 0);
        PlayerPrefs.SetInt("BonusChifieldCount", 0);
        PlayerPrefs.SetInt("coins", 0);
        // score and storyCount start at 1000 and 1 after a reset, not at the 0 a missing key would
        // give.
        PlayerPrefs.SetInt("score", 1000);
        PlayerPrefs.SetInt("storyCount", 1);
        PlayerPrefs.SetInt("BonusGentl", 0);
        PlayerPrefs.SetInt("BonusSanta", 0);
        PlayerPrefs.SetInt("BonusRobot", 0);
    }
}
