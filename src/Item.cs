using System;
using System.Collections.Generic;
using Synthesis.Traits;
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Item")]
public class Item : ScriptableObject
{
    public const int MAXQUALITY = 999;

    [Flags]
    public enum CraftingType { Red = 1, Blue = 2, Yellow = 4, Purple = 8 }

    [Flags]
    public enum MaterialType { Plant = 1, Water = 2, Mineral = 4, Metal = 8, Fuel = 16, Medicine = 32, Bomb = 64 }

    [Flags]
    public enum MaterialType2 { Herb = 1, Gunpowder = 2, Gem = 4 }

    [SerializeField]
    private string nameKey;
    [SerializeField]
    private Sprite icon;
    [SerializeField]
    private int quality;
    [SerializeField]
    private int itemCost;
    [SerializeField]
    private int craftingValue;
    [SerializeField]
    [BitMask(typeof(CraftingType))]
    private CraftingType craftingTypes;
    [SerializeField]
    [BitMask(typeof(MaterialType))]
    private MaterialType materialTypes;
    [SerializeField]
    [BitMask(typeof(MaterialType2))]
    private MaterialType2 materialType2s;
    [SerializeField]
    private List<Trait> traits = new List<Trait>();
    [SerializeField]
    private List<Trait> inherentTraits = new List<Trait>();
    [SerializeField]
    private Trait affixTrait;

    public string NameKey { get { return nameKey; } set { nameKey = value; } }
    public Sprite Icon { get { return icon; } set { icon = value; } }
    public int Quality { get { return quality; } set { quality = value; } }
    public int ItemCost { get { return itemCost; } set { itemCost = value; } }
    public int CraftingValue { get { return craftingValue; } set { craftingValue = value; } }
    public CraftingType CraftingTypes { get { return craftingTypes; } set { craftingTypes = value; } }
    public MaterialType MaterialTypes { get { return materialTypes; } set { materialTypes = value; } }
    public MaterialType2 MaterialType2s { get { return materialType2s; } set { materialType2s = value; } }
    public List<Trait> Traits { get { return traits; } set { traits = value; } }
    public List<Trait> InherentTraits { get { return inherentTraits; } set { inherentTraits = value; } }
    public Trait AffixTrait { get { return affixTrait; } set { affixTrait = value; } }
}
