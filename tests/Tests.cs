/*
 * Runs the plugin's Awake once over a fresh config file, then each test presses hotbar keys on a
 * new five-slot player and compares which slots end up equipped.
 */
using System.Reflection;
using Xunit;
using static ItemDrop.ItemData.ItemType;
using Plugin = SmartEquip.SmartEquip;

public class Tests
{
  static string written;

  static Tests()
  {
    // With no file, Bind finds no stored pair and falls back to each default, so the text read
    // back shows the default values.
    File.Delete("com.example.SmartEquip.cfg");
    typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
    written = File.ReadAllText("com.example.SmartEquip.cfg");
  }

  static string Press(params int[] keys)
  {
    var player = new Player(OneHandedWeapon, TwoHandedWeapon, Food, Shield, Shield);
    Array.ForEach(keys, player.UseHotbarItem);
    // Gives one digit per slot in hotbar order, 1 when equipped, so a player with only the
    // two-handed weapon equipped gives 01000.
    return string.Concat(player.m_inventory.Select(i => i.m_equipped ? 1 : 0));
  }

  [Fact]
  public void LoadBindsBothSettingsOff()
  {
    Assert.Contains("Hotbar Unequip = False", written);
    Assert.Contains("Auto Shield = False", written);
  }

  [Fact]
  public void EquippedWeaponStaysUnlessHotbarUnequip()
  {
    Plugin.EnableHotBarWeaponUnequip.Value = true;
    Assert.Equal("00000", Press(2, 2));
    Plugin.EnableHotBarWeaponUnequip.Value = false;
    Assert.Equal("01000", Press(2, 2));
  }

  [Fact]
  public void AutoShieldComesWithOneHandedWeaponOnly()
  {
    Plugin.EnableAutoShieldEquip.Value = true;
    Assert.Equal("10010", Press(1));
    Assert.Equal("01000", Press(2));
  }

  [Fact]
  public void EmptySlotAndFoodGoToTheGame()
  {
    Assert.Equal("00010", Press(3, 3, 4, 6));
  }
}
