/*
 * Values run from 0 in declaration order, Coin 0 through CoinBagPiece 8.
 */
namespace Ixberex
{
	/// <summary>
	/// 奖励物品类型; 取值也是GetPropertyPanel图标数组的下标.
	/// </summary>
	public enum PropertyType
	{
		Coin,
		Item,
		GameToken,
		Upgrade,
		IphonePiece,
		IphoneSuperPiece,
		TvPiece,
		TvSuperPiece,
		CoinBagPiece,
	}
}
