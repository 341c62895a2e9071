using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Equipment")]
public class Equipment : Item
{
    [Flags]
    public enum EquipmentCategory { Weapon = 1, Armor = 2, Accessory = 4 }

    [SerializeField]
    [BitMask(typeof(EquipmentCategory))]
    private EquipmentCategory category;

    public EquipmentCategory Category { get { return category; } set { category = value; } }
}
