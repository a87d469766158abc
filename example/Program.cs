/*
 * Runs the private Awake of each BepInPlugin type in SmartEquip, then presses each argument as a
 * hotbar key on a four-slot player and prints what is equipped.
 */
using System.Reflection;
using static ItemDrop.ItemData.ItemType;

// As the loader does
foreach (var type in Assembly.Load("SmartEquip").GetTypes().Where(t => t.IsDefined(typeof(BepInEx.BepInPlugin))))
{
  type.GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(type, true), null);
}

var player = new Player(OneHandedWeapon, TwoHandedWeapon, Food, Shield);
foreach (var key in args)
{
  player.UseHotbarItem(int.Parse(key));
  Console.WriteLine(key + ": " + string.Join(", ", player.m_inventory.Where(player.IsItemEquiped).Select(i => i.m_itemType)));
}
