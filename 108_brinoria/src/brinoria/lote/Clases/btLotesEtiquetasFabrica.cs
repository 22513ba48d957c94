/*
 * A button that, when clicked, resolves one document line and, if that line uses lots, maps the
 * line's type to a table code and field code and opens the external form "ETI_FAB" with them. It
 * is visible only when the lots module is on or profiles are being edited. The click first raises
 * _Click_Before, which may cancel everything. It then takes the line from _DocLinea, or from the
 * grid's current row, and raises _Click_After at the end. _Documento and _GridArt must be set by
 * the owner before a click uses them.
 */
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using System;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.lote.Clases
{
    public class btLotesEtiquetasFabrica : ewbutton, IObjetoDocumento
    {
        #region Delgate

        /// <summary>
        /// A subscriber sets tlOk to false to cancel the whole click, including _Click_After.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);

        /// <summary>
        /// Raised only when the click was not cancelled, so the flag it receives is always true.
        /// </summary>
        public delegate void _Click_After_Handler(bool tlOk);

        public event _Click_Before_Handler _Click_Before;

        public event _Click_After_Handler _Click_After;
        #endregion

        #region IObjetoDocumento Members
        /// <summary>
        /// A line set here is used by the next click and then cleared, so the click after that
        /// falls back to the grid's current row.
        /// </summary>
        protected dynamic _oDocLinea;

        public object _DocLinea
        {
            get { return _oDocLinea; }
            set { _oDocLinea = value; }
        }

        /// <summary>
        /// Stays a default instance when the lots module is off, and is replaced in the constructor
        /// when it is on. The warning message reads _Definicion from whichever instance is held.
        /// </summary>
        private global.LotesConfig _oLotesConfig = new global.LotesConfig();
        #endregion

        public btLotesEtiquetasFabrica()
        {
            Visible = false;
            // Profile editing alone makes the button visible but leaves its Text unchanged; the
            // caption is built only when the lots module is active.
            if (((global.LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes || EW_GLOBAL._EdicionPerfiles)
            {
                Visible = true;
                if (((global.LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                {
                    _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
                    Text = "Botón de etiquetas de " + _oLotesConfig._Definicion.ToLower().Trim();
                }
            }
            Click += new System.EventHandler(this.btLotesEtiquetasFabrica_Click);
        }
        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private gridArtDocCompra _oGridArt;

        public gridArtDocCompra _GridArt
        {
            get { return _oGridArt; }
            set { _oGridArt = value; }
        }

        private void btLotesEtiquetasFabrica_Click(object sender, EventArgs e)
        {
            bool lo_Ok = true;
            if (_Click_Before != null)
            {
                _Click_Before(ref lo_Ok);
            }
            if (lo_Ok == true)
            {
                // Returning here skips _Click_After.
                if (_Documento == null)
                {
                    return;
                }
                // An empty document skips the label logic but still reaches _Click_After below.
                if (_Documento._Documento_Vacio() == false)
                {
                    dynamic loLinea = null;
                    if (_oDocLinea != null)
                    {
                        loLinea = _oDocLinea;
                        _oDocLinea = null;
                    }
                    else
                    {
                        // Assumes the grid's row index matches the index in _Lineas, and needs
                        // _oGridArt set and a current row.
                        loLinea = _Documento._Lineas[_oGridArt._Grid.CurrentRow.Index];
                    }

                    if (loLinea._UsaLotes)
                    {
                        string lcTabla = string.Empty;
                        string lcCampo; string lcProveedor;
                        lcProveedor = lcCampo = lcTabla = string.Empty;
                        // The type checks are independent ifs, so a later match would overwrite an
                        // earlier one. If none match, lcTabla stays empty and no form opens, with
                        // no message.
                        if (loLinea is ewDocCompraLinDEPOSITO)
                        {
                            lcTabla = "LTDEPCO"; lcCampo = "C_DEPCOM"; lcProveedor = loLinea._Proveedor;
                        }
                        if (loLinea is ewDocCompraLinALBARAN)
                        {
                            lcTabla = "LTALBCO"; lcCampo = "C_ALBCOM"; lcProveedor = loLinea._Proveedor;
                        }
                        if (loLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)
                        {
                            // Production and transformation lines send an empty supplier.
                            lcTabla = "LTCPROD"; lcCampo = "C_PROD"; lcProveedor = string.Empty;
                        }
                        if (loLinea is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)
                        {
                            lcTabla = "LTDTRAN"; lcCampo = "D_TRANS"; lcProveedor = string.Empty;
                        }
                        if (string.IsNullOrWhiteSpace(lcTabla) == false && string.IsNullOrWhiteSpace(lcCampo) == false)
                        {
                            // Positional arguments: only the table, the line's date and number,
                            // the supplier and the field vary. Every other slot is a fixed value.
                            object[] laEnviar =
                           {
                               "",
                               "",
                               false,
                               0,
                               false,
                               "",
                               0,
                               "",
                               lcTabla,
                               loLinea._Fecha,
                               loLinea._Numero,
                               0,
                               lcProveedor,
                               "",
                               lcCampo
                           };
                            NETVFP._Abrir_Formulario_VFP("ETI_FAB", laEnviar, FindForm());
                        }
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("Este artículo no trabaja con " + _oLotesConfig._Definicion.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                if (_Click_After != null)
                {
                    _Click_After(lo_Ok);
                }
            }
        }
    }
}
