/*
 * Sets up printing of purchase invoices on top of DocPrintCompra, with one print option. The
 * report name comes from the Sage 50 templates, or from the company setting that a language can
 * override, and falls back to the base name. It also supplies its own list of sort fields.
 */
using System;
using System.Collections.Generic;
using brinoria.cliente;
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.docscompra
{
	public class DocPrintCompraFactura : DocPrintCompra
	{
		#region Constructores

		public DocPrintCompraFactura()
		{
			_Configuracion_Inicial();
		}

		public DocPrintCompraFactura(IDocumentoImprimible toDocCompra)
			: base(toDocCompra)
		{
			_Configuracion_Inicial();
		}

		#endregion

		#region Métodos

		private void _Configuracion_Inicial()
		{
			_Opciones_Impresion = new List<OpcionesImpresion>()
			{
				new OpcionesImpresion(0, "Imprimir factura de compra")
			};
		}

		protected override string _GetReportName()
		{
			string report;

			if (_lSage50)
				report = _GetReportNameByTemplates(TiposReport.Factucom);
			else
			{
				report = _Empresa._Factucom;

				if (!string.IsNullOrEmpty(_Idioma))
				{
					Idiomas idioma = new Idiomas { _Codigo = _Idioma };
					idioma._Load();

					if (!string.IsNullOrEmpty(idioma._Factucom))
						report = idioma._Factucom;
				}
			}

			if (string.IsNullOrEmpty(report))
				report = base._GetReportName();

			return report.Trim();
		}

		#endregion

		#region _CamposOrdenacion

		/// <summary>
		/// The list is built lazily on first read with three entries: a default CampoOrdenacion,
		/// then descripcion and ubica. Assigning null makes the next read rebuild these defaults.
		/// </summary>
		public override List<CampoOrdenacion> _CamposOrdenacion
		{
			get
			{
				if (_oCamposOrdenacion == null)
				{
					_oCamposOrdenacion = new List<CampoOrdenacion>();
					_oCamposOrdenacion.Add(new CampoOrdenacion());
					_oCamposOrdenacion.Add(new CampoOrdenacion("descripcion", "Definición"));
					_oCamposOrdenacion.Add(new CampoOrdenacion("ubica", "Localización"));
				}

				return _oCamposOrdenacion;
			}
			set { _oCamposOrdenacion = value; }
		}

		#endregion
	}
}
