/*
 * Sets up printing of purchase proposals on top of DocPrintCompra, with a single print option. In
 * batch printing, it uses the same options control as purchase orders to leave out cancelled
 * and/or transferred documents. The report name comes from the Sage 50 templates, or from the
 * company setting overridden by a non-empty language-specific name. The base name is used when
 * that still yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docscompra.UserControls;
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.docscompra
{
	public class DocPrintCompraPropuesta : DocPrintCompra
	{
		#region Propiedades

		public override UserControl _UserControlAdicional
		{
			get
			{
				if (_oUserControlAdicional == null)
					_oUserControlAdicional = new OpcionesImpresionMasivaPropuestaPedido();

				return _oUserControlAdicional;
			}
			set { _oUserControlAdicional = value; }
		}

		#endregion

		#region Constructores

		public DocPrintCompraPropuesta()
		{
			_Configuracion_Inicial();
		}

		public DocPrintCompraPropuesta(IDocumentoImprimible toDocCompra)
			: base(toDocCompra)
		{
			_Configuracion_Inicial();
		}

		#endregion

		#region Métodos

		private void _Configuracion_Inicial()
		{
			_Opciones_Impresion = new List<OpcionesImpresion>
			{
				new OpcionesImpresion(0, "Imprimir propuesta de compra")
			};
		}

		public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
		{
			// Runs only in multiple mode once the options control has been created. Each flag that
			// is set adds its own filter, so none, one or both can be added.
			if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple && _oUserControlAdicional is OpcionesImpresionMasivaPropuestaPedido)
			{
				OpcionesImpresionMasivaPropuestaPedido opc = (OpcionesImpresionMasivaPropuestaPedido)(_oUserControlAdicional);

				if (opc._SoloNoCancelados)
					_FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Cancelados, false));

				if (opc._SoloNoTraspasados)
					_FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Traspasados, false));
			}
		}

		protected override string _GetReportName()
		{
			string report;

			if (_lSage50)
				report = _GetReportNameByTemplates(TiposReport.Precom);
			else
			{
				report = _Empresa._Precom;

				if (!string.IsNullOrEmpty(_Idioma))
				{
					Idiomas idioma = new Idiomas { _Codigo = _Idioma };
					idioma._Load();

					// A language entry with an empty _Precom keeps the company's _Precom.
					if (!string.IsNullOrEmpty(idioma._Precom))
						report = idioma._Precom;
				}
			}

			if (string.IsNullOrEmpty(report))
				report = base._GetReportName();

			return report.Trim();
		}

		#endregion
	}
}
