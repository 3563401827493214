using System.IO;
using System.Reflection;
using UnityEngine;

public class DataController : MonoBehaviour
{

    static string gameDataFileName = "data.json";
    public static GameData temp = new GameData();
    private void Awake() //data can be deleted here
    {
        Debug.Log("DataController.cs - Awake() function - going to start InitializeDataJson() function - 1");
        InitializeDataJson();
    }
    void Start()
    {

    }
    void Update()
    {

    }
    #region get and set
    public static string GetString(string key, string defaultValue)
    {
        // Every get and set rereads and parses the whole file from disk.
        temp = LoadGameData();

        try // try Get value from GameData. if doesn't exists-return the default value
        {
            // Field values are read by reflection using the key as a public field name of
            // GameData; an unknown name throws and falls back to the default.
            string result = temp.GetType().GetField(key).GetValue(temp).ToString();
            // An empty stored string also yields the default, so empty values cannot be returned.
            if (result != null && result != "")
                return result;
            else
                return defaultValue;
        }
        catch
        {
            return defaultValue;
        }
    }
    public static int GetInt(string key, int defaultValue)
    {
        temp = LoadGameData();

        try
        {
            // The cast throws for a field of another type, which also returns the default.
            return (int)temp.GetType().GetField(key).GetValue(temp);
        }
        catch
        {
            return defaultValue;
        }
    }
    public static bool GetBool(string key, bool defaultValue)
    {
        temp = LoadGameData();

        try
        {
            return (bool)temp.GetType().GetField(key).GetValue(temp);
        }
        catch
        {
            return defaultValue;
        }
    }

    public static void SetInt(string key, int value)
    {
        temp = LoadGameData();
        // Only SetInt checks the key; SetString and SetBool throw on an unknown field name.
        if (HasKey(key))
        {
            temp.GetType().GetField(key).SetValue(temp, value);
            SaveGameData(temp);
            return;
        }
        else
            Debug.Log("the key:'" + key + "' not found");
    }
    public static void SetString(string key, string value)
    {
        temp = LoadGameData();
        temp.GetType().GetField(key).SetValue(temp, value);
        SaveGameData(temp);
    }
    public static void SetBool(string key, bool value)
    {
        temp = LoadGameData();
        temp.GetType().GetField(key).SetValue(temp, value);
        SaveGameData(temp);
    }
    #endregion
    public static bool HasKey(string key)
    {
        temp = LoadGameData();
        return temp.GetType().GetField(key) != null;
    }

    public static void InitializeDataJson()
    {
        Debug.Log("DataController.cs - InitializeDataJson() has started - 2");

        // Defaults are written only when the file is missing; an existing file is kept as is.
        if (!File.Exists(Path.Combine(Application.persistentDataPath, gameDataFileName)))
        {
            SetDefaultData();
        }
        else
        {
            Debug.Log("DataController.cs - InitializeDataJson() - file exists");
        }
    }
    public static void SetDefaultData()
    {
        Debug.Log("DataController.cs - SetDefaultData() has started - 3");

        temp.Sound = true;
        temp.Vibration = true;
        temp.isInitialized = false;
        temp.IapIsEnable = false;
        temp.ModuleInitialized = 0;

        temp.LastLevel = 0;
        temp.Trophies = 0;
        temp.Medals = 0;
        temp.SelectedBallIndex = 0;
        temp.SelectedFieldIndex = 0;
        temp.Coins = 0;

        temp.TakenGifts = 0;
        temp.LevelUpCounter = 0;
        temp.CollectTrophiesCounter = 0;

        temp.GiftsArr = "";
        temp.StartWeekTime = "";
        temp.NextGiftTime = "";
        temp.LastGiftTime = "";

        temp.BoughtBalls = "";
        temp.BoughtFields = "";
        temp.AdmobIsEnable = "true";

        SaveGameData(temp); // gameData will be initialized
    }

    private static void SaveGameData(GameData data) // Json file changes - done by game interaction
    {
        Debug.Log("DataController.cs - SaveGameData() has started - 4");

        // Create Json + write to disk (persistent data path, which stays writable on a device)
        string json = JsonUtility.ToJson(data);
        // The file lives under persistentDataPath and is fully rewritten on every save.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, gameDataFileName), json);

        Debug.Log("DataController.cs - SaveGameData() , data has saved successfully - 5");
    }
    private static GameData LoadGameData()
    {
        var filePath = Path.Combine(Application.persistentDataPath, gameDataFileName);
        if (File.Exists(filePath))
        {
            return JsonUtility.FromJson<GameData>(File.ReadAllText(filePath));
        }
        else
        {
            Debug.LogError("Data.json file doesn't exist");
            // Callers dereference the result without a null check, so a missing file throws in
            // them.
            return null;
        }
    }


    public static void DeleteAll()
    {
        SetDefaultData();
    }
}
