using System;
using Briraria.AST;

namespace Briraria.AST.Utils
{
	/// <summary>
	/// Helpers for MemberAttributes flags.
	/// </summary>
	public sealed class MemberAttributesUtil
	{
		private MemberAttributesUtil()
		{
		}

		/// <summary>
		/// value with every bit of mask cleared.
		/// </summary>
		public static MemberAttributes TurnOffAttribute(MemberAttributes value, MemberAttributes mask)
		{
			return value & ~mask;
		}
	}
}
