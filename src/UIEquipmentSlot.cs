using UnityEngine;

/// <summary>
/// An example script showing how to link up the equipment slot to an inventory system.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	/// <summary>
	/// The equipment slot this UI slot reads from and writes to.
	/// </summary>
	public InvBaseItem.Slot slot;

	// Returns the item that this slot is observing
	override protected InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Replace the item in this slot with the specified value
	override protected InvGameItem Replace (InvGameItem item)
	{
		// With no equipment the item is handed back unchanged and nothing is stored.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
