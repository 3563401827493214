/*
 * Holds game state as plain public fields: sound and vibration switches, level and reward
 * counters, coins, selected ball and field indices, and text values for gifts, times and
 * purchases; Serializable lets serializers store it.
 */
using UnityEngine;

[System.Serializable]
public class GameData
{
    public bool Sound;
    public bool Vibration;
    public bool isInitialized;
    public bool IapIsEnable;
    public int LastLevel;
    public int ModuleInitialized;
    public int Trophies;
    public int Medals;
    public int SelectedBallIndex;
    public int SelectedFieldIndex;
    public int Coins;
    public int TakenGifts;
    public int LevelUpCounter;
    public int CollectTrophiesCounter;
    public string AdmobIsEnable;
    public string GiftsArr;
    public string StartWeekTime;
    public string NextGiftTime;
    public string LastGiftTime;
    public string BoughtBalls;
    public string BoughtFields;
}
