/*
 * Pool value levels numbered zero to two: safe, warning, danger.
 */
namespace Ixrolia.Modules.PoolValues
{
	public enum PoolValueStatus
	{
		Safe = 0,
		Warning = 1,
		Danger = 2
	}
}
