/*
 * xUnit tests for the inventory scripts on the example scene: each test starts from a rebuilt
 * scene that has run one frame, so EquipItems has already equipped its listed items. Clicks reach
 * a slot through SendMessage followed by one frame, so label text reflects the change. Attached
 * lists the names of the sprites under an attachment point, which are the item copies it shows.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static InvBaseItem;

public class InventoryTests
{
	InvEquipment m_equipment;

	public InventoryTests ()
	{
		Program.BuildScene();
		// One frame lets EquipItems' Start run.
		GameTests.Step(1);
		m_equipment = GameObject.Find("Character").GetComponent<InvEquipment>();
	}

	static string Attached (string point)
	{
		return string.Join(",", Array.ConvertAll(GameObject.Find(point).GetComponentsInChildren<UISprite>(), sprite => sprite.name));
	}

	static void Click (string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
		GameTests.Step(1);
	}

	[Fact]
	public void EquipItemsEquipsTheListedItemsThenGoes ()
	{
		// The console is captured so the warning about the unresolved ID 9 can be checked.
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Program.BuildScene();
		GameTests.Step(1);
		GameObject character = GameObject.Find("Character");
		InvGameItem weapon = character.GetComponent<InvEquipment>().GetItem(Slot.Weapon);
		Assert.Equal("Sword", weapon.baseItem.name);
		Assert.InRange((int)weapon.quality, 0, 11);
		Assert.InRange(weapon.itemLevel, 1, 50);
		Assert.Equal("Shield", character.GetComponent<InvEquipment>().GetItem(Slot.Shield).baseItem.name);
		Assert.Contains("Can't resolve the item ID of 9", log.ToString());
		// After equipping, EquipItems has destroyed itself, and a destroyed component compares
		// equal to null.
		Assert.True(character.GetComponent<EquipItems>() == null);

		GameObject other = new GameObject("Other");
		other.AddComponent<EquipItems>().itemIDs = new int[] { 1 };
		GameTests.Step(1);
		// An object without InvEquipment still ends up with one holding the Axe.
		Assert.Equal("Axe", other.GetComponent<InvEquipment>().GetItem(Slot.Weapon).baseItem.name);
	}

	[Fact]
	public void EquipButtonEquipsARandomItem ()
	{
		InvGameItem weapon = m_equipment.GetItem(Slot.Weapon), shield = m_equipment.GetItem(Slot.Shield);
		Click("EquipButton");
		// A new item replaces exactly one of the two slots, and even the same base item arrives as
		// a new InvGameItem, so comparing references shows which slot changed.
		Assert.NotEqual(weapon == m_equipment.GetItem(Slot.Weapon), shield == m_equipment.GetItem(Slot.Shield));

		GameObject.Find("EquipButton").GetComponent<EquipRandomItem>().equipment = null;
		weapon = m_equipment.GetItem(Slot.Weapon);
		shield = m_equipment.GetItem(Slot.Shield);
		Click("EquipButton");
		Assert.Same(weapon, m_equipment.GetItem(Slot.Weapon));
		Assert.Same(shield, m_equipment.GetItem(Slot.Shield));
	}

	[Fact]
	public void EquippingAttachesACopyOfTheItem ()
	{
		Assert.Equal("Sword(Clone)", Attached("WeaponPoint"));
		Assert.Equal("Shield(Clone)", Attached("ShieldPoint"));
		m_equipment.Equip(new InvGameItem(1, InvDatabase.FindByID(1)));
		Assert.Equal("Axe(Clone)", Attached("WeaponPoint"));
		m_equipment.Replace(Slot.Weapon, null);
		Assert.Equal("", Attached("WeaponPoint"));
	}

	[Fact]
	public void SlotClicksTakeUpAndPutDownItems ()
	{
		// The first click takes the Sword into hand, leaving the slot and its attachment point
		// empty.
		Click("WeaponSlot");
		Assert.Equal("", GameTests.Text("WeaponSlot"));
		Assert.Equal("", Attached("WeaponPoint"));
		Click("StorageSlot1");
		Assert.Equal("Sword", GameTests.Text("StorageSlot1"));
		// Taking the Sword back from storage lets the weapon slot take it again.
		Click("StorageSlot1");
		Click("WeaponSlot");
		Assert.Equal("Sword", GameTests.Text("WeaponSlot"));
		Assert.Equal("Sword(Clone)", Attached("WeaponPoint"));
	}

	[Fact]
	public void EquipmentSlotRefusesAnItemOfAnotherSlot ()
	{
		Click("ShieldSlot");
		// The weapon slot refuses the held Shield, so the Sword stays and the Shield remains in
		// hand until storage slot 0 takes it.
		Click("WeaponSlot");
		Assert.Equal("Sword", GameTests.Text("WeaponSlot"));
		Click("StorageSlot0");
		Assert.Equal("Shield", GameTests.Text("StorageSlot0"));
	}
}
