using UnityEngine;

public class EndGame : MonoBehaviour {
	
	private UILabel l_label;
	
	private string l_caption;
	
	// Use this for initialization
	void Start () {
		l_label = gameObject.GetComponent<UILabel>();
		// Keeps the caption, so that Update shows it in front of the score of the round just played.
		l_caption = l_label.text;
	}
	
	// Update is called once per frame
	void Update () {
		l_label.text = l_caption + GameObject.Find("GameManager").GetComponent<GameManager>().LesPoints.ToString();
	}
}
