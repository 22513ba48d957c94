/*
 * Handles paying a cash-register collection with loyalty points: it attaches itself to the host
 * form's grid, accept, cancel and payment-method controls, opens its own dialog when the delivery
 * cell of a loyalty-payment row is entered, and keeps the card-payment table in step on accept or
 * cancel. The accept, cancel and cell-enter handlers each copy the document key (year, company,
 * number, letter, type 1) from the form's CobrosCaja into inherited fields before touching the
 * table, so every query targets the document on screen. Accept sends each unlinked line to the web
 * service and marks it ENLAZADO = 1 once that succeeds; cancel deletes unlinked lines and clears
 * LINEA_ANUL references to lines that no longer exist.
 */
using gardenix.fideliza.Visual.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using System;
using System.Data;
using System.Windows.Forms;
using txtPlugin = brinoria.txtbox.UserControls.txtFormaCobro;

namespace gardenix.fideliza.Negocio.Clases
{
    public class CobroFideliza : CobroBase
    {
        #region "Declaracion de Variables"
        /// <summary>
        /// Point value read once in the constructor and kept for the life of this instance.
        /// </summary>
        public decimal _Valor_Punto;
        #endregion
        public CobroFideliza()
        {
            _TipoTarjeta = TipoTarjeta.Fideliza;
            // Fetched from the web service at construction, so later changes to the point value
            // are not seen by an instance that already exists.
            _Valor_Punto = _ofideliza._FidelizaWS._ValorPunto(2, "", "");
        }
        public override DialogResult _Show()
        {
            // The dialog receives this instance, so it works on this object's fields, and the
            // result returned is whatever DialogResult the dialog ends with.
            frmCobroFideliza LofrmCobroFideliza = new frmCobroFideliza(this);
            LofrmCobroFideliza._ShowDialog();
            return LofrmCobroFideliza.DialogResult;
        }
        public override void _BindForm(IFormBase toForm)
        {
            // Kept as FormBase; the handlers later test whether it is the multiple-payment or the
            // single-payment form before casting further.
            _oForm = (FormBase)toForm;
            // Each control is looked up by name and skipped when absent, so binding works on forms
            // that lack some of them.
            Control Lo = toForm._FindControl("ewgridFormaCobro");
            if (Lo != null)
            {
                _oGrid = (ewgrid)Lo;
                _oGrid.CellEnter += new DataGridViewCellEventHandler(_oGrid_CellEnter);
            }

            Lo = toForm._FindControl("btDocAceptar1");
            if (Lo != null)
            {
                _btAceptar = (btDocAceptar)Lo;
                _btAceptar.Click += new System.EventHandler(_btAceptar_Click);
            }

            Lo = toForm._FindControl("btDocCancelar1");
            if (Lo != null)
            {
                _btCancelar = (btDocCancelar)Lo;
                _btCancelar.Click += new System.EventHandler(_btCancelar_Click);
            }

            Lo = toForm._FindControl("txtFormaCobro1");
            if (Lo != null)
            {
                ((txtPlugin)Lo)._Codigo_Cambiado_Before_Extended += LoTxtFormaCobro__Codigo_Cambiado_Before_Extended;

                //Manejo la situación en que estoy dentro de un multiples
                Lo = toForm._FindControl("btMultiples");
                // Looked up only when the payment-method box exists, because only that box's
                // handler clicks this button.
                if (Lo != null)
                {
                    _btMultiples = (ewbutton)Lo;
                }
            }

        }

        /// <summary>
        /// Acts only on the multiple-payment form, and only when its CobrosCaja is exactly
        /// CobrosCaja; the GetType comparison leaves out derived types.
        /// </summary>
        private void _btCancelar_Click(object sender, EventArgs e)
        {
            //Si pulsan cancelar, hay q borrar LAS LINEAS DEL COBROTARJETAFIDELIZA
            if (_oForm is frmCobrosCajaMultiples && ((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
            {
                CobrosCaja oMovCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;
                _Ejercicio = oMovCaja._Ejercicio;
                _Empresa = oMovCaja._Empresa;
                _Numero = oMovCaja._Numero;
                _Letra = oMovCaja._Letra;
                _Tipo = 1;

                DataTable Lo_Tabla_Tmp = new DataTable();
                DataTable Lo_Tabla_Tmp2 = new DataTable();

                // Removes the lines still unlinked (ENLAZADO = 0), which accept has not yet sent
                // to the web service.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " WHERE EJERCICIO = " +
                    DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                    DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) +
                    " AND ENLAZADO = 0 ");

                // Linked lines whose LINEA_ANUL points at another line of the same document.
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " WHERE EJERCICIO = " +
                    DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                    DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) +
                    " AND ENLAZADO = 1 AND LINEA_ANUL <> 0 ", ref Lo_Tabla_Tmp);

                if (Lo_Tabla_Tmp != null && Lo_Tabla_Tmp.Rows.Count > 0)
                {
                    // Re-reads every line of the document after the delete, so the check below
                    // sees only lines that still exist.
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " WHERE EJERCICIO = " +
                            DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                            DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo), ref Lo_Tabla_Tmp2);

