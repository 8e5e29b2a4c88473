/*
 * Runs a turn-based fight. Start clones the enemy template player.enemynum times with fixed stats,
 * and Update drives a state machine on mode through mainroop. OnGUI draws the status box, menu,
 * message pages, arrow cursor and enemy HP bars from the same fields. Return moves the state on;
 * decideBattelInit builds the turn order, and each later Return calls battleDraw, which shows two
 * pages per slot and applies damage on the second. Player stats, experience and enemy count live
 * in player's static fields, which this class reads and changes on kills and level-ups.
 */
using UnityEngine;

public class battle : MonoBehaviour {
	enum Menu{
		attack,
		magic,
		sun,
		escape
	}
	enum Mode{
		menumode,
		magicselect,
		selectmode,
		battlemode,
		winmode,
		revelup
	}
	enum MagicType{
		frame,
		freeze,
		recovary,
	}
	private Menu menu;
	private Mode mode;
	private MagicType matype;
	public Texture2D tex;
	public Texture2D arrow;
	public Texture2D hpber;
	public GUIStyle ststyle=new GUIStyle();
	public GUIStyle battlestyle= new GUIStyle();
	private int sunpow=110;
	private int count;
	/// <summary>
	/// Screen position of the arrow; 496 lines it up with the first menu button at y 500, and each
	/// row is 20 pixels lower.
	/// </summary>
	private int arrayx=170,arrayy=496;
	private int enecount=0;
	private int page=0;
	private int damage;
	private int playerturn=0;
	/// <summary>
	/// player's encounter sets enemynum to 1 to 8, so slot enemynum still fits in these arrays.
	/// </summary>
	private int[] enemyhp=new int[10];
	private int[] enemypow= new int[10];
	private int[] enemydfe= new int[10];
	private int[] enemyspd= new int[10];
	/// <summary>
	/// Advancing by 0.5 keeps (int)nowturn on one slot for two Returns; starting at -0.5 makes the
	/// first step land on slot 0.
	/// </summary>
	private float nowturn=-0.5f;
	private float maxturn;
	private int deathnum;
	/// <summary>
	/// Per slot: -1 is the player, a positive value v is enemy v-1, and 0 is skipped or dead.
	/// </summary>
	int[]  turn = new int[10];
	//prefab of enemy
	GameObject[]  enemy=new GameObject[10];
	//corsor object

	GameObject e,ya,corn,efe,dame,wi,le;

	//string
	string mainst;
	string play,atakk,defender;
	//revelup
	string leveltext;


	// Use this for initialization
	void Start () {
		menu=Menu.attack;
		e=GameObject.Find("xchu");
		corn=GameObject.Find ("corn");
		efe= GameObject.Find ("sphere");
		dame=GameObject.Find ("oto");
		wi= GameObject.Find ("win");
		le=GameObject.Find ("lev");
		for(int i=0; i<player.enemynum ; i++){
			// Enemies are spaced 25 units apart on x, starting at the template's position.
			//generation of enemy
			enemy[i]=Instantiate(e,new Vector3(i*25,e.transform.position.y,e.transform.position.z),e.transform.rotation)as GameObject;
			//stus init
			enemyhp[i]=5;
			enemypow[i]=15;
			enemydfe[i]=5;
			enemyspd[i]=5;
		}
		//debag
		Debug.Log(string.Empty+player.enemynum);
		//find stageobject
		ya=GameObject.Find("ya");
	}
	
	// Update is called once per frame
	void Update () {
	
		mainroop();
		debag();

	}
	
