/*
 * Representative describes a representative by type and name parts, with lists of registration
 * identifiers, addresses and permissions. The constructor creates all three lists empty, so
 * callers can add items without null checks unless they replace a list.
 */
using CallaBex.S50.Modelos.Interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos
{
	public class Representative : IRepresentative
	{
		public string _Type { get; set; }
		public string _NameOrPersonSurname { get; set; }
		public string _PersonFirstName { get; set; }
		public List<IRepresentativeRegistrationIdentifier> _RegistrationIdentifiers { get; set; }
		public List<IRepresentativeAddress> _Addresses { get; set; }
		public List<IRepresentativePermission> _Permissions { get; set; }

		public Representative()
		{
			_RegistrationIdentifiers = new List<IRepresentativeRegistrationIdentifier>();
			_Addresses = new List<IRepresentativeAddress>();
			_Permissions = new List<IRepresentativePermission>();
		}
	}
}
