using UnityEngine;

public class OP_GUi : MonoBehaviour {
	private int x,y,hx,hy;

	// Use this for initialization
	void Start () {
	// All four values are 100, so the button is a 100x100 square at (100,100).
	x=y=hx=hy=100;		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		if(GUI.Button(new Rect(x,y,hx,hy),"Start")){
			Application.LoadLevel("field");
		}
	}
}
