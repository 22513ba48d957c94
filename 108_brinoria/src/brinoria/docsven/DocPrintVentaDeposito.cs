/*
 * Picks the report and print filters for sales deposit documents. The report name comes from
 * templates when _lSage50 is set. Otherwise it is the company's deposit report, replaced by the
 * language's one when a language code is set and that value is non-empty, with the base class name
 * as the last fallback. In multiple-print mode, the filter step reads the options control that the
 * _UserControlAdicional getter created and the user filled in.
 */
using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public class DocPrintVentaDeposito : DocPrintVenta
    {
        /// <summary>
        /// Starts with no print options and with series, lots and proforma printing turned off.
        /// </summary>
        public DocPrintVentaDeposito()
            : base()
        {
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>();
            _Imprimir_Series = false;
            _Imprimir_Lotes = false;
            _Proforma = false;
        }

        /// <summary>
        /// Sets the same defaults as the parameterless constructor and also stores the document to
        /// print.
        /// </summary>
        public DocPrintVentaDeposito(interficies.IDocumentoImprimible toDocVenta)
            : base()
        {
            _Documento = toDocVenta;
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>();
            _Imprimir_Series = false;
            _Imprimir_Lotes = false;
            _Proforma = false;
        }

        public override System.Windows.Forms.UserControl _UserControlAdicional
        {
            // The control is created lazily and kept in _oUserControlAdicional, so the filter step later reads the
            // same instance the user filled in.
            get { return _oUserControlAdicional ?? (_oUserControlAdicional = new brinoria.docsven.UserControls.OpcionesImpresionMasivaDeposito()); }
            set { _oUserControlAdicional = value; }
        }

        /// <summary>
        /// Checks sources in order: templates, or else the company setting overridden by the
        /// language setting, and then the base class. For example, a company value "DEP" and a
        /// language value "DEP_EN" give "DEP_EN".
        /// </summary>
        protected override string _GetReportName()
        {
            string cInforme = "";
            if (this._lSage50)
                cInforme = this._GetReportNameByTemplates(enumerations.TiposReport.Depoven);
            else
            {
                cInforme = this._Empresa._Depoven;
                if (!string.IsNullOrEmpty(this._Idioma))
                {
                    cliente.Idiomas _idioma = new cliente.Idiomas();
                    _idioma._Codigo = this._Idioma;
                    _idioma._Load();
                    if (!string.IsNullOrEmpty(_idioma._Depoven))
                        cInforme = _idioma._Depoven;
                }
            }
            // Covers both a null result and an empty one, so the base class name is used whenever
            // no source supplied a name.
            if (string.IsNullOrEmpty(cInforme))
                cInforme = base._GetReportName();

            // Trim removes any padding around the stored name before the report is looked up.
            return cInforme.Trim();
        }

        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            // In normal mode no filter is added. Each call appends to _FiltrosDocumentosImpresion,
            // so calling it twice adds the Traspasados filter twice.
            if (this._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple)
            {
                // The type check skips the filter when _oUserControlAdicional was replaced through the setter by
                // another control type.
                if (this._oUserControlAdicional is UserControls.OpcionesImpresionMasivaDeposito && ((UserControls.OpcionesImpresionMasivaDeposito)this._oUserControlAdicional)._SoloNoTraspasados)
                    this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Traspasados, false));
            }
        }
    }
}
