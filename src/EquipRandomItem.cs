/*
 * On click, equips a random item from the first database's list, with random quality and level,
 * onto the assigned equipment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script adds some basic attributes to Item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityLevels = 12;
		int i = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[i];
		// The position i in that list is passed as the item ID.
		InvGameItem item = new InvGameItem(i, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
