using UnityEngine;

public class EndGame : MonoBehaviour {
	
	private UILabel m_label;
	
	private string m_caption;
	
	// Use this for initialization
	void Start () {
		m_label = gameObject.GetComponent<UILabel>();
		// Keeps the caption, so that Update shows it in front of the score of the round just played.
		m_caption = m_label.text;
	}
	
	// Update is called once per frame
	void Update () {
		m_label.text = m_caption + GameObject.Find("GameManager").GetComponent<GameManager>().LesPoints.ToString();
	}
}
