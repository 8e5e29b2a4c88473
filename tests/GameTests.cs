using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state, as they do in Unity.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Each test plays a scene through the example host, as a player types commands.
public class GameTests {
	// Runs the commands and returns what the last frame drew.
	static string run(Host host,params string[] commands){
		string report=string.Empty;
		foreach(string c in commands)
			report=host.command(c);
		return report;
	}
	static string[] returns(int n){
		return Enumerable.Repeat("press return",n).ToArray();
	}
	// The player's stats as a new game starts, with enemynum enemies for a battle.
	static void newgame(int enemynum){
		player.hp=player.hpmax=player.mp=player.mpmax=100;
		player.power=20;
		player.dfe=player.spd=10;
		player.nextexp=5;
		player.exp=player.level=0;
		player.x=player.y=player.z=0;
		player.enemynum=enemynum;
	}

	[Fact]
	public void title_menu(){
		Assert.Contains("load field",run(new Host("OP"),"click Start"));
		Host host=new Host("OP");
		Assert.DoesNotContain("button Load ",run(host,"wait 359"));
		string menu=run(host,"wait 1");
		foreach(string b in new string[]{"Start","Load","Config","Gallery"})
			Assert.Contains("button "+b+" (200,",menu);
		Assert.Contains("texture arrow (150,600,50,50)",run(host,"press down","press down","press down"));
		Assert.Contains("texture arrow (150,450,50,50)",run(host,"press down"));
		Assert.Contains("textfield Start Game?",run(host,"click Start"));
		Assert.DoesNotContain("textfield Start Game?",run(host,"click no"));
		Assert.Contains("load field",run(host,"click Start","click yes"));
	}

	[Fact]
	public void field_walk_menu_and_cube(){
		newgame(0);
		// -x*z%1000 is never a whole number from here, so no encounter cuts the walk short.
		player.x=player.z=0.5f;
		Host host=new Host("field");
		run(host,"hold up","wait 30","release up");
		Assert.True(player.z>10);
		player.hp=60;
		Assert.Contains("box HP/MAX : 60/100",run(host,"click menu"));
		Assert.Contains("box HP/MAX : 90/100",run(host,"click Recovary","wait 1"));
		string r=run(host,"click Recovary","wait 1");
		Assert.Contains("box HP/MAX : 100/100",r);
		Assert.Contains("box MP/MAX : 90/100",r);
		player.hp=1;
		r=run(host,"touch cube");
		Assert.Contains("box HP/MAX : 100/100",r);
		Assert.Contains("box MP/MAX : 100/100",r);
		Assert.Contains("sound player",r);
	}

	[Fact]
	public void field_encounter(){
		newgame(0);
		Host host=new Host("field");
		run(host,"hold up");
		for(int i=0; i<200000&&Application.loadedLevelName=="field"; i++)
			run(host,"wait 1");
		Assert.Equal("battle",Application.loadedLevelName);
		Assert.InRange(player.enemynum,1,8);
		Assert.Equal(player.enemynum,Regex.Matches(run(host,"release up"),"object xchu\\(Clone\\)").Count);
	}

	[Fact]
	public void battle_attack_hit_and_gameover(){
		newgame(2);
		player.hp=3;
		Host host=new Host("battle");
		Assert.Contains("object corn (0,20,0)",run(host,"press return"));
		Assert.Contains("object corn (0,-100,0)",run(host,"press return"));
		Assert.Contains("box attack of player  !!!",run(host,"press return"));
		string r=run(host,"press return");
		Assert.Contains("object xchu(Clone) (0,0,0)",r);
		Assert.DoesNotContain("object xchu(Clone) (25,0,0)",r);
		// The living enemy takes the next turn.
		Assert.Contains("box attack of xchu  !!!",run(host,"press return"));
		r=run(host,"press return");
		Assert.Contains("box 3p damage to player  !!!",r);
		Assert.Contains("HP : 0/100",r);
		Assert.Contains("load gameover",run(host,"press return"));
		// A hit takes its damage off once: 2 of the enemy's 5 HP.
		newgame(1);
		player.power=10;
		host=new Host("battle");
		Assert.Contains("texture hpber (245,300,30,10)",run(host,returns(4)));
		// The round ends with the enemy's hit, and no page tells of it again.
		Assert.DoesNotContain("box attack of xchu",run(host,returns(3)));
	}