                    foreach (DataRow Ld_Fila in Lo_Tabla_Tmp.Rows)
                    {
                        if (Lo_Tabla_Tmp2.Select("Linea = " + DB.SQLString(Ld_Fila["linea_anul"])).Length == 0)
                        {
                            DB.SQLExec("UPDATE " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " SET LINEA_ANUL = 0 " +
                                " WHERE EJERCICIO = " +
                                DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                                DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) +
                                " AND LINEA = " + DB.SQLString(Ld_Fila["linea"]));
                        }
                    }

                }

            }
        }

        private void _btAceptar_Click(object sender, EventArgs e)
        {
            if (_oForm is frmCobrosCajaMultiples && ((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
            {
                CobrosCaja oMovCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;
                _Ejercicio = oMovCaja._Ejercicio;
                _Empresa = oMovCaja._Empresa;
                _Numero = oMovCaja._Numero;
                _Letra = oMovCaja._Letra;
                _Tipo = 1;
                // Runs before the pending lines are read, so the selection below sees the table
                // after this update.
                _ofideliza._FidelizaFuncs._ActualizarCobTarjetaFidSiFactuCert(_Empresa, _Numero, _Letra, _Ejercicio,eTipoDocumento.Factura);

                DataTable Lo_Tabla_Tmp = new DataTable();
                // Only unlinked lines are read, so lines already sent on an earlier accept are not
                // sent twice.
                DB.SQLExec("SELECT TARJETA, LINEA, PUNTOS, IMPORTE FROM " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " WHERE EJERCICIO = " +
                    DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                    DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " +
                     DB.SQLString(_Tipo) + " AND ENLAZADO = 0 ", ref Lo_Tabla_Tmp);

                if (Lo_Tabla_Tmp != null && Lo_Tabla_Tmp.Rows.Count > 0)
                {

                    foreach (DataRow Ld_Fila in Lo_Tabla_Tmp.Rows)
                    {
                        // The sign of PUNTOS picks the text: above zero it is a charge, zero or
                        // below it is reported as a cancellation, followed by the amount and the
                        // letter and number of the document.
                        string ls = Convert.ToInt32(Ld_Fila["PUNTOS"]) > 0 ? "Cobrado " : "Anulacion cobro ";
                        ls += Convert.ToString(Ld_Fila["IMPORTE"]) + " Eur. en el documento num. " + _Letra + _Numero;
                        if (_ofideliza._FidelizaWS._LiquidarPuntos(_Numero, _Letra, _Tipo,
                                Convert.ToInt32(Ld_Fila["LINEA"]),
                                Convert.ToString(Ld_Fila["TARJETA"]), Convert.ToInt32(Ld_Fila["PUNTOS"]),
                                ls))
                        {
                            // A line is marked linked only when liquidation succeeds; failed lines
                            // stay at ENLAZADO = 0, so a later accept sends them again or a cancel
                            // deletes them.
                            DB.SQLExec("UPDATE " + DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) + " SET ENLAZADO = 1 " +
                                " WHERE EJERCICIO = " +
                                DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                                DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) +
                                " AND LINEA = " + DB.SQLString(Ld_Fila["LINEA"]));

                        }

                    }

                }

            }

        }

        private void _oGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Fires only on entering the _Entrega column of a row whose payment method equals the
            // configured loyalty method, and only when the CobrosCaja is exactly CobrosCaja.
            if (_oGrid.Columns[e.ColumnIndex].Name == "_Entrega" &&
                Convert.ToString(_oGrid.Rows[e.RowIndex].Cells["_Forma_Cob"].Value) == _ofideliza._Configuracion._FcobroFideliza.ToString() &&
                ((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
            {
                CobrosCaja oMovCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;
                _Ejercicio = oMovCaja._Ejercicio;
                _Empresa = oMovCaja._Empresa;
                _Numero = oMovCaja._Numero;
                _Letra = oMovCaja._Letra;
                _Tipo = 1;
                // The amount still owed: with an Importe of 100 and an Entrega of 30, the dialog
                // is offered 70.
                _Total = oMovCaja._Importe - oMovCaja._Entrega;

                // Loads data into this instance before the dialog opens, because the dialog reads
                // this object's fields.
                _Load();

                if (_Show() == DialogResult.OK)
                {
                    // Only on OK is the dialog's result written into the delivery cell; any other
                    // result leaves the cell as it was.
                    _oGrid.Rows[e.RowIndex].Cells["_Entrega"].Value = _Valor_Retornado;
                }

            }


        }
        /// <summary>
        /// Typing the loyalty payment code into the single-payment box is always rejected; on that
        /// form the code is set in FCobroMultipleFoco only for the length of the click on the
        /// multiple-payment button, then cleared.
        /// </summary>
        private void LoTxtFormaCobro__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (tcValorCandidato == _ofideliza._Configuracion._FcobroFideliza.ToString())
            {
                // The candidate code is refused on any form, even where no multiple-payment button
                // is clicked.
                tlOk = false;
                if (_oForm is frmCobrosCaja)
                {
                    ((frmCobrosCaja)_oForm).FCobroMultipleFoco = tcValorCandidato;
                    _btMultiples.PerformClick();
                    ((frmCobrosCaja)_oForm).FCobroMultipleFoco = "";
                }
            }
        }
        public override bool _Save()
        {
            // The base save runs first, and the queries below run only when it reports success.
            bool lbRtdo = base._Save();
            if (lbRtdo)
            {
                DataTable Lo_Tabla_Tmp = new DataTable();
                // Sums IMPORTE over the lines that are pending or linked with a LINEA_ANUL set;
                // grouping by the full document key gives at most one row.
                DB.SQLExec("SELECT SUM(IMPORTE) AS TOTAL " +
                    " FROM " + DB.SQLDatabase("TUEFID", "COBTARJFID") + " WHERE " +
                    " EJERCICIO = " + DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " + DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) + " AND ((ENLAZADO = 0) OR (ENLAZADO = 1 AND LINEA_ANUL <> 0)) " +
                    " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref Lo_Tabla_Tmp);
                // No row means the document has no lines matching that filter.
                if (Lo_Tabla_Tmp.Rows.Count > 0)
                {
                    if (Convert.ToDecimal(Lo_Tabla_Tmp.Rows[0]["TOTAL"]) == 0)
                    {
                        // Sums IMPORTE over every line of the document, with no filter on
                        // ENLAZADO.
                        DB.SQLExec("SELECT SUM(IMPORTE) AS TOTAL " +
                    " FROM " + DB.SQLDatabase("TUEFID", "COBTARJFID") + " WHERE " +
                    " EJERCICIO = " + DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                    DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) +
                    " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref Lo_Tabla_Tmp);
                        if (Lo_Tabla_Tmp.Rows.Count > 0)
                        {
                            if (Convert.ToDecimal(Lo_Tabla_Tmp.Rows[0]["TOTAL"]) != 0)
                            {
                                //Cobro igual a cero, pero intentaron pagar con fideliza. En este caso no hago nada
                            }
                        }
                    }
                }
                else
                {
                    // Sums IMPORTE over the linked lines only.
                    DB.SQLExec("SELECT SUM(IMPORTE) AS TOTAL " +
                    " FROM " + DB.SQLDatabase("TUEFID", "COBTARJFID") + " WHERE " +
                    " EJERCICIO = " + DB.SQLString(_Ejercicio) + " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " +
                    DB.SQLString(_Numero) + " AND LETRA = " + DB.SQLString(_Letra) + " AND TIPO = " + DB.SQLString(_Tipo) + " AND ENLAZADO = 1 " +
                    " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref Lo_Tabla_Tmp);
                    if (Lo_Tabla_Tmp.Rows.Count > 0)
                    {
                        if (Convert.ToDecimal(Lo_Tabla_Tmp.Rows[0]["TOTAL"]) != 0)
                        {
                            //Cobro igual a cero, pero intentaron pagar con fideliza. En este caso no hago nada
                        }
                    }

                }
            }
            // Returns the base save's result as it came back; the queries above do not change it.
            return lbRtdo;
        }
    }
}
