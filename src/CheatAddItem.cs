/*
 * Editor-creatable asset that holds one item reference and exposes it read-only.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Undying/Cheat/CheatAddItem")]
public class CheatAddItem : ScriptableObject
{
    [SerializeField] Undying.Item.Item item;

    public Undying.Item.Item ItemDatabase => item;
}