	void OnGUI(){
		ststyle.fontSize=18;
		GUI.Box(new Rect(100,30,1000,20),string.Empty);
		GUI.DrawTexture (new Rect (sunpow-50, 10, 50, 50), tex);

		GUI.Box(new Rect(200,100,100,100),string.Empty);
		GUI.Box(new Rect(200,100,100,100),"  PLAYER\n\n  HP : "+player.hp+"/"+player.hpmax+"\n  MP : "+player.mp +"/"+player.mpmax,ststyle);
				if(GUI.Button(new Rect(200,500,100,20),"atack")){
					menu=Menu.attack;
				}
				if(GUI.Button(new Rect(200,520,100,20),"magic")){
					menu=Menu.magic;
		}
		if(GUI.Button (new Rect(200,540,100,20),"sun")){
			menu=Menu.sun;
		}
		if(GUI.Button (new Rect(200,560,100,20),"escape")){
			menu=Menu.escape;
		}
		switch(menu){
		case Menu.attack:
				break;
		case Menu.magic:
			if(mode!=Mode.battlemode){
				mainst="magic";
				GUI.Box(new Rect(400,500,700,150),string.Empty+mainst);

				if(GUI.Button(new Rect(400,520,100,20),"frame")){
				}
				if(GUI.Button(new Rect(400,540,100,20),"freeze")){
				}
				if(GUI.Button(new Rect(400,560,100,20),"recavory")){
				}	
			}

				break;
		}//sitching char--end

		//window text
		if(mode==Mode.battlemode){
			switch(page){
			case 2:
				GUI.Box(new Rect(400,500,700,150),string.Empty);
				GUI.Box(new Rect(400,500,700,150),atakk+" of "+play+"  !!!",battlestyle);
				break;
			case 3:	
				GUI.Box(new Rect(400,500,700,150),string.Empty);
				GUI.Box(new Rect(400,500,700,150),damage+"p damage to "+defender+"  !!!",battlestyle);
				break;
			}
		}
		if(mode==Mode.winmode){
			GUI.Box(new Rect(400,500,700,150),string.Empty);
			GUI.Box(new Rect(400,500,700,150),"WIN!",battlestyle);
		}
		if(mode==Mode.revelup){
			GUI.Box(new Rect(400,500,700,150),string.Empty);
			GUI.Box(new Rect(400,500,700,150),string.Empty+leveltext,battlestyle);
		}
		
		GUI.DrawTexture(new Rect(arrayx, arrayy, 30, 30), arrow);
		//hp bar of enemy
		for (int i=0; i<player.enemynum+1; i++){
			// Bar width is hp*10 pixels, so a fresh enemy's 5 hp draws 50; slots without an enemy
			// hold 0 and draw nothing.
			GUI.DrawTexture(new Rect(i*110+245,300,enemyhp[i]*10,10),hpber);
		}
}
	void mainroop(){
		switch(mode){
		case Mode.menumode:
			menuinput();
			break;
		case Mode.magicselect:
			magicinput();
			break;
		case Mode.selectmode:
			SelectInputCopy();
			break;
		case Mode.battlemode:
			break;
		case Mode.winmode:
			win();
			break;

		}

		if(Input.GetKeyDown("return")){
			count=0;
			switch(mode){
			case Mode.magicselect:
				findOne();
				mode=Mode.battlemode;
				if(matype==MagicType.freeze){
					mode=Mode.selectmode;	
				}else{
					// The spell aims at the last enemy, as the target select does, since enemies fall from
					// the end.
					enecount=player.enemynum-1;
					decideBattelInit();
				}
				break;
			case Mode.selectmode:
				decideBattelInit();
				mode=Mode.battlemode;
				break;
			case Mode.battlemode:
				battleDraw();
				// The Return that ends a round only brings the menu back, so the checks below wait for
				// the next one.
				return;
			case Mode.revelup:
				revelup();
				break;
			}
			//SELECTMODE////////
if(mode!=Mode.battlemode&&mode!=Mode.winmode&&mode!=Mode.revelup){
	if(menu==Menu.attack){
		findOne();
		mode=Mode.selectmode;
		}
}
			///MAGICMODE////////////
if(mode!=Mode.battlemode&&mode!=Mode.selectmode&&mode!=Mode.winmode&&mode!=Mode.revelup){
	if(menu==Menu.magic){
		if(mode!=Mode.magicselect){
			arrayx+=200;
			matype=MagicType.frame;
		}
		mode=Mode.magicselect;
		}
	//escape ready
		if(menu==Menu.escape){
			Application.LoadLevel("field");
		}
	}
		}
		if(Input.GetKeyDown(KeyCode.Backspace)){
			if(mode==Mode.magicselect){
				// The Mode order makes one step back go from magicselect to menumode, and from
				// selectmode to magicselect.
				mode-=1;
				arrayx-=200;
arrayy-=20*count;
				count=1;
			}			
			if(mode==Mode.selectmode ){
				corn.transform.position=new Vector3(0,-100,0);
			switch(menu){
				
			case Menu.magic:
				mode-=1;
				break;
			case Menu.attack:
				mode=Mode.menumode;
				break;
			}
			}
		}
	}
	void menuinput(){
		// The mouse buttons, and a Return on sun, change menu or count alone, so the cursor is put
		// back on menu first.
		count=(int)menu;
		arrayy=496+20*count;
		if(Input.GetKeyDown("down")||Input.GetKeyDown("right")){
			count++;
			menu+=1;
			arrayy+=20;
			//skip
			if(count>3){
				// From escape the arrow would reach 576, so it goes back up 80 to 496, the attack
				// row.
				arrayy-=20*4;
				count=0;
				menu=Menu.attack;
			}
		}
		
		if(Input.GetKeyDown("up")||Input.GetKeyDown("left")){
			count--;
			menu-=1;
			arrayy-=20;
			//skip
			if(count<0){
				arrayy+=20*4;
				count=3;
				menu=Menu.escape;
			}
		}
	}
	/// <summary>
	/// Moves among the three spells and wraps at both ends, keeping matype, count and arrayy in
	/// step.
	/// </summary>
	void magicinput(){//magic type choise
		if(Input.GetKeyDown("down")){
			count++;
			arrayy+=20;
			matype+=1;
			//skip
			if(count>2){
				arrayy-=20*3;
				matype=MagicType.frame;
				count=0;
			}
		}
		if(Input.GetKeyDown("up")){
			count--;
			arrayy-=20;
			matype-=1;
			//skip
			if(count<0){
				arrayy+=20*3;
				matype=MagicType.recovary;
				count=2;
			}
		}
	}
	/// <summary>
	/// Moves the target cone right to the next living enemy; enemy[i]==true uses Unity's object
	/// test, which is false once a clone is destroyed. Going past the last enemy wraps to the one
	/// findOne picks.
	/// </summary>
	void SelectInput(){
		if(Input.GetKeyDown("right")){
			if(enemy[enecount+1]==true){
				enecount++;
				if(enecount>player.enemynum-1){
					enecount=0;
					findOne();
				}	
			}else{
				for(int i=enecount; i<player.enemynum; i++){
					if(turn[i]>0){
						enecount=i;
						break;
					}else{
						enecount++;	
					}
				}
				if(enecount>player.enemynum-1){
					enecount=0;
					findOne();
				}
			}
			corn.transform.position=new Vector3(enemy[enecount].transform.position.x,enemy[enecount].transform.position.y+20,enemy[enecount].transform.position.z);
		}

	}
	/// <summary>
	/// Always targets the last enemy and puts the cone 20 units above it.
	/// </summary>
	void SelectInputCopy(){
		enecount=player.enemynum-1;
		corn.transform.position=new Vector3(enemy[enecount].transform.position.x,enemy[enecount].transform.position.y+20,enemy[enecount].transform.position.z);
	}
	/// <summary>
	/// Example with enemynum 3 and maxturn 0: maxturn becomes 4 and turn {0,1,2,3}. A player faster
	/// than enemy 0 gets 0 from sort, giving {-1,1,2,3}, so the player acts first and slots 1 to 3
	/// run enemies 0 to 2.
	/// </summary>
	void decideBattelInit(){
		corn.transform.position=new Vector3(0,-100,0);
		page=1;
		nowturn=-0.5f;
		for(int i=0; i<player.enemynum+1; i++){
			maxturn++;	
		}
		for(int i=0; i<maxturn; i++){
			turn[i]=i;
		}
		playerturn=sort();
		turn[playerturn]=-1;
		
	}
	void battleDraw(){
		// The battle is won when no slot holds a living enemy: dead, empty and the player's slots
		// are all counted.
		deathnum=0;
		for(int i=0; i<maxturn; i++){
			if(turn[i]<=0){
				deathnum++;
			}
		}
		if(deathnum>=player.enemynum+1){
			wi.audio.Play();
			mode=Mode.winmode;
			return;
		}
		if(player.hp<=0){
			Application.LoadLevel("gameover");
		}
		// The round is over once the last slot's damage page has shown, so the state resets to the
		// menu.
		if(nowturn-0.5f>=maxturn-1&&page==3){
			systemInit();
		}
		// Each Return moves half a slot and flips page between 2 and 3. From -0.5 and page 1 it
		// goes to slot 0 page 2 (action line), then 0.5 page 3 (damage applied), then slot 1 page
		// 2.
		nowturn+=0.5f;
			page++;
		if(page>3)
			page=2;
		if (turn[(int)nowturn]<0){
			playerplay(menu,enecount);
		}else if(turn[(int)nowturn]>0){
			enemeyplay((int)nowturn);
		}else{
			// A zero slot takes an extra half step, so the next Return reaches the following slot.
			nowturn+=0.5f;
		}

	}
	/// <summary>
	/// On Return after a win, enough experience raises each stat, refills hp and mp and shows the
	/// level-up pages; otherwise the field scene loads.
	/// </summary>
	void win(){
		if(Input.GetKeyDown("return")){
			if(player.exp>=player.nextexp){
				le.audio.Play();
				player.level++;
				player.power+=3;
				player.dfe+=3;
				player.hpmax+=10;
				player.mpmax+=10;
				player.spd+=5;
				player.hp=player.hpmax;
				player.mp=player.mpmax;
				player.nextexp+=20;
				mode=Mode.revelup;
			}else{
			//return route
			Application.LoadLevel("field");
			}

		}
	}
	/// <summary>
	/// page keeps counting from its battle value; each Return shows the next text at 4, 5 and 6,
	/// and 7 returns to the field.
	/// </summary>
	void revelup(){
		page++;
		switch(page){
		case 4:
			leveltext="LEVEL UP!";
				break;
		case 5:
			leveltext="Player level : "+player.level+"\nHP : "+player.hp+" / "+player.hpmax+"\nMP : "+player.mp+" / "+player.mpmax;
			break;
		case 6:
			leveltext="POWER : "+player.power+"\nDEFENCE : "+player.dfe+"\nSPEED : "+player.spd;
			break;

		case 7:Application.LoadLevel("field");
			break;
		}
	}

