using System;
using System.IO;
using SydaTia.Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartupTests : IDisposable
	{
		private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "startuptests-" + Guid.NewGuid().ToString("N"));

		public StartupTests()
		{
			EngineLoop.Reset();
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.csproj")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			EngineLoop.dataFolder = Path.Combine(dir, "Assets");
			EngineLoop.persistentDataPath = m_Folder;
			Directory.CreateDirectory(m_Folder);
		}

		public void Dispose()
		{
			EngineLoop.Reset();
			Directory.Delete(m_Folder, true);
		}

		[Fact]
		public void FirstStartGoesFromSplashThroughLoginToTheMenu()
		{
			// As the scene does: one object carrying AppLoader, then frames.
			new GameObject("AppLoader").AddComponent<AppLoader>();
			EngineLoop.Frame(1f / 60f);
			Assert.NotNull(ScreenView.Find("SplashPanel"));

			EngineLoop.Run(4f);
			Assert.Null(ScreenView.Find("MenuPanel"));
			Assert.True(ScreenView.Tap("CreditPrivacyPanel/m_BtnAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_ToggleAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_BtnTouristLogin"));
			EngineLoop.Run(2f);

			Assert.Null(ScreenView.Find("CreditLoginPanel"));
			Assert.Contains("1</color>关", ScreenView.Dump());
			Assert.NotNull(ScreenView.Find("MenuPanel/m_BtnPlay"));
		}
	}
}
