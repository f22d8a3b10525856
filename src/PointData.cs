/*
 * A node of a map that its parent MapSpecs holds. Awake caches the node's local position and its
 * parent map, and Start classifies the node's sprite name into a bubble type. The m_state flag
 * selects which of two node names, m_left or m_right, GetNextNeuron resolves through the map.
 * ChangeOrientation flips that flag, so successive lookups from the same node can lead to
 * different nodes.
 */
using UnityEngine;

public class PointData: MonoBehaviour {

	public string m_name;
	Vector2 m_coord;
	MapSpecs m_map;
	UISprite m_sprite;
	ThingComponent.bubble m_type;

	public string m_left;
	public string m_right;
	public bool m_state;

	void Awake()
	{
		// The position is captured once, with z dropped by the Vector2 conversion, so moving the
		// node later does not change Coord.
		m_coord = transform.localPosition;
		// Requires the parent object to carry a MapSpecs, or later lookups fail.
		m_map = transform.parent.gameObject.GetComponent<MapSpecs>();
	}

	// Use this for initialization
	void Start ()
	{
		m_sprite = this.GetComponent<UISprite>();
		// These sprite names match the ones ThingComponent assigns, so the two bubble types can be
		// compared; any other name maps to NULL.
		if (m_sprite.spriteName == "bulle_42")
		{
			m_type = ThingComponent.bubble.bubble42;
		}
		else if (m_sprite.spriteName == "bulle_abc")
		{
			m_type = ThingComponent.bubble.ABC;
		}
		else if (m_sprite.spriteName == "bulle_clock")
		{
			m_type = ThingComponent.bubble.Clock;
		}
		else if (m_sprite.spriteName == "bulle_coeur")
		{
			m_type = ThingComponent.bubble.Coeur;
		}
		else if (m_sprite.spriteName == "bulle_note")
		{
			m_type = ThingComponent.bubble.Note;
		}
		else if (m_sprite.spriteName == "bulle_visage")
		{
			m_type = ThingComponent.bubble.Visage;
		}
		else
		{
			m_type = ThingComponent.bubble.NULL;
		}

	}



	public Vector2 Coord
	{
		get {return m_coord;}
	}

	/// <summary>
	/// Until Start runs this reads bubble42, the enum's zero default.
	/// </summary>
	public ThingComponent.bubble Type
	{
		get{return m_type;}
	}

	public void ChangeOrientation()
	{
		if(m_state)
			m_state = false;
		else
			m_state = true;
		Debug.Log(m_state);
	}

	public bool GetOrientation
	{
		get {return m_state;}
	}

	public PointData GetNextNeuron()
	{
		// True follows m_right and false follows m_left; the result is whatever the map returns
		// for that name.
		if(m_state)
		{
			return m_map.getNeuronData(m_right);
		}
		else
		{
			return m_map.getNeuronData(m_left);
		}
	}
}
