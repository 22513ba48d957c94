/*
 * Picks the report and print filters for sales order documents. The report name comes from
 * templates when _lSage50 is set. Otherwise it is the company's order report, overridden by a
 * non-empty language value, and the base class name is used if nothing was found. In
 * multiple-print mode, the two checkboxes on the lazily created options control become independent
 * filters that are appended to _FiltrosDocumentosImpresion.
 */
using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public class DocPrintVentaPedido : DocPrintVenta
    {
        public DocPrintVentaPedido()
            : base()
        {
            // Offers a single print option, index 0. Series, lots and proforma flags keep whatever
            // the base constructor set.
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>() { new interficies.OpcionesImpresion(0, "Pedido") };
        }
        /// <summary>
        /// Same option list as the parameterless constructor, plus the document to print.
        /// </summary>
        public DocPrintVentaPedido(interficies.IDocumentoImprimible toDocVenta)
            : base()
        {
            _Documento = toDocVenta;
            _Opciones_Impresion = new List<interficies.OpcionesImpresion>() { new interficies.OpcionesImpresion(0, "Pedido") };
        }

        public override System.Windows.Forms.UserControl _UserControlAdicional
        {
            // Lazily created and cached in _oUserControlAdicional, so the multiple-print step reads the options the
            // user chose.
            get { return _oUserControlAdicional ?? (_oUserControlAdicional = new brinoria.docsven.UserControls.OpcionesImpresionMasivaPedido()); }
            set { _oUserControlAdicional = value; }
        }

        /// <summary>
        /// The language value replaces the company value only when it is non-empty. An empty result
        /// from any path falls back to the base name, and the result is trimmed.
        /// </summary>
        protected override string _GetReportName()
        {
            string cInforme = "";
            if (this._lSage50)
                cInforme = this._GetReportNameByTemplates(enumerations.TiposReport.Pediven);
            else
            {
                cInforme = this._Empresa._Pediven;
                if (!string.IsNullOrEmpty(this._Idioma))
                {
                    cliente.Idiomas _idioma = new cliente.Idiomas();
                    _idioma._Codigo = this._Idioma;
                    _idioma._Load();
                    if (!string.IsNullOrEmpty(_idioma._Pediven))
                        cInforme = _idioma._Pediven;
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
                // Replacing the control through the setter with another type skips both filters.
                if (this._oUserControlAdicional is UserControls.OpcionesImpresionMasivaPedido)
                {
                    UserControls.OpcionesImpresionMasivaPedido _ocontrol = (UserControls.OpcionesImpresionMasivaPedido)this._oUserControlAdicional;
                    // The two checks are independent. With both ticked, the list gains a
                    // Cancelados filter and then a Traspasados filter, both with false, in that
                    // order.
                    if (_ocontrol._SoloNoCancelados)
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Cancelados, false));
                    if (_ocontrol._SoloNoTraspasados)
                        this._FiltrosDocumentosImpresion.Add(new interficies.FiltroImpresion(enumerations.TipoFiltroImpresion.Traspasados, false));
                }
            }
        }
    }
}
