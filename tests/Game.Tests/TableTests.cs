/*
 * Reads the shipped credit constant table from the project's Assets folder, parses it and checks
 * integer and string lookups by key.
 */
using System;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using Xunit;

public class TableTests
{
	[Fact]
	public void CreditConstTableIsParsedFromItsShippedFileAndLookedUp()
	{
		string dir = AppContext.BaseDirectory;
		// Climbs parent folders from the test binaries until it reaches the project root holding
		// Assets/StreamingAssets.
		while (!Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets")))
		{
			dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
		}
		EngineLoop.dataFolder = Path.Combine(dir, "Assets");

		byte[] bytes = TSingleton<FileMgr>.S.ReadSync(TableHelper.GetTableFilePath(TDCreditConstTable.metaData.tableName));
		// The table's bytes are parsed first, and then InitConst makes the keys available for
		// lookup.
		TDCreditConstTable.metaData.onParse(bytes);
		TDCreditConstTable.InitConst();

		Assert.Equal(10, TDCreditConstTable.GetKeyInt("DAILY_DRAW_LIMIT"));
		Assert.Equal(5, TDCreditConstTable.GetKeyInt("DAILY_POP_COUNT"));
		Assert.Equal("sound_button", TDCreditConstTable.GetKeyStr("SOUND_DEFAULT_BUTTON"));
		// An unknown key reads as 0.
		Assert.Equal(0, TDCreditConstTable.GetKeyInt("NO_SUCH_KEY"));
	}
}
