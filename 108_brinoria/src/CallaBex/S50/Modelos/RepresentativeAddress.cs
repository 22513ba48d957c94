/*
 * RepresentativeAddress is a plain bag of address fields. Nullable _Number and _Zip let "not
 * given" differ from zero, while _MunicipalityCode defaults to 0.
 */
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos
{
	public class RepresentativeAddress : IRepresentativeAddress
	{
		public string _AddressType { get; set; }
		public string _Address { get; set; }
		public int? _Number { get; set; }
		public string _Stair { get; set; }
		public string _Floor { get; set; }
		public string _Door { get; set; }
		public string _PhoneNumber { get; set; }
		public string _Fax { get; set; }
		public string _City { get; set; }
		public string _Province { get; set; }
		public string _Municipality { get; set; }
		public int _MunicipalityCode { get; set; }
		public int? _Zip { get; set; }

		public RepresentativeAddress()
		{
		}
	}
}