	[Fact]
	public void battle_win_and_level_up(){
		newgame(1);
		Host host=new Host("battle");
		string r=run(host,returns(5));
		Assert.Contains("box WIN!",r);
		Assert.Contains("sound win",r);
		Assert.Contains("load field",run(host,"press return"));
		// The last kill by magic (frame) wins too.
		newgame(1);
		player.exp=4;
		host=new Host("battle");
		run(host,"press down");
		Assert.Contains("box WIN!",run(host,returns(5)));
		r=run(host,"press return");
		Assert.Contains("sound lev",r);
		Assert.Contains("box LEVEL UP!",r);
		Assert.Contains("box Player level : 1\\nHP : 110 / 110",run(host,"press return"));
		Assert.Contains("box POWER : 23",run(host,"press return"));
		Assert.Contains("load field",run(host,"press return"));
	}

	[Fact]
	public void battle_magic_frame(){
		newgame(3);
		Host host=new Host("battle");
		// Into the magic list, down to freeze, back out: a second trip starts at frame.
		Assert.Contains("texture arrow (370,536,30,30)",run(host,"press down","press return","press down"));
		Assert.Contains("texture arrow (170,516,30,30)",run(host,"press backspace"));
		Assert.Contains("box frame of player  !!!",run(host,"press return","press return","press return"));
		string r=run(host,"press return");
		Assert.Equal(3,Regex.Matches(r,"texture hpber \\(\\d+,300,0,10\\)").Count);
		Assert.DoesNotContain("object xchu(Clone) (50,0,0)",r);
		// The round's end brings back the menu.
		Assert.Contains("texture arrow (170,496,30,30)",run(host,returns(5)));
		Assert.Contains("texture arrow (170,516,30,30)",run(host,"press down"));
		// Two rounds of attacks finish the others, and the win leaves none standing.
		r=run(host,new string[]{"press up"}.Concat(returns(12)).ToArray());
		Assert.Contains("box WIN!",r);
		Assert.DoesNotContain("object xchu(Clone)",r);
	}

	[Fact]
	public void battle_escape(){
		newgame(1);
		Host host=new Host("battle");
		// After a Return on sun, and after a click, the arrow keys still move the cursor along the menu.
		Assert.Contains("texture arrow (170,496,30,30)",run(host,"press down","press down","press return","press down","press down"));
		Assert.Contains("texture arrow (170,536,30,30)",run(host,"click escape","press up"));
		Assert.Contains("load field",run(host,"press down","press return"));
	}

	[Fact]
	public void gameover_title(){
		Assert.Contains("load OP",run(new Host("gameover"),"click TITLE"));
	}

	[Fact]
	public void status_tool_attack(){
		Host host=new Host("ST_tool");
		// HIT starts at 100 and CRI at 0; sliders: 1 HIT, 2 POW, 3 ATK, 6 DFE, 7 GAD, 8 MAX.
		string r=run(host,"slide 2 20","slide 3 30","slide 6 10","slide 7 15","slide 8 100","click Reset","click ATTCK!");
		Assert.InRange(int.Parse(Regex.Match(r,"DMAGE:(\\d+)").Groups[1].Value),15,18);
		Assert.Contains("label Attack count:1 ",r);
		Assert.Contains("label MISS count:1 ",run(host,"slide 1 0","click ATTCK!"));
		Assert.Contains("label HP:100 ",run(host,"click Reset"));
	}
}
