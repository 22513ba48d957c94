/*
 * Validates the chosen invoice date before invoicing, returning false to stop. It checks the date
 * against closed periods, asks for confirmation when later non-community rows already exist in
 * IVAREPER, and then checks the exchange rate, focusing the offending control on failure.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private bool _Comprobaciones_Facturar()
        {
            bool lOk = true;
            string sNumFra = "";
            DateTime dFec = dtFecha.Value.Date;
            // When either box is checked, a date the document rejects as closed stops here with
            // focus on the date picker.
            if (ewCkRepetir.Checked || chContabilizarFactura.Checked)
            {
                if (!_Documento._ValidContabilizarCerrado(Convert.ToDateTime(dFec)))
                {
                    dtFecha.Focus();
                    return false;
                }
            }

            if (chContabilizarFactura.Checked && !ewCkRepetir.Checked)
            {
                //Comprovació de dates

                if (_lSerDoc && _lSerFac && !String.IsNullOrWhiteSpace(_Documento._Letra))
                {
                    sNumFra = " And NUMFRA Like " + DB.SQLString(_Documento._Letra + "%") + " ";
                }

                string sSql = "Select FECHA " +
                              " From " + DB.SQLDatabase("IVAREPER") +
                              " Where EMPRESA = " + DB.SQLString(_Documento._Empresa) +
                              sNumFra +
                              " And COMUNITARI = " + DB.SQLFalse() +
                              " And FECHA > " + DB.SQLString(dFec, 0, ' ', false);
                DataTable oDataTable = new DataTable();
                // A failed query or no later rows lets the process continue without asking.
                if (DB.SQLExec(sSql, ref oDataTable) && oDataTable.Rows.Count > 0)
                {
                    if (_MessageBox("Hay facturas entradas posteriores a la fecha indicada " + dFec.ToString(EW_GLOBAL._CustomFormatDate) + "." + Environment.NewLine + "¿ Desea continuar con esta factura ?", "Fecha facturación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        lOk = false;
                    }
                }

                //Tractament de Multidivisa
                if (lOk && !_ValidContabilizarMultidivisaTasaCambio())
                {
                    _oDivisaDocumentos.Focus();
                    return false;
                }
            }
            return lOk;
        }
    }
}
