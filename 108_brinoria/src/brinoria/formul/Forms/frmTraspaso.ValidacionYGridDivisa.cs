/*
 * When a purchase document is being turned into a sale, checks the document's currency against the
 * customer's and the company's, then switches the detail grid between company-currency and
 * customer-currency modes. ValidacionConversionVentaConDivisa decides the mode, asking the user or
 * informing them when needed. ConfigurarGridSegunDivisaCliente applies it by setting
 * _lDivisaCliente and _UsarDivisa and rebuilding the grid columns through PrepararFormulario.
 */
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.formul.Forms;

public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
{
    #region Procedimientos

    private void ValidacionConversionVentaConDivisa(Cliente toCliente)
    {
        // Nothing is checked unless a sale conversion is pending and the customer has a non-blank
        // code.
        if (!(_lConvertirEnVenta && toCliente != null && !string.IsNullOrWhiteSpace(toCliente._Codigo)))
        {
            return;
        }

        // A customer with a blank currency counts as using the company currency.
        bool lClienteDivisaEuros = string.IsNullOrWhiteSpace(toCliente._Moneda) || toCliente._Moneda == EW_GLOBAL._Moneda._Codigo;

        if (_Documento != null && _Documento._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
        {
            if (lClienteDivisaEuros) //La empresa tiene la divisa en euros y el documento en entrada esta en divisa
            {
                if (!_lDivisaCliente)
                {
                    bool lTieneRECC = toCliente._RECC;
                    bool lTieneMandatos = (toCliente._TRelMandatos != null) && (toCliente._TRelMandatos.Count() > 0);

                    // Short-circuit order means the Yes/No question is shown only when the
                    // customer has neither RECC nor mandates; answering No leaves the mode
                    // unchanged.
                    if (!lTieneRECC && !lTieneMandatos && (this._MessageBox(@"La divisa del albarán de compra no coincide con la divisa asignada al cliente." + Environment.NewLine + Environment.NewLine +
                            @"¿Desea realizar el albarán de venta con la divisa asignada al cliente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes))
                    {
                        ConfigurarGridSegunDivisaCliente(true);
                    }
                    else
                    {
                        if (lTieneRECC || lTieneMandatos)
                        {
                            string lcMotivo = (lTieneRECC ? "tiene marcada la casilla de criterio de caja (Recc)" : "");
                            // With both flags set, the reason reads "…(Recc) y tiene mandatos
                            // asignados".
                            lcMotivo += ((!string.IsNullOrWhiteSpace(lcMotivo)) && lTieneMandatos ? " y " : "");
                            lcMotivo += (lTieneMandatos ? "tiene mandatos asignados" : "");
                            this._MessageBox(@"El cliente " + lcMotivo + "." + Environment.NewLine + Environment.NewLine +
                            @"El albarán de venta se creará con la divisa asignada al cliente.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            ConfigurarGridSegunDivisaCliente(true);
                        }
                    }
                }
            }
            else
            {
                // A foreign-currency customer drops back to company-currency mode if
                // customer-currency mode was on.
                if (_lDivisaCliente)
                {
                    ConfigurarGridSegunDivisaCliente(false);
                }
            }
        }
    }

    private void ConfigurarGridSegunDivisaCliente(bool tlDivisaCliente)
    {
        // The options button handler is detached during the rebuild and reattached at the end.
        btOpciones.Click -= this.ewbutton1_Click; // Elimina el evento
        _lDivisaCliente = tlDivisaCliente;
        _UsarDivisa = TrabajarTraspasoConDivisa();

        ConfigurarControlesDivisa(); // Actualiza controles

        // Eliminar todas las columnas del grid actual
        for (int i = ewgridDetalle.Columns.Count - 1; i >= 0; i--)
        {
            var columna = ewgridDetalle.Columns[i];
            ewgridDetalle.Columns.Remove(columna);
        }
        // Reaplicar la configuración
        PrepararFormulario();

        btOpciones.Click += this.ewbutton1_Click; // Vuelve a asignar el evento
    }

    #endregion Procedimientos
}
