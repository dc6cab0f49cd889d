// Stand-in for the Unity engine and the game's Java ad bridge (com.unity3d.player.z): neither runs here.
// Only the members that FBItem, the example and the tests call. Drawing and Java calls are printed.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		private float clock;
		private List<(float at, string name)> due = new List<(float at, string name)>();

		public void Invoke(string name, float seconds){
			due.Add((clock + seconds, name));
		}
		//runs the routine to its end
		public void StartCoroutine(IEnumerator routine){
			// Unlike Unity, which steps a coroutine frame by frame, this runs it through at once.
			while (routine.MoveNext()) {
			}
		}
		//how the engine calls Start, Update, OnGUI and each Invoke
		public void SendMessage(string name){
			GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
		//host: moves the clock on and runs each Invoke that falls due
		public void Advance(float seconds){
			clock += seconds;
			foreach (var d in due.Where(d => d.at <= clock).OrderBy(d => d.at).ToList()) {
				due.Remove(d);
				SendMessage(d.name);
			}
		}
	}

	public class Texture2D
	{
		public Texture2D(int width, int height){
		}
		/// <summary>
		/// An empty body, so the texture gets no image, unlike Unity, which decodes the bytes.
		/// </summary>
		public void LoadImage(byte[] data){
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}
	}

	public static class GUI
	{
		public static void DrawTexture(Rect r, Texture2D tex){
			Console.WriteLine($"DrawTexture ({r.x:0}, {r.y:0}, {r.width:0}, {r.height:0})");
		}
	}

	//set by the host
	public static class Screen
	{
		public static int width = 1080, height = 720;
	}

	//set by the host: mousePosition counts y from the bottom of the screen; buttonUp is the button released this frame, -1 for none
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int buttonUp = -1;
		public static bool GetMouseButtonUp(int button){
			return button == buttonUp;
		}
	}

	public static class Application
	{
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "src", "StreamingAssets");
	}

	public class WWW
	{
		public byte[] bytes;
		public WWW(string url){
			bytes = File.ReadAllBytes(url);
		}
	}

	//kept in a file beside the program, so values last from one run to the next
	public static class PlayerPrefs
	{
		private static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		private static Dictionary<string, int> read(){
			var prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					string[] kv = line.Split('=');
					prefs[kv[0]] = int.Parse(kv[1]);
				}
			return prefs;
		}
		public static int GetInt(string key, int defaultValue){
			return read().TryGetValue(key, out int value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value){
			var prefs = read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll(){
			File.Delete(file);
		}
	}

	//the game's Java side: a static call is printed
	public class AndroidJavaObject
	{
		private string className;

		public AndroidJavaObject(string className){
			this.className = className;
		}
		public void CallStatic(string methodName){
			Console.WriteLine("CallStatic " + className + "." + methodName);
		}
	}
}
