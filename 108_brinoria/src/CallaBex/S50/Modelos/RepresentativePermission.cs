/*
 * RepresentativePermission holds a date and a notary for one representative permission.
 */
using CallaBex.S50.Modelos.Interficies;
using System;

namespace CallaBex.S50.Modelos
{
	public class RepresentativePermission : IRepresentativePermission
	{
		public DateTime _DatePowerShift { get; set; }
		public string _Notary { get; set; }

		public RepresentativePermission()
		{
		}
	}
}
