/*
 * Enums and item types the services work with; ItemInfo pairs an item id with a count.
 */
using UnityEngine;

namespace Undying
{
    public enum GameLanguage { SimplifiedChinese, English }
}

namespace Undying.GameCharacter
{
    public enum BasicAbilityType { PROGRESSION, SCAVENGING, STALKING }
}

namespace Undying.Item
{
    public class Item : ScriptableObject { }

    public class ItemInfo
    {
        public string id;
        public int count;
    }
}
