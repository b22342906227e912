using System;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	// What a restart finds in the saves that the last session left.
	public class RestartTests : GameTest
	{
		[Fact]
		public void StaminaGoesOnRecoveringAfterARestart()
		{
			// The last session left 5 stamina, last recovered 2380 s ago: one whole recovery (1200 s) while away,
			// the next one 20 s after the start.
			StaminaData saved = DataClassHandler<GameData>.data.staminaData;
			saved.AddStamina(-5);
			saved.SetLastRecoverTime((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 2380).ToString());
			DataClassHandler<GameData>.Save(true);

			StartToMenu();
			Assert.True(Until(() => TextOf("WorldUIPanel/m_CtrllerStamina/m_TxtStamina") == "6"));
			EngineLoop.Run(20f);
			Assert.True(Until(() => DataClassHandler<GameData>.data.staminaData.stamina == 7));
		}

		[Fact]
		public void AJackpotPieceSurvivesARestart()
		{
			StartToMenu();
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPanel);
			Assert.True(Until(() => DataClassHandler<CreditJackpotData>.data.m_DrawCount > 0));
			// The second draw of a round is the phone piece's (creditJackpotItem ShotTime 2), unless the first drew it.
			CreditDrawItemData phone = DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[1];
			CreditDrawGroup group = ScreenView.Find("CreditJackpotPanel/m_DrawGroup").GetComponent<CreditDrawGroup>();
			for (int i = 0; i < 2 && phone.m_DrawNum == 0; i++)
			{
				Assert.True(ScreenView.Tap("CreditJackpotPanel/m_BtnDraw"));
				Assert.True(Until(() => group.IsDrawStop()));
			}
			Assert.Equal(1, phone.m_DrawNum);

			// The process ends before the next auto-save; the next one reads the save.
			EngineLoop.Reset();
			ResetStatics();
			Assert.Equal(1, DataClassHandler<CreditJackpotData>.data.GetDrawItemData()[1].m_DrawNum);
		}
	}
}
