/*
 * Keeps the round state of lives, score, speed and a playing flag, which other scripts read and
 * change through properties, and on each playing frame copies it into the Life, Score and
 * HighScore labels. LetsPlay starts a round and resets those values. The map is found lazily: the
 * first playing frame only finds it and its points are read on the next, so neuron buttons are
 * ignored until points exist.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public GameObject End;
	
	private float m_speed = 0.5f;

	private int m_lifeNumber = 3;
	
	private MapSpecs m_map;

	private GameObject m_thing;
	
	private PointData[] m_points;

	private int m_lesPoints = 0;
	
	private int m_lesMeilleursPoints = 0;
	
	private UILabel Score;
	
	private UILabel Life;
	
	private UILabel HighScore;
	
	private bool m_playing = false;
	
	
	// Use this for initialization
	void Awake () {
		Life = GameObject.Find("LifeValue").GetComponent<UILabel>();
		Score = GameObject.Find("ScoreValue").GetComponent<UILabel>();
		HighScore = GameObject.Find("HighScoreValue").GetComponent<UILabel>();
		Life.text = "3";
		Score.text = "0";
		// PlayerPrefs.GetInt gives 0 when no high score has been saved.
		HighScore.text = PlayerPrefs.GetInt("highScore").ToString();
	}

	void Start () {
		GameObject.Find("EndGame").transform.localPosition = new Vector3(-300, 900, 1);
	}

	public bool Playing
	{
		get{ return m_playing; }
		set{ m_playing = value; }
	}
	
	public void LetsPlay()
	{
		// Calls during a running round are ignored, so lives and score are not reset mid-round.
		if(m_playing){
			return;
		}
		m_playing = true;
		m_lifeNumber = 3;
		m_lesPoints = 0;
		m_speed = 0.5f;
		GameObject.Find("EndGame").transform.localPosition = new Vector3(-300, 900, 1);
	}
	
	public int LifeValue
	{
		get{ return m_lifeNumber; }
		set{ m_lifeNumber = value; }
	}
	
	/// <summary>
	/// Nothing is saved here, and Update reloads both the field and the label from the stored high
	/// score on every playing frame.
	/// </summary>
	public void SetHighScore(int p_score)
	{
		HighScore.text = p_score.ToString();
		m_lesMeilleursPoints = p_score;
	}
	
	public int LesPoints
	{
		get{ return m_lesPoints; }
		set{ m_lesPoints = value; }
	}
	
	public float Speed
	{
		get{ return m_speed; }
		set{ m_speed = value; }
	}
	
	public void MapSet(MapSpecs p_map)
	{
		m_map = p_map;
	}


	// Update is called once per frame
	void Update () {
	
		if(!m_playing){
			return;
		}
		
		if(m_map == null){
			m_map = GameObject.Find("Map").GetComponent<MapSpecs>();
		}
		else
		{
			m_points = m_map.GetPoints;
		}
		
		
		Life.text = m_lifeNumber.ToString();
		
		
	
		
		Score.text = m_lesPoints.ToString();
		
		
		m_lesMeilleursPoints = PlayerPrefs.GetInt("highScore");
		HighScore.text = m_lesMeilleursPoints.ToString();
		
		if(m_points != null)
		{
			// Neuron1 flips one named neuron, Neuron2 two and Neuron3 three, each looked up by
			// name on the map.
			if (Input.GetButtonDown("Neuron1"))
			{
			Debug.Log("AAAAAAA");
			m_map.getNeuronData("10").ChangeOrientation();
			}
			if (Input.GetButtonDown("Neuron2"))
			{
			Debug.Log("ZZZZZZZ");
			m_map.getNeuronData("20").ChangeOrientation();
			m_map.getNeuronData("21").ChangeOrientation();
			}
			if (Input.GetButtonDown("Neuron3"))
			{
			Debug.Log("EEEEEEE");
			m_map.getNeuronData("30").ChangeOrientation();
			m_map.getNeuronData("31").ChangeOrientation();
			m_map.getNeuronData("32").ChangeOrientation();
			}
		}
	}
}
