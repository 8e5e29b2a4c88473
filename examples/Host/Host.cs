// Example host, not Unity: it plays the engine's part. It builds each scene's objects under the
// names that the scripts look up, runs frames (Start, triggers, Update, OnGUI) and takes commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host {
	/// <summary>
	/// Frames run since the host was built; Time.time is derived from it at 60 frames a second.
	/// </summary>
	int frames;
	/// <summary>
	/// Keys in hold stay down until released; keys in press count as down for one frame, then frame
	/// clears them.
	/// </summary>
	HashSet<string> hold=new HashSet<string>(),press=new HashSet<string>();
	/// <summary>
	/// Scripts already sent Start, so each gets it once, on the first frame it exists.
	/// </summary>
	HashSet<MonoBehaviour> started=new HashSet<MonoBehaviour>();
	/// <summary>
	/// Named by touch, a collider gets OnTriggerEnter next frame, then OnTriggerStay each frame
	/// while in touching; leave sends OnTriggerExit.
	/// </summary>
	List<Collider> touching=new List<Collider>(),entered=new List<Collider>(),left=new List<Collider>();
	/// <summary>
	/// Scenes loaded during the current command, for the report.
	/// </summary>
	List<string> loaded=new List<string>();

	public Host(string scene){
		Time.time=0;
		load(scene);
	}
	void load(string scene){
		// Old objects go, so their scripts get no more messages.
		GameObject.all.Clear();
		touching.Clear();
		switch(scene){
		case "OP":
			add<shikumitaiyou>("title");
			add<OP_GUi>("OP_GUi");
			new GameObject("Main Camera").AddComponent<Camera>();
			break;
		case "field":
			GameObject p=add<player>("player");
			p.AddComponent<Rigidbody>();
			p.AddComponent<AudioSource>();
			new GameObject("Terrain").AddComponent<Collider>();
			new GameObject("cube").AddComponent<Collider>();
			break;
		case "battle":
			add<battle>("battle");
			foreach(string name in new string[]{"xchu","corn","ya"})
				new GameObject(name);
			foreach(string name in new string[]{"sphere","oto","win","lev"})
				new GameObject(name).AddComponent<AudioSource>();
			new GameObject("fire").AddComponent<ParticleSystem>();
			break;
		case "gameover":
			add<gameover>("gameover");
			break;
		case "ST_tool":
			add<ST_tool>("ST_tool");
			break;
		default:
			throw new ArgumentException("no scene "+scene);
		}
		Application.loadedLevelName=scene;
	}
	// A new object with the script; its public textures get blank placeholders named after the field.
	static GameObject add<T>(string name) where T:MonoBehaviour,new(){
		GameObject g=new GameObject(name);
		T script=g.AddComponent<T>();
		foreach(FieldInfo f in typeof(T).GetFields()){
			if(f.FieldType==typeof(Texture2D))
				f.SetValue(script,new Texture2D{name=f.Name});
		}
		return g;
	}
	static void send(List<MonoBehaviour> scripts,string message,params object[] args){
		foreach(MonoBehaviour s in scripts){
			// Private methods are found too, and a script without the method is skipped.
			MethodInfo m=s.GetType().GetMethod(message,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			if(m!=null)
				m.Invoke(s,BindingFlags.DoNotWrapExceptions,null,args,null);
		}
	}
	void frame(){
		frames++;
		// E.g. after 360 frames the time is 6 seconds.
		Time.time=frames/60f;
		// A pressed key also counts as held for its frame.
		Input.held=new HashSet<string>(hold.Union(press));
		Input.down=new HashSet<string>(press);
		GUI.drawn.Clear();
		GUI.bars=0;
		// Taken once per frame: objects made during the frame get messages, Start first, from the
		// next frame.
		List<MonoBehaviour> scripts=GameObject.all.SelectMany(g=>g.components.OfType<MonoBehaviour>()).ToList();
		send(scripts.Where(s=>started.Add(s)).ToList(),"Start");
		foreach(Collider c in entered)
			send(scripts,"OnTriggerEnter",c);
		// Destroyed colliders turn false through Object's bool conversion and get no Stay.
		foreach(Collider c in touching.Where(c=>c).ToList())
			send(scripts,"OnTriggerStay",c);
		foreach(Collider c in left)
			send(scripts,"OnTriggerExit",c);
		send(scripts,"Update");
		if(GUI.click!=null||GUI.slide>=0){
			// As in Unity, OnGUI runs once for the click or the drag, then once more to draw.
			send(scripts,"OnGUI");
			// Reset so the report shows only the drawing pass and scrollbars count from zero
			// again; clearing click lets Button return true in the first pass only.
			GUI.drawn.Clear();
			GUI.bars=0;
			GUI.click=null;
			GUI.slide=-1;
		}
		send(scripts,"OnGUI");
		press.Clear();
		entered.Clear();
		left.Clear();
		// A LoadLevel call takes effect only after every script has had the whole frame.
		if(Application.load!=null){
			loaded.Add(Application.load);
			load(Application.load);
			Application.load=null;
		}
	}
	public string command(string line){
		// Split at the first space only, so a button text with spaces stays whole.
		string[] w=line.Trim().Split(' ',2);
		string arg=w.Length>1?w[1]:string.Empty;
		int n=1;
		AudioSource.played.Clear();
		loaded.Clear();
		switch(w[0]){
		case "wait":
			n=int.Parse(arg);
			break;
		case "press":
			press.Add(arg);
			break;
		case "hold":
			hold.Add(arg);
			press.Add(arg);
			break;
		case "release":
			hold.Remove(arg);
			break;
		case "click":
			GUI.click=arg;
			break;
		case "slide":
			GUI.slide=int.Parse(arg.Split(' ')[0]);
			GUI.slidevalue=float.Parse(arg.Split(' ')[1]);
			break;
		case "touch":
			entered.Add(GameObject.Find(arg).GetComponent<Collider>());
			touching.AddRange(entered);
			break;
		case "leave":
			left.Add(GameObject.Find(arg).GetComponent<Collider>());
			touching.Remove(left[0]);
			break;
		default:
			return "commands: wait N, press KEY, hold KEY, release KEY, click TEXT, slide N VALUE, touch NAME, leave NAME\n";
		}
		// Every command but wait runs one frame; wait 0 runs none and only reports.
		for(int i=0; i<n; i++)
			frame();
		return report();
	}
	string report(){
		List<string> lines=new List<string>(GUI.drawn);
		if(Camera.main!=null)
			lines.Add("camera "+Camera.main.backgroundColor);
		foreach(GameObject g in GameObject.all)
			lines.Add("object "+g.name+" "+g.transform.position);
		foreach(string name in AudioSource.played)
			lines.Add("sound "+name);
		foreach(string scene in loaded)
			lines.Add("load "+scene);
		return string.Join("\n",lines)+"\n\n";
	}
}
