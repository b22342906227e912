using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Levels given as text to LevelConfMgr, played from the menu's Play through the frame loop, against the credit server stand-in.
	public class WordGameTests : IDisposable
	{
		private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "wordgametests-" + Guid.NewGuid().ToString("N"));
		private readonly CreditServer.Server m_Server = new CreditServer.Server();

		public WordGameTests()
		{
			EngineLoop.Reset();
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.csproj")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			// A copy of Assets/ whose settings point the game at this test's server.
			m_Server.Start(CreditServer.Server.FreePort());
			string assets = Path.Combine(dir, "Assets");
			foreach (string file in Directory.GetFiles(assets, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(m_Folder, "Assets", Path.GetRelativePath(assets, file));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.WriteAllText(to, File.ReadAllText(file).Replace("http://127.0.0.1:8787", m_Server.url));
			}
			EngineLoop.dataFolder = Path.Combine(m_Folder, "Assets");
			EngineLoop.persistentDataPath = Path.Combine(m_Folder, "save");
			Directory.CreateDirectory(EngineLoop.persistentDataPath);
			// CreditHttpConfig keeps the asset it loaded first: unloaded, it is read again from this folder.
			UnityEngine.Object.DestroyImmediate(CreditHttpConfig.S, true);

			TSingleton<LevelConfMgr>.S.levelConfs.Clear();
			TSingleton<LevelConfMgr>.S.AddConf(0, "CAT|DOG\nCAT\nDOG");
			TSingleton<LevelConfMgr>.S.AddConf(1, "SUN|OWL\nSUN\nOWL");

			new GameObject("AppLoader").AddComponent<AppLoader>();
			EngineLoop.Run(4f);
			Assert.True(ScreenView.Tap("CreditPrivacyPanel/m_BtnAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_ToggleAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_BtnTouristLogin"));
			// The new player's 800 coins arrive from the server.
			Assert.True(Until(() => DataClassHandler<CreditLocalData>.data.strPt == "800"));
			Assert.True(ScreenView.Tap("MenuPanel/m_BtnPlay"));
			EngineLoop.Run(0.5f);
		}

		public void Dispose()
		{
			EngineLoop.Reset();
			m_Server.Stop();
			Directory.Delete(m_Folder, true);
		}

		// Runs frames until done is true or the seconds have passed: the server answers in real time.
		private static bool Until(Func<bool> done, double seconds = 10)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.Elapsed.TotalSeconds < seconds)
			{
				EngineLoop.Frame(1f / 60f);
				Thread.Sleep(1);
			}
			return done();
		}

		private static void Trace(params string[] cells)
		{
			foreach (string cell in cells)
			{
				Assert.True(ScreenView.Tap("GamingPanel/m_GridHandler/Cell_" + cell));
			}
			EngineLoop.Run(1f);
		}

		private static string WordShown(int index)
		{
			return ScreenView.Find("GamingPanel/m_WordListHandler/Word_" + index)?.GetComponent<Text>().text;
		}

		[Fact]
		public void PlayStartsTheLevelGivenAsText()
		{
			Assert.Null(ScreenView.Find("MenuPanel"));
			Assert.Contains("第1关", ScreenView.Dump());
			Assert.Equal("C", ScreenView.Find("GamingPanel/m_GridHandler/Cell_0_0").GetComponent<Text>().text);
			Assert.Equal("___", WordShown(1));
		}

		[Fact]
		public void TracingEveryWordCompletesTheLevel()
		{
			Trace("0_0", "0_1", "0_2");
			Assert.Null(WordShown(1));
			Trace("1_0", "1_1", "1_2");

			Assert.Equal(1, (int)DataClassHandler<GameData>.data.maxLevel);
			Assert.True(Until(() => ScreenView.Find("LevelRewardPanel") != null));
			Assert.Contains("+50金币", ScreenView.Dump());
		}

		[Fact]
		public void AWrongTraceFindsNothing()
		{
			Trace("0_0", "1_1", "1_0");

			Assert.Equal("COD", ScreenView.Find("GamingPanel/m_SelectedWordHandler/m_TxtWord").GetComponent<Text>().text);
			Assert.Equal("___", WordShown(0));
			Assert.Equal("___", WordShown(1));
		}

		[Fact]
		public void ACoinHintWithTooFewCoinsIsRefused()
		{
			// No free chance: the new player's 800 coins pay one 600-coin hint, not a second.
			Assert.True(ScreenView.Tap("GamingPanel/m_BtnCoinHint"));
			Assert.True(Until(() => WordShown(0) == "C__"));

			Assert.True(ScreenView.Tap("GamingPanel/m_BtnCoinHint"));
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
			Assert.Equal("S", ScreenView.Find("GamingPanel/m_GridHandler/Cell_0_0").GetComponent<Text>().text);
		}
	}
}
