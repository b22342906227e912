/*
 * Checks that credit data set through DataClassHandler<CreditLocalData> and saved is read back
 * intact as a new object once a fresh CreditLocalInfoMgr is created. The constructor resets the
 * engine and points persistent storage at a per-instance temp folder. Dispose resets the engine
 * again, restores the old path and deletes that folder.
 */
using System;
using System.IO;
using Ixberex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SaveTests : IDisposable
	{
		/// <summary>
		/// xUnit makes one instance per test, so each test saves into its own new folder.
		/// </summary>
		private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "savetests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Field initializers run before the constructor, so this captures the path from before
		/// Reset and the reassignment.
		/// </summary>
		private readonly string m_OldFolder = EngineLoop.persistentDataPath;

		public SaveTests()
		{
			EngineLoop.Reset();
			EngineLoop.persistentDataPath = m_Folder;
		}

		public void Dispose()
		{
			EngineLoop.Reset();
			EngineLoop.persistentDataPath = m_OldFolder;
			Directory.Delete(m_Folder, true);
		}

		[Fact]
		public void CreditLocalDataSurvivesSaveAndReload()
		{
			new CreditLocalInfoMgr();
			CreditLocalData data = DataClassHandler<CreditLocalData>.data;
			data.userId = "u42";
			data.SetPtCount(1234);
			data.DoAdBonus();
			data.signData.DoSign();
			data.wheelData.CalcWheelChance(3);
			data.drawData.AddDrawRecord(7);
			DataClassHandler<CreditLocalData>.Save();

			// A second manager reloads from disk, so loaded must be a different object from data.
			new CreditLocalInfoMgr();
			CreditLocalData loaded = DataClassHandler<CreditLocalData>.data;

			Assert.NotSame(data, loaded);
			Assert.Equal("u42", loaded.userId);
			Assert.Equal("1234", loaded.GetPts().ToString());
			Assert.Equal(1, loaded.bonusCount);
			Assert.Equal(1, loaded.signData.signId);
			Assert.Equal(7, loaded.wheelData.chance);
			Assert.Equal(1, loaded.drawData.GetRecord(7).count);
		}
	}
}
