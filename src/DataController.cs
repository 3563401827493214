/*
 * Keeps game settings and progress in data.json under Application.persistentDataPath as a
 * JsonUtility-serialized GameData. Awake writes the defaults when the file is missing. Every
 * getter and setter reloads the whole file into the static gameData, reads or writes one public
 * field by name through reflection, and the setters rewrite the whole file.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

public class DataController : MonoBehaviour
{

    static string gameDataFileName = "data.json";
    /// <summary>
    /// This field is replaced by LoadGameData on every access. SetDefaultData writes onto whatever
    /// instance it currently holds.
    /// </summary>
    public static GameData gameData = new GameData();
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
    /// <summary>
    /// A missing field, a null load or a null value throws, and the catch returns defaultValue. An
    /// empty string also returns defaultValue, so fields that start as "" read as the default.
    /// </summary>
    public static string GetString(string key, string defaultValue)
    {
        gameData = LoadGameData();

        try // try Get value from GameData. if doesn't exists-return the default value
        {
            string result = gameData.GetType().GetField(key).GetValue(gameData).ToString();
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
    /// <summary>
    /// The unboxing cast throws when the field is not an int, and that case also falls back to
    /// defaultValue. GetBool works the same way for bool fields.
    /// </summary>
    public static int GetInt(string key, int defaultValue)
    {
        gameData = LoadGameData();

        try
        {
            return (int)gameData.GetType().GetField(key).GetValue(gameData);
        }
        catch
        {
            return defaultValue;
        }
    }
    public static bool GetBool(string key, bool defaultValue)
    {
        gameData = LoadGameData();

        try
        {
            return (bool)gameData.GetType().GetField(key).GetValue(gameData);
        }
        catch
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Writes only when GameData has the field; otherwise it just logs. HasKey reloads the file a
    /// second time.
    /// </summary>
    public static void SetInt(string key, int value)
    {
        gameData = LoadGameData();
        if (HasKey(key))
        {
            gameData.GetType().GetField(key).SetValue(gameData, value);
            SaveGameData(gameData);
            return;
        }
        else
            Debug.Log("the key:'" + key + "' not found");
    }
    /// <summary>
    /// SetString and SetBool do no key check, so an unknown key or a missing file makes the call
    /// throw to the caller.
    /// </summary>
    public static void SetString(string key, string value)
    {
        gameData = LoadGameData();
        gameData.GetType().GetField(key).SetValue(gameData, value);
        SaveGameData(gameData);
    }
    public static void SetBool(string key, bool value)
    {
        gameData = LoadGameData();
        gameData.GetType().GetField(key).SetValue(gameData, value);
        SaveGameData(gameData);
    }
    #endregion
    /// <summary>
    /// Reports only whether GameData has a public field of that name, whatever its value.
    /// </summary>
    public static bool HasKey(string key)
    {
        gameData = LoadGameData();
        return gameData.GetType().GetField(key) != null;
    }

    /// <summary>
    /// An existing file is left untouched. Only a missing file is created with the defaults.
    /// </summary>
    public static void InitializeDataJson()
    {
        Debug.Log("DataController.cs - InitializeDataJson() has started - 2");

        if (!File.Exists(Path.Combine(Application.persistentDataPath, gameDataFileName)))
        {
            SetDefaultData();
        }
        else
        {
            Debug.Log("DataController.cs - InitializeDataJson() - file exists");
        }
    }
    /// <summary>
    /// Writes every default onto the current gameData and saves it. The time and gift fields start
    /// empty.
    /// </summary>
    public static void SetDefaultData()
    {
        Debug.Log("DataController.cs - SetDefaultData() has started - 3");

        gameData.Sound = true;
        gameData.Vibration = true;
        gameData.isInitialized = false;
        gameData.IapIsEnable = false;
        gameData.ModuleInitialized = 0;

        gameData.LastLevel = 0;
        gameData.Trophies = 0;
        gameData.Medals = 0;
        gameData.SelectedBallIndex = 0;
        gameData.SelectedFieldIndex = 0;
        gameData.Coins = 0;

        gameData.TakenGifts = 0;
        gameData.LevelUpCounter = 0;
        gameData.CollectTrophiesCounter = 0;

        gameData.GiftsArr = "";
        gameData.StartWeekTime = "";
        gameData.NextGiftTime = "";
        gameData.LastGiftTime = "";

        gameData.BoughtBalls = "";
        gameData.BoughtFields = "";
        gameData.AdmobIsEnable = "true";

        SaveGameData(gameData); // gameData will be initialized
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
    /// <summary>
    /// Returns null when the file is absent. The getters then fall back to their defaults through
    /// their catch blocks.
    /// </summary>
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
            return null;
        }
    }


    /// <summary>
    /// Resets the data to the defaults rather than deleting the file.
    /// </summary>
    public static void DeleteAll()
    {
        SetDefaultData();
    }
}
