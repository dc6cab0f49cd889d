using UnityEngine;
using Xunit;

//one class: the tests share the stand-in's static state
public class FBItemTests
{
	private const string drawn = "DrawTexture (0, 0, 1080, 720)\nDrawTexture (196, 139, 688, 351)\nDrawTexture (799, 139, 85, 91)\n";
	private StringWriter output = new StringWriter();

	public FBItemTests(){
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}
	//what was printed since the last call
	private string said(){
		string s = output.ToString();
		// Clearing means the next said() returns only output printed after this call.
		output.GetStringBuilder().Clear();
		return s;
	}
	private FBItem start(){
		FBItem item = new FBItem();
		item.SendMessage("Start");
		return item;
	}
	private void click(FBItem item, float x, float y){
		Input.mousePosition = new Vector3(x, y, 0);
		Input.buttonUp = 0;
		item.SendMessage("Update");
	}

	[Fact]
	public void Overlay_draws_only_while_shown(){
		FBItem item = new FBItem();
		item.show();
		item.SendMessage("OnGUI");
		Assert.Equal("", said());
		item.hide();
		item.SendMessage("Start");
		item.SendMessage("OnGUI");
		Assert.Equal("", said());
		item.show();
		item.SendMessage("OnGUI");
		Assert.Equal(drawn, said());
		item.hide();
		// The overlay is still not drawn at 4 s, and is drawn once the clock reaches 5 s.
		item.show_delay();
		item.Advance(4f);
		item.SendMessage("OnGUI");
		Assert.Equal("", said());
		item.Advance(1f);
		item.SendMessage("OnGUI");
		Assert.Equal(drawn, said());
	}

	[Fact]
	public void Clicks_on_shown_overlay_call_notif_class(){
		FBItem item = start();
		click(item, 540, 300);
		Assert.Equal("", said());
		item.show();
		click(item, 540, 300);
		Assert.Equal("CallStatic com.unity3d.player.z.abc4\n", said());
		item.set_notif("a.b");
		click(item, 100, 600);
		click(item, 540, 200);
		click(item, 1100, 300);
		Assert.Equal("CallStatic a.b.abc6\nCallStatic a.b.abc6\n", said());
		item.set_notif(null);
		click(item, 540, 300);
		Assert.Equal("", said());
	}

	[Fact]
	public void Ad_reward_adds_coins_and_diamonds_that_are_kept(){
		DataBaseManagement.instance.setCoinsAndDiamonds(100, 1);
		// The ad adds 2500 coins and 10 diamonds, so 100 coins become 2600 and 1 diamond becomes
		// 11.
		new FBItem().onad_success();
		Assert.Equal(2600, PlayerPrefs.GetInt("totalCoins", 0));
		Assert.Equal(11, DataBaseManagement.instance.totalDiamonds);
	}

	[Fact]
	public void Later_launch_shows_start_ad_at_5_s(){
		// With PlayerPrefs emptied, the first start prints nothing at 5 s, while the second start
		// prints show_start_ad at 5 s.
		start().Advance(5f);
		Assert.Equal("", said());
		FBItem later = start();
		later.Advance(4f);
		Assert.Equal("", said());
		later.Advance(1f);
		Assert.Equal("CallStatic com.unity3d.player.z.show_start_ad\n", said());
	}

	[Fact]
	public void Oppo_sdk_starts_at_6_s(){
		FBItem item = start();
		item.Advance(5f);
		Assert.Equal("", said());
		item.Advance(1f);
		Assert.Equal("CallStatic com.unity3d.player.z.init_oppo\n", said());
	}
}
