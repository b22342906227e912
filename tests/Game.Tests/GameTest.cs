using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// Base of the tests that run the game: a new process's state (empty scene, no singletons, no loaded saves),
	// a save folder of its own, a copy of Assets/ whose settings point at a credit server stand-in of its own.
	public abstract class GameTest : IDisposable
	{
		protected readonly string m_Folder = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		protected readonly CreditServer.Server m_Server = new CreditServer.Server();

		protected GameTest()
		{
			EngineLoop.Reset();
			ResetStatics();
			m_Server.Start(CreditServer.Server.FreePort());
			string assets = Path.Combine(RepoRoot(), "Assets");
			foreach (string file in Directory.GetFiles(assets, "*", SearchOption.AllDirectories))
			{
				string to = Path.Combine(m_Folder, "Assets", Path.GetRelativePath(assets, file));
				Directory.CreateDirectory(Path.GetDirectoryName(to));
				File.WriteAllText(to, File.ReadAllText(file).Replace("http://127.0.0.1:8787", m_Server.url));
			}
			EngineLoop.dataFolder = Path.Combine(m_Folder, "Assets");
			EngineLoop.persistentDataPath = Path.Combine(m_Folder, "save");
			Directory.CreateDirectory(EngineLoop.persistentDataPath);
		}

		public virtual void Dispose()
		{
			EngineLoop.Reset();
			m_Server.Stop();
			Directory.Delete(m_Folder, true);
		}

		public static string RepoRoot()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "Game.csproj")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			return dir;
		}

		// What a new process would not have: singletons, loaded saves, the cached settings asset, static events.
		protected static void ResetStatics()
		{
			const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
			foreach (Type type in typeof(AppLoader).Assembly.GetTypes())
			{
				for (Type b = type.BaseType; b != null; b = b.BaseType)
				{
					if (b.IsGenericType && b.GetGenericTypeDefinition() == typeof(TSingleton<>))
					{
						b.GetField("s_Instance", flags).SetValue(null, null);
					}
				}
				if (typeof(IDataClass).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
				{
					typeof(DataClassHandler<>).MakeGenericType(type).GetField("s_Data", flags).SetValue(null, null);
				}
				if (type.IsGenericTypeDefinition)
				{
					continue;
				}
				foreach (FieldInfo field in type.GetFields(flags | BindingFlags.DeclaredOnly))
				{
					if (!field.IsLiteral && !field.IsInitOnly && (typeof(Delegate).IsAssignableFrom(field.FieldType) || field.FieldType == typeof(CreditHttpConfig)))
					{
						field.SetValue(null, null);
					}
				}
			}
		}

		// Runs frames until done is true or the seconds have passed: threads and the server answer in real time.
		public static bool Until(Func<bool> done, double seconds = 10)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.Elapsed.TotalSeconds < seconds)
			{
				EngineLoop.Frame(1f / 60f);
				Thread.Sleep(1);
			}
			return done();
		}

		// Taps the button and waits for the server's answer to the mission it submits (null if none comes).
		public static CreditHttpPortData.Mission_Submit.SubData TapForMission(string path, double seconds = 10)
		{
			CreditHttpPortData.Mission_Submit.SubData verified = null;
			OnEvent onVerified = (key, args) => verified = (CreditHttpPortData.Mission_Submit.SubData)args[0];
			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditMissionVerified, onVerified);
			Assert.True(ScreenView.Tap(path));
			Until(() => verified != null, seconds);
			TSingleton<EventSystem>.S.UnRegister(CreditEventID.OnCreditMissionVerified, onVerified);
			return verified;
		}

		public static int Coins
		{
			get { return int.Parse(DataClassHandler<CreditLocalData>.data.strPt); }
		}

		public static string TextOf(string path)
		{
			return ScreenView.Find(path).GetComponent<Text>().text;
		}

		// Two levels given as text, as LevelConfModule would give the ones it reads.
		protected static void GiveLevels()
		{
			TSingleton<LevelConfMgr>.S.levelConfs.Clear();
			TSingleton<LevelConfMgr>.S.AddConf(0, "CAT|DOG\nCAT\nDOG");
			TSingleton<LevelConfMgr>.S.AddConf(1, "SUN|OWL\nSUN\nOWL");
		}

		// As a new player does: the scene's AppLoader, then past the splash, privacy and tourist login to the menu.
		protected void StartToMenu()
		{
			new GameObject("AppLoader").AddComponent<AppLoader>();
			Login();
		}

		protected static void Login()
		{
			Assert.True(Until(() => ScreenView.Find("CreditPrivacyPanel/m_BtnAgree") != null));
			Assert.True(ScreenView.Tap("CreditPrivacyPanel/m_BtnAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_ToggleAgree"));
			Assert.True(ScreenView.Tap("CreditLoginPanel/m_BtnTouristLogin"));
			// The new player's coins arrive from the server.
			Assert.True(Until(() => ScreenView.Find("MenuPanel") != null && DataClassHandler<CreditLocalData>.data.strPt == "800"));
		}
	}
}
