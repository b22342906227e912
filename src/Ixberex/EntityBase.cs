namespace Ixberex
{
	/// <summary>
	/// 实体基类: EntityMgr注册时分配EntityID, 每帧Tick, 注销时Dispose.
	/// </summary>
	public class EntityBase
	{
		public int EntityID { get; set; }

		public virtual void Tick(float deltaTime)
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
