// Stand-in for Unity's engine API, not Unity: the value types that the scripts pass around.
namespace UnityEngine {
	public struct Vector3 {
		public float x,y,z;

		public Vector3(float x,float y,float z){
			this.x=x;
			this.y=y;
			this.z=z;
		}
		public static Vector3 operator*(Vector3 v,float f){
			return new Vector3(v.x*f,v.y*f,v.z*f);
		}
		/// <summary>
		/// Prints whole numbers bare with no spaces, unlike Unity, which gives fixed decimals.
		/// </summary>
		public override string ToString(){
			return "("+x+","+y+","+z+")";
		}
	}

	public struct Quaternion {
	}

	public struct Color {
		public float r,g,b;

		public Color(float r,float g,float b){
			this.r=r;
			this.g=g;
			this.b=b;
		}
		public override string ToString(){
			return "("+r+","+g+","+b+")";
		}
	}

	public struct Rect {
		public float x,y,width,height;

		public Rect(float x,float y,float width,float height){
			this.x=x;
			this.y=y;
			this.width=width;
			this.height=height;
		}
		public override string ToString(){
			return "("+x+","+y+","+width+","+height+")";
		}
	}
}