	/// <summary>
	/// Returns the index of the first enemy slower than the player, or enemynum when none is;
	/// decideBattelInit uses it as the player's slot.
	/// </summary>
	int sort(){
		for(int i=0; i<player.enemynum; i++){
			if(player.spd>enemyspd[i]){
				return i;
			}
		}

		return player.enemynum;
	}
	//calc enemyattack and playerdefend
	void enemeyplay(int enei){
		if(page==3){
		dame.audio.Play();
		}
		play="xchu";
		atakk="attack";
		defender="player";
		// Slot enei holds enemy enei-1. Damage is rolled on both pages but only taken from hp on
		// page 3, the page that shows it; enemy power 15 against defence 10 always gives 3.
		damage=damageresult(enemypow[enei-1],player.dfe);
		if(page==3)
			player.hp-=damage;
	}
	//player attack
	void playerplay(Menu me,int enei){
		Debug.Log("enei"+enei);
		play="player";
		defender="xchu";
		if(page==3){
			efe.audio.Play();
		}
		damage=damageresult(player.power,enemydfe[enei]);
		// Offset from the effect sphere to the target; an attack's page 3 moves the sphere by
		// twice this offset.
		Vector3 ef=new Vector3(enemy[enei].transform.position.x-efe.transform.position.x,enemy[enei].transform.position.y-efe.transform.position.y,enemy[enei].transform.position.z-efe.transform.position.z);
		switch (me){

		case Menu.attack:
			atakk="attack";
			if(page==3){
				efe.transform.Translate(ef*2);
			}
			break;

		case Menu.magic:
			switch(matype){

			case MagicType.frame:
				atakk="frame";
				frame();
				break;

			case MagicType.freeze:
				atakk="freeze";
				break;

			case MagicType.recovary:
				atakk="recovary";
				break;
			}
				break;
		}
		// A kill clears the enemy's turn slot, enei+1, and lowers maxturn and enemynum, so the win
		// check and later loops see fewer enemies.
		if( page==3){
			enemyhp[enei]-=damage;
			if(enemyhp[enei]<0)
				enemyhp[enei]=0;
			if(enemyhp[enei]<=0){
				//death
				Destroy(enemy[enei]);
				turn[enei+1]=0;
				player.exp++;
				maxturn--;
				player.enemynum--;
				enecount=enei+1;
			}
		}
	}
	//culc damage
	int damageresult(int atackpow,int defencedfe){
		// Example: power 20 against defence 5 gives 20/1.5/2 - 5/1.5/4 = 5.83, cut to 5. arand is
		// 1 to 7, and 5*arand/32 is 1 only at 7, so damage is 5 or 6.
		int bas=(int)(atackpow/1.5/2-defencedfe/1.5/4);
		int arand = Random.Range(1,8);
		return bas+bas*arand/32;
	}
	//find enemy object
	void findOne(){
		int ii=0;
//find enemy
		for(int i=player.enemynum; i>-1; i--){
			if(enemy[i]==true)
				ii=i;
		}
		corn.transform.position=new Vector3(enemy[ii].transform.position.x,enemy[ii].transform.position.y+20,enemy[ii].transform.position.z);
	}
	void findEnd(){
		corn.transform.position=new Vector3(enemy[player.enemynum-1].transform.position.x,enemy[player.enemynum-1].transform.position.y+20,enemy[player.enemynum-1].transform.position.z);
	}
	void systemInit(){
		mode=Mode.menumode;
		menu=Menu.attack;
		arrayx=170;
		arrayy=496;
		page=0;
		damage=0;
		playerturn=0;
		nowturn=-0.5f;
		maxturn=0;
		enecount=0;
		efe.transform.position=new Vector3(200f,250f,-70f);
		for(int i=0; i<player.enemynum; i++){
			turn[i]=0;
		}
	}
	//frame module
	void frame(){
		 GameObject.Find ("fire").GetComponent<ParticleSystem> ().enableEmission=true;
		if(page==3){
			for(int i=0; i<player.enemynum; i++ ){
				enemyhp[i]-=damage;
				if(enemyhp[i]<0)
					enemyhp[i]=0;
				
			}
		}
		
	}
	void debag(){
		Debug.Log(string.Empty+"menu:"+menu);
		Debug.Log(string.Empty+"mode:"+mode);
		Debug.Log(string.Empty+"magic:"+matype);
		Debug.Log(string.Empty+"enecount:"+enecount);
		Debug.Log(string.Empty+"page"+page);
		Debug.Log(string.Empty+"playerturn"+playerturn);
		Debug.Log(string.Empty+"nowturn"+nowturn);
		Debug.Log(string.Empty+"turn[(int)nowturn]"+turn[(int)nowturn]);
		Debug.Log (string.Empty+"maxturn"+maxturn);

	}
}
