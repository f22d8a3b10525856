using UnityEngine;

public class ActionButton : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	
	}
	
	public void OnQuitButton()
	{
		// Quitting has no effect in the editor; only a built player exits.
		Application.Quit();
	}
	
}
