using UnityEngine;
using Xunit;

// Scene 0: the main menu (menu, menu_vibora).
public class MenuTests : Host
{
	menu Menu()
	{
		Application.loadedLevel = 0;
		var m = Scenes.Obj("menu").AddComponent<menu>();
		m.cam = NewCamera("Main Camera", 0);
		m.cam2 = NewCamera("cam2", 100);
		m.cam2.enabled = false;
		Scenes.Fill(m);
		for (int i = 1; i <= 4; i++) Scenes.Obj("Text_score" + i).AddComponent<TextMesh>();
		return m;
	}

	[Fact]
	public void Start_shows_best_scores_and_cuts_car_style()
	{
		PlayerPrefs.SetInt("score", 10);
		PlayerPrefs.SetInt("score2", 20);
		PlayerPrefs.SetInt("score3", 30);
		PlayerPrefs.SetInt("score4", 40);
		PlayerPrefs.SetInt("nomcub", 9);
		menu m = Menu();
		Engine.Frame();
		for (int i = 1; i <= 4; i++)
			Assert.Equal((10 * i).ToString(), GameObject.Find("Text_score" + i).GetComponent<TextMesh>().text);
		Assert.Equal(7, PlayerPrefs.GetInt("nomcub"));
		Assert.Equal("cubes7", m.button6.GetComponent<Renderer>().material.name);
	}
}
