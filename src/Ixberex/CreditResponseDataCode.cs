/*
 * Result codes with fixed numbers, agreed with the server. The numbers must not change.
 */
namespace Ixberex
{
	/// <summary>
	/// 服务器返回的code (与服务器约定的数值).
	/// </summary>
	public enum CreditResponseDataCode
	{
		CODE_CLIENT_OUTDATED = 5,
		CODE_MISSION_GLOBAL_COUNT = 101,
		CODE_MISSION_DAILY_COUNT = 103,
		CODE_MISSION_BONUS_MAX = 107,
	}
}
