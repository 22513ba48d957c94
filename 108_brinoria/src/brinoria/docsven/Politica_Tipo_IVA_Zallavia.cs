/*
 * Works out the VAT type code for an article, trying sources in order: the company's own type,
 * then the injected VAT management object or the client's CLIENTES row, then the work object, then
 * the article object or its ARTICULO row. If a date before the cutoff is set and the EWIVA
 * database exists, the code found is replaced by its EQUIV_IVA equivalent for the current group.
 * Callers set the properties or pass the objects to the constructor before calling _Tipo_IVA.
 */
using brinoria.@global;
using brinoria.empresa;
using brinoria.interficies;
using System;

namespace brinoria.docsven
{
	internal class Politica_Tipo_IVA_Zallavia : IPolitica_Tipo_IVA_ERP
	{
		private DateTime? dFecha;
		private IGestionTipoIVA _oGestionTipoIva;
		private IArticulo _oArticulo;
		private IObra _oObra;

		public string _Empresa
		{
			get
			{
				return cEmpresa;
			}
			set
			{
				cEmpresa = value;
			}
		}

		public string _Cliente
		{
			get
			{
				return cCliente;
			}
			set
			{
				cCliente = value;
			}
		}

		public string _Articulo
		{
			get
			{
				return cArticulo;
			}
			set
			{
				cArticulo = value;
			}
		}

		public DateTime? _Fecha
		{
			get
			{
				return dFecha;
			}
			set
			{
				dFecha = value;
			}
		}

		private string cEmpresa = string.Empty;
		private string cCliente = string.Empty;
		private string cArticulo = string.Empty;

		public Politica_Tipo_IVA_Zallavia()
		{
		}

		public Politica_Tipo_IVA_Zallavia(IGestionTipoIVA toGestionTipoIVA, IArticulo toArticulo, IObra toObra = null)
		{
			_oGestionTipoIva = toGestionTipoIVA;
			_oArticulo = toArticulo;
			_oObra = toObra;
		}

		public string _Tipo_IVA()
		{
			// A blank article code returns an empty string before any lookup.
			if (string.IsNullOrEmpty(_Articulo.Trim()))
			{
				return "";
			}
			if (string.IsNullOrEmpty(_Empresa.Trim()))
			{
				// The global company's code is written back into the property, so later calls
				// reuse it.
				_Empresa = EW_GLOBAL._Empresa._Codigo;
			}
			string text = Empresa._NewEmpresa(_Empresa)._TipoIVA;
			if (string.IsNullOrEmpty(text.Trim()))
			{
				if (string.IsNullOrEmpty(text.Trim()))
				{
					// An injected management object wins over the CLIENTES query, even when its
					// type is blank.
					if (_oGestionTipoIva != null)
					{
						text = _oGestionTipoIva._TipoIVA;
					}
					else if (!string.IsNullOrEmpty(_Cliente.Trim()))
					{
						text = Convert.ToString(db.DB.SQLValor("CLIENTES", "CODIGO", _Cliente, "TIPO_IVA", "GESTION"));
					}
				}
				if (string.IsNullOrEmpty(text.Trim()) && _oObra != null)
				{
					text = _oObra._TipoIVA;
				}
				if (string.IsNullOrEmpty(text.Trim()))
				{
					// In the same way, an article object wins over the ARTICULO query.
					if (_oArticulo != null)
					{
						text = _oArticulo._TipoIVA;
					}
					else if (!string.IsNullOrEmpty(_Articulo.Trim()))
					{
						text = Convert.ToString(db.DB.SQLValor("ARTICULO", "CODIGO", _Articulo, "TIPO_IVA", "GESTION"));
					}
				}
			}
			DateTime value = new DateTime(2010, 7, 1);
			// The equivalence table is read only when a type was found, EWIVA exists, and
			// the date is before 1 July 2010.
			if (!string.IsNullOrEmpty(text.Trim()) && db.DB.SQLDatabaseExist("EWIVA") && _Fecha.HasValue && _Fecha < value)
			{
				string text2 = Convert.ToString(db.DB.SQLValor("EQUIV_IVA", new[] { "GRUPO", "CODIGO_N" }, new object[2]
				{
					Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo")),
					text
				}, "CODIGO_V", "EWIVA"));
				// With no matching equivalence row, the code found earlier is kept.
				if (!string.IsNullOrEmpty(text2.Trim()))
				{
					text = text2;
				}
			}
			return text;
		}
	}
}
