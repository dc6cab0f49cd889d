/*
 * Shows a full-screen overlay with a coin image and a close button through Unity's immediate GUI,
 * and passes taps on it to a static Java method on Android. Start reads the screen size, lays out
 * the rects from it, starts loading the three textures from streaming assets, and schedules a
 * start ad and an SDK init call. OnGUI draws only after show clears the hidden flag. Update then
 * checks where a released primary click landed and sends id 4, 5 or 6. onad_success adds a fixed
 * reward to the stored totals.
 */
using System.IO;
using System.Collections;
using UnityEngine;

public class FBItem : MonoBehaviour
{
	private Texture2D tex_coins;
	private Texture2D tex_background;
	private Texture2D tex_close;

	private float screen_width;
	private float screen_height;

	private Rect rect_coins;
	private Rect rect_background;
	private Rect rect_close;

	/// <summary>
	/// Java class name that notif passes to AndroidJavaObject; set_notif can replace it, and notif
	/// does nothing when it is null.
	/// </summary>
	private string noti = "com.unity3d.player.z";
	/// <summary>
	/// Prefix of the static method name; notif appends the id, so id 4 calls "abc4".
	/// </summary>
	private string noti_methods = "abc";

	/// <summary>
	/// Starts true, so nothing is drawn or hit-tested until show runs.
	/// </summary>
	private bool is_hide = true;

	void OnGUI()
	{
		if (is_hide)
			return;
		if (tex_nul())
			return;

		draw_back();
		draw_coins();
		draw_close();
	}

	public  void onad_success(){
		int coins = DataBaseManagement.instance.totalCoins;
		int diamonds = DataBaseManagement.instance.totalDiamonds;
		// Example: 1000 coins and 3 diamonds become 3500 and 13, then are written back through
		// setCoinsAndDiamonds.
		coins += 2500;
		diamonds += 10;
		DataBaseManagement.instance.setCoinsAndDiamonds(coins, diamonds);
	}

