/*
 * Holds a list of points, each pairing a postal code string with a decimal value; the virtual
 * _Show does nothing here and is left for subclasses to override.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using brinoria.cliente;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.Clases
{
	public class GoogleMaps
	{
		public List<Point> _Points;

		public virtual void _Show() { }

		public class Point
		{
			private string _cCPostal = "";
			private decimal _nValue;

			public string _CPostal
			{
				get { return _cCPostal; } set { _cCPostal = value; }
			}

			public decimal _Value
			{
				get { return _nValue; } set { _nValue = value; }
			}
		}
	}
}
