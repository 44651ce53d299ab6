/*
 * Reads the joined domain's DNS name and SID through System.DirectoryServices. Each getter opens
 * and disposes its own Domain object on every access.
 */
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;

namespace Common
{
	/// <summary>
	/// このコンピュータのドメイン情報
	/// </summary>
	public static class ComputerInfo
	{
		/// <summary>
		/// このパソコンはドメイン参加しているか
		/// </summary>
		public static bool IsDomain
		{
			get { return AbstScope.IsDomainMember; }
		}

		/// <summary>
		/// 参加しているドメインの名前（DNS名）
		/// </summary>
		public static string DOMAIN_NAME
		{
			get
			{
				// GetComputerDomain throws ActiveDirectoryObjectNotFoundException when the
				// computer is not in a domain.
				using (Domain domain = Domain.GetComputerDomain())
				{
					return domain.Name;
				}
			}
		}

		/// <summary>
		/// 参加しているドメインのSID
		/// </summary>
		public static SecurityIdentifier DomainSID
		{
			get
			{
				using (Domain domain = Domain.GetComputerDomain())
				using (DirectoryEntry entry = domain.GetDirectoryEntry())
				{
					// objectSid holds the binary form of the SID, and offset 0 parses it from the
					// start of the array.
					return new SecurityIdentifier((byte[])entry.Properties["objectSid"].Value, 0);
				}
			}
		}
	}
}
