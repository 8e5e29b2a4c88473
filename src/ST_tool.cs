/*
 * Works as a test bench for a damage formula. OnGUI redraws scrollbars every frame: attacker stats
 * on the left and defender stats on the right. The attack button runs calculation, which rolls hit
 * and critical through hitDame and takes the result from hp. Reset refills hp and clears the
 * counters, and Update logs one extra hitDame roll every frame.
 */
using UnityEngine;	
/// <summary>
/// The class is status master tool.
/// </summary>
public class ST_tool : MonoBehaviour {
	/// <summary>
	/// With a thumb of size len, a scrollbar running from 0 to max+len lets its value reach max,
	/// 100.
	/// </summary>
	int max=100;
	int len=10;
	int hp;
	int pow ;
	int dfe ;
	int spd ;
	int hpmax;
	int atk;//attack
	int gad;//gad
	int cri;//cri rate
	int hit;
	int bas;
	int damage;
	int count;
	int miss;

	float rand;
	float arand;
	GUIStyle style;
	void Start () {
		style=new GUIStyle();
		style.fontSize=50;
hp=100;
		hpmax=100;
		hit=100;
	
	}

	// Update is called once per frame
	void Update () {
		Debug.Log(string.Empty+hitDame());
	}
	void calculation(){
		// Int arguments give 1 to 7.
		arand = Random.Range(1,8);
		if(hitDame()==-1){
		miss++;
			damage=0;
		}else{
			// Example: pow 50, atk 30, dfe 20 and gad 15 give (50+20)/2 - (20+10)/4 = 27.5, cut to
			// 27; with arand 4, damage is 27+27*4/32 = 30.
			bas =  (int)((pow + atk / 1.5) / 2 - (dfe + gad/1.5) / 4);
			damage = (int)(bas + bas * arand / 32);
			// This is a new roll, separate from the one that decided the hit.
			if(hitDame()==1){
				damage*=2;	
			}
			if(bas<0){
				if(arand>=4){
					damage=1;
				}else{
					damage=0;
					miss++;
				}
			}
			if(hp>0)	count++;
			hp-=damage;

		}

	}
	int hitDame(){
		// rand is 1 to 100, so hit and cri act as percentages: with hit 80 and cri 10, rolls of 81
		// to 100 miss and rolls of 1 to 10 are critical.
		rand = Random.Range(1,101);
		if(rand>hit)
			return -1;
		if(rand<cri+1)
			return 1;
		return 0;
	}
	void OnGUI(){
		GUI.Label(new Rect(100,80,100,20),"CRI:"+cri);
		cri=(int)GUI.HorizontalScrollbar(new Rect(100,100,300,20),cri, len, 0, max+len);

		GUI.Label(new Rect(100,180,100,20),"HIT:"+hit);
		hit=(int)GUI.HorizontalScrollbar(new Rect(100,200,300,20),hit, len, 0, max+len);

		GUI.Label(new Rect(100,280,100,20),"POW:"+pow);
		pow=(int)GUI.HorizontalScrollbar(new Rect(100,300,300,20),pow, len, 0, max+len);
		
		GUI.Label(new Rect(100,380,100,20),"ATK:"+atk);
		atk=(int)GUI.HorizontalScrollbar(new Rect(100,400,300,20),atk, len, 0, max+len);

		GUI.Label(new Rect(100,480,100,20),"SPD:"+spd);
		spd=(int)GUI.HorizontalScrollbar(new Rect(100,500,300,20),spd, len, 0, max+len);

///////////////////////////

		GUI.Label(new Rect(900,80,100,20),"HP:"+hp);
		hp=(int)GUI.HorizontalScrollbar(new Rect(900,100,300,20),hp, len, 0, hpmax+len);

		GUI.Label(new Rect(900,180,100,20),"DFE:"+dfe);
		dfe=(int)GUI.HorizontalScrollbar(new Rect(900,200,300,20),dfe, len, 0, max+len);

		GUI.Label(new Rect(900,280,100,20),"GAD:"+gad);
		gad=(int)GUI.HorizontalScrollbar(new Rect(900,300,300,20),gad, len, 0, max+len);

		GUI.Label(new Rect(900,380,100,20),"MAX:"+hpmax);
		hpmax=(int)GUI.HorizontalScrollbar(new Rect(900,400,300,20),hpmax, len, 0, 10000+len);
		
		GUI.Label(new Rect(900,480,100,20),"SPD:"+spd);
		spd=(int)GUI.HorizontalScrollbar(new Rect(900,500,300,20),spd, len, 0, max+len);

		if(GUI.Button(new Rect(550,200,100,100),"ATTCK!")){
			calculation();
		}
		GUI.Label(new Rect(550,300,100,100),"DMAGE:"+damage,style);
		GUI.Label(new Rect(550,400,100,100),"MISS count:"+miss,style);
		GUI.Label(new Rect(550,500,100,100),"Attack count:"+count,style);
		
		if(GUI.Button(new Rect(550,600,100,50),"Reset")){
			// Reset refills to hpmax.
			hp=hpmax;
			count=0;
			miss=0;
		}

	}
}
