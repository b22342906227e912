namespace Ixberex
{
	/// <summary>
	/// 一份存档的根数据: 没有存档时InitWithEmptyData, 之后(读档或新建后)OnDataLoadFinish.
	/// </summary>
	public class IDataClass : DataDirtyHandler
	{
		public virtual void InitWithEmptyData()
		{
		}

		public virtual void OnDataLoadFinish()
		{
		}
	}
}
