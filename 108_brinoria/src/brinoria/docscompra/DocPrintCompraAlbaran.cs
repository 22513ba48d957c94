/*
 * Sets up printing of purchase delivery notes on top of DocPrintCompra. Each constructor fills the
 * print option list: one option normally, or two when the wl_Series global is on, and sets series
 * printing to match. In batch printing, the options control for this type adds a document filter
 * based on its _Tipo. The report file name is taken from the Sage 50 templates, or from the
 * company setting unless the chosen language has its own. If neither gives a name, the base name
 * is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docscompra.UserControls;
using brinoria.cliente;
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.docscompra
{
	public class DocPrintCompraAlbaran : DocPrintCompra
	{
		#region Variables globales

		/// <summary>
		/// Field initializers run before any constructor body, so this flag is already set when
		/// _Configuracion_Inicial reads it.
		/// </summary>
		private bool _lTrabajoSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));

		#endregion

		#region Propiedades

		public override UserControl _UserControlAdicional
		{
			get
			{
				if (_oUserControlAdicional == null)
					_oUserControlAdicional = new OpcionesImpresionMasivaAlbaran();

				return _oUserControlAdicional;
			}
			set { _oUserControlAdicional = value; }
		}

		#endregion

		#region Constructores

		public DocPrintCompraAlbaran()
		{
			_Configuracion_Inicial();
		}

		public DocPrintCompraAlbaran(IDocumentoImprimible toDocCompra)
			: base(toDocCompra)
		{
			_Configuracion_Inicial();
		}

		#endregion

		#region Métodos

		private void _Configuracion_Inicial()
		{
			if (!_lTrabajoSeries)
				_Opciones_Impresion = new List<OpcionesImpresion> { new OpcionesImpresion(0, "Imprimir albarán de compra") };
			else
				_Opciones_Impresion = new List<OpcionesImpresion>
				{
					new OpcionesImpresion(0, "Imprimir albarán de compra"),
					new OpcionesImpresion(2, "Imprimir albarán de compra y series")
				};

			_Imprimir_Series = _lTrabajoSeries;
		}

		public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
		{
			// This reads the backing field, so nothing is added unless the control was first
			// created through _UserControlAdicional. A _Tipo of 2 adds Facturados=true, 3 adds
			// Facturables=false, and any other value adds nothing.
			if (_ImpresionNormalMultiple == ImpresionNormalMultiple.Multiple && _oUserControlAdicional is OpcionesImpresionMasivaAlbaran)
				switch (((OpcionesImpresionMasivaAlbaran)(_oUserControlAdicional))._Tipo)
				{
					case 2:
						_FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Facturados, true));
						break;
					case 3:
						_FiltrosDocumentosImpresion.Add(new FiltroImpresion(TipoFiltroImpresion.Facturables, false));
						break;
				}
		}

		protected override string _GetReportName()
		{
			string report;

			if (_lSage50)
				report = _GetReportNameByTemplates(TiposReport.Albacom);
			else
			{
				report = _Empresa._Albacom;

				// The language's report name replaces the company one only when it is non-empty.
				// For example, an empty idioma._Albacom keeps _Empresa._Albacom.
				if (!string.IsNullOrEmpty(_Idioma))
				{
					Idiomas idioma = new Idiomas { _Codigo = _Idioma };
					idioma._Load();

					if (!string.IsNullOrEmpty(idioma._Albacom))
						report = idioma._Albacom;
				}
			}

			// This applies to both paths, so an empty template or settings name always falls back
			// to the base report name before trimming.
			if (string.IsNullOrEmpty(report))
				report = base._GetReportName();

			return report.Trim();
		}

		#endregion
	}
}
