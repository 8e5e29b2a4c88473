// Stand-in for Unity's engine API, not Unity: immediate-mode GUI calls record what they draw in
// drawn, and the example host sets the button to click and the scrollbar to slide for a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		public static List<string> drawn=new List<string>();
		public static string click;
		public static int bars,slide=-1;
		public static float slidevalue;

		static void draw(string kind,string text,Rect r){
			drawn.Add(kind+" "+text.Replace("\n","\\n")+" "+r);
		}
		public static bool Button(Rect r,string text){
			draw("button",text,r);
			if(text!=click)
				return false;
			click=null;
			return true;
		}
		public static void Label(Rect r,string text,GUIStyle style=null){
			draw("label",text,r);
		}
		public static void Box(Rect r,string text,GUIStyle style=null){
			draw("box",text,r);
		}
		public static string TextField(Rect r,string text){
			draw("textfield",text,r);
			return text;
		}
		public static void DrawTexture(Rect r,Texture2D image){
			draw("texture",image.name,r);
		}
		public static float HorizontalScrollbar(Rect r,float value,float size,float left,float right){
			if(bars++==slide)
				value=slidevalue;
			value=Math.Max(left,Math.Min(value,right-size));
			draw("scrollbar",string.Empty+value,r);
			return value;
		}
	}
}
