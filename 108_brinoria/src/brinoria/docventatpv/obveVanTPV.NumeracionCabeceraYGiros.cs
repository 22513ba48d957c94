/*
 * Extends the point-of-sale sales document with ticket numbering, header defaults, header
 * persistence and payment installment saving. Ticket documents (type 1) take their number from a
 * counter row, either the tickets column of TPV CONFTICK or the contador of a GESTION SERIES row
 * when _llFactSer is set. The counter value gets a "T" suffix and is padded to 10 characters;
 * other document types defer to the base class. Cancelling reverses the increment only while the
 * document still holds the counter's latest number, and _Es_Ultimo_Numero runs the same comparison
 * without writing. Saving the header runs the base save, then writes the TPV C_ALBVEN row, then
 * the extra GESTION c_albven columns, then rewrites the installments in alb_fpag, each step only
 * if the previous one succeeded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.articulo;
using brinoria.cliente;
using static brinoria.docsven.Docsven;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.db;
using brinoria.tpv.Clases;
using brinoria.@global;
using brinoria.functions;
using CallaBex.S50.Addons;
using System.ComponentModel.DataAnnotations;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>,
        IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {
        /// <summary>
        /// Sugerir el numero del documento para ejecutar el guardar del documento
        /// </summary>
        /// <returns>String con el número del documento</returns>
        protected override string _Suma_Numero()
        {
            // _cCampoNumero holds the counter column name. For tickets it is also used as the
            // alias in the SERIES query, so Rows[0][_cCampoNumero] reads the value from either
            // table.
            if (_oCabecera._Tipo_Doc == 1)
            {
                _cCampoNumero = "tickets";
            }
            else
            {
                _cCampoNumero = "ALBAVEN";
            }

            if (_oCabecera._Tipo_Doc == 1)
            {
                string lc_Numero = string.Empty;
                // The addon Before hook can take over numbering. If it returns false, the built-in
                // counter logic is skipped and lc_Numero keeps whatever the hook wrote into it.
                // The After hook further down runs in both cases.
                if (AddonsController.Instance.Methods.Contador(TipoExecute.Before, eTipoContadorDocumentos.Tickets, eTipoOperacion.Suma, _Empresa, _Letra, ref lc_Numero))
                {
                    // llCorrecto ends the loop, i counts passes, and the two flags record whether
                    // the UPDATE and the SELECT succeeded on the current pass.
                    bool llCorrecto = false;
                    bool flagUpd = false;
                    bool flagSQLcount = false;
                    int i = 0;
                    DataTable lcCursor = new DataTable();
                    // Each pass reserves the next number and retries while that number already
                    // exists. Because i runs from 0 and the loop continues while i <= 50, there
                    // are at most 51 passes.
                    do
                    {
                        // Each increment and its read-back run in their own transaction, so the
                        // value read is the one this pass just reserved.
                        DB.SQLBegin();
                        if (!_llFactSer)
                        {
                            _cCampoNumero = "tickets";
                            // The counter is incremented before it is read. A number skipped
                            // because it already exists therefore stays consumed on the next pass.
                            flagUpd = DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "CONFTICK") + " SET " + _cCampoNumero + " = " + _cCampoNumero + " + 1, modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) + " ");
                            flagSQLcount = DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + DB.SQLDatabase("TPV", "CONFTICK") + " WHERE empresa =" + DB.SQLString(_Empresa, 0, ' ', false) + " ", ref lcCursor, 0, false);
                        }
                        else
                        {
                            // Series numbering keys the row by company, two-character series
                            // letter and the sales document type. It increments contador in the
                            // same way as the tickets column.
                            flagUpd = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "SERIES") + " SET  contador = contador + 1, modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + " WHERE empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " AND serie = " + DB.SQLString(_Letra, 2, ' ', false) + " and tipodoc = " + DB.SQLString((int)eTipoSerieDocumento.Venta, 0, ' ', false) + " ");
                            flagSQLcount = DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + DB.SQLDatabase("GESTION", "SERIES") + " WHERE empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " AND serie = " + DB.SQLString(_Letra, 2, ' ', false) + " and tipodoc = " + DB.SQLString((int)eTipoSerieDocumento.Venta, 0, ' ', false) + " ", ref lcCursor, 0, false);
                        }

                        DB.SQLCommit();
                        // If the UPDATE or SELECT fails or returns no row, the number is left
                        // empty and llCorrecto is set to true. The loop then stops with an empty
                        // result and no _Mensaje_Error.
                        if (flagUpd && flagSQLcount && lcCursor.Rows.Count > 0)
                        {
                            // Worked example: a counter of 57 becomes "57T", then is padded to "
                            // 57T" (seven spaces, ten characters). _Resta_Numero and
                            // _Es_Ultimo_Numero rebuild this exact string when they compare.
                            lc_Numero = Convert.ToString(lcCursor.Rows[0][_cCampoNumero]);
                            lc_Numero = lc_Numero.Trim() + @"T";
                            lc_Numero = lc_Numero.ToString().PadLeft(10);
                            // The pass is accepted when _Comprovar_Existeix_Numero reports false
                            // for this company, number and letter in GESTION.
                            llCorrecto = !_Comprovar_Existeix_Numero(_Empresa, lc_Numero, _Letra, "GESTION");
                        }
                        else
                        {
                            lc_Numero = string.Empty;
                            llCorrecto = true;
                        }

                        // A fresh table per pass keeps rows from the previous read from being
                        // mistaken for the new counter value.
                        lcCursor = new DataTable();

                        i++;

                    } while (!llCorrecto && i <= 50);

                    // Reaching this point means all 51 passes found an existing number. The caller
                    // receives an empty string along with the error message.
                    if (!llCorrecto && i > 50)
                    {
                        lc_Numero = string.Empty;
                        _Mensaje_Error = "No se ha podido dar un número.";
                    }

                    FUNCTIONS._DisposeDatatable(ref lcCursor);
                }

                AddonsController.Instance.Methods.Contador(TipoExecute.After, eTipoContadorDocumentos.Tickets, eTipoOperacion.Suma, _Empresa, _Letra, ref lc_Numero);

                return lc_Numero;
            }
            else
            {
                // Non-ticket documents use the base numbering, which is driven by the "ALBAVEN"
                // value set above.
                return base._Suma_Numero();

            }
        }

        /// <summary>
        /// Al cancelar un documento, resta uno al contador de tickets si el documento es el último número asignado.
        /// </summary>
        /// <returns>True si no hay número o si las operaciones sobre el contador han ido bien</returns>
        protected override bool _Resta_Numero()
        {
            // A document with no number has nothing to give back, so this counts as success.
            if (string.IsNullOrWhiteSpace(_Numero)) return true;

            if (_Cabecera._Tipo_Doc != 1)
                return base._Resta_Numero();

            // Ok stays false when the Before hook vetoes, so the method then returns false after
            // the After hook has run.
            bool Ok = false;
            string lcNumero = _Numero;
            if (AddonsController.Instance.Methods.Contador(TipoExecute.Before, eTipoContadorDocumentos.Tickets, eTipoOperacion.Resta, _Empresa, _Letra, ref lcNumero))
            {

                // The counter is read first and the matching UPDATE is only prepared here. It runs
                // only if this document turns out to hold the latest number.
                DataTable lcCursor = new DataTable();
                string cUpd = string.Empty;

                if (!_llFactSer)
                {
                    _cCampoNumero = "tickets";
                    Ok = DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + DB.SQLDatabase("TPV", "CONFTICK") + " WHERE empresa =" + DB.SQLString(_Empresa, 0, ' ', false) + " ", ref lcCursor, 0, false);
                    cUpd = "UPDATE " + DB.SQLDatabase("TPV", "CONFTICK") + " SET " + _cCampoNumero + "= " + _cCampoNumero + " - 1, modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) + " ";
                }
                else
                {
                    // In the series branch _cCampoNumero is not reassigned, so the alias uses
                    // whatever value it currently holds.
                    Ok = DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + DB.SQLDatabase("GESTION", "SERIES") + " WHERE empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " AND serie = " + DB.SQLString(_Letra, 2, ' ', false) + " and tipodoc = " + DB.SQLString((int)eTipoSerieDocumento.Venta, 0, ' ', false) + " ", ref lcCursor, 0, false);
                    cUpd = "UPDATE " + DB.SQLDatabase("GESTION", "SERIES") + " SET  contador = contador - 1, modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + " WHERE empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " AND serie = " + DB.SQLString(_Letra, 2, ' ', false) + " and tipodoc = " + DB.SQLString((int)eTipoSerieDocumento.Venta, 0, ' ', false) + " ";
                }

                if (Ok && lcCursor.Rows.Count > 0)
                {
                    // Worked example: the counter is 57. A document numbered "       57T"
                    // decrements it to 56, while a document "       55T" leaves it unchanged and
                    // Ok keeps the successful SELECT result. Stepping back only from the latest
                    // number avoids reissuing a number that a later document still uses.
                    if ((Convert.ToString(lcCursor.Rows[0][_cCampoNumero]).Trim() + @"T").PadLeft(10) == _Numero)
                    {
                        Ok = DB.SQLExec(cUpd);
                    }
                }

                // The table is disposed whether or not the decrement ran.
                FUNCTIONS._DisposeDatatable(ref lcCursor);
            }
            AddonsController.Instance.Methods.Contador(TipoExecute.After, eTipoContadorDocumentos.Tickets, eTipoOperacion.Resta, _Empresa, _Letra, ref lcNumero);
            return Ok;
        }

        public override bool _Es_Ultimo_Numero()
        {
            // A document without a number is reported as the last one, matching _Resta_Numero's
            // treatment of empty numbers.
            if (string.IsNullOrWhiteSpace(_Numero))
                return true;

            if (_Cabecera._Tipo_Doc != 1)
                return base._Es_Ultimo_Numero();

            bool llRetorno = false;
            DataTable lcCursor = new DataTable();

            if (!_llFactSer)
            {
                _cCampoNumero = "tickets";
                // The return value of SQLExec is not checked here. A failed read leaves the table
                // empty, and the method then returns false.
                DB.SQLExec("SELECT " + _cCampoNumero + " FROM " + DB.SQLDatabase("TPV", "CONFTICK") + " WHERE empresa =" + DB.SQLString(_Empresa, 0, ' ', false) + " ", ref lcCursor, 0, false);
            }
            else
            {
                DB.SQLExec("SELECT contador as " + _cCampoNumero + " FROM " + DB.SQLDatabase("GESTION", "SERIES") + " WHERE empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " AND serie = " + DB.SQLString(_Letra, 2, ' ', false) + " and tipodoc = " + DB.SQLString((int)eTipoSerieDocumento.Venta, 0, ' ', false) + " ", ref lcCursor, 0, false);
            }

            if (lcCursor != null && lcCursor.Rows.Count > 0)
            {
                // Uses the same "counter + T, padded to 10" formatting as _Suma_Numero. A stored
                // ticket number matches only if it was produced by that method.
                if ((Convert.ToString(lcCursor.Rows[0][_cCampoNumero]).Trim() + @"T").PadLeft(10) == _Numero)
                {
                    llRetorno = true;
                }
            }
            FUNCTIONS._DisposeDatatable(ref lcCursor);

            return llRetorno;
        }

        /// <summary>
        /// Poner el vendedor por defecto del TPV en la cabecera del documento
        /// </summary>
        /// <returns>""</returns>
        protected override string _Escalado_Vendedor_Defecto()
        {
            string vendedor;
            vendedor = "";
            // The TPV vendor variable applies only when the base escalation resolves to "empresa".
            // A blank wc_vendedortpv leaves the header vendor untouched. The method returns an
            // empty string on every path.
            if ((base._Escalado_Vendedor_Defecto() == "empresa") == true)
            {
                vendedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_vendedortpv"));
                if (!(string.IsNullOrWhiteSpace(vendedor) == true))
                {
                    _oCabecera._Vendedor = vendedor;
                }
            }
            return "";
        }

        protected override void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true)
        {
            // The base defaults load without a refresh. The single refresh at the end happens only
            // when the document is linked to a form.
            base._Cargar_Valores_Por_Defecto_Cabecera(false);

            object lcValor = null;
            // Placeholders start as blank strings of each field's length. A missing form default
            // therefore stays blank and is rejected by the IsNullOrWhiteSpace checks below.
            string lcAlmacen = new string(' ', _nLongAlmacen);
            string lcFpag = new string(' ', _nLongFpag);
            string lcClienteCobro = new string(' ', _nLongCuenta);

            // The till and fiscal year are taken from the terminal variable and the document year,
            // whether or not a form is linked.
            _oCabecera._Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString();
            _oCabecera._Ejercicio = _lc_Any;

            if (this._LinkForm)
            {
                // Only type 1 documents take the form's default customer. The customer is assigned
                // even when no default exists, which sets it to the blank padded string.
                if (_oCabecera._nTipo_Doc == 1)
                {
                    lcValor = _oForm._Obtener_Valor_Defecto_CampoCap("_Cliente");
                    if (lcValor != null)
                    {
                        lcClienteCobro = Convert.ToString(lcValor);
                    }
                    _Cabecera._Cliente = lcClienteCobro;
                }

                lcValor = _oForm._Obtener_Valor_Defecto_CampoCap("_Almacen");
                if (lcValor != null)
                {
                    lcAlmacen = Convert.ToString(lcValor);
                }

                lcValor = _oForm._Obtener_Valor_Defecto_CampoCap("_FormaPago");
                if (lcValor != null)
                {
                    lcFpag = Convert.ToString(lcValor);
                }

                if (!string.IsNullOrWhiteSpace(lcAlmacen))
                {
                    _oCabecera._Almacen = lcAlmacen;
                }

                if (!string.IsNullOrWhiteSpace(lcFpag))
                {
                    // "fpag_cli" is a marker rather than a payment code. It means use the header
                    // customer's own "fpag" field, and it applies only when the header already has
                    // a customer code.
                    if (lcFpag != "fpag_cli")
                    {
                        _oCabecera._FormaPago = lcFpag;
                    }
                    else if (!string.IsNullOrWhiteSpace(_oCabecera._oCliente._Codigo))
                    {
                        _oCabecera._FormaPago = Convert.ToString(_oCabecera._oCliente._Campo("fpag"));
                    }
                }

                _Refrescar_Form();
            }
        }

        protected internal override int _DonaPreu(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodigoAgrupacion = "")
        {
            // The caller's tcTarifaAlbaran argument is replaced by the header tariff, so pricing
            // always uses the document's tariff.
            return base._DonaPreu(toCliente, toArticulo, tdFecha, ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran: _Cabecera._Tarifa, tlEsCaja, tnCajasReales, tdtCurTc, tcCodigoAgrupacion);
        }

        public override bool _New(string tcEmpresa, string tcLetra = "", string tcNumero = "")
        {
            // The customer display is prepared only after a successful base _New, and only when
            // the header has display enabled and the terminal has a display.
            bool llRetorno = base._New(tcEmpresa, tcLetra, tcNumero);

            // Display. Preparar display
            if (llRetorno && _oCabecera._Display && TengoDisplay())
            {
                DisplayOperation__Nuevo_Cliente();
                DisplayOperation__SetDivisa(_oCabecera._oDivisa);
            }

            return llRetorno;

        }

        // Display. Operaciones
        private bool TengoDisplay()
        {
            // The terminal object is cast to Terminal. Every display helper below checks this
            // first, so documents on terminals without a display skip all display calls.
            return ((Terminal)EW_GLOBAL._Terminal)._Display != null;
        }

        /// <summary>Display. Muestra el el importe indicado en la línea <c>tcNombre</c> del display.</summary>
        private void DisplayOperation_Importe(string tcNombre, decimal tnImporte)
        {
            if (TengoDisplay())
            {
                ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Importe(tcNombre, tnImporte);
            }
        }

        /// <summary>Display. Pone un mensaje de preparado para nueva venta en el display.</summary>
        private void DisplayOperation__Nuevo_Cliente()
        {
            if (TengoDisplay())
            {
                ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Nuevo_Cliente();
            }
        }

        /// <summary>Display. Asigna la divisa al display.</summary>
        private void DisplayOperation__SetDivisa(Divisa toDivisa)
        {
            if (TengoDisplay())
            {
                ((Terminal)EW_GLOBAL._Terminal)._Display._Divisa = toDivisa;
            }
        }

        protected internal override bool _Save_Capsalera()
        {
            bool Ok;
            string SqlInsert = string.Empty;

            // The base header save runs first. The TPV-specific writes below depend on it and are
            // skipped if it fails.
            Ok = base._Save_Capsalera();

            if (Ok)
            {
                // When the document reports no header change (Nothing), no extra table is written
                // and Ok keeps the base result.
                if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
                {
                    string SQLInsert = "Insert Into " + DB.SQLDatabase("TPV", "C_ALBVEN") + "(USUARIO,EMPRESA,NUMERO,LETRA,EJERCICIO,CAJA,TARIFA,ARQUEO,TIPO_DOC,IMPAPARCAD,APARCADO,RESERVAR,IMPRESO,HORA,TFACTURA) Values(" + DB.SQLString(_lc_Usuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Numero) + ", " + DB.SQLString(_Letra, 2) + ", " + DB.SQLString(_lc_Any) + "," + DB.SQLString(_Cabecera._Caja) + ", " + DB.SQLString(_Cabecera._Tarifa) + ", " + DB.SQLString(_Cabecera._Arqueo) + ", " + DB.SQLString(_Cabecera._Tipo_Doc) + ", " + DB.SQLString(_Cabecera._ImpAparcad) + ", " + DB.SQLString(_Cabecera._Aparcado) + ", " + DB.SQLString(_Cabecera._Reservar) + ", " + DB.SQLString(_Cabecera._Imprimir_Tiquet) + ", " + DB.SQLString(_Cabecera._Hora) + ", " + DB.SQLString(_Cabecera._TFactura) + ") ";
                    // The TPV row is keyed by year, company, number and letter. The gestion update
                    // further down omits the year.
                    string SQLUpdate = "update " + DB.SQLDatabase("TPV", "C_ALBVEN") + "  set Usuario = " + DB.SQLString(_lc_Usuario) + ", caja = " + DB.SQLString(_Cabecera._Caja) + ", tarifa = " + DB.SQLString(_Cabecera._Tarifa) + ", arqueo = " + DB.SQLString(_Cabecera._Arqueo) + ", tipo_doc = " + DB.SQLString(_Cabecera._Tipo_Doc) + ", impaparcad = " + DB.SQLString(_Cabecera._ImpAparcad) + ", aparcado = " + DB.SQLString(_Cabecera._Aparcado) + ", reservar = " + DB.SQLString(_Cabecera._Reservar) + ", impreso = " + DB.SQLString(_Cabecera._Imprimir_Tiquet) + ", hora = " + DB.SQLString(_Cabecera._Hora) + ",  tfactura = " + DB.SQLString(_Cabecera._TFactura) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " Where ejercicio = " + DB.SQLString(_lc_Any) + " and empresa = " + DB.SQLString(_Empresa) + " and  numero = " + DB.SQLString(_Numero) + " and letra = " + DB.SQLString(_Letra);
                    if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert)
                    {
                        string SqlSelect = " SELECT * FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") + " WHERE empresa = " + DB.SQLString(_Empresa) + " and  numero = " + DB.SQLString(_Numero) + " and  letra = " + DB.SQLString(_Letra) + " and  ejercicio = " + DB.SQLString(_lc_Any);
                        // For an insert, the statement becomes "IF EXISTS(select) update ELSE
                        // insert". A repeated insert of the same key then updates the existing TPV
                        // row instead of adding a duplicate.
                        SqlInsert = "IF EXISTS( " + SqlSelect + " ) " + SQLUpdate + " ELSE " + SQLInsert + " ";
                    }
                    else
                    {
                        SqlInsert = SQLUpdate;
                    }

                    Ok = DB.SQLExec(SqlInsert);
                }

                if (Ok && _eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
                {
                    // TPV-specific columns of the general header (points, cost, mandate, final
                    // customer, full-month installments and others) are written after the base
                    // save has created or updated that row.
                    SqlInsert = "update " + DB.SQLDatabase("gestion", "c_albven") + "  set facturable = " + DB.SQLString(_Cabecera._Facturable) + ", coste = " + DB.SQLString(_Cabecera._Coste) + ", puntos = " + DB.SQLString(_Cabecera._Puntos) + ", cot_punt = " + DB.SQLString(_Cabecera._Cot_punt) + ", banc_cli = " + DB.SQLString(_Cabecera._Banc_Cli) + " , recc = " + DB.SQLString(_Cabecera._Recc) + ", mandato = " + DB.SQLString(_Cabecera._Mandato) + ", impreso = " + DB.SQLString(_Cabecera._Imprimir_Albaran) + ",  tpcretnofi = " + DB.SQLString(_Cabecera._TpcRetNoFi) + ",  descfac = " + DB.SQLString(_Cabecera._DescFac) + ",  trasperp = " + DB.SQLString(_Cabecera._Traspasar_Central) + ",  pedido = " + DB.SQLString(_Cabecera._Pedido) + ",  clifinal = " + DB.SQLString(_Cabecera._CliFinal) + ",  girmescomp = " + DB.SQLString(_Cabecera._GirosMesesCompletos) + ",  MODIFIED = " + DB.SQLString(DateTime.Now) + " Where empresa = " + DB.SQLString(_Empresa) + " and  numero = " + DB.SQLString(_Numero) + " and letra = " + DB.SQLString(_Letra);

                    Ok = DB.SQLExec(SqlInsert);

                    // Por si ha cambiado algo 
                    if (Ok)
                    {
                        // Installments are rewritten on each header save that changed something,
                        // so alb_fpag follows the current _GirosPrc list.
                        Ok = Save_Giros();
                    }
                }
            }
            return Ok;
        }

        /// <summary>
        /// Guarda los cambios de los giros en la tabla de ALB_FPAG
        /// </summary>
        /// <returns></returns>
        private bool Save_Giros()
        {
            bool Ok = true;
            var StringSql = new System.Text.StringBuilder();

            // Replaces rather than merges the rows: all installment rows of the document are
            // deleted, then one row is inserted per _GirosPrc entry. Everything is sent as a
            // single batch in one SQLExec call.
            StringSql.Append("Delete from " + DB.SQLDatabase("GESTION", "alb_fpag") + " where empresa= " + DB.SQLString(_Empresa) + " and numero= " + DB.SQLString(_Numero)
                + " and letra= " + DB.SQLString(_Letra) + "; ");

            // Insertar
            if (Ok)
            {
                int iLinea = 1;

                foreach (var oLineaGiro in _GirosPrc)
                {
                    StringSql.Append("Insert into " + DB.SQLDatabase("gestion", "alb_fpag") + " (empresa, numero, letra, giro, prcreparto, linea) values( "
                                      + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Numero) + ", " + DB.SQLString(_Letra) + ", " + DB.SQLString(Convert.ToInt32(oLineaGiro._Giro)) + ", "
                                      + DB.SQLString(Convert.ToDecimal(oLineaGiro._Porcentaje)) + ", " + DB.SQLString(Convert.ToInt32(iLinea)) + ")");

                    iLinea++;

                }

            }

            if (StringSql.Length > 0)
                Ok = DB.SQLExec(StringSql.ToString());

            // On failure the user sees a message and false is returned, which makes
            // _Save_Capsalera return false as well.
            if (Ok == false)
                _MessageBox("No se han podido actualizar los giros del albarán", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);


            return Ok;
        }

        /// <summary>
        /// Puntos y coste
        /// </summary>
        /// <param name="tolinea">Objeto <c>obveVanLinTPV</c> con la línea del documento</param>
        protected override void _Totales_Especiales_Documento(obveVanLinTPV tolinea)
        {
            // Addon hooks wrap the per-line accumulation, before and after the base totals and the
            // TPV additions.
            _Addons_Totales_Especiales_Documento(TipoExecute.Before, tolinea);

            base._Totales_Especiales_Documento(tolinea);

            if (_Cabecera._llPuntos)
            {
                // The line's points come from the article for its units. The header then adds
                // those points plus one point per full Cot_punt of line amount, skipped when
                // Cot_punt is zero. Example: an amount of 47.50 with Cot_punt 10 adds
                // Math.Truncate(4.75) = 4 points.
                tolinea._nPuntos = tolinea._oArticulo._Calcular_Puntos(tolinea._Unidades);

                _Cabecera._Puntos += tolinea._Puntos + ((_oCabecera._Cot_punt != 0) ? Math.Truncate((tolinea._Importe / _oCabecera._Cot_punt)) : 0);
            }
            // Cost is accumulated for every line, whether or not points are enabled.
            _Cabecera._Coste = _Cabecera._Coste + tolinea._Coste_Lineal;
            _Addons_Totales_Especiales_Documento(TipoExecute.After, tolinea);
        }

        public void _Calcular_Costes_Cab()
        {
            // Recomputes header cost from zero instead of adding to it. Lines without an article
            // code are left out of the sum.
            _oCabecera._Coste = 0;
            foreach (obveVanLinTPV loLinea in _Lineas)
            {
                if (!string.IsNullOrWhiteSpace(loLinea._Articulo))
                {
                    _oCabecera._Coste += loLinea._Coste_Lineal;
                }
            }
        }

        protected internal bool Verificar_Material_Entregado()
        {
            // Returns true only when every line is marked delivered, including the case of a
            // document with no lines.
            bool llMaterialEntregado = true;

            foreach (var loLin in _Lineas)
            {
                // Si no tiene marcado el entregado
                if (!loLin._Entregado)
                {
                    llMaterialEntregado = false;
                }
            }

            return llMaterialEntregado;
        }

        /// <summary>
        /// Dependiendo de que se marcaran los articulos como entregados o no (Impresora)
        /// nos informara del total parcial o final de la factura.
        /// </summary>
        /// <returns>Importe del documento</returns>
        protected internal decimal Calcular_Importe_Material_Entregado()
        {
            decimal lnImporte = 0;

            // If any line is undelivered, the result is the sum of _ImporteIva over the delivered
            // lines only. Example: lines of 10, 5 and 8 with the first two delivered give 15. If
            // all lines are delivered, including when there are none, the footer's document total
            // is used instead.
            if (!Verificar_Material_Entregado())
            {
                foreach (var loLin in _Lineas)
                {
                    // Si tiene marcado el entregado
                    if (loLin._Entregado)
                    {
                        lnImporte += loLin._ImporteIva;
                    }
                }
            }
            else
            {
                lnImporte = _Pie._TotalDocumento;
            }

            return lnImporte;
        }

        public void _CambiarGirosDocumento(string tcFormaPagoAnterior)
        {
            // Delegates to the header, passing the previous payment method code so the header can
            // rebuild the installments.
            _Cabecera._CambiarGirosDocumento(tcFormaPagoAnterior);
        }
    }
}
