/*
 * Validates the rectifying-invoice data entered in this control before an entry is posted.
 * _Validar runs its checks in a fixed order; at the first failure it shows a message, focuses the
 * related control where it sets one, and returns false. _Load and _Save are empty virtual hooks.
 */
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaRectificativa : UserControl
    {
        public virtual bool _Validar(ref string tcError)
        {
            string lcFacturaSIIRec = "";

            if (_oDatosRectificativa != null)
            {
                // The invoice reference drops its first two characters only when longer than two,
                // then trims; for example " AB123 " becomes "123" and "AB" stays "AB". Null or
                // empty gives "", and later checks treat "" as no invoice given.
                lcFacturaSIIRec = string.IsNullOrEmpty(_oDatosRectificativa._SIIFactura) ? "" : _oDatosRectificativa._SIIFactura.Length > 2 ? _oDatosRectificativa._SIIFactura.Substring(2).Trim() : _oDatosRectificativa._SIIFactura.Trim();

                // Para sustituidas no se informaba el recibidos de :
                // Motivo de la rectificación = SUSTITUYE y datos de la factura a rectificar vacíos.
                if ((_oDatosRectificativa._SIIRectificar == 0) || ((_oDatosRectificativa._SIIRectificar == 1) && string.IsNullOrWhiteSpace(lcFacturaSIIRec)))
                {
                    FUNCTIONS._MessageBox("La factura que intenta contabilizar es una factura rectificativa, es necesario informar el tipo de rectificación y los datos de la factura que se rectifica.",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk,
                                          MessageBoxDefaultButton.Button2,
                                          DialogResult.No,
                                          true, "");
                    btBrowFacturasSII.Focus();
                    return (false);
                }
            }
            // This fires only for sales data with rectification type 2 on a company with
            // electronic invoicing and no invoice reference. With _lVariasFacRec set, it fires
            // when _FEUltFra is false; without it, when _FEUltFra is true.
            if (this._OrigenDatosVenta() && this._oDatosRectificativa != null && this._oDatosRectificativa._SIIRectificar == 2 && Convert.ToBoolean(EW_GLOBAL._Empresa._EFactura) && (this._lVariasFacRec ? !this._oDatosRectificativa._FEUltFra : this._oDatosRectificativa._FEUltFra) && string.IsNullOrWhiteSpace(lcFacturaSIIRec))
            {
                // The message and focus target depend on whether the related-invoices grid is
                // shown: the grid column when it is, the SII invoice browse button otherwise.
                if (this._ShowManteRelFacturas())
                {
                    FUNCTIONS._MessageBox("Debe marcar en la columna \"última factura a rectificar\" la que constará como tal en la factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                    this.mtgVariasFacturasOriginales.Focus();
                }
                else
                {
                    FUNCTIONS._MessageBox("Si rectifica varias facturas con crear facturas electrónicas es necesario indicar la última factura a rectificar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                    this.btBrowFacturasSII.Focus();
                }
                return false;
            }

            // INICIO funcionalidad de rectificativas SOLO y ÚNICAMENTE cuando se corrige una única factura en el asiento.
            // NO será posible en los casos en los que se ha contabilizado una única factura junto con retenciones, suplidos, etc.
            if (_oAsiento != null && _oAsiento._Facturas.Count > 1)
            {
                // With no _oAsiento this check is skipped, and one invoice in the entry passes.
                FUNCTIONS._MessageBox("No es posible entrar datos de rectificativa cuando en un mismo asiento se ha contabilizado más de una factura.",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation,
                                      MessageBoxDefaultButton.Button2,
                                      DialogResult.No,
                                      true, "");
                return false;
            }

            // Si se informa factura a rectificar... es necesario informar fecha
            if (!string.IsNullOrWhiteSpace(lcFacturaSIIRec) && !DateTime.TryParse(Convert.ToString(_oDatosRectificativa._SIIFechaRecti), out DateTime _))
            {
                // This is reached only with a non-empty reference, which requires
                // _oDatosRectificativa to be non-null. A null date converts to an empty string,
                // which fails to parse and so reports a missing date.
                FUNCTIONS._MessageBox("En caso de informar factura a rectificar, es necesario indicar su fecha.",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Warning,
                                      MessageBoxDefaultButton.Button2,
                                      DialogResult.No,
                                      true, "");
                return (false);
            }

            // Passing every check returns true.
            return (true);
        }


        /// <summary>
        /// This does nothing here; a derived control can override it.
        /// </summary>
        public virtual void _Load()
        {
        }

        /// <summary>
        /// This does nothing here; a derived control can override it.
        /// </summary>
        public virtual void _Save()
        {
        }
    }
}
