/*
 * Handles the gift-card payment method on a cash-register collection screen. _BindForm wires the
 * host form's grid, accept and cancel buttons, and payment-code box to handlers in this class.
 * Entering the amount cell of a gift-payment row opens the gift dialog and copies its result back
 * into the grid. Accept sends each gift-card line of the current document that is not yet linked
 * to the loyalty web service, and marks it linked when the call succeeds. Cancel deletes unlinked
 * lines and frees links that point to lines no longer present. Before querying, each handler
 * copies the document key from the form's CobrosCaja into inherited fields, with _Tipo fixed at 1.
 */
using brinoria.docsven;
using ew = brinoria;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.fideliza.Negocio.Clases
{
    /// <summary>
    /// Gift-card variant of CobroBase. It overrides _Show, _BindForm and _Save, and stores the
    /// document key in inherited fields that the handlers below overwrite before every query.
    /// </summary>
    public class CobroRegalo : CobroBase
    {
        /// <summary>
        /// Marks this collector as the gift-card kind through the inherited _TipoTarjeta field.
        /// </summary>
        public CobroRegalo()
        {
            _TipoTarjeta = TipoTarjeta.Regalo;
        }

        /// <summary>
        /// Opens frmCobroRegalo modally over this instance and returns the DialogResult the form is
        /// left with. _oGrid_CellEnter writes the returned value into the grid only when this is
        /// OK.
        /// </summary>
        public override DialogResult _Show()
        {
            var fmn = new gardenix.fideliza.Visual.Forms.frmCobroRegalo(this);

            fmn._ShowDialog();
            return fmn.DialogResult;
        }

        /// <summary>
        /// Each control is looked up by name and wired only if found, so a form lacking one of them
        /// skips that handler. The multiple-payment button is looked up only inside the
        /// payment-code text box branch, because only that text box's handler presses it.
        /// </summary>
        public override void _BindForm(brinoria.interficies.IFormBase toForm)
        {
            _oForm = (brinoria.formul.FormBase)toForm;
            Control loControl;

            if ((loControl = toForm._FindControl("ewgridFormaCobro")) != null)
            {
                _oGrid = (brinoria.objetos.ewgrid)loControl;
                _oGrid.CellEnter += new DataGridViewCellEventHandler(_oGrid_CellEnter);
            }

            if ((loControl = toForm._FindControl("btDocAceptar1")) != null)
            {
                _btAceptar = (brinoria.botones.btDocAceptar)loControl;
                _btAceptar.Click += new EventHandler(this._btAceptar_Click);
            }

            if ((loControl = toForm._FindControl("btDocCancelar1")) != null)
            {
                _btCancelar = (brinoria.botones.btDocCancelar)loControl;
                _btCancelar.Click += new EventHandler(this._btCancelar_Click);
            }

            if ((loControl = toForm._FindControl("txtFormaCobro1")) != null)
            {
                ((brinoria.txtbox.UserControls.txtFormaCobro)loControl)._Codigo_Cambiado_Before_Extended
                    += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.LoTxtFormaCobro__Codigo_Cambiado_Before_Extended);
            

                if ((loControl = toForm._FindControl("btMultiples")) != null)
                {
                    _btMultiples = (brinoria.objetos.ewbutton)(loControl);
                    
                }

            }
        }

        /// <summary>
        /// Runs only for a multiple-payment form whose _CobrosCaja is exactly CobrosCaja. GetType
        /// is compared for equality, so a subclass of CobrosCaja does not match.
        /// </summary>
        private void _btCancelar_Click(object sender, EventArgs e)
        {
            if (_oForm is frmCobrosCajaMultiples)
            {
                if (((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
                {
                    CobrosCaja loCobrosCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;

                    _Ejercicio = loCobrosCaja._Ejercicio;
                    _Empresa = loCobrosCaja._Empresa;
                    _Numero = loCobrosCaja._Numero;
                    _Letra = loCobrosCaja._Letra;
                    _Tipo = 1;

                    string loCad = string.Empty;

                    // The statement below deletes every gift line of this document still unlinked
                    // (ENLAZADO 0). The select after it loads linked lines whose LINEA_ANUL refers
                    // to another line. The delete must come first, so that a reference to a line
                    // it just removed is found missing in dt2 and released.
                    DataTable dt1 = new DataTable();
                    DataTable dt2 = new DataTable();

                    //DATOS ENLAZADOS BORRADOS ANTES DE GUARDAR COBRO REGALO

                    //BORRAR DATOS ENLAZADOS TUEFID.COBTARJREG  SI NUEVO COBRO NO ES REGALO STANDARD

                    brinoria.db.DB.SQLExec(" DELETE FROM " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                        " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                        " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                        " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                        " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                        " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                        " AND ENLAZADO = " + ew.db.DB.SQLString(0) +
                        " AND TIPOTARJ = " + 0 + " ");


                    //LIBERAR TARJETAS REGALO,  SI NUEVO COBRO NO ES REGALO STANDARD
                    //ACTUALIZAR DATOS DE COBTARJREG PRIMER COBRO REGALO TOTALMENTE DEVUELTO (SE PUEDE RE-AGREGAR NUEVO COBRO REGALO)

                    brinoria.db.DB.SQLExec(" SELECT * FROM " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                    " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                    " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                    " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                    " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                    " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                    " AND ENLAZADO = " + ew.db.DB.SQLString(1) +
                    " AND LINEA_ANUL <> " + 0 +
                    " AND TIPOTARJ = " + 0 + " ", ref dt1);

                    // dt2 is loaded only when some linked line carries a reference. It holds every
                    // gift line of the document that remains after the delete.
                    if (dt1 != null && dt1.Rows.Count > 0)
                    {
                        brinoria.db.DB.SQLExec(" SELECT * FROM " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                        " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                        " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                        " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                        " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                        " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                        " AND TIPOTARJ = " + 0 + " ", ref dt2);

                        foreach (DataRow dr1 in dt1.Rows)
                        {
                            if (dt2.Select("Linea = " + ew.db.DB.SQLString(dr1["linea_anul"])).Length == 0)
                            {
                                //SE LIBERA VINCULACION DE TARJETAS REGALO A DEVOLVER
                                brinoria.db.DB.SQLExec("UPDATE " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                                " SET LINEA_ANUL = " + 0 +
                                " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                                " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                                " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                                " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                                " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                                " AND LINEA = " + ew.db.DB.SQLString(dr1["linea"]) +
                                " AND TIPOTARJ = " + 0 + " ");
                            }
                        }
                    }
                }
            }
        }

        private void _btAceptar_Click(object sender, EventArgs e)
        {
            if (_oForm is frmCobrosCajaMultiples)
            {
                if (((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
                {
                    CobrosCaja loCobrosCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;

                    _Ejercicio = loCobrosCaja._Ejercicio;
                    _Empresa = loCobrosCaja._Empresa;
                    _Numero = loCobrosCaja._Numero;
                    _Letra = loCobrosCaja._Letra;
                    _Tipo = 1;

                    // Called with the document treated as a Factura, before any gift line is sent
                    // to the web service.
                    _ofideliza._FidelizaFuncs._ActualizarCobTarjetaRegSiFactuCert(_Empresa,
                   _Numero,
                   _Letra,
                   _Ejercicio,
                   eTipoDocumento.Factura);

                    // llOk is reassigned for each row, so one row's web-service result decides
                    // only whether that same row gets linked.
                    bool llOk = true;
                    string loCad = string.Empty;
                    DataTable dt = new DataTable();

                    //TUEFID.COBTARJREG  SI NUEVO COBRO ES REGALO STANDARD (YA QUE ANTERIORMENTE SE BORRARON TODOS LOS DATOS AL GUARDAR)
                    //LIBERAR TARJETAS REGALO QUE  ESTABAN ENLAZADAS A COBROS REGALO ANULADOS PARCIALES.
                    //SE CONFIRMA VINCULACION DE TARJETAS REGALO USADAS PARA FORMA DE PAGO NUEVA/S

                    brinoria.db.DB.SQLExec(" SELECT TARJETA, LINEA, IMPORTE FROM " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                    " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                    " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                    " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                    " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                    " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                    " AND ENLAZADO = " + ew.db.DB.SQLString(0) +
                    " AND TIPOTARJ = " + 0 + " ", ref dt);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // A positive IMPORTE is charged against the card balance. Zero or
                            // negative amounts go to the credit call instead. An IMPORTE of -10,
                            // for example, reaches _AbonoSaldoTarjetaRegalo as -10, unchanged.
                            if(Convert.ToDecimal(dr["IMPORTE"]) > 0)
                            {
                                llOk = _ofideliza._FidelizaWS._CobroSaldoTarjetaRegalo(_Numero,
                                _Letra,
                                _Tipo,
                                Convert.ToInt16(dr["LINEA"]),
                                Convert.ToString(dr["TARJETA"]),
                                Convert.ToDecimal(dr["IMPORTE"]),
                                false);
                            }
                            else
                            {
                                llOk = _ofideliza._FidelizaWS._AbonoSaldoTarjetaRegalo(_Numero,
                                _Letra,
                                _Tipo,
                                Convert.ToInt16(dr["LINEA"]),
                                Convert.ToString(dr["TARJETA"]),
                                Convert.ToDecimal(dr["IMPORTE"]));
                            }

                            // A line whose call fails keeps ENLAZADO 0. The next accept selects
                            // and sends it again, and a cancel deletes it.
                            if (llOk)
                            {
                                //CONFIRMAR LINEA COBRO TARJ REGALO, SI LLAMADA A WS DE ALTA COBRO EN BD TUEFID GENERA OK
                                brinoria.db.DB.SQLExec("UPDATE " + ew.db.DB.SQLDatabase(_ofideliza._AliasDB, _Tabla) +
                                " SET ENLAZADO = " + 1 +
                                " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                                " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                                " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                                " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                                " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                                " AND LINEA = " + ew.db.DB.SQLString(dr["LINEA"]) +
                                " AND TIPOTARJ = " + 0 + " ");
                            }
                        }
                    }
                }
            }
        }


        //CARGAR FORMA COBRO REGALO DESDE SELECCION FORMAS-COBRO
        public void _oGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only when the entered cell is in the _Entrega column and the row's _Forma_Cob
            // matches the configured gift payment code, compared as strings.
            if (_oGrid.Columns[e.ColumnIndex].Name == "_Entrega"
             && Convert.ToString(_oGrid.Rows[e.RowIndex].Cells["_Forma_Cob"].Value) == _ofideliza._Configuracion._FcobroRegalo.ToString())
            {
                // The document key is copied from the form on every entry into the cell, so the
                // dialog works on the document the form currently holds.
                if (((frmCobrosCajaMultiples)_oForm)._CobrosCaja.GetType() == typeof(CobrosCaja))
                {
                    CobrosCaja loCobrosCaja = ((frmCobrosCajaMultiples)_oForm)._CobrosCaja;

                    _Ejercicio = loCobrosCaja._Ejercicio;
                    _Empresa = loCobrosCaja._Empresa;
                    _Numero = loCobrosCaja._Numero;
                    _Letra = loCobrosCaja._Letra;
                    _Tipo = 1;

                    // _Total is the amount still due: with _Importe 50 and _Entrega 20, the dialog
                    // is offered 30.
                    _Total = loCobrosCaja._Importe - loCobrosCaja._Entrega;

                    _Load();

                    if (_Show() == DialogResult.OK)
                    {
                        // If the dialog is closed with any result other than OK, the cell keeps
                        // its previous value.
                        _oGrid.Rows[e.RowIndex].Cells["_Entrega"].Value = _Valor_Retornado;
                    }
                }

            }

        }


        /// <summary>
        /// Rejects the gift payment code when it is typed into the payment-code box, by setting
        /// tlOk to false, and routes it to the multiple-payment screen instead. On a frmCobrosCaja
        /// it sets FCobroMultipleFoco to the code, presses the multiples button, and resets the
        /// property to an empty string once the click returns.
        /// </summary>
        private void LoTxtFormaCobro__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {

            if (tcValorCandidato == _ofideliza._Configuracion._FcobroRegalo.ToString())
            {
                    tlOk = false;

                    if (this._oForm is frmCobrosCaja)
                    {
                        ((frmCobrosCaja)this._oForm).FCobroMultipleFoco = tcValorCandidato;
                        _btMultiples.PerformClick();
                        ((frmCobrosCaja)this._oForm).FCobroMultipleFoco = "";
                    }

            }
        }


        /// <summary>
        /// Saves through the base class first. Only on success does it sum the gift line amounts of
        /// this document in TUEFID.COBTARJREG. The value returned is always the one from
        /// base._Save.
        /// </summary>
        public override bool _Save()
        {
            bool llOk = base._Save();

            if (llOk)
            {
                string loCad = string.Empty;
                // First sum: unlinked lines plus linked lines that carry a LINEA_ANUL reference.
                // Every GROUP BY column is fixed by the WHERE clause, so the result has one row
                // when any line matches and no rows otherwise.
                DataTable dt = new DataTable();

                //DEVOLUCION TOTAL (COBRO AL 0) 
                brinoria.db.DB.SQLExec(" SELECT SUM(IMPORTE) AS TOTAL " +
                    " FROM " + ew.db.DB.SQLDatabase("TUEFID", "COBTARJREG") +
                    " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                    " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                    " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                    " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                    " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                    " AND ((ENLAZADO = " + ew.db.DB.SQLString(0) +
                    " ) OR (ENLAZADO = " + ew.db.DB.SQLString(1) +
                    " AND LINEA_ANUL <> " + 0 + " )) " +
                    " AND TIPOTARJ = " + 0 + " " +
                    " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref dt);

                // No row means no line matched the first filter. The else branch then sums only
                // the linked lines.
                if (dt.Rows.Count > 0)
                {
                    // A total of exactly 0, such as a 25 charge plus a -25 return, marks a full
                    // return. The sum is then taken again over every gift line of the document,
                    // reusing dt.
                    if (Convert.ToDecimal(dt.Rows[0]["TOTAL"]) == 0)
                    {
                        brinoria.db.DB.SQLExec(" SELECT SUM(IMPORTE) AS TOTAL " +
                        " FROM " + ew.db.DB.SQLDatabase("TUEFID", "COBTARJREG") +
                        " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                        " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                        " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                        " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                        " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                        " AND TIPOTARJ = " + 0 + " " +
                        " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref dt);

                        if (dt.Rows.Count > 0)
                        {
                            var liTotal = Convert.ToDecimal(dt.Rows[0]["TOTAL"]);
                        }
                    }
                }
                else
                {
                    // Reached only when the first query returned no rows. This sum covers the
                    // linked lines (ENLAZADO 1), with or without a LINEA_ANUL reference.
                    brinoria.db.DB.SQLExec(" SELECT SUM(IMPORTE) AS TOTAL " +
                        " FROM " + ew.db.DB.SQLDatabase("TUEFID", "COBTARJREG") +
                        " WHERE EJERCICIO = " + ew.db.DB.SQLString(_Ejercicio) +
                        " AND EMPRESA = " + ew.db.DB.SQLString(_Empresa) +
                        " AND NUMERO = " + ew.db.DB.SQLString(_Numero) +
                        " AND LETRA = " + ew.db.DB.SQLString(_Letra) +
                        " AND TIPO = " + ew.db.DB.SQLString(_Tipo) +
                        " AND ENLAZADO = " + ew.db.DB.SQLString(1) +
                        " AND TIPOTARJ = " + 0 + " " +
                        " GROUP BY EJERCICIO, EMPRESA, NUMERO, LETRA, TIPO", ref dt);

                    if (dt.Rows.Count > 0)
                    {
                        var liTotal = Convert.ToDecimal(dt.Rows[0]["TOTAL"]);

                    }

                }



            }

            return llOk;

        }



    }
}
