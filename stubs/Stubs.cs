// Stand-ins for the game, Unity and BepInEx, which can't be had here.
using System.Reflection;
using System.Runtime.CompilerServices;
using Item = ItemDrop.ItemData;

public class ItemDrop
{
  public class ItemData
  {
    public enum ItemType
    {
      OneHandedWeapon, TwoHandedWeapon, Shield, Food
    }

    public ItemType m_itemType;
    public bool m_equipped;
    public Item m_shared => this;

    public bool IsWeapon() => m_itemType <= ItemType.TwoHandedWeapon;
  }
}

public class Inventory : List<Item>
{
  public Item GetItemAt(int x, int y) => y == 0 ? this.ElementAtOrDefault(x) : null;

  public void GetAllItems(Item.ItemType type, List<Item> items) => items.AddRange(FindAll(i => i.m_itemType == type));
}

public class Player
{
  public Inventory m_inventory = new();

  public Player(params Item.ItemType[] hotbar) => m_inventory.AddRange(hotbar.Select(t => new Item { m_itemType = t }));

  public bool IsItemEquiped(Item item) => item.m_equipped;

  public void EquipItem(Item item) => item.m_equipped = true;

  // The game's handler
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UseHotbarItem(int index) => m_inventory.GetItemAt(index - 1, 0)?.m_equipped ^= true;
}

namespace UnityEngine
{
  public class MonoBehaviour
  {
  }
}

namespace BepInEx
{
  public class BepInPlugin : Attribute
  {
    public string GUID;

    public BepInPlugin(string guid, string name, string version) => GUID = guid;
  }

  public class BaseUnityPlugin : UnityEngine.MonoBehaviour
  {
    protected Configuration.ConfigFile Config => field ??= new(GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg");
  }
}

namespace BepInEx.Configuration
{
  public class ConfigFile(string path)
  {
    /// <summary>
    /// This starts false here, unlike BepInEx, where it defaults to true; while it is false, Save
    /// writes nothing.
    /// </summary>
    public bool SaveOnConfigSet;
    string[] lines = File.Exists(path) ? File.ReadAllLines(path) : [];
    List<Func<string>> entries = new();

    public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
    {
      var entry = new ConfigEntry<T>(this);
      entries.Add(() => $"[{section}]\n## {description}\n{key} = {entry.Value}\n");
      // This matches the key in any section, while BepInEx looks an entry up by section and key
      // together.
      var pair = lines.Select(l => l.Split('=')).FirstOrDefault(p => p[0].Trim() == key);
      entry.Value = pair == null ? defaultValue : (T)Convert.ChangeType(pair[1].Trim(), typeof(T));
      return entry;
    }

    internal void Save()
    {
      if (SaveOnConfigSet)
      {
        File.WriteAllLines(path, entries.ConvertAll(e => e()));
      }
    }
  }

  public class ConfigEntry<T>(ConfigFile file)
  {
    public T Value
    {
      get;
      set
      {
        field = value;
        file.Save();
      }
    }
  }
}
