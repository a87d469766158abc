/*
 * Changes hotbar weapon handling through a Harmony prefix on Player.UseHotbarItem, with behavior
 * set by two config settings. Empty slots, non-weapons and weapons that are not yet equipped pass
 * through to the original method. When Auto Shield is on and the weapon is one-handed, a shield is
 * equipped first. For a weapon that is already equipped, the original call runs only when Hotbar
 * Unequip is on.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using System.Collections.Generic;

namespace SmartEquip
{
  [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
  class SmartEquip : BaseUnityPlugin
  {
    public const string PluginGUID = "com.example.SmartEquip";
    public const string PluginName = "SmartEquip";
    public const string PluginVersion = "0.0.1";

    public static ConfigEntry<bool> EnableHotBarWeaponUnequip;
    public static ConfigEntry<bool> EnableAutoShieldEquip;

    readonly Harmony harmony = new Harmony("com.example.smartequip");

    private void CreateConfigValues()
    {
      // Each assignment to a bound setting then writes the config file immediately.
      Config.SaveOnConfigSet = true;
      EnableHotBarWeaponUnequip = Config.Bind("Config",
                                        "Hotbar Unequip",
                                        false,
                                        "Enabling restores vanilla behavior");

      EnableAutoShieldEquip = Config.Bind("Config",
                                        "Auto Shield",
                                        false,
                                        "Enabling will auto equip shield with one-handed weapon");
    }

    void Awake()
    {
      harmony.PatchAll();
      CreateConfigValues();
    }

    [HarmonyPatch(typeof(Player))]
    [HarmonyPatch("UseHotbarItem")]
    public class UseHotbarItem_Patch
    {
      /// <summary>
      /// Slot index is 1-based: hotbar key 1 reads inventory column 0 on row 0.
      /// </summary>
      static bool Prefix(Player __instance, int index)
      {
        List<ItemDrop.ItemData> shields = new List<ItemDrop.ItemData>();

        // Get the selected item in hotbar
        var hbItem = __instance.m_inventory.GetItemAt(index - 1, 0);

        // Returning true lets the original method run unchanged.
        if (hbItem == null || hbItem.IsWeapon() == false)
        {
          return true;
        }

        // Do not unequip if weapon is already equipped
        if (__instance.IsItemEquiped(hbItem) == false)
        {

          if (SmartEquip.EnableAutoShieldEquip.Value)
          {
            // Try to equip a shield
            __instance.m_inventory.GetAllItems(ItemDrop.ItemData.ItemType.Shield, shields);
            if (hbItem.m_shared.m_itemType == ItemDrop.ItemData.ItemType.OneHandedWeapon && shields.Count > 0)
            {
              // Takes the first shield in inventory order; other weapon types equip no shield.
              __instance.EquipItem(shields[0]);
            }

          }

          return true;
        }

        // Returning false skips the original method, so the equipped weapon stays in hand.
        return EnableHotBarWeaponUnequip.Value;
      }
    }
  }
}
