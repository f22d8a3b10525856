// Stand-in for NGUI's inventory classes that the example scripts call: items, the item database, a
// character's equipment, an item storage and the slots that show them.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
	}

	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality
	{
		Ruined,
		Shoddy,
		Frayed,
		Plain,
		Sound,
		Good,
		Fine,
		Superb,
		Rare,
		Masterly,
		Heroic,
		Mythic,
	}

	public Quality quality;
	public int itemLevel = 1;

	public InvBaseItem baseItem { get; private set; }

	public InvGameItem (int id, InvBaseItem baseItem) { this.baseItem = baseItem; }
}

public class InvDatabase : MonoBehaviour
{
	// The databases of the scene.
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake ()
	{
		// Databases of an unloaded scene compare equal to null.
		list.RemoveAll(db => db == null);
		list.Add(this);
	}

	// An item's ID is its index in the first database's items.
	public static InvBaseItem FindByID (int id)
	{
		if (list.Count == 0 || id < 0 || id >= list[0].items.Count) return null;
		return list[0].items[id];
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem GetItem (InvBaseItem.Slot slot) { return mItems.GetValueOrDefault(slot); }

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	// Stores the item and hands back the one the slot held; an item made for another slot is handed back
	// and nothing changes. The attachment points of that slot show the item's attachment.
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}
}

public class UIItemStorage : MonoBehaviour
{
	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem (int slot) { return mItems.GetValueOrDefault(slot); }

	// Stores the item and hands back the one the place held.
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		mItems[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	// The one item held in hand, for all slots.
	static InvGameItem mHeldItem;

	abstract protected InvGameItem observedItem { get; }
	abstract protected InvGameItem Replace (InvGameItem item);

	// A click swaps the held item with the slot's.
	void OnClick () { mHeldItem = Replace(mHeldItem); }

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.baseItem.name : "";
	}
}
