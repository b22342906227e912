/*
 * Adds no members; achievement rows reuse the task row behaviour unchanged.
 */
namespace Ixberex
{
	public class CreditAchieveItemBase : CreditTaskItemBase
	{
	}
}
