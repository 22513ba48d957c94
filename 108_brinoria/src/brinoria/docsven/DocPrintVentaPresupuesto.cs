/*
 * Picks the report and print filters for sales quotations, which always print valued and never
 * print series or lots. The report name comes from templates when _lSage50 is set. Otherwise it is
 * the company's quotation report, overridden by a non-empty language value, and the base class
 * name is the fallback. In multiple-print mode, up to three filters are built from the lazily
 * created options control.
 */
using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public class DocPrintVentaPresupuesto : DocPrintVenta
    {
        public DocPrintVentaPresupuesto()
            : base()
        {
            // Three options here, indexed 0 to 2.
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>() { new interficies.OpcionesImpresion(0, "Presupuesto borrador"), new interficies.OpcionesImpresion(1, "Presupuesto calidad"), new interficies.OpcionesImpresion(2, "Factura proforma") };
            _Valorado = true;
            _Imprimir_Series = false;
            _Imprimir_Lotes = false;
        }
        public DocPrintVentaPresupuesto(interficies.IDocumentoImprimible toDocVenta)
            : base()
        {
            _Documento = toDocVenta;
            // Only two options here, so index 1 names a different option than it does in the
            // parameterless constructor. Code that picks an option by index gets different choices
            // depending on which constructor built the object.
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>() { new interficies.OpcionesImpresion(0, "Presupuesto"), new interficies.OpcionesImpresion(1, "Factura proforma") };
            _Valorado = true;
            _Imprimir_Series = false;
            _Imprimir_Lotes = false;
        }

        public override System.Windows.Forms.UserControl _UserControlAdicional
        {
            // Created on first read and cached, so _ObtenerConfigurarionOpcionesImpresionMultiple
            // sees the same instance the user edited.
            get { return _oUserControlAdicional ?? (_oUserControlAdicional = new brinoria.docsven.UserControls.OpcionesImpresionMasivaPresupuesto()); }
            set { _oUserControlAdicional = value; }
        }

        /// <summary>
        /// The company value is used unless a language code is set and that language has a
        /// non-empty quotation report. A null or empty result then comes from the base class.
        /// </summary>
        protected override string _GetReportName()
        {
            string cInforme = "";
            if (this._lSage50)
                cInforme = this._GetReportNameByTemplates(enumerations.TiposReport.Presuven);
            else
            {
                cInforme = this._Empresa._Presuven;
                if (!string.IsNullOrEmpty(this._Idioma))
                {
                    cliente.Idiomas _idioma = new cliente.Idiomas();
                    _idioma._Codigo = this._Idioma;
                    _idioma._Load();
                    if (!string.IsNullOrEmpty(_idioma._Presuven))
                        cInforme = _idioma._Presuven;
                }
            }
            if (string.IsNullOrEmpty(cInforme))
                cInforme = base._GetReportName();

            return cInforme.Trim();
        }

        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            if (this._ImpresionNormalMultiple == enumerations.ImpresionNormalMultiple.Multiple)
            {
                // Any other control type assigned through the setter adds no filters.
                if (this._oUserControlAdicional is UserControls.OpcionesImpresionMasivaPresupuesto)
                {
                    UserControls.OpcionesImpresionMasivaPresupuesto _ocontrol = (UserControls.OpcionesImpresionMasivaPresupuesto)this._oUserControlAdicional;
                    // Each box adds its own filter. Cancelados and Traspasados pass false while
                    // Aceptados passes true, so ticking all three appends three filters in that
                    // order.
                    if (_ocontrol._SoloNoCancelados)
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Cancelados, false));
                    if (_ocontrol._SoloNoTraspasados)
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Traspasados, false));
                    if (_ocontrol._SoloAceptados)
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Aceptados, true));
                }
            }
        }
    }
}
