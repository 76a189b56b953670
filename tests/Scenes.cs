/*
 * Each scene is driven through the real host. Play resets the live objects and the captured
 * output, points the console at a StringWriter and canned input lines, and calls Program.Main,
 * which builds the level, runs the lines and prints the final state. Main returns when its input
 * runs out, but the engine's state is static, so a test can keep stepping the same scene with
 * Program.Run and read the same buffer afterwards. Until and WaitFor step one frame at a time
 * until a condition holds. PlayerPrefs outlives each Play, so a test sets the keys it relies on
 * first.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is: one class, whose tests run in turn.
public class Scenes {
	/// <summary>
	/// This buffer gathers the console text of a Play and of any Run calls after it, until the next
	/// Play clears it.
	/// </summary>
	StringWriter output = new();

	string Play(string level, params string[] lines) {
		// Only the object list is reset here: engine time, pending jobs and removals, input and
		// PlayerPrefs carry over, and a job whose object has left the list ends at its next run.
		Engine.objects.Clear();
		output.GetStringBuilder().Clear();
		Console.SetOut(output);
		Console.SetIn(new StringReader(string.Join("\n", lines)));
		Program.Main(new[] { level });
		return output.ToString();
	}

	/// <summary>
	/// This takes the first object with that name; a missing name throws.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	// frames run until done, a round's worth at most
	static int Until(Func<bool> done) {
		int frames = 0;
		for (; !done(); frames++) {
			// The bound of 2500 frames is 50 s, more than the 40 s the round timer starts from.
			Assert.InRange(frames, 0, 2500);
			Program.Run("wait 0.02");
		}
		return frames;
	}

	static GameObject WaitFor(Predicate<GameObject> spawned) {
		Until(() => Engine.objects.Exists(spawned));
		return Engine.objects.Find(spawned);
	}

	[Fact]
	public void TopMenuButtonsOpenTheirLevels() {
		// The buttons cover x -3 to 3, so 20 20 hits none of them and nothing prints before the
		// final level line.
		Assert.StartsWith("level topScene\n", Play("topScene", "click 20 20"));
		foreach (string button in new[] { "mItem1", "mItem2", "mItem3", "Twitter" })
			Assert.Equal(Color.white, Get<TextMesh>(button).renderer.material.color);
		// The fourth box is centred at y -4, so 0 -4 hits it; likewise 0 -2 hits mItem3, 0 0 hits
		// mItem2 and 0 2 hits mItem1.
		Assert.Contains("OpenURL https://mobile.twitter.com/\n", Play("topScene", "click 0 -4"));
		// Build has no OsusumeScene, so after the load only its level line prints.
		Assert.EndsWith("LoadLevel OsusumeScene\nlevel OsusumeScene\n", Play("topScene", "click 0 -2"));
		Assert.Contains("LoadLevel howotoScene\nlevel howotoScene\n", Play("topScene", "click 0 0"));
		Assert.StartsWith("PlayOneShot click\nLoadLevel game_scene\n", Play("topScene", "click 0 2"));
	}

	[Fact]
	public void HowToGoesBackToTheTopMenu() {
		// Each click is two frames, and a load swaps the scene at the end of the frame it happens
		// in, so the second click already meets the top menu.
		Assert.StartsWith("PlayOneShot click\nLoadLevel topScene\nPlayOneShot click\nLoadLevel howotoScene\n", Play("howotoScene", "click 0 -4", "click 0 0"));
	}

	[Fact]
	public void ScoreScreenShowsTheRoundAndTheBest() {
		// SetInt prints to the console, but Play clears the output first, so these lines are not
		// in its result.
		PlayerPrefs.SetInt("bScore", 0);
		PlayerPrefs.SetInt("tScore", 300);
		Assert.EndsWith("PlayOneShot tada\nlevel scoreScene\ncoins: 300 coins\nBestCoins: 300 coins\n", Play("scoreScene", "wait 0.02"));
		Assert.All(new[] { "coins", "BestCoins" }, text => Assert.Equal(Color.black, Get<GUIText>(text).material.color));
		// A lower round leaves the best at 300, and a higher one replaces it.
		PlayerPrefs.SetInt("tScore", 100);
		Assert.EndsWith("coins: 100 coins\nBestCoins: 300 coins\n", Play("scoreScene", "wait 0.02"));
		PlayerPrefs.SetInt("tScore", 500);
		Assert.EndsWith("BestCoins: 500 coins\n", Play("scoreScene", "wait 0.02"));
		Assert.Contains("LoadLevel topScene\n", Play("scoreScene", "click 0 -2"));
		Assert.Contains("LoadLevel game_scene\n", Play("scoreScene", "click 0 -4"));
		// The point 0 4 hits the bg3 box.
		Assert.Contains("OpenURL market://details?id=com.example.game\n", Play("scoreScene", "click 0 4"));
	}

	[Fact]
	public void RoundSpawnsUntilTimeRunsOutThenShowsTheScore() {
		PlayerPrefs.SetInt("tScore", 300); // an earlier round's: this one catches nothing
		// This parks the bucket at its low bound for one frame; with the wait, 4.12 s pass in all.
		Play("game_scene", "hold -26 0 0.02", "wait 4.1");
		Assert.Equal("Time 36", Get<TextMesh>("timerText").text);
		Assert.All(new[] { "timerText", "coinText" }, text => Assert.Equal(Color.black, Get<TextMesh>(text).renderer.material.color));
		// The templates are outside Engine.objects, so this counts only spawned copies, those
		// within 5 of z -2.
		foreach (var (name, live) in new[] { ("egg", 2), ("egg1", 2), ("bomb", 1) })
			Assert.Equal(live, Engine.objects.Count(g => g.name == name && Math.Abs(g.transform.position.z + 2) <= 5));
		// That makes 40.12 s in all, so the timer has run out and Game Over shows.
		Program.Run("wait 36");
		Assert.Equal("Time 0", Get<TextMesh>("timerText").text);
		Assert.True(Get<GUIText>("overText").enabled);
		Assert.Equal(Color.black, Get<GUIText>("overText").material.color);
		// The score level loads between 1.8 and 2 s after the round ends.
		Program.Run("wait 1.8");
		Assert.Equal("game_scene", Program.level);
		Program.Run("wait 0.2");
		Assert.EndsWith("LoadLevel scoreScene\nSetInt bScore 0\nPlayOneShot tada\n", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("tScore"));
	}

	[Fact]
	public void HeldTouchMovesTheBucketWithinItsBounds() {
		Play("game_scene", "hold 10 0 0.02");
		Transform bucket = GameObject.Find("bucket").transform;
		// Mouse X maps to world z on this camera, so the bucket follows it: -40 stops at -26 and
		// 40 stops at 21.
		Assert.Equal(10, bucket.position.z);
		Program.Run("hold -40 0 0.02");
		Assert.Equal(-26, bucket.position.z);
		Program.Run("hold 40 0 0.02");
		Assert.Equal(21, bucket.position.z);
	}

	[Fact]
	public void CaughtEggsScoreAndShakeTheBucket() {
		Play("game_scene");
		Transform bucket = GameObject.Find("bucket").transform;
		for (int coins = 100; coins <= 200; coins += 100) {
			GameObject egg = WaitFor(g => g.name == "egg");
			// This puts the bucket at the egg's z, so the egg falls into it.
			Program.Run("hold " + egg.transform.position.z + " 0 0.02");
			Until(() => !Engine.objects.Contains(egg));
			Assert.EndsWith("PlayOneShot tok\nSetInt tScore " + coins + "\ncollided object egg\n", output.ToString());
			Assert.Equal(coins + " coins", Get<TextMesh>("coinText").text);
			// Right after a catch the bucket sits 0.5 up, and it is back at 0 within 0.1 s.
			Assert.Equal(0.5f, bucket.position.y);
			Program.Run("wait 0.1");
			Assert.Equal(0, bucket.position.y);
		}
	}

	[Fact]
	public void BombInTheBucketEndsTheRound() {
		Play("game_scene", "hold -26 0 0.02");
		// one that hit no egg at its spawn
		GameObject bomb = WaitFor(g => g.name == "bomb" && g.transform.position.y < 8 && !((ParticleEmitter)g.GetComponent(typeof(ParticleEmitter))).emit);
		ParticleEmitter emitter = (ParticleEmitter)bomb.GetComponent(typeof(ParticleEmitter));
		Program.Run("hold " + bomb.transform.position.z + " 0 0.02");
		Until(() => emitter.emit);
		Assert.Contains("PlayOneShot bomb\nPlay explosion\n", output.ToString());
		// The emitter stays on and the bomb stays live for 24 more frames; on the next frame the
		// emitter is off and the score level has loaded.
		Program.Run("wait 0.48");
		Assert.True(emitter.emit);
		Assert.Contains(bomb, Engine.objects);
		Program.Run("wait 0.02");
		Assert.False(emitter.emit);
		Assert.Equal("scoreScene", Program.level);
	}

	[Fact]
	public void MissedEggFallsFastAndGoesAtTheGround() {
		Play("game_scene", "hold -26 0 0.02");
		GameObject egg = WaitFor(g => g.name == "egg");
		Assert.InRange(Until(() => egg.transform.position.y < -57.5f), 1, 100); // gravity alone takes 185 frames to the ground
		// The missed egg lasts 9 more frames and is gone after the 10th.
		Program.Run("wait 0.18");
		Assert.Contains(egg, Engine.objects);
		Program.Run("wait 0.02");
		Assert.DoesNotContain(egg, Engine.objects);
	}

	[Fact]
	public void BallScoreCountsEveryTwentiethOfASecond() {
		// Main prints the TextMesh on the object named score as score: followed by its text; 1 s
		// is 50 frames.
		Assert.EndsWith("score: score : 19\n", Play("ball_scene", "wait 1"));
	}

	[Fact]
	public void FallenBallEndsTheGameAndKeepsTheHighScore() {
		PlayerPrefs.SetInt("highScore", 1000);
		Play("ball_scene", "wait 1");
		Rigidbody ball = Get<Rigidbody>("ball");
		// After 1 s the ball moves at 8 along x, and at 8.4 after 52 more frames, still in
		// ball_scene.
		Assert.Equal(8, ball.velocity.x);
		Program.Run("wait 1.04");
		Assert.Equal(8.4f, ball.velocity.x, 0.001f);
		Assert.Equal("ball_scene", Program.level);
		// Within 0.2 s more the ball is lost and Menu loads; Build has no Menu scene, so nothing
		// is left.
		Program.Run("wait 0.2");
		Assert.EndsWith("LoadLevel Menu\n", output.ToString());
		Assert.Equal("Menu", Program.level);
		PlayerPrefs.SetInt("highScore", 0);
		// With the best reset to 0, a 2.3 s game stores 41 as highScore, and Menu's empty scene
		// prints only its level.
		Assert.StartsWith("SetInt highScore 41\nLoadLevel Menu\nlevel Menu\n", Play("ball_scene", "wait 2.3"));
	}

	[Fact]
	public void HeldMouseMovesThePaddle() {
		// On this camera mouse X and Y are world x and y, so the paddle moves to x 4.
		Play("ball_scene", "hold 4 -3 0.02");
		Assert.Equal(4, GameObject.Find("paddle").transform.position.x);
	}
}
