using UnityEngine;

/// <summary>
/// An example script showing how to link up the item storage slot to an inventory system.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage that this slot mirrors.
	/// </summary>
	public int slot = 0;

	// Returns the item that this slot is observing
	override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	// Replace the item in this slot with the specified value
	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no storage the offered item comes back and nothing is stored.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
