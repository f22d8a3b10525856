/*
 * Each frame, shows either the LeftBlock or the RightBlock child sprite according to the
 * orientation of the PointData on the same object.
 */
using UnityEngine;

public class ManageNeuron : MonoBehaviour {
	
	private GameObject m_blockRight;
	private GameObject m_blockLeft;
	private UISprite[] m_tableau;
	
	// Use this for initialization
	void Start () {
		// If several sprites share a block name, the last one found is kept.
		m_tableau = GetComponentsInChildren<UISprite>();
		
		for(int i = 0 ; i < m_tableau.Length ; i++){
			if(m_tableau[i].name == "LeftBlock"){
				m_blockLeft = m_tableau[i].gameObject;
			
			}
			if(m_tableau[i].name == "RightBlock"){
				m_blockRight = m_tableau[i].gameObject;
			}
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		
		bool l_orientation = gameObject.GetComponent<PointData>().GetOrientation;

		if(l_orientation){
			m_blockRight.SetActive(false);
			m_blockLeft.SetActive(true);
		}
		else
		{
			m_blockRight.SetActive(true);
			m_blockLeft.SetActive(false);
		}
	}
}
