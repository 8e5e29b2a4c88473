using UnityEngine;

public class gameover : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		if(GUI.Button (new Rect(500,200,300,100),"TITLE")){
		Application.LoadLevel("OP");
		}
	}
}
