/*
 * A falling bubble that travels node to node down a MapSpecs map and is scored when it reaches a
 * final node. Start picks a random bubble type with its sprite, places the piece at node "00", and
 * caches a window of three nodes: origin, target and the node after. While GameManager.Playing is
 * true, each Update moves the piece along the origin-to-target direction and shifts the window
 * once the target is reached. When the node after the target has a name beginning with '4', the
 * window narrows to a final leg. On reaching that leg's node, a matching type scores and a
 * mismatch costs a life; the piece is destroyed either way.
 */
using UnityEngine;

public class ThingComponent : MonoBehaviour
{
	/// <summary>
	/// Values 0 to 5 match the range Start draws; NULL (6) is never drawn, so it never matches a
	/// final node.
	/// </summary>
	public enum bubble{
		bubble42 = 0,
		ABC = 1,
		Clock = 2,
		Coeur = 3,
		Note = 4,
		Visage = 5,
		NULL = 6
	};

	UISprite m_sprite;
	MapSpecs m_map;
	int m_type;
	GameManager m_GameManager;

	Vector2 m_from;
	Vector2 m_pointToReach;
	Vector2 m_nextToReach;

	public GameObject End;

	PointData m_originNeuron, m_neuronToReach, m_nextNeuron;

	public AudioClip win, lose;

	// Use this for initialization
	void Start ()
	{
		m_sprite = this.GetComponent<UISprite>();
		// The upper bound is exclusive, giving 0 to 5.
		m_type = new System.Random().Next(0, 6);
		m_GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		m_sprite.depth = 10;

		// Same name-to-value mapping as PointData.Start, written in a different order.
		if (m_type == 0)
		{
			m_sprite.spriteName = "bulle_42";
		}
		if (m_type == 1)
		{
			m_sprite.spriteName = "bulle_abc";
		}
		if (m_type == 2)
		{
			m_sprite.spriteName = "bulle_clock";
		}
		if (m_type == 3)
		{
			m_sprite.spriteName = "bulle_coeur";
		}
		if (m_type == 5)
		{
			m_sprite.spriteName = "bulle_visage";
		}
		if (m_type == 4)
		{
			m_sprite.spriteName = "bulle_note";
		}

		m_map = transform.parent.GetComponent<MapSpecs>();
		// Assumes the map holds a node named "00" with at least two successors.
		m_originNeuron = m_map.getNeuronData("00");
		m_from = m_originNeuron.Coord;

		m_neuronToReach = m_originNeuron.GetNextNeuron();
		m_pointToReach = m_neuronToReach.Coord;

		m_nextNeuron = m_neuronToReach.GetNextNeuron();
		m_nextToReach = m_nextNeuron.Coord;

		transform.localPosition = m_from;
	}


	public Vector2 PointToReach
	{
		get {return m_pointToReach;}
		set {m_pointToReach = value;}
	}

	/// <summary>
	/// Only y is compared, so the target counts as reached once the piece is level with or below
	/// it, whatever its x.
	/// </summary>
	bool isInRange(Vector2 p_obj)
	{
		if(transform.localPosition.y <= p_obj.y)
		{
			return true;
		}
		return false;
	}

	void CheckVictorie(int score)
	{
		// GetInt returns 0 when the key is missing, so any positive first score is saved.
		int highScore = PlayerPrefs.GetInt("highScore");
		if ( score > highScore)
		{
			Debug.Log("ping");
			PlayerPrefs.SetInt("highScore", score);
			m_GameManager.SetHighScore(score);
		}
		
		// Moves the object named EndGame to a fixed local position.
		GameObject.Find("EndGame").transform.localPosition = new Vector3(-280f, -12f, 1f);
	}

	// Update is called once per frame
	void Update () {
		if (m_GameManager.Playing == false)
			return;
		Vector2 directionVector = m_pointToReach - m_from;

		float speed;

		// Above y 300 the piece moves at a fixed 0.2; below that, it uses the shared GameManager
		// speed.
		if (transform.localPosition.y > 300)
			speed = 0.2f; // vitesse au début
		else
			speed = m_GameManager.Speed; // vitesse suivante

		// Because the direction is normalized, the step depends only on speed: direction (0,-100)
		// at speed 0.2 and deltaTime 0.02 moves 0.004 units.
		transform.Translate(directionVector.normalized * Time.deltaTime * speed); // mouvement


		// The node after the target is recomputed each frame, because flipping a node's
		// orientation can change it; null marks the final leg.
		if (m_nextNeuron != null)
		{
			m_nextNeuron = m_neuronToReach.GetNextNeuron();
		}
		else
		{
			if(isInRange(m_pointToReach))
			{
				m_GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
				
				if(m_type == (int)m_neuronToReach.Type)
				{
					audio.PlayOneShot(win, 1.0f);
					m_GameManager.LesPoints += 10;
					// Points rise by 10 per match, so every fifth match (50, 100, ...) adds 0.1 to
					// the speed.
					if ((m_GameManager.LesPoints > 0) && ((m_GameManager.LesPoints % 50) == 0)) // augmente la vitesse au bout de 50 pts
					{
						m_GameManager.Speed += 0.1f;
					}
				}
				else
				{
					audio.PlayOneShot(lose, 1.0f);
					m_GameManager.LifeValue--;
					// Play ends when lives drop from 0 to -1; returning here skips the log and the
					// second Destroy.
					if(m_GameManager.LifeValue == -1)
					{

						CheckVictorie(m_GameManager.LesPoints); // enregistre le high score
						m_GameManager.Playing = false;
						Destroy(this.gameObject);
						return;
					}

				}

				Debug.Log(m_GameManager.LesPoints + "    m_type = " + m_type + "  ///// neuron Type = " + m_neuronToReach.Type);
				
				Destroy(this.gameObject);
			}
			return;
		}

		// On arrival, this advances once more and clears m_nextNeuron, so the following frames
		// take the scoring branch above; the return skips the general advance below.
		if (m_nextNeuron.m_name[0] == '4')
		{
			if(isInRange(m_pointToReach))
			{
				m_from = m_neuronToReach.Coord;
				m_neuronToReach = m_neuronToReach.GetNextNeuron();
				m_pointToReach = m_neuronToReach.Coord;
				m_nextNeuron = null;
			}

			return;
		}



		if(isInRange(m_pointToReach))
		{
			Debug.Log("curent = " + transform.localPosition + "    //// objectiv = " + m_pointToReach);
			// Slides the three-node window one step down the path.
			m_originNeuron = m_neuronToReach;
			m_neuronToReach = m_originNeuron.GetNextNeuron();
			m_nextNeuron = m_nextNeuron.GetNextNeuron();
			
			m_from = m_originNeuron.Coord;
			m_pointToReach = m_neuronToReach.Coord;
			
			// Requires the new target to have a successor.
			m_nextToReach = m_neuronToReach.GetNextNeuron().Coord;
		}
	}
}
