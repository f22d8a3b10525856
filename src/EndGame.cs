using UnityEngine;

public class EndGame : MonoBehaviour {
	
	private UILabel l_label;
	
	// Use this for initialization
	void Start () {
		l_label = gameObject.GetComponent<UILabel>();
		// Appends to the label's existing text, so any caption stays in front of the score.
		l_label.text += GameObject.Find("GameManager").GetComponent<GameManager>().LesPoints.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