	//绘制半透明背景
	private void draw_back(){		
		GUI.DrawTexture(rect_background, tex_background);
		GUI.DrawTexture(rect_coins,tex_coins);
		GUI.DrawTexture(rect_close,tex_close);
	}
	//绘制补助
	private void draw_coins(){
	}
	//绘制关闭
	private void draw_close(){
	}
	//纹理加载检查
	private bool tex_nul(){
		if (tex_coins == null)
			return true;
		if (tex_close == null)
			return true;
		if (tex_background == null)
			return true;
		return false;
	}
	//初始化Rect
	private void init_rect(){
		// Every size is a fraction of the screen, so on a 1080x720 screen the coin rect starts
		// near x 196, y 139 and spans about 688 by 351.
		rect_coins = new Rect(screen_width * 0.18148148f,screen_height * 0.19305556f,screen_width * 0.63703704f,screen_height * 0.4875f);
		rect_close = new Rect (screen_width * 0.7398148f, screen_height * 0.19305556f, screen_width * 0.0787037f, screen_height * 0.12638889f);
		rect_background = new Rect (0,0,screen_width, screen_height);
	}
	private void notif(int id){
		if (noti != null) {
			AndroidJavaObject obj = new AndroidJavaObject (noti);
			if (obj != null)
				obj.CallStatic (noti_methods + id);
		}
	}
	//延迟显示
	public void show_delay(){
		// Invoke finds show by its name string, so renaming show breaks this only at runtime.
		Invoke ("show", 5f);
	}
	/**
	 * 显示
	 */
	public void show(){
		is_hide = false;
	}
	/**
	 * 设置通知类名
	 */
	public void set_notif(string s){
		noti = s;
	}
	/**
	 * 隐藏
	 */
	public void hide(){
		is_hide = true;
	}
	//开始
	private void Start()
	{
		this.screen_width = Screen.width;
		this.screen_height = Screen.height;
		this.init_rect();
		this.load_tex();
		this.show_start();
		// init_oppo runs six seconds after Start, one second after any start ad scheduled by
		// show_start.
		this.Invoke("init_oppo", 6f);

	}
	/**
	 * 初始化欧珀sdk
	 */
	private void init_oppo(){
		AndroidJavaObject vivo_sdk = new AndroidJavaObject("com.unity3d.player.z");
		vivo_sdk.CallStatic ("init_oppo");
	}
	//显示开始界面
	private void show_start()
	{
		// The first launch only records start_nums as 1; later launches show the start ad after
		// five seconds.
		if (PlayerPrefs.GetInt("start_nums", 0) >= 1) {
			this.Invoke("show_start_ad",5f);
		} else {
			PlayerPrefs.SetInt("start_nums", 1);
		}
	}
	//显示开始广告
	private void show_start_ad()
	{
		AndroidJavaObject vivo_sdk = new AndroidJavaObject("com.unity3d.player.z");
		vivo_sdk.CallStatic ("show_start_ad");
	}
	//加载纹理
	private void load_tex()
	{
		// Placeholder textures are made here so the coroutines can fill them in place with
		// LoadImage; from now on tex_nul returns false, so the overlay can draw before the images
		// arrive.
		this.tex_coins = new Texture2D(688,351);
		this.tex_background = new Texture2D(52,48);
		this.tex_close = new Texture2D(85,85);
		base.StartCoroutine(Loadback("bin/Data/00000ceab.assets"));
		base.StartCoroutine(Loadclose("bin/Data/00000ddea.assets"));
		base.StartCoroutine(Loadcoins("bin/Data/00000aauok.assets"));
	}
	private void load_img(string name,int width,int height,Texture2D tex)
	{
		string path = Application.streamingAssetsPath + "/" + name;
		FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
		fileStream.Seek(0L, SeekOrigin.Begin);
		byte[] array = new byte[fileStream.Length];
		fileStream.Read(array, 0, (int)fileStream.Length);
		fileStream.Close();
		fileStream.Dispose();
		fileStream = null;
		Texture2D texture2D = new Texture2D(width,height);
		texture2D.LoadImage(array);
		tex = texture2D;
	}

	IEnumerator Loadback(string name)
	{
		string url = Application.streamingAssetsPath +"/"+ name;
		WWW www = new WWW(url);
		// Yielding the WWW resumes the coroutine once the request has finished.
		yield return www;
		this.tex_background.LoadImage(www.bytes);
	}

	IEnumerator Loadclose(string name)
	{
		string url = Application.streamingAssetsPath +"/"+ name;
		WWW www = new WWW(url);
		yield return www;
		this.tex_close.LoadImage(www.bytes);
	}		

	IEnumerator Loadcoins(string name)
	{
		string url = Application.streamingAssetsPath +"/"+ name;
		WWW www = new WWW(url);     
		yield return www;
		this.tex_coins.LoadImage(www.bytes);
	}

	private void Update()
	{
		if (!is_hide)
		{
			if (Input.GetMouseButtonUp(0))
			{
				Vector3 mousePosition = Input.mousePosition;
				float x = mousePosition.x;
				//mouse y counts from the bottom, GUI rects from the top
				float y = this.screen_height - mousePosition.y;
				// The coin rect is checked first, and it overlaps the close rect near the top
				// right, so a tap in that overlap sends 4, not 5.
				if (x >= this.rect_coins.x && x <= this.rect_coins.width + this.rect_coins.x && y >= this.rect_coins.y && y <= this.rect_coins.y + this.rect_coins.height)
				{
					this.notif(4);
				} else
					if (x >= this.rect_close.x && x <= this.rect_close.width + this.rect_close.x && y >= this.rect_close.y && y <= this.rect_close.y + this.rect_close.height)
				{
					this.notif(5);
				} else if(x >= this.rect_background.x && x <= this.rect_background.width + this.rect_background.x && y >= this.rect_background.y && y <= this.rect_close.y + this.rect_background.height)
					this.notif(6);
			} 
		}
	}
}
