using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one class, whose tests run in turn.
public class Scenes {
	StringWriter output = new();

	string Play(string level, params string[] lines) {
		Engine.objects.Clear();
		output.GetStringBuilder().Clear();
		Console.SetOut(output);
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Program.Main(new[] { level });
		return output.ToString();
	}

	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	[Fact]
	public void TopMenuButtonsOpenTheirLevels() {
		Assert.StartsWith("level topScene\n", Play("topScene", "click 20 20"));
		foreach (string button in new[] { "mItem1", "mItem2", "mItem3", "Twitter" })
			Assert.Equal(Color.white, Get<TextMesh>(button).renderer.material.color);
		Assert.Contains("OpenURL https://mobile.twitter.com/\n", Play("topScene", "click 0 -4"));
		Assert.EndsWith("LoadLevel OsusumeScene\nlevel OsusumeScene\n", Play("topScene", "click 0 -2"));
		Assert.Contains("LoadLevel howotoScene\nlevel howotoScene\n", Play("topScene", "click 0 0"));
		Assert.StartsWith("PlayOneShot click\nLoadLevel game_scene\n", Play("topScene", "click 0 2"));
	}

	[Fact]
	public void HowToGoesBackToTheTopMenu() {
		Assert.StartsWith("PlayOneShot click\nLoadLevel topScene\nPlayOneShot click\nLoadLevel howotoScene\n", Play("howotoScene", "click 0 -4", "click 0 0"));
	}

	[Fact]
	public void ScoreScreenShowsTheRoundAndTheBest() {
		PlayerPrefs.SetInt("bScore", 0);
		PlayerPrefs.SetInt("tScore", 300);
		Assert.EndsWith("PlayOneShot tada\nlevel scoreScene\ncoins: 300 coins\nBestCoins: 300 coins\n", Play("scoreScene", "wait 0.02"));
		Assert.All(new[] { "coins", "BestCoins" }, text => Assert.Equal(Color.black, Get<GUIText>(text).material.color));
		PlayerPrefs.SetInt("tScore", 100);
		Assert.EndsWith("coins: 100 coins\nBestCoins: 300 coins\n", Play("scoreScene", "wait 0.02"));
		PlayerPrefs.SetInt("tScore", 500);
		Assert.EndsWith("BestCoins: 500 coins\n", Play("scoreScene", "wait 0.02"));
		Assert.Contains("LoadLevel topScene\n", Play("scoreScene", "click 0 -2"));
		Assert.Contains("LoadLevel game_scene\n", Play("scoreScene", "click 0 -4"));
		Assert.Contains("OpenURL market://details?id=com.example.game\n", Play("scoreScene", "click 0 4"));
	}
}
