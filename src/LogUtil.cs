/*
 * Builds JSON log records describing the device, the account and gameplay events, and keeps the
 * values they share in VarManager. Device details come from RalmeTor.GetDeviceInfo through
 * GetRalmetorInfo, which supplies placeholder values when that call returns nothing. InitLogInfo
 * stores the UDID, the account id and a composite device model, and most builders read those
 * stored values instead of the raw device info. The activation, role creation, login, online and
 * logout builders serialize their record when called. Each Save method serializes an event and
 * stores the JSON string under a VarManager key; its matching Get method returns that string, so
 * the Save has to run first and a later Save overwrites the earlier record. Timestamps are Unix
 * seconds from GetTimeStamp; Update refreshes LastLogTimeStamp on an interval, and quitting stores
 * LogoutTimeStamp before HttpBusiness posts the logout.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;
using System;

public class LogUtil:Singleton<LogUtil>
{
    /// <summary>
    /// Time.time of the last LastLogTimeStamp refresh; it is set in Start and moved forward in
    /// Update.
    /// </summary>
    float fLastLogTime;

	/// <summary>
	/// Sent as app_ver in the activation, role creation, login and logout records.
	/// </summary>
	string sAppVer="0.4.2";
	/// <summary>
	/// Sent as server in every record except the activation and new max score records.
	/// </summary>
	string sServer="ma28";

    /// <summary>
    /// Sent as nation in the activation, role creation, login and logout records.
    /// </summary>
    int iNationCode=86;

	/// <summary>
	/// sScene, sAxis and sOperation are sent only by GetLogoutInfo, as scene, axis and
	/// last_operation; no code here changes them.
	/// </summary>
	string sScene="game";

    string sAxis="(0, 0, 0)";

    string sOperation="play";

    /// <summary>
    /// Seconds of Time.time between LastLogTimeStamp refreshes in Update; 300 gives one refresh per
    /// five minutes of play.
    /// </summary>
    float fLogInterval=300;

    /// <summary>
    /// While the UUID variable is null or empty this returns without posting; otherwise it hands
    /// off to HttpBusiness.PostLoginInfo.
    /// </summary>
    public void Login()
    {
        if (string.IsNullOrEmpty(Singleton<VarManager>.Instance.GetVar<string>("UUID")))
        {
            return;
        }
        Singleton<HttpBusiness>.Instance.PostLoginInfo();
    }

    /// <summary>
    /// Stores RalmetorUDID, RalmetorAccountID and DeviceModel in VarManager. The builders read
    /// these for udid, account_id, role_id and device_model, so this has to run before them, and
    /// CheckSaveData calls it again when the device udid changes.
    /// </summary>
    public void InitLogInfo()
    {
        //获取一些基本信息
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
        // Missing keys fall back to "unknown"; when the device info is empty every key exists with
        // the placeholder "FromRalmetor", so "unknown" only appears if a real payload omits the key.
        if (ralmetorInfo.ContainsKey("udid"))
        {
            Singleton<VarManager>.Instance.SetVar<string>("RalmetorUDID", ralmetorInfo["udid"].ToString());
        }
        else
        {
            Singleton<VarManager>.Instance.SetVar<string>("RalmetorUDID", "unknown");
        }

        if (ralmetorInfo.ContainsKey("account_id"))
        {
            Singleton<VarManager>.Instance.SetVar<string>("RalmetorAccountID", ralmetorInfo["account_id"].ToString());
        }
        else
        {
            Singleton<VarManager>.Instance.SetVar<string>("RalmetorAccountID", "unknown");
        }

        //记录设备的型号
        string sManufacturer = "unknown";
        string sCpuFrequency = "unknown";
        if (ralmetorInfo.ContainsKey("manufacturer"))
        {
            sManufacturer = ralmetorInfo["manufacturer"].ToString();
        }

        if (ralmetorInfo.ContainsKey("cpu_frequency"))
        {
            sCpuFrequency = ralmetorInfo["cpu_frequency"].ToString();
        }
        // With the placeholder info both parts are "FromRalmetor"; with real info that lacks those
        // keys both are "unknown".
        Singleton<VarManager>.Instance.SetVar<string>("DeviceModel", GetDeviceModel(sManufacturer, sCpuFrequency));
    }

    //激活接口
    public string GetActivationInfo()
    {
        // Device info is fetched fresh here, but udid and device_model come from the values
        // InitLogInfo stored, not from this dictionary.
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        // Overwrites ActivationTimeStamp on every call. The role creation, login and logout
        // records send it as create_time, so they carry the time of the latest activation record.
        Singleton<VarManager>.Instance.SetVar<int>("ActivationTimeStamp", GetTimeStamp());	

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The key comes from the ActivationCode variable, which is set outside this class.
        parameters.Add("key", Singleton<VarManager>.Instance.GetVar<string>("ActivationCode"));
        parameters.Add("active_time", Singleton<VarManager>.Instance.GetVar<int>("ActivationTimeStamp"));

        // Each AddRalmetorParameter call copies the device value for that key, or "unknown" when
        // the parsed info lacks it.
        AddRalmetorParameter(parameters, ralmetorInfo, "ip");
        AddRalmetorParameter(parameters, ralmetorInfo, "ipv6");
        parameters.Add("device_model", Singleton<VarManager>.Instance.GetVar<string>("DeviceModel"));

        AddRalmetorParameter(parameters, ralmetorInfo, "os_name");
        AddRalmetorParameter(parameters, ralmetorInfo, "os_ver");
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");
        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));
        parameters.Add("nation", iNationCode);
        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("app_ver", sAppVer);

        string jsonInfo = JsonWriter.Serialize(parameters);

        return jsonInfo;
    }

    /// <summary>
    /// Calls RalmeTor.GetDeviceInfo again on every use, so each record reflects the current device
    /// info. A null, empty or "{}" reply yields a dictionary with fourteen keys, all set to
    /// "FromRalmetor". Any other reply is parsed as it is, so keys it lacks stay absent and callers
    /// substitute "unknown".
    /// </summary>
    Dictionary<string, object> GetRalmetorInfo()
    {
        Dictionary<string, object> ralmetorInfo;
        string ralmetorInfoJson = RalmeTor.GetDeviceInfo();
        if (!string.IsNullOrEmpty(ralmetorInfoJson) && ralmetorInfoJson!="{}")
        {
            ralmetorInfo = JsonReader.Deserialize<Dictionary<string, object>>(ralmetorInfoJson);
        }
        else
        {
            ralmetorInfo = new Dictionary<string, object>();
            ralmetorInfo.Add("ip", "FromRalmetor");
            ralmetorInfo.Add("ipv6","FromRalmetor");
            ralmetorInfo.Add("mac_addr", "FromRalmetor");
            ralmetorInfo.Add("os_name", "FromRalmetor");
            ralmetorInfo.Add("os_ver", "FromRalmetor");
            ralmetorInfo.Add("manufacturer", "FromRalmetor");
            ralmetorInfo.Add("isp", "FromRalmetor");
            ralmetorInfo.Add("udid","FromRalmetor");
            ralmetorInfo.Add("account_id", "FromRalmetor");
            ralmetorInfo.Add("cpu_frequency", "FromRalmetor");
            ralmetorInfo.Add("device_width","FromRalmetor");
            ralmetorInfo.Add("device_height", "FromRalmetor");
            ralmetorInfo.Add("network", "FromRalmetor");
            ralmetorInfo.Add("app_channel", "FromRalmetor");
        }

        return	ralmetorInfo;
    }

    /// <summary>
    /// Joins six values with '#': manufacturer, SystemInfo.deviceModel, processorType,
    /// processorCount, CPU frequency and graphicsDeviceName. On a four-core device with no device
    /// info the result has the form FromRalmetor#model#cpu#4#FromRalmetor#gpu.
    /// </summary>
    string GetDeviceModel(string sManufacturer,string sCpuFrequency)
    {
        return string.Format("{0}#{1}#{2}#{3}#{4}#{5}", sManufacturer, SystemInfo.deviceModel, SystemInfo.processorType, SystemInfo.processorCount, sCpuFrequency, SystemInfo.graphicsDeviceName);
    }

    /// <summary>
    /// The int cast truncates, so 100.9 elapsed seconds give 100.
    /// </summary>
    public int GetTimeStamp()
    {
        // Seconds since 1970 in UTC; the int cast holds until the year 2038.
        return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// Adds sKey with the device value, or with "unknown" when the device info lacks it.
    /// Dictionary.Add throws ArgumentException if parameters already holds sKey, so each key can be
    /// added only once per record.
    /// </summary>
    void AddRalmetorParameter(Dictionary<string, object> parameters, Dictionary<string, object> ralmetorParameters, string sKey)
    {
        if (ralmetorParameters.ContainsKey(sKey))
        {
            parameters.Add(sKey, ralmetorParameters[sKey]);
        }
        else
        {
            parameters.Add(sKey, "unknown");
        }
    }

    /// <summary>
    /// Combines fresh device info with the stored ids; role_id and account_id both carry
    /// RalmetorAccountID, and role_name comes from NICKNAME.
    /// </summary>
    public string GetCreateRoleInfo()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
		Dictionary<string,object> ralmetorInfo = GetRalmetorInfo();
        AddRalmetorParameter(parameters, ralmetorInfo, "ip");
        AddRalmetorParameter(parameters, ralmetorInfo, "ipv6");
        parameters.Add("device_model", Singleton<VarManager>.Instance.GetVar<string>("DeviceModel"));

        AddRalmetorParameter(parameters, ralmetorInfo, "os_name");
        AddRalmetorParameter(parameters, ralmetorInfo, "os_ver");
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");

        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));
        parameters.Add("nation", iNationCode);

        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("app_ver", sAppVer);

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("create_time", Singleton<VarManager>.Instance.GetVar<int>("ActivationTimeStamp"));

        return JsonWriter.Serialize(parameters);
    }

    public string GetLoginInfo()
    {
        // LoginTimeStamp is set first; GetLogoutInfo later subtracts it from LogoutTimeStamp to
        // get online_time.
        Singleton<VarManager>.Instance.SetVar<int>("LoginTimeStamp", GetTimeStamp());

        Dictionary<string, object> parameters = new Dictionary<string, object>();
		Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();
        // Runs before the stored ids and DeviceModel are read below. If the device now reports a
        // different udid, InitLogInfo has already refreshed them by the time this record reads
        // them.
        CheckSaveData();

        AddRalmetorParameter(parameters, ralmetorInfo, "ip");
        AddRalmetorParameter(parameters, ralmetorInfo, "ipv6");
        parameters.Add("device_model", Singleton<VarManager>.Instance.GetVar<string>("DeviceModel"));

        AddRalmetorParameter(parameters, ralmetorInfo, "device_height");
        AddRalmetorParameter(parameters, ralmetorInfo, "device_width");

        AddRalmetorParameter(parameters, ralmetorInfo, "os_name");
        AddRalmetorParameter(parameters, ralmetorInfo, "os_ver");
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");

        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));
        parameters.Add("nation", iNationCode);

        AddRalmetorParameter(parameters, ralmetorInfo, "isp");
        AddRalmetorParameter(parameters, ralmetorInfo, "network");

        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("app_ver", sAppVer);

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("create_time", Singleton<VarManager>.Instance.GetVar<int>("ActivationTimeStamp"));

        // role_level, offline_money and offline_exp are always sent as 0.
        parameters.Add("role_level", 0);
        parameters.Add("login_time", Singleton<VarManager>.Instance.GetVar<int>("LoginTimeStamp"));

        // Reads the LogoutTimeStamp that OnApplicationQuit last stored.
        parameters.Add("last_logout_time", Singleton<VarManager>.Instance.GetVar<int>("LogoutTimeStamp"));
        parameters.Add("offline_money", 0);
        parameters.Add("offline_exp", 0);

        return JsonWriter.Serialize(parameters);
    }

    /// <summary>
    /// Compares the udid the device reports now with the stored RalmetorUDID. On a mismatch it
    /// dispatches a RESET_STATS GameEvent and then reruns InitLogInfo, so all three stored values
    /// follow the new device; a reply without a udid key changes nothing.
    /// </summary>
    void CheckSaveData()
    {
        string ralmetorInfoJson = RalmeTor.GetDeviceInfo();
        string ralmetorUDID = Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID");

        // Skipped while the stored id is still the "FromRalmetor" placeholder, so a placeholder never
        // counts as a device change.
        if (!string.IsNullOrEmpty(ralmetorInfoJson) && ralmetorInfoJson != "{}"&& !string.IsNullOrEmpty(ralmetorUDID) && ralmetorUDID!="FromRalmetor")
        {
            Dictionary<string, object> ralmetorInfo = JsonReader.Deserialize<Dictionary<string, object>>(ralmetorInfoJson);
            if(ralmetorInfo.ContainsKey("udid"))
            {
                string udid = ralmetorInfo["udid"].ToString();
                if (udid != ralmetorUDID)
                {
                    // Dispatched before InitLogInfo runs, so at this point the stored ids still
                    // hold the old device's values.
                    Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.RESET_STATS, null));
                    InitLogInfo();
                }
            }
        }
    }

    void Start()
    {
        // Starts the interval, so the first refresh comes fLogInterval seconds after Start.
        fLastLogTime = Time.time;
    }

    void Update()
    {
        // The clock resets to the current Time.time rather than adding fLogInterval, so a late
        // frame pushes back later ticks: if this first fires at 300.4, the next fires at 600.4 or
        // later.
        if (Time.time - fLastLogTime >= fLogInterval)
        {
            fLastLogTime = Time.time;

            // LastLogTimeStamp holds the Unix time of the latest tick, which GetOnlineInfo sends
            // as online_time.
            Singleton<VarManager>.Instance.SetVar<int>("LastLogTimeStamp", GetTimeStamp());
        }
    }

    /// <summary>
    /// online_time here is a Unix time, not a length; online is always 1.
    /// </summary>
    public string GetOnlineInfo()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("server", sServer);
        parameters.Add("online", 1);
        parameters.Add("online_time", Singleton<VarManager>.Instance.GetVar<int>("LastLogTimeStamp"));
       

        return JsonWriter.Serialize(parameters);
    }

    /// <summary>
    /// Stores LogoutTimeStamp before calling PostLogoutInfo, so a logout record built during that
    /// call carries this quit time.
    /// </summary>
    void OnApplicationQuit()
    {
        Singleton<VarManager>.Instance.SetVar<int>("LogoutTimeStamp",GetTimeStamp());

        Singleton<HttpBusiness>.Instance.PostLogoutInfo();

    }

    /// <summary>
    /// online_time is LogoutTimeStamp minus LoginTimeStamp: a login stamped 1000 and a quit stamped
    /// 1600 give 600 seconds. The figure depends on GetLoginInfo having set LoginTimeStamp earlier.
    /// </summary>
    public string GetLogoutInfo()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        AddRalmetorParameter(parameters, ralmetorInfo, "ip");
        AddRalmetorParameter(parameters, ralmetorInfo, "ipv6");

        parameters.Add("device_model", Singleton<VarManager>.Instance.GetVar<string>("DeviceModel"));
        AddRalmetorParameter(parameters, ralmetorInfo, "device_height");
        AddRalmetorParameter(parameters, ralmetorInfo, "device_width");

        AddRalmetorParameter(parameters, ralmetorInfo, "os_name");
        AddRalmetorParameter(parameters, ralmetorInfo, "os_ver");
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");

        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));
        parameters.Add("nation", iNationCode);

        AddRalmetorParameter(parameters, ralmetorInfo, "isp");
        AddRalmetorParameter(parameters, ralmetorInfo, "network");

        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("app_ver", sAppVer);

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));

        parameters.Add("create_time", Singleton<VarManager>.Instance.GetVar<int>("ActivationTimeStamp"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);

        parameters.Add("exp", 0);
        parameters.Add("logout_time", Singleton<VarManager>.Instance.GetVar<int>("LogoutTimeStamp"));
        parameters.Add("online_time",Singleton<VarManager>.Instance.GetVar<int>("LogoutTimeStamp")- Singleton<VarManager>.Instance.GetVar<int>("LoginTimeStamp"));

        // These three values come from the fields; role_level, exp and exp_sum are always sent as
        // 0.
        parameters.Add("scene", sScene);
        parameters.Add("axis", sAxis);
        parameters.Add("last_operation", sOperation);
        // money_sum is read from the CoinSum variable.
        parameters.Add("money_sum", Singleton<VarManager>.Instance.GetVar<int>("CoinSum"));
        parameters.Add("exp_sum", 0);

        return JsonWriter.Serialize(parameters);
    }

    /// <summary>
    /// Returns the string last stored by SaveNewMaxScoreInfo without rebuilding it. The other Get
    /// methods for stored records work the same way.
    /// </summary>
    public string GetNewMaxScoreInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("NewMaxScoreLogInfo");
    }

    /// <summary>
    /// Reads only VarManager values and no device info. rebirth_number is NEED_DIAMOND_IN_GAME
    /// minus one, so a value of 3 is sent as 2.
    /// </summary>
    public void SaveNewMaxScoreInfo()
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("new_score", Singleton<VarManager>.Instance.GetVar<int>("NEW_SCORE"));
        parameters.Add("height",Singleton<VarManager>.Instance.GetVar<float>("Height"));
        parameters.Add("score_multiple",Singleton<VarManager>.Instance.GetVar<float>("SCORE_WORLD_BONUS"));
        parameters.Add("brick_number", Singleton<VarManager>.Instance.GetVar<int>("BricksInTower"));
        parameters.Add("rebirth_number",  Singleton<VarManager>.Instance.GetVar<int>("NEED_DIAMOND_IN_GAME") - 1);
        parameters.Add("max_combo", Singleton<VarManager>.Instance.GetVar<int>("MaxCombo"));
        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("NewMaxScoreLogInfo", jsonInfo);


    }

    //reason 道具获得/使用原因
    public void SaveItemChangeInfo(string sReason,string sItemName,bool isGet)
    {
        // Records one item change; the result replaces any earlier ItemChangeLogInfo string.
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("reason", sReason);
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));

        parameters.Add("io_time", GetTimeStamp());
        parameters.Add("items", sItemName);
        parameters.Add("server", sServer);

        // When isGet is true, consume_type is itemgain; when it is false, consume_type is itemuse.
        if (isGet)
        {
            parameters.Add("consume_type", "itemgain");
        }
        else
        {
            parameters.Add("consume_type", "itemuse");
        }

        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));

        parameters.Add("vip", 0);

        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("ItemChangeLogInfo", jsonInfo);


    }

    //道具获赠或使用上报信息post
    public string GetItemChangeInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("ItemChangeLogInfo");
    }

    //iChange 金币变化的量
    //iGoldCount 金币量
    public void SaveGoldChangeInfo(string sReason,int iChange, int iGoldCount)
    {
        // count carries iChange and a_stamina carries iGoldCount, both as passed; nothing here
        // computes the balance.
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));

        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("reason", sReason);
        parameters.Add("count", iChange);
        parameters.Add("a_stamina", iGoldCount);
        parameters.Add("time", GetTimeStamp());

        parameters.Add("vip", 0);

        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("GoldChangeLogInfo", jsonInfo);


    }

    //G值变化上报信息post
    public string GetGoldChangeInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("GoldChangeLogInfo");
    }


    //subjectID  任务表的sn  
    //isComplete 是否完成任务true/false
    //taskReward 奖励的各项内容

    public void SaveTaskInfo(int subjectID, bool isComplete,TaskReward taskReward)
    {
        // content is subjectID; status is "Complete task" when isComplete is true and "Start task"
        // otherwise.
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        parameters.Add("time", GetTimeStamp());
        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        parameters.Add("content", subjectID);
        if (isComplete)
        {
            parameters.Add("status", "Complete task");
        }
        else
        {
            parameters.Add("status", "Start task");
        }
        

        // A nested dictionary that serializes as a JSON object under reward.
        Dictionary<string, object> taskRewardDic = new Dictionary<string, object>();

        taskRewardDic.Add("Diamond", taskReward.reward1PotionCount);
		// reward2VarName becomes a key, so it must differ from "Diamond", and from "Coins" when
		// that is added, or Dictionary.Add throws.
		taskRewardDic.Add(taskReward.reward2VarName, taskReward.reward2Count);
		
        bool todaySign=Singleton<VarManager>.Instance.GetVar<bool>("TASK_TODAY_SIGN");
		// Coins is included only while TASK_TODAY_SIGN is false.
		if (!todaySign)
		{
			taskRewardDic.Add ("Coins",taskReward.realSignCoinReward);
		}
        parameters.Add("reward", taskRewardDic);

        parameters.Add("vip", 0);

        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("TaskLogInfo", jsonInfo);


    }

    //任务的领取和完成情况上报信息post
    public string GetTaskInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("TaskLogInfo");
    }


    /// <summary>
    /// Builds the end-of-round record and stores it as LevelLogInfo. LevelBeginTime must hold the
    /// round's start stamp for starttime and usetime to make sense.
    /// </summary>
    public void SaveLevelInfo(bool isInfMode, bool isNewScore, bool isGiveUp)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_level", 0);
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));

        // When isInfMode is true, dungeon_number is 0 with name Infinite; otherwise it is 1 with
        // name Task.
        if (isInfMode)
        {
            parameters.Add("dungeon_number",0);
            parameters.Add("dungeon_name","Infinite");
        }
        else
        {
            parameters.Add("dungeon_number", 1);
            parameters.Add("dungeon_name", "Task");
        }

        parameters.Add("start_hp", Singleton<VarManager>.Instance.GetVar<int>("MaxHealth"));
        // start_hp and max_hp both send MaxHealth.
        parameters.Add("max_hp", Singleton<VarManager>.Instance.GetVar<int>("MaxHealth"));

        // milestone is 1 for a new score and 0 otherwise.
        if (isNewScore)
        {
            parameters.Add("milestone", 1);
        }
        else
        {
            parameters.Add("milestone", 0);
        }

        parameters.Add("bricks", Singleton<VarManager>.Instance.GetVar<int>("BricksInTower"));
        parameters.Add("magic", string.Empty);

        // A give-up sends dungeon_close 2 and a reward of 0; otherwise dungeon_close is 1 and
        // dungeon_reward is CoinsEarned.
        if (isGiveUp)
        {
            parameters.Add("dungeon_close", 2);
            parameters.Add("dungeon_reward", 0);
        }
        else
        {
            parameters.Add("dungeon_close", 1);
            parameters.Add("dungeon_reward", Singleton<VarManager>.Instance.GetVar<int>("CoinsEarned"));
        }


        parameters.Add("root", string.Empty);
        parameters.Add("imitator", string.Empty);

        AddRalmetorParameter(parameters, ralmetorInfo, "network");


        int iStart = Singleton<VarManager>.Instance.GetVar<int>("LevelBeginTime");
        int iEnd = GetTimeStamp();
        parameters.Add("starttime", iStart);
        parameters.Add("endtime", iEnd);
        // usetime is end minus start in seconds: a round begun at 5000 and logged at 5180 gives
        // 180.
        parameters.Add("usetime", iEnd-iStart);

        parameters.Add("score", Singleton<VarManager>.Instance.GetVar<int>("NEW_SCORE_IN_GAME"));
        parameters.Add("height", Singleton<VarManager>.Instance.GetVar<float>("Height"));
        // Uses the same rebirth count rule as SaveNewMaxScoreInfo.
        parameters.Add("rebirth_number", Singleton<VarManager>.Instance.GetVar<int>("NEED_DIAMOND_IN_GAME") - 1);

        parameters.Add("vip", 0);

        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("LevelLogInfo", jsonInfo);


    }
    //本局结束（dungeon_number 1:任务 0:无限）信息
    public string GetLevelInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("LevelLogInfo");
    }

    /// <summary>
    /// Stores one payment record as PrepaidLogInfo; the arguments are sent as given, and currency
    /// is always CNY.
    /// </summary>
    public void SavePrepaidInfo(string sPayChannel, int iYuanbao,float fCash, string sPayMethod,int itemID,string sn)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");
        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));

        parameters.Add("pay_channel", sPayChannel);
        parameters.Add("yuanbao", iYuanbao);
        parameters.Add("free_yuanbao", 0);
        parameters.Add("cash", fCash);
        parameters.Add("currency", "CNY");
        // left_yuanbao reads the Diamond variable at call time, so whether it includes this
        // purchase depends on when the caller updates that variable.
        parameters.Add("left_yuanbao", Singleton<VarManager>.Instance.GetVar<int>("Diamond"));
        parameters.Add("left_free_yuanbao",0);
        parameters.Add("pay_time", GetTimeStamp());
        parameters.Add("pay_method", sPayMethod);
        parameters.Add("get_item", itemID);

        parameters.Add("sn", sn);
        parameters.Add("prepaid_detail", string.Empty);

        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("PrepaidLogInfo", jsonInfo);
    }

    //充值金额信息上报信息post
    public string GetPrepaidInfo()
    {
        string jsonInfo = Singleton<VarManager>.Instance.GetVar<string>("PrepaidLogInfo");

        return jsonInfo;
    }

    //iCount道具个数
    //iPrice道具价格
    //sItemID道具在商城的ID
    public void SaveItemBuyInfo(string sItemID,string sItemName, int iCount, int iPrice, int iYuanBao)
    {
        // Uses the same identity fields as the payment record, followed by the purchase details;
        // expire_time and cost_money are always 0.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");
        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));

        parameters.Add("item_id", sItemID);
        parameters.Add("item_name", sItemName);
        parameters.Add("buy_time", GetTimeStamp());
        parameters.Add("expire_time", 0);
        parameters.Add("count", iCount);
        parameters.Add("price", iPrice);
        parameters.Add("yuanbao", iYuanBao);
        parameters.Add("left_yuanbao", Singleton<VarManager>.Instance.GetVar<int>("Diamond"));
        parameters.Add("free_yuanbao", 0);
        parameters.Add("left_free_yuanbao",0);
        parameters.Add("cost_money",0);
        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("ItemBuyLogInfo", jsonInfo);


    }

    //道具购买信息上报信息post
    public string GetItemBuyInfo()
    {
        string jsonInfo = Singleton<VarManager>.Instance.GetVar<string>("ItemBuyLogInfo");

        return jsonInfo;
    }

    public void SaveYuanbaoUseInfo(string sReason,int iYuanbao)
    {
        // Has the same layout as SaveYuanbaoGainInfo; only the time key, use_time here, and the
        // storage variable differ.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");
        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));

        parameters.Add("reason", sReason);
        parameters.Add("yuanbao", iYuanbao);
        parameters.Add("left_yuanbao", Singleton<VarManager>.Instance.GetVar<int>("Diamond"));
        parameters.Add("free_yuanbao", 0);
        parameters.Add("left_free_yuanbao",0);
        parameters.Add("use_time", GetTimeStamp());
        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("YuanbaoUseLogInfo", jsonInfo);


    }

    //钻石消费信息上报信息post
    public string GetYuanbaoUseInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("YuanbaoUseLogInfo");
    }

    //钻石获得情况
    //iYuanbao  获得的量
    public void SaveYuanbaoGainInfo(string sReason, int iYuanbao)
    {
        // Counterpart of SaveYuanbaoUseInfo that stamps gain_time and stores the record as
        // YuanbaoGainLogInfo.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<string, object> ralmetorInfo = GetRalmetorInfo();

        parameters.Add("server", sServer);
        parameters.Add("account_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        AddRalmetorParameter(parameters, ralmetorInfo, "app_channel");
        parameters.Add("role_id", Singleton<VarManager>.Instance.GetVar<string>("RalmetorAccountID"));
        parameters.Add("role_name", Singleton<VarManager>.Instance.GetVar<string>("NICKNAME"));
        parameters.Add("role_level", 0);
        AddRalmetorParameter(parameters, ralmetorInfo, "mac_addr");
        parameters.Add("udid", Singleton<VarManager>.Instance.GetVar<string>("RalmetorUDID"));

        parameters.Add("reason", sReason);
        parameters.Add("yuanbao", iYuanbao);
        parameters.Add("left_yuanbao", Singleton<VarManager>.Instance.GetVar<int>("Diamond"));
        parameters.Add("free_yuanbao", 0);
        parameters.Add("left_free_yuanbao",0);
        parameters.Add("gain_time", GetTimeStamp());
        string jsonInfo = JsonWriter.Serialize(parameters);

        Singleton<VarManager>.Instance.SetVar<string>("YuanbaoGainLogInfo", jsonInfo);


    }

    //钻石获取信息上报上报主题post
    public string GetYuanbaoGainInfo()
    {
        return Singleton<VarManager>.Instance.GetVar<string>("YuanbaoGainLogInfo");
    }
}
