/*
 * Checks the game through Program's scene building and frame loop: the menu click, the item
 * prompt, clip and subtitle timing, and the quick-time event's answers, misses and window. Each
 * test calls StartGame, which clears the scene and builds it anew. The PlayerLoop clock and the
 * held keys in Input still carry over from test to test, so timings are measured from a start time
 * taken in the test or from the current time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests take their turns on the one game clock and scene.
public class GameTests {
	[Fact]
	public void AClickOnTheMenuLoadsTheLevel() {
		Assert.NotNull(Program.StartGame());
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void AnItemShowsThePromptUntilEOrLeavingAndCanBeTaken() {
		Level level = Program.StartGame();
		PlayerDetection player = level.player;
		Collider item = level.item.GetComponent<Collider>();
		player.gameObject.SendMessage("OnTriggerEnter", item);
		Assert.True(player.buttonE.activeSelf);
		Assert.True(player.GetHitSomething());
		Assert.Equal("Medicine", player.GetObjeName());
		player.gameObject.SendMessage("OnTriggerExit", item);
		Assert.False(player.buttonE.activeSelf);
		Assert.False(player.GetHitSomething());

		player.gameObject.SendMessage("OnTriggerEnter", item);
		// A frame holding E hides the prompt; DestroyItem then deactivates the item, which stays
		// in the scene.
		Program.Frame(level, KeyCode.E);
		Assert.False(player.buttonE.activeSelf);
		player.DestroyItem();
		Assert.False(level.item.activeSelf);
	}

	[Fact]
	public void ATriggerNotTaggedItemShowsNoPrompt() {
		Level level = Program.StartGame();
		level.item.tag = "Untagged";
		level.player.gameObject.SendMessage("OnTriggerEnter", level.item.GetComponent<Collider>());
		Assert.False(level.player.buttonE.activeSelf);
		Assert.False(level.player.GetHitSomething());
	}

	[Fact]
	public void FirstClipsPlaysEachClipWithItsSubtitleOnTime() {
		Level level = Program.StartGame();
		PlayerDetection player = level.player;
		List<string> changes = new List<string>();
		string last = null;
		float start = PlayerLoop.time;
		// Records each change as seconds since start plus the clip and subtitle names. Frames are
		// 0.125 s, so a change at six seconds prints as "6". Returning false makes Play run the
		// full 15 seconds.
		bool Watch() {
			string now = player.spriteObject.activeSelf ? player.GetComponent<AudioSource>().clip.name + " " + player.spriteObject.GetComponent<Image>().sprite.name : "hidden";
			if (now != last) {
				changes.Add(PlayerLoop.time - start + " " + now);
			}
			last = now;
			return false;
		}
		player.FirstClips();
		// Play checks only after each frame, so this call records the state at second zero.
		Watch();
		Program.Play(level, 15, Watch);
		Assert.Equal(new[] { "0 goodClip0 goodSprite0", "6 badClip0 badSprite0", "11 goodClip1 goodSprite1", "14 hidden" }, changes);
	}

	[Fact]
	public void MedicineClipsStopsARunningQuickTimeSequence() {
		Level level = Program.StartGame();
		PlayerDetection player = level.player;
		AudioSource audio = player.GetComponent<AudioSource>();
		player.QuickTime();
		Program.Play(level, 3, () => false);
		Assert.Equal("goodClip4", audio.clip.name);
		player.MedicineClips();
		Assert.Null(audio.clip);
		Program.Play(level, 6, () => false);
		Assert.True(player.spriteObject.activeSelf);
		Assert.Equal("goodClip5", audio.clip.name);
	}

	[Fact]
	public void EachButtonAnsweredWithItsKeySucceedsOnce() {
		Level level = Program.StartGame();
		QuickTimeEventLogic quickTime = level.quickTime;
		foreach (GameObject button in quickTime.spritesButton) {
			// With only one button in the list, that button is the one shown, so each key mapping
			// is tested on its own.
			quickTime.spritesButton = new[] { button };
			quickTime.SetTimeRange(0);
			Assert.True(Program.Play(level, 2, quickTime.GetSuccess, true), button.name);
			// Success is reported once; the very next check is false.
			Assert.False(quickTime.GetSuccess());
		}
		Assert.Equal(0, level.gameLogic.anxiety);
	}

	[Fact]
	public void AWrongKeyIsNoAnswer() {
		Level level = Program.StartGame();
		QuickTimeEventLogic quickTime = level.quickTime;
		GameObject w = quickTime.spritesButton[0];
		quickTime.spritesButton = new[] { w };
		quickTime.SetTimeRange(0);
		// Each key differs from the one before, so each frame is a fresh press; none of them is W.
		foreach (KeyCode key in new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.Space, KeyCode.Mouse0, KeyCode.E }) {
			Program.Frame(level, key);
			Assert.True(w.activeSelf, key.ToString());
		}
		Assert.False(Program.Play(level, 2, quickTime.GetSuccess));
	}

	[Fact]
	public void EachMissIsAPenaltyUntilAnxietyPassesItsMaximum() {
		Level level = Program.StartGame();
		QuickTimeEventLogic quickTime = level.quickTime;
		quickTime.SetTimeRange(0);
		Assert.True(Program.Play(level, 20, quickTime.GetFailure));
		Assert.False(quickTime.GetFailure());
		// BuildLevel sets maxAnxiety to 3, so anxiety ends at 4.
		Assert.Equal(quickTime.maxAnxiety + 1, level.gameLogic.anxiety);
	}

	[Theory]
	[InlineData(5, 1.5f)]
	[InlineData(9, 0.7f)]
	public void TheWindowShrinksWithAnxietyButNeverUnderSevenTenths(float anxiety, float window) {
		Level level = Program.StartGame();
		level.quickTime.SetTimeRange(anxiety);
		// For a 1.5 s window, 11 frames of 0.125 s pass with no penalty and the 12th brings one.
		Assert.False(Program.Play(level, window - Program.step, () => level.gameLogic.anxiety > 0));
		Assert.True(Program.Play(level, Program.step, () => level.gameLogic.anxiety > 0));
	}
}
