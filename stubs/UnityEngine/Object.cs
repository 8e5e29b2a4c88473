// Stand-in for Unity's engine API, not Unity: the scene's objects and components that the scripts
// call, kept in GameObject.all, the scene that the example host builds and runs.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		public static implicit operator bool(Object o){
			return o!=null&&!o.destroyed;
		}
		/// <summary>
		/// Casts to GameObject, so a component as original throws here, unlike Unity, which clones
		/// the component's whole object.
		/// </summary>
		public static Object Instantiate(Object original,Vector3 position,Quaternion rotation){
			GameObject o=(GameObject)original;
			GameObject copy=new GameObject(o.name+"(Clone)");
			foreach(Component c in o.components){
				if(!(c is Transform))
					copy.add((Component)c.MemberwiseClone());
			}
			copy.transform.position=position;
			copy.transform.rotation=rotation;
			return copy;
		}
		/// <summary>
		/// Removes the object at once, unlike Unity, which waits until the end of the current
		/// frame.
		/// </summary>
		public static void Destroy(Object o){
			o.destroyed=true;
			if(o is GameObject)
				GameObject.all.Remove((GameObject)o);
			else
				((Component)o).gameObject.components.Remove((Component)o);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> all=new List<GameObject>();
		public List<Component> components=new List<Component>();
		public Transform transform;

		public GameObject(string name){
			this.name=name;
			transform=AddComponent<Transform>();
			all.Add(this);
		}
		public static GameObject Find(string name){
			return all.Find(g=>g.name==name);
		}
		public T GetComponent<T>() where T:Component{
			return (T)components.Find(c=>c is T);
		}
		public T AddComponent<T>() where T:Component,new(){
			return (T)add(new T());
		}
		internal Component add(Component c){
			c.gameObject=this;
			components.Add(c);
			return c;
		}
		public AudioSource audio{
			get{ return GetComponent<AudioSource>(); }
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform{
			get{ return gameObject.transform; }
		}
		public Collider collider{
			get{ return gameObject.GetComponent<Collider>(); }
		}
		public Rigidbody rigidbody{
			get{ return gameObject.GetComponent<Rigidbody>(); }
		}
		public AudioSource audio{
			get{ return gameObject.audio; }
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public void Translate(float x,float y,float z){
			position=new Vector3(position.x+x,position.y+y,position.z+z);
		}
		public void Translate(Vector3 v){
			Translate(v.x,v.y,v.z);
		}
	}

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		// No physics runs in the stand-in, so a force moves nothing.
		public void AddForce(float x,float y,float z){
		}
	}

	public class AudioSource : Component {
		// The names of the objects whose sound was played, for the host to print.
		public static List<string> played=new List<string>();

		public void Play(){
			played.Add(gameObject.name);
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class Camera : Component {
		public Color backgroundColor;

		/// <summary>
		/// Takes the first object with any Camera, unlike Unity, which looks for one tagged
		/// MainCamera.
		/// </summary>
		public static Camera main{
			get{
				GameObject g=GameObject.all.Find(o=>o.GetComponent<Camera>()!=null);
				return g==null?null:g.GetComponent<Camera>();
			}
		}
	}

	public class Texture2D : Object {
	}
}
