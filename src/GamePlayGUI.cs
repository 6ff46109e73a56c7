using UnityEngine;

public class GamePlayGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Scene indexes refer to build order: "home" loads index 1 and "next" loads index 0.
	/// </summary>
	public void GUIButton(string buttonName){
		if (buttonName == "restart") {
			Application.LoadLevel(Application.loadedLevel);
			}

			if(buttonName == "home"){
			Application.LoadLevel(1);
		}
			if(buttonName == "next"){
			Application.LoadLevel(0);
		}
		}
}
