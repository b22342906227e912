/*
 * Plays word levels on the gaming panel. The constructor supplies levels, reaches the menu and
 * taps Play. Tests then trace words by tapping named grid cells, read the word slots, and check
 * completion, the reward panel, coin hints, the next level and leaving through the pause panel.
 */
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Levels given as text to LevelConfMgr, played from the menu's Play through the frame loop, against the credit server stand-in.
	public class WordGameTests : GameTest
	{
		public WordGameTests()
		{
			GiveLevels();
			StartToMenu();
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnPlay"));
			// Half a second lets the gaming panel build before any test taps into it.
			EngineLoop.Run(0.5f);
		}

		private static void Trace(params string[] cells)
		{
			foreach (string cell in cells)
			{
				// Each cell is tapped by name, so a missing cell fails at once.
				Assert.True(ScreenView.Tap("GamingPanel/m_GridHandler/Cell_" + cell));
			}
			// The board is read one second after the last tap.
			EngineLoop.Run(1f);
		}

		private static string WordShown(int index)
		{
			// Null when the slot is not found, which is what the test expects once word 1 has been
			// traced.
			return ScreenView.Find("GamingPanel/m_WordListHandler/Word_" + index)?.GetComponent<Text>().text;
		}

		[Fact]
		public void PlayStartsTheLevelGivenAsText()
		{
			Assert.Null(ScreenView.Find("MenuPanel"));
			Assert.Contains("第1关", ScreenView.Dump());
			Assert.Equal("C", TextOf("GamingPanel/m_GridHandler/Cell_0_0"));
			// An unfound word shows one underscore per letter.
			Assert.Equal("___", WordShown(1));
		}

		[Fact]
		public void TracingEveryWordCompletesTheLevel()
		{
			Trace("0_0", "0_1", "0_2");
			Assert.Null(WordShown(1));
			Trace("1_0", "1_1", "1_2");

			// After the second word, maxLevel records level 1 as finished.
			Assert.Equal(1, (int)DataClassHandler<GameData>.data.maxLevel);
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			Assert.Contains("+50金币", ScreenView.Dump());
		}

		[Fact]
		public void AWrongTraceFindsNothing()
		{
			Trace("0_0", "1_1", "1_0");

			// The wrong path's letters still form the selected word, but neither slot fills.
			Assert.Equal("COD", TextOf("GamingPanel/m_SelectedWordHandler/m_TxtWord"));
			Assert.Equal("___", WordShown(0));
			Assert.Equal("___", WordShown(1));
		}

		[Fact]
		public void ACoinHintWithTooFewCoinsIsRefused()
		{
			// No free chance: the new player's 800 coins pay one 600-coin hint, not a second.
			Assert.True(ScreenView.Tap("GamingPanel/m_BtnCoinHint"));
			// The hint reveals the first letter of word 0. It costs 600 of 800 coins, leaving 200.
			Assert.True(Until(() => WordShown(0) == "C__"));

			Assert.True(ScreenView.Tap("GamingPanel/m_BtnCoinHint"));
			// With a 2 s limit Until returns false, because 200 coins cannot pay a second 600-coin
			// hint.
			Assert.False(Until(() => WordShown(0) != "C__", 2));
			Assert.Equal("200", DataClassHandler<CreditLocalData>.data.strPt);
		}

		[Fact]
		public void NextOnTheRewardPanelStartsTheNextLevel()
		{
			Trace("0_0", "0_1", "0_2");
			Trace("1_0", "1_1", "1_2");
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));

			Assert.True(ScreenView.Tap("LevelRewardPanel/m_BtnNext"));
			EngineLoop.Run(1f);
			Assert.Contains("第2关", ScreenView.Dump());
			Assert.Equal("S", TextOf("GamingPanel/m_GridHandler/Cell_0_0"));

			// Past the levels given, levels/3.txt cannot be read: the read ends and is not started again.
			Trace("0_0", "0_1", "0_2");
			Trace("1_0", "1_1", "1_2");
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			Assert.True(ScreenView.Tap("LevelRewardPanel/m_BtnNext"));
			// This waits for the failed load to end. The extra half second confirms that isLoading
			// stays false.
			Assert.True(Until(() => !TSingleton<LevelConfMgr>.S.isLoading));
			EngineLoop.Run(0.5f);
			Assert.False(TSingleton<LevelConfMgr>.S.isLoading);
		}

		[Fact]
		public void MainOnThePausePanelLeavesTheBoardForTheMenu()
		{
			Assert.True(ScreenView.Tap("GamingPanel/m_BtnPause"));
			EngineLoop.Frame(1f / 60f);
			Assert.True(ScreenView.Tap("PausePanel/m_BtnMain"));
			EngineLoop.Frame(1f / 60f);

			Assert.Null(ScreenView.Find("PausePanel"));
			Assert.Null(ScreenView.Find("GamingPanel"));
			// The menu's level text wraps the number in colour markup.
			Assert.Equal("第<color=#A4F66D>1</color>关", TextOf("MenuPanel/m_TxtLevel"));
		}
	}
}
