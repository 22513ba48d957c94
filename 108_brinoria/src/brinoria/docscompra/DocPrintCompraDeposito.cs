/*
 * Sets up printing of purchase deposits on top of DocPrintCompra, with a single print option. In
 * batch printing, its options control can add a filter that leaves out transferred documents. The
 * report name comes from the Sage 50 templates, or from the company setting that a
 * language-specific name can override. An empty result falls back to the base name.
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
	public class DocPrintCompraDeposito : DocPrintCompra
	{
		#region Propiedades

		public override UserControl _UserControlAdicional
		{
			get
			{
				if (_oUserControlAdicional == null)
					_oUserControlAdicional = new OpcionesImpresionMasivaDeposito();

				return _oUserControlAdicional;
			}
			set { _oUserControlAdicional = value; }
		}
		#endregion

		#region Constructores

		public DocPrintCompraDeposito()
		{
			_Configuracion_Inicial();
		}

		public DocPrintCompraDeposito(IDocumentoImprimible toDocCompra)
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
				new OpcionesImpresion(0, "Imprimir depósito")
			};
		}

		public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
		{
			// All three conditions must hold. The check reads the backing field, so the filter is
			// added only when the options control already exists and has _SoloNoTraspasados set.
			if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple && _oUserControlAdicional is OpcionesImpresionMasivaDeposito && ((OpcionesImpresionMasivaDeposito)(_oUserControlAdicional))._SoloNoTraspasados)
				_FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Traspasados, false));
		}

		protected override string _GetReportName()
		{
			string report;

			if (_lSage50)
				report = _GetReportNameByTemplates(TiposReport.Depocom);
			else
			{
				report = _Empresa._Depocom;

				if (!string.IsNullOrEmpty(_Idioma))
				{
					Idiomas idioma = new Idiomas { _Codigo = _Idioma };
					idioma._Load();

					// This is read only when _Idioma has text. An empty language value keeps the
					// company's _Depocom.
					if (!string.IsNullOrEmpty(idioma._Depcom))
						report = idioma._Depcom;
				}
			}

			if (string.IsNullOrEmpty(report))
				report = base._GetReportName();

			return report.Trim();
		}

		#endregion
	}
}
