// Stand-in for Unity's engine API, not Unity: keys, random numbers, time, the console and scene
// loading. The example host sets the keys, the time and the loaded scene.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Backspace
	}

	public static class Input {
		public static HashSet<string> held=new HashSet<string>(),down=new HashSet<string>();

		public static bool anyKey{
			get{ return held.Count>0; }
		}
		public static bool GetKey(string name){
			return held.Contains(name);
		}
		public static bool GetKeyDown(string name){
			return down.Contains(name);
		}
		public static bool GetKeyDown(KeyCode key){
			return GetKeyDown(key.ToString().ToLower());
		}
	}

	public static class Random {
		static System.Random rnd=new System.Random();

		public static int Range(int min,int max){
			return rnd.Next(min,max);
		}
	}

	public static class Time {
		public static float time;
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.Error.WriteLine(message);
		}
	}

	public static class Application {
		public static string loadedLevelName,load;

		public static void LoadLevel(string name){
			load=name;
		}
	}
}
