/*
 * Static game services whose state lives in public static fields; most classes hold one field that
 * their single method changes. Nothing resets these fields, so changes accumulate across callers.
 * Scene travel ignores location and delay and only passes the scene name to SceneManager.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Undying.Item;
using Undying.GameCharacter;

namespace Undying.Service
{
    public static class LoadingScreenService
    {
        public static void EnterLoadingLocationTravel(string location, string sceneName, float delay) => SceneManager.LoadScene(sceneName);
    }

    public static class TimeService
    {
        public static ulong TotalHours;
        public static void PassTime_Hour(uint hours) => TotalHours += hours;
    }

    public static class LanguageService
    {
        public static GameLanguage CurrentLanguage;
        public static void ChangeLanguage(GameLanguage language) => CurrentLanguage = language;
    }

    public static class ItemService
    {
        public static ItemInfo CreateItemInfo(string id, int count) => new ItemInfo { id = id, count = count };
    }

    public static class InventoryService
    {
        public static readonly Dictionary<string, int> TeamItems = new();

        public static bool TryReceiveTeamItem(ItemInfo item)
        {
            if (item.count < 1)
                return false;
            // A new id counts from 0: receiving sword 2 then sword 3 leaves 5.
            TeamItems[item.id] = TeamItems.GetValueOrDefault(item.id) + item.count;
            return true;
        }
    }

    public static class CodyService
    {
        public static readonly int[] CodyExp = new int[3];
        /// <summary>
        /// The enum's numeric value indexes the array, so its three slots match the three ability
        /// types.
        /// </summary>
        public static void ChangeCodyExp(BasicAbilityType type, int exp) => CodyExp[(int)type] += exp;
    }
}
