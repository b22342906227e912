/*
 * On awake, loads every configuration table in one synchronous pass: the game's own tables plus
 * those CreditMgr adds. Each is read from its table file and handed to its parse function, and
 * afterwards CreditMgr is told the tables are in.
 */
using SydaTia.Game;

namespace Ixberex
{
	/// <summary>
	/// Module-配表: 读入游戏表和积分系统的表 (CreditMgr.CombineMetaData), 逐个解析,
	/// 之后调用 CreditMgr.OnTableLoaded 并置 isTableLoadFinish.
	/// </summary>
	public class TableModule : AbstractModule
	{
		private bool m_IsTableLoadFinish;

		public bool isTableLoadFinish
		{
			get { return m_IsTableLoadFinish; }
		}

		protected override void OnComAwake()
		{
			TDTableMetaData[] metas = TMonoSingleton<CreditMgr>.S.CombineMetaData(new TDTableMetaData[]
			{
				TDShakeDrawTable.metaData,
				TDDrawItemTable.metaData,
			});

			for (int i = 0; i < metas.Length; i++)
			{
				LoadTable(metas[i]);
			}

			TMonoSingleton<CreditMgr>.S.OnTableLoaded();
			m_IsTableLoadFinish = true;
		}

		private void LoadTable(TDTableMetaData metaData)
		{
			string path = TableHelper.GetTableFilePath(metaData.tableName);
			// A missing file is logged and skipped, while the other tables still load and the
			// finished flag is still set.
			if (!TSingleton<FileMgr>.S.FileExists(path))
			{
				Log.e("Table file not found: {0}", path);
				return;
			}

			metaData.onParse(TSingleton<FileMgr>.S.ReadSync(path));
		}
	}
}
