/*
 * Gathers the PointData components under the map and lets GameManager look them up by name; while
 * a round is played, it keeps one instance of the Thing prefab parented to the map.
 */
using UnityEngine;

public class MapSpecs : MonoBehaviour {
	
	private PointData[] m_points;

	private Vector2 m_originPoint;
	
	private GameObject m_obj;
	
	private GameObject m_obj2;

	private GameManager m_GameManager; 

	// Use this for initialization
	void Awake () {
		m_originPoint = new Vector2(0, 0);
	}
	
	void Start ()
	{
		// fill in the array
		m_points = gameObject.GetComponentsInChildren<PointData>();
		m_GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	
	public Vector2 OriginPoint
	{
		get{return m_originPoint;}
	}
	
	public PointData[] GetPoints
	{
		get{ return m_points; }
	}

	/// <summary>
	/// Linear search returning the first match, or logging and returning null when no name matches.
	/// </summary>
	public PointData getNeuronData(string p_name)
	{
		for(int i = 0 ; i < m_points.Length ; i++){
			if(m_points[i].m_name == p_name){
				return m_points[i];
			}		
		}
		
		Debug.Log("getNeuronData : NO NEURON NAMED : " + p_name);
		
		return null;
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!m_GameManager.Playing)
		{
			return;
		}
		
		 // A destroyed instance compares equal to null, so a new one spawns on the next playing
		 // frame.
		 if(m_obj == null)
		 {
			m_obj = Instantiate(Resources.Load("Prefab/Thing")) as GameObject;
			m_obj.transform.parent = gameObject.transform;
			m_obj.transform.localScale = Vector3.one;
		 }
	}
}
