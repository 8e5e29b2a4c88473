/*
 * Moves the player on the field and starts random battles: Update reads the arrow keys into a
 * clamped velocity, moves the transform and tests for an encounter. The public static stats,
 * position and enemy count outlive scene loads, so battle can read and change them, and Start puts
 * the player back at the saved position. Trigger contact with Terrain sets the vertical step, and
 * the menu button freezes movement while a stats panel shows.
 */
using UnityEngine;

public class player : MonoBehaviour {
		//input axis
		private int vx,vy,vz;
		public static int power=20,
			dfe=10,
			spd=10,
			hpmax=100,
			mpmax=100,
			nextexp=5,
			hp=100,
			mp=100;
		
		private bool hitfrag,keyfrag;
		private int menufrag;
		public static float x,y,z;
		//encount slow
		public int encountnum=1000;
		public static int exp,level,enemynum;
		//GUI
		public GUIStyle style=new GUIStyle();
	
	// Use this for initialization
		
		void Start () {
		hitfrag=false;
		transform.position=new Vector3(x,y,z);

	}
	
	// Update is called once per frame
	void Update () {
		input();
		move();
		encount();
		if(hp>hpmax)
			hp=hpmax;


}
	
	void input(){
		// Velocity grows by 1 each frame a key is held, is capped at ±20 below, and drops to 0
		// once no key is down.
		if(Input.anyKey==true){
			if(Input.GetKey("up")){
				vz++;
				keyfrag=true;
			}
			if(Input.GetKey("down")){
				vz--;
				keyfrag=true;
			}
			if(Input.GetKey("right")){
				vx++;
				keyfrag=true;
			}
			if(Input.GetKey("left")){
				vx--;
				keyfrag=true;
			}
		}else{
			vx=vz=0;
			keyfrag=false;
		}
		//speed max
		if(vx>20)
			vx=20;
		if(vx<-20)
			vx=-20;
		if(vz>20)
			vz=20;
		if(vz<-20)
			vz=-20;


	}
	void move(){
		//jump
		if(hitfrag==true){
			vy=+1;
		}else{
			vy =-1;
		}
		//moving page action off
		if(menufrag==1){
			vx=vy=vz=0;
			z=y=x=0;
			rigidbody.AddForce(0,0,0);
		}
		// vx and vz are ints, so vx/10 moves whole units: 1 to 9 gives 0, and 20 gives 2.
		transform.Translate(vx/10,vy,vz/10);
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
	}
	void encount(){
		int rnd = Random.Range(-encountnum,encountnum);
		// rnd runs from -encountnum to encountnum-1; a battle starts only while moving with the
		// menu closed, when -x*z % encountnum equals rnd exactly.
		if(keyfrag==true&&-x*z%encountnum==rnd&&menufrag==0){
			// Example: rnd -13 gives -4, which becomes 4; the result is always 1 to 8.
			enemynum=rnd%9;
			if(enemynum<0)
			    enemynum*=-1;
			if(enemynum==0)
				enemynum=1;
			Application.LoadLevel("battle");
		}
	}
	//player status save
	void savestatas(){
		if(Application.loadedLevelName=="battle"){
		}
	}
	//touch event
	void OnTriggerStay(Collider c){
		if(c.collider.gameObject.name == "Terrain"){
	  //hit = true
			hitfrag=true;
		}
	}
	void OnTriggerExit(Collider c){
		if(c.collider.gameObject.name == "Terrain"){
		//hit = false
			hitfrag=false;
		}
	}

	void OnGUI(){
		if(GUI.Button(new Rect(100,100,100,100),"menu")){
			// Each press toggles menufrag between 0 and 1.
			menufrag+=1;
			if(menufrag>1)
				menufrag=0;
		}
		
		if(menufrag==1){
		GUI.Box(new Rect(0,0,500,500),string.Empty);
		GUI.Box(new Rect(50,50,200,200),"HP/MAX : "+hp+"/"+hpmax,style);
		GUI.Box(new Rect(50,100,200,200),"MP/MAX : "+mp+"/"+mpmax,style);
		GUI.Box(new Rect(50,150,200,200),"POWER : "+power,style);
		GUI.Box(new Rect(50,200,200,200),"DEFENCE : "+dfe,style);
		GUI.Box(new Rect(50,250,200,200),"SPEED : "+spd,style);
		GUI.Box(new Rect(50,300,200,200),"Next Lebel : "+(nextexp-exp),style);

		GUI.Box(new Rect(50,380,200,200),"MAGIC",style);
		if(GUI.Button (new Rect(20,450,100,30),"Recovary")){
			hp+=30;
			mp-=5;
			}
		}
	}
	void OnTriggerEnter(Collider c){
		if(c.collider.gameObject.name=="cube"){
			hp=hpmax;
			mp=mpmax;
			Destroy(c.gameObject);
			audio.Play();
		}
	}
}
