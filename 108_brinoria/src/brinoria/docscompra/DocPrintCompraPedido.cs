/*
 * Sets up printing of purchase orders on top of DocPrintCompra, offering the whole order or only
 * the lines still to be received. Validation adds to the base check: it gives a hint about where
 * reports are configured, and it refuses a pending-only print of a fully transferred order. In
 * batch printing, the shared proposal/order options control can filter out cancelled and
 * transferred documents. The report name is resolved the same way as for the other purchase
 * documents.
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
	public class DocPrintCompraPedido : DocPrintCompra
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

		public DocPrintCompraPedido()
		{
			_Configuracion_Inicial();
		}

		public DocPrintCompraPedido(IDocumentoImprimible toDocCompra)
			: base(toDocCompra)
		{
			_Configuracion_Inicial();
		}

		#endregion

		#region Métodos

		/// <summary>
		/// The result depends only on _ErrorMessage being blank after both branches. The order
		/// check runs only when the base validation passed.
		/// </summary>
		protected override bool ValidatePrinting()
		{
			if (!base.ValidatePrinting())
			{
				// This matches the base message by substring, so the hint is appended only when
				// the text mentions the report file.
				if (_ErrorMessage.Contains("el fichero del report"))
				{
					// The hint points to the language maintenance when _Idioma has text, and
					// otherwise to the company maintenance.
					string noReportabierto = (string.IsNullOrWhiteSpace(_Idioma) ? "empresa" : "idioma");
					_ErrorMessage = _ErrorMessage + Environment.NewLine + "Revise la configuración los reports del mantenimiento de " + noReportabierto;
				}
			}
			else
			{
				// The transfer check runs only for an ewDocCompraPEDIDO printed with _SoloPenReci.
				// A fully transferred order would then have no lines to print.
				if (_Documento is ewDocCompraPEDIDO && _SoloPenReci && _Documento_Traspasado_Totalmente())
					_ErrorMessage = "El documento se ha traspasado totalmente. No hay lineas pendientes de recibir para imprimir";
			}

			return string.IsNullOrWhiteSpace(_ErrorMessage);
		}

		private void _Configuracion_Inicial()
		{
			_Opciones_Impresion = new List<OpcionesImpresion>
			{
				new OpcionesImpresion(0, "Imprimir todo el pedido de compra"),
				new OpcionesImpresion(1, "Imprimir sólamente pendiente recibir")
			};
		}

		public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
		{
			// Each flag adds its own filter, so both filters can be added together. Nothing is
			// added unless the backing control field already holds this control type.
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
				report = _GetReportNameByTemplates(TiposReport.Pedicom);
			else
			{
				report = _Empresa._Pedicom;

				if (!string.IsNullOrEmpty(_Idioma))
				{
					Idiomas idioma = new Idiomas { _Codigo = _Idioma };
					idioma._Load();

					if (!string.IsNullOrEmpty(idioma._Pedicom))
						report = idioma._Pedicom;
				}
			}

			if (string.IsNullOrEmpty(report))
				report = base._GetReportName();

			return report.Trim();
		}

		/// <summary>
		/// Casts _Documento directly, so a document that is set must be an ewDocCompraPEDIDO. With
		/// no document, it returns false.
		/// </summary>
		public override bool _Documento_Traspasado_Totalmente()
		{
			return (_Documento != null ? ((ewDocCompraPEDIDO)_Documento)._Documento_Traspasado_Totalmente() : false);
		}

		#endregion
	}
}
