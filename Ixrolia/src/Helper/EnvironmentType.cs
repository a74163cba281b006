using System.ComponentModel;

namespace Ixrolia.Helper
{
	/// <summary>
	/// Lists deployment environments numbered from one, each with a lowercase Description.
	/// </summary>
	public enum EnvironmentType
	{
		[Description("alpha")] //alpha
		Alpha = 1,

		[Description("beta")] //beta
		Beta = 2,

		[Description("prod")] //prod
		Production = 3
	}
}
