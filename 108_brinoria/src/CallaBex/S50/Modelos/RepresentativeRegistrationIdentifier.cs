/*
 * RepresentativeRegistrationIdentifier pairs an identifier with its type. It is internal, so only
 * this assembly can create instances.
 */
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
	internal class RepresentativeRegistrationIdentifier : IRepresentativeRegistrationIdentifier
	{
		public string _Type { get; set; }
		public string _Identifier { get; set; }

		public RepresentativeRegistrationIdentifier()
		{

		}
	}
}
