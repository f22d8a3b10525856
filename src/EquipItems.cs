/*
 * At start, resolves each configured item ID through InvDatabase, equips a game item with random
 * quality and level on this object's InvEquipment (added if absent), then removes itself so this
 * runs once.
 */
using UnityEngine;

/// <summary>
/// An example script showing how to equip a few items onto the root character.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();

			if (equipment == null)
				equipment = gameObject.AddComponent<InvEquipment>();

			int qualityLevels = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					// Random.Range with ints excludes the upper bound, so quality is drawn from 0
					// to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityLevels);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					equipment.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
