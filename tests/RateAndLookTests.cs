/*
 * Builds scene 6 with three buttons two units apart in front of the Main Camera, and checks where
 * each one leads and what it saves. It also turns MouseLook objects with fixed mouse axes and
 * compares their angles modulo 360.
 */
using UnityEngine;
using Xunit;

// Scene 6, rate the game (ocenka_igri), and the mouse look (MouseLook).
public class RateAndLookTests : Host
{
	ocenka_igri rate;

	void Rate()
	{
		Application.loadedLevel = 6;
		rate = Scenes.Obj("rate").AddComponent<ocenka_igri>();
		rate.cam = NewCamera("Main Camera", 0);
		Scenes.Fill(rate);
		for (int i = 1; i <= 3; i++) Button("knopka" + i, 2 * i - 4, 0);
		Engine.Frame();
	}

	[Fact]
	public void Rate_opens_the_store_once_stops_asking_and_returns_in_Russian()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		Rate();
		Assert.Equal("Оценить игру", rate.t5.text);
		// Two clicks on knopka1 open the store only once, load scene 0 and save sigrano_raz as
		// 100.
		Click(rate.cam, "knopka1");
		Click(rate.cam, "knopka1");
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.squareracing" }, Application.openedURLs);
		Assert.Equal(0, Application.loadedLevel);
		PlayerPrefs.path = PlayerPrefs.path;
		Assert.Equal(100, PlayerPrefs.GetInt("sigrano_raz"));
	}

	[Theory]
	[InlineData("knopka2", true)]
	[InlineData("knopka3", false)]
	public void Never_stops_asking_and_later_only_returns(string button, bool stopsAsking)
	{
		Rate();
		Click(rate.cam, button);
		Assert.Equal(0, Application.loadedLevel);
		// knopka2 sets sigrano_raz to 100, knopka3 leaves it unset, and neither opens a link.
		Assert.Equal(stopsAsking, PlayerPrefs.GetInt("sigrano_raz") == 100);
		Assert.Empty(Application.openedURLs);
	}

	static MouseLook Look(MouseLook.RotationAxes axes)
	{
		var look = Scenes.Obj("look " + axes).AddComponent<MouseLook>();
		look.axes = axes;
		return look;
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// (d + 540) % 360 - 180 brings a difference into [-180, 180): 360 gives 0, and -15 stays
		// -15.
		for (int i = 0; i < 3; i++) Assert.Equal(0, (actual[i] - expected[i] + 540) % 360 - 180, 2);  // angles, modulo 360
	}

	[Fact]
	public void Mouse_turns_the_object_keeping_up_and_down_within_limits()
	{
		MouseLook look = Look(MouseLook.RotationAxes.MouseXAndY);
		Input.axes["Mouse X"] = 1;
		Input.axes["Mouse Y"] = 1;
		Engine.Frame();
		// Each frame at axis value 1 turns 15° about y and -15° about x, so one frame gives (345,
		// 15). After ten frames y is 150, but x stops at -60, shown as 300.
		Near(new Vector3(345, 15, 0), look.transform.localEulerAngles);
		Frames(9);
		Near(new Vector3(300, 150, 0), look.transform.localEulerAngles);
	}

	[Fact]
	public void MouseX_and_MouseY_turn_one_axis_and_a_body_keeps_its_rotation()
	{
		MouseLook x = Look(MouseLook.RotationAxes.MouseX), y = Look(MouseLook.RotationAxes.MouseY);
		Rigidbody body = y.gameObject.AddComponent<Rigidbody>();
		Input.axes["Mouse X"] = 1;
		Input.axes["Mouse Y"] = -1;
		// Two frames turn MouseX by 30 about y. With Mouse Y at -1, MouseY turns by 30 about x,
		// and its Rigidbody gets freezeRotation set.
		Frames(2);
		Near(new Vector3(0, 30, 0), x.transform.localEulerAngles);
		Near(new Vector3(30, 0, 0), y.transform.localEulerAngles);
		Assert.True(body.freezeRotation);
	}
}
