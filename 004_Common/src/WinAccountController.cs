/*
 * Checks a SID string against every WellKnownSidType value and returns true at the first match.
 */
using System;
using System.Security.Principal;

namespace Common
{
	/// <summary>
	/// Windowsアカウントの判定
	/// </summary>
	public class WinAccountController
	{
		/// <summary>
		/// Windowsの既知のSID（BUILTIN、Administrator等の定まったRIDのものを含む）か
		/// </summary>
		public bool isWellKnownSID(string sid)
		{
			// The SecurityIdentifier constructor throws ArgumentException when sid is not a valid
			// SID string.
			SecurityIdentifier target = new SecurityIdentifier(sid);
			foreach (WellKnownSidType type in Enum.GetValues(typeof(WellKnownSidType)))
			{
				if (target.IsWellKnown(type))
				{
					return true;
				}
			}
			return false;
		}
	}
}
