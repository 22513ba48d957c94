/*
 * Builds a purchase invoice from delivery notes (albaranes) and checks that each added note is
 * compatible with the invoice. AddLinesFactura walks a table of note rows, loads each note once
 * into _dicAlbaranes, adds the rows as invoice lines, then loads the footer and recalculates
 * totals. The AddCompraValid* methods each compare one aspect of a candidate note with the
 * invoice, or with the note keyed by _NumeroAlb, and return false with a message.
 * AddCompraValidPortes adds a note's freight into the footer and _RemoveCompraPortes takes it out
 * again. SavePropiedadesAdicionales and DeletePropiedadesAdicionales maintain the invoice's row in
 * C_FACTUCOM.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.docscompra
{
    /// <summary>
    /// Document: Factura
    /// </summary>
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, brinoria.interficies.IDocumentoMarcas, brinoria.interficies.IGridPlanesAnaliticos
    {
        #region "Métodos sobrecargados"
        /// <summary>
        /// Añade albaranes
        /// </summary>
        private void AddLinesFactura(DataTable tdtDatos, bool tlReload = false, bool tlFacturaExistente = false, string tcEjercicio = "GESTION")
        {
            // The loop assumes rows of the same note are consecutive, because a note is loaded
            // whenever "numero" differs from the previous row. The table must hold at least one
            // row, since the footer is loaded from Rows[0] after the loop.
            int i = tdtDatos.Rows.Count;
            string cAlbaran = string.Empty;
            string cCadena = string.Empty;
            string cCadenaAsi = string.Empty;
            ewDocCompraLinFACTURA loLin;
            ewDocCompraALBARAN loAlbaran = null;
            string proveedorFac = string.Empty;

            //*************************************************
            //  ATENCIÓN
            //  Importante NO hacer saveAddon1,2 por a no duplicar <<numero de campo existente>> a la hora de insertar
            //  Si se ha de montar al crear datos en un addon1 se ha de reconvertir la estructura y 
            // poder dejar de usar el Insert inicial y hacer solo Update
            //*************************************************

            for (int x = 0; x < i; x++)
            {
                // cAlbaran starts empty, so the first row opens a new note unless its trimmed
                // "numero" is blank. In that case loAlbaran stays null and no heading line is
                // added for those rows.
                if (cAlbaran.Trim() != tdtDatos.Rows[x]["numero"].ToString().Trim())
                {
                    cAlbaran = tdtDatos.Rows[x]["numero"].ToString();
                    proveedorFac = tdtDatos.Rows[x]["proveedor"].ToString();
                    // The flags and provider are set before _Load, and the stock, read-only and
                    // locking flags after it. The loaded note is used as a cached source and is
                    // not edited.
                    loAlbaran = new ewDocCompraALBARAN();
                    loAlbaran._LoadFacturaCompra = true;
                    loAlbaran._Addons.Clear();
                    loAlbaran._oProveedor = this._Cabecera._oProveedor;
                    loAlbaran._Load(this._Empresa, cAlbaran, proveedorFac, tcEjercicio);
                    loAlbaran._lActualizaStock = false;
                    loAlbaran._SoloLecturaTraspasado = true;
                    loAlbaran._Solo_Lectura_disabled = true;

                    // The cache key is the trimmed number. If that number is already cached, the
                    // new instance is not stored and has _lDesbloquearAlDestruir cleared.
                    if (!(this._dicAlbaranes.ContainsKey(cAlbaran.Trim())))
                    {
                        _dicAlbaranes.Add(cAlbaran.Trim(), loAlbaran);
                    }
                    else
                    {
                        loAlbaran._lDesbloquearAlDestruir = false;
                    }
                    loAlbaran._Addons.Clear();

                    // Direct invoices get no heading lines. Otherwise a virtual line "ALBARÁN
                    // <numero> FECHA <fecha>" goes before the note's lines. Its empty _cNumeroReal
                    // and zero _nLineaReal tie it to no real note line.
                    if (!(_Cabecera._FacturaDirecta))
                    {
                        cCadena = "ALBARÁN " + cAlbaran.Trim() + " FECHA " + Convert.ToDateTime(tdtDatos.Rows[x]["fecha"]).ToString(EW_GLOBAL._CustomFormatDate);

                        loLin = new ewDocCompraLinFACTURA(this);
                        loLin._Numero = tdtDatos.Rows[x]["numero"].ToString();
                        loLin._Definicion = cCadena;
                        loLin._LineaVirtual = true;
                        loLin._nTipoLinea = 0; //GENERAL
                        loLin._cNumeroReal = string.Empty;
                        loLin._nLineaReal = 0;
                        loLin._Linea = this._Maximo_Numero_Linea(true) + 1;
                        this._Lineas.Add(loLin);
                    }                   

                    // Only the first non-blank "asicab" among the notes is kept in _cAsi. Later
                    // notes never overwrite it. The single & evaluates both tests, which only read
                    // values.
                    cCadenaAsi = Convert.ToString(tdtDatos.Rows[x]["asicab"]);
                    if (string.IsNullOrWhiteSpace(this._cAsi) & !string.IsNullOrWhiteSpace(cCadenaAsi))
                    {
                        this._cAsi = cCadenaAsi;
                    }
                }

                loLin = new ewDocCompraLinFACTURA(this);
                loLin._Numero = tdtDatos.Rows[x]["numero"].ToString();
                loLin._Load(tdtDatos.Rows[x]);
                loLin._nTipoLinea = 0; //GENERAL
                loLin._cNumeroReal = loLin._Numero;
                loLin._nLineaReal = loLin._Linea;
                loLin._nLinea = this._Maximo_Numero_Linea(true) + 1;

                this._Lineas.Add(loLin);
            }
            // The footer is loaded from the first row only. The header's _Factura is set only when
            // lines exist, and freight is reloaded only for an existing invoice.
            this._Pie._Load(tdtDatos.Rows[0]);
            if (this._Lineas.Count > 0 )
            {
                this._Cabecera._Factura = this._Numero;

                if(tlFacturaExistente)
                    this._Pie._Portes._Load();
            }
            // Totals are recalculated on every call, even when no lines were added.
            _Pie._Calcular_Total();
        }

        /// <summary>
        /// Comprueba si las fechas son correctas
        /// </summary>
        private bool AddCompraValidarFechas(DataTable tdtAlbaran)
        {
            // The check only applies when the invoice already has an accounting entry. Adding a
            // note would change that entry, so a closed month for _Fecha_Asi blocks it. _Fecha_Asi
            // must have a value whenever _Asi is set, because .Value is read.
            if (!string.IsNullOrWhiteSpace(this._Asi))
            {
                if (FUNCTIONS._Comprovar_Mes_Cerrado(this._Cabecera._Fecha_Asi.Value))
                {
                    _MessageBox("No se puede añadir un albarán a la factura porqué modificaría el asiento contable y el mes a nivel contable está cerrado." + Environment.NewLine + "Si desea modificar la factura debe abrir el mes a nivel contable.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Valida la cabecera a añadir
        /// </summary>
        private bool AddCompraValidCabecera(string tcNumero, DataTable tdtAlbaran)
        {
            // Every check reads only the first row of the note table and stops at the first
            // mismatch with one message. Currency is compared only when _llDivisa is set, and only
            // the note's value is trimmed. Prompt-payment discount, payment method and RECC must
            // match exactly.
            if (this._llDivisa && Convert.ToString(tdtAlbaran.Rows[0]["divisa"]).Trim() != this._Cabecera._Divisa)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido que no tienen la misma divisa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (Convert.ToDecimal(tdtAlbaran.Rows[0]["pronto"]) != this._Pie._DtoPP)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido que no tienen el mismo pronto pago.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (Convert.ToString(tdtAlbaran.Rows[0]["fpag"]) != this._Cabecera._FormaPago)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido que no tienen la misma forma de pago.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (Convert.ToBoolean(tdtAlbaran.Rows[0]["recc"]) != this._Cabecera._Recc)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coinciden el RECC con el albarán anterior.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // & binds tighter than &&, so the message appears only when the warehouse differs,
            // wl_secundar is true and wl_seccomalm is true. Both variables must convert to bool.
            if (Convert.ToString(tdtAlbaran.Rows[0]["almacen"]) != this._Cabecera._Almacen & Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_seccomalm")))
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + ". Si se trabaja con planes analíticos automáticos por almacén en facturación de compras, únicamente se pueden contabilizar albaranes con el mismo almacén.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The full-months installment setting must match the header, just like the earlier
            // checks.
            if (Convert.ToBoolean(tdtAlbaran.Rows[0]["girmescomp"]) != this._Cabecera._GirosMesesCompletos)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coincide la configuración de meses completos en los giros con el albarán anterior.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Retention is checked last, so header mismatches are reported first.
            if (!AddCompraValidRetencion(tcNumero, tdtAlbaran)) return false;

            return true;
        }
        /// <summary>
        /// Compares the note's retention percentage and its retention mode, converted to int, with
        /// the footer. It returns false with a message on the first mismatch.
        /// </summary>
        private bool AddCompraValidRetencion(string tcNumero, DataTable tdtAlbaran)
        {
            //Valida porcentaje retención
            if (Convert.ToDecimal(tdtAlbaran.Rows[0]["porcen_ret"]) != this._Pie._RetencionPorcen)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coincide el porcentaje de retención con el albarán anterior.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            //Valida modo retención
            if (Convert.ToInt32(tdtAlbaran.Rows[0]["modo_ret"]) != Convert.ToInt32(_Pie._RetencionModo))
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coincide el modo de cálculo de la retención (sobre base/sobre total) con el albarán anterior.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (Convert.ToInt32(tdtAlbaran.Rows[0]["modo_ret"]) != (int)_Pie._RetencionModo)
            {
                _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coincide la forma de cálculo de la retención (sobre base/sobre total) con el albarán anterior.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Va compilando la información de los giros del albaranes que se van añadiendo para compararla 
        /// con el albarán seleccionado y si no coincide se muestra el siguiente mensaje:
        /// "No se puede añadir el albarán X a este documento debido a que no coinciden los giros en los días o en los porcentajes a aplicar en cada giro con el albarán anterior."
        /// </summary>
        /// <param name="tcNumero">Albarán a verificar</param>
        /// <returns>Falso si no coinciden los giros del albarán, sino verdadero</returns>
        private bool AddCompraValidGiros(string tcNumero)
        {
            string lcMensaje = string.Empty;
            bool llResult = true;
            DataTable ldtGirosAlbAnterior = new DataTable();
            DataTable ldtGirosAlbSeleccionado = new DataTable();

            if (!string.IsNullOrWhiteSpace(this._NumeroAlb))
            {
                // The note registered under _NumeroAlb must be in _dicAlbaranes, or the lookup
                // throws. When _NumeroAlb is blank there is nothing to compare, and the note is
                // accepted.
                ldtGirosAlbAnterior = this.ConsultarGiros(this._dicAlbaranes[this._NumeroAlb.Trim()]._Numero);
                ldtGirosAlbSeleccionado = this.ConsultarGiros(tcNumero);

                // Both tables come from ConsultarGiros ordered by giro, so SQLCompareRowsDatatable
                // compares matching installments row by row on days and percentages.
                llResult = DBfunctions.SQLCompareRowsDatatable(ldtGirosAlbAnterior, ldtGirosAlbSeleccionado);
            }

            if (!(llResult))
            {
                lcMensaje = "No se puede añadir el albarán  " + tcNumero.Trim() + " debido a que no coinciden los giros en los días de giros o en los porcentajes a aplicar en cada giro con el albarán anterior.";

                // With a linked form the user sees the message. Otherwise it is left in
                // _Mensaje_Error for the caller to read.
                if (this._LinkForm)
                {
                    this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this._Mensaje_Error = lcMensaje;
                }
            }
            return llResult;
        }

        /// <summary>
        /// Va compilando la información sobre si el albarán es o no una operación triangular al añadir nuevos albaranes 
        /// para comparar con la operación del documento seleccionado. En caso que no coincidan se muestra el siguiente mensaje:
        /// "No se puede añadir el albarán a este documento debido a que no coincide el valor del campo: Operación triangular Intrastat con el albarán anterior."
        /// </summary>
        /// <param name="tcNumero">Albarán a verificar</param>
        /// <returns>Falso si no coincide la informació de triangular del albarán, sino verdadero</returns>
        private bool AddCompraValidTriangular(string tcNumero)
        {
            string lcMensaje = string.Empty;
            bool llResult = true;
            DataTable ldtTriAlbAnterior = new DataTable();
            DataTable ldtTriAlbSeleccionado = new DataTable();

            if (!string.IsNullOrWhiteSpace(this._NumeroAlb))
            {
                // The previous note is identified the same way as in AddCompraValidGiros, so the
                // same dictionary precondition applies.
                ldtTriAlbAnterior = this.ConsultarTriangular(this._dicAlbaranes[this._NumeroAlb.Trim()]._Numero);
                ldtTriAlbSeleccionado = this.ConsultarTriangular(tcNumero);

                // ConsultarTriangular always returns at least one row. A note without freight
                // therefore compares as false, not as an empty table.
                llResult = DBfunctions.SQLCompareRowsDatatable(ldtTriAlbAnterior, ldtTriAlbSeleccionado);
            }

            if (!(llResult))
            {
                lcMensaje = "No se puede añadir el albarán " + tcNumero.Trim() + " debido a que no coincide el valor del campo: Operación triangular Intrastat con el albarán anterior.";

                // The message is handled the same way as the installment check: a message box when
                // linked to a form, otherwise _Mensaje_Error.
                if (this._LinkForm)
                {
                    this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this._Mensaje_Error = lcMensaje;
                }
            }

            return llResult;
        }
  
        /// <summary>
        /// Retorna la información de los días de giros para un albarán.
        /// </summary>
        private DataTable ConsultarGiros(string tcNumero)
        {
            string lcSql = string.Empty;
            DataTable ldtInfo = new DataTable();

            // Filters by company, the invoice header's provider and the note number. The SQLExec
            // result flag is not checked, so a failed query is simply passed on as the table it
            // leaves.
            DB.SQLExec(
                "select giro, prcreparto from " + DB.SQLDatabase("gestion", "alb_fpa2") +
                " where empresa = " + DB.SQLString(this._Empresa) + " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " and numero = " + DB.SQLString(tcNumero) + " order by giro",
                ref ldtInfo);

            return ldtInfo;

        }

        /// <summary>
        /// Retorna la información de si el albarán es o no una operación triangular:
        /// 0 = FALSE
        /// 1 = TRUE
        /// </summary>
        private DataTable ConsultarTriangular(string tcNumero)
        {
            string lcSql = string.Empty;
            DataTable ldtInfo = new DataTable();

            // Freight rows are looked up by the "albaran" column of portesc, not by "numero".
            DB.SQLExec(
                "select triangular from " + DB.SQLDatabase("gestion", "portesc") +
                " where empresa = " + DB.SQLString(this._Empresa) + " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " and albaran = " + DB.SQLString(tcNumero) + " ",
                ref ldtInfo);

            //si no existe líneas de portes siempre es false
            if(ldtInfo.Rows.Count == 0)
            {
                // Adds a default row with triangular false when the note has no freight row. This
                // relies on the returned table carrying the triangular column even when empty.
                DataRow dr = ldtInfo.NewRow();
                dr["triangular"] = false;
                ldtInfo.Rows.Add(dr);
            }

            return ldtInfo;
        }

        /// <summary>
        /// Reverses what AddCompraValidPortes added for one note. Only freight rows with a non-zero
        /// amount and inc_fra true are read, and only the first such row is used.
        /// </summary>
        private bool _RemoveCompraPortes(string tcNumero)
        {

            string lcSql = string.Empty;
            string lcMensaje = string.Empty;
            DataTable ldtPortesAlbaran = new DataTable();

            String tcwc_moneda = Convert.ToString(_GetVariable("wc_moneda"));

            bool llResult = DB.SQLExec(
                "select importe, importediv from " + DB.SQLDatabase("gestion", "portesc") +
                " where empresa = " + DB.SQLString(this._Empresa) + " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " and albaran = " + DB.SQLString(tcNumero) + " and (importe <> 0 or importediv<>0) and inc_fra=" + DB.SQLTrue() + "",
                ref ldtPortesAlbaran);

            if (llResult && ldtPortesAlbaran.Rows.Count > 0)
            {
                // The company-currency amount is subtracted when currency mode is off, the
                // currency is blank or it equals wc_moneda. Otherwise the foreign-currency amount
                // is subtracted. Totals are not recalculated here.
                if (!(this._llDivisa) || string.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == tcwc_moneda)

                    this._Pie._Portes._Importe -= Convert.ToDecimal(ldtPortesAlbaran.Rows[0]["importe"]);
                else
                    this._Pie._Portes._ImporteDivisa -= Convert.ToDecimal(ldtPortesAlbaran.Rows[0]["importediv"]);
            }

            // Returns whether the query succeeded, not whether anything was subtracted. A note
            // without freight therefore returns true.
            return llResult;
        }

        /// <summary>
        /// Va compilando los gastos de portes de los albaranes que se van añadiendo para compararlos 
        /// con el albarán seleccionado y si no coinciden se muestra el siguiente mensaje:
        /// "No se puede añadir el albarán X a este documento debido que los datos existentes en los portes no coinciden con los anteriores albaranes."
        /// </summary>
        /// <param name="tcNumero">Albarán a verificar</param>
        /// <returns>Falso si no coinciden los porte del albarán, sino verdadero</returns>
        private bool AddCompraValidPortes(string tcNumero)
        {
            string lcSql = string.Empty;
            string lcMensaje = string.Empty;

            bool llResult = true;
            DataTable ldtPortesAlbaran = new DataTable();

            String tcwc_moneda = Convert.ToString(_GetVariable("wc_moneda"));

            llResult = DB.SQLExec(
                "select importe, importediv,inc_pp, iva_inc, tipo_iva, c_ent, agencia, pais from " + DB.SQLDatabase("gestion", "portesc") +
                " where empresa = " + DB.SQLString(this._Empresa) + " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " and albaran = " + DB.SQLString(tcNumero) + " and (importe <> 0 or importediv<>0) and inc_fra=" + DB.SQLTrue() + "",
                ref ldtPortesAlbaran);

            if (llResult && ldtPortesAlbaran.Rows.Count > 0)
            {
                // Once the footer already holds freight, the new note's prompt-payment inclusion,
                // VAT inclusion and VAT type must match it. With zero freight any values are
                // accepted.
                if (this._Pie._Portes._Importe != 0 || this._Pie._Portes._ImporteDivisa != 0)
                {
                    llResult = this._Pie._Portes._Incluir_ProntoPago == Convert.ToBoolean(ldtPortesAlbaran.Rows[0]["inc_pp"])
                        && this._Pie._Portes._Iva_Incluido == Convert.ToBoolean(ldtPortesAlbaran.Rows[0]["iva_inc"])
                        && this._Pie._Portes._Tipo_Iva == Convert.ToString(ldtPortesAlbaran.Rows[0]["tipo_iva"]);
                }

                // On success the note's flags, country, agency and delivery terms overwrite the
                // footer's. Its amount is added to the company or foreign total using the same
                // currency rule as _RemoveCompraPortes. For example, with an empty footer, note A
                // with freight 10 sets the flags and the total to 10. Note B with freight 5 and a
                // different VAT type is then rejected, and the total stays 10.
                if (llResult)
                {
                    this._Pie._Portes._Incluir_ProntoPago = Convert.ToBoolean(ldtPortesAlbaran.Rows[0]["inc_pp"]);
                    this._Pie._Portes._Iva_Incluido = Convert.ToBoolean(ldtPortesAlbaran.Rows[0]["iva_inc"]);
                    this._Pie._Portes._Tipo_Iva = Convert.ToString(ldtPortesAlbaran.Rows[0]["tipo_iva"]);
                    this._Pie._Portes._Pais = Convert.ToString(ldtPortesAlbaran.Rows[0]["pais"]);
                    this._Pie._Portes._Agencia = Convert.ToString(ldtPortesAlbaran.Rows[0]["agencia"]);
                    this._Pie._Portes._Condiciones_Entrega = Convert.ToString(ldtPortesAlbaran.Rows[0]["c_ent"]);

                    if (!(this._llDivisa) || string.IsNullOrWhiteSpace(this._Divisa) || this._Divisa == tcwc_moneda)
                        this._Pie._Portes._Importe += Convert.ToDecimal(ldtPortesAlbaran.Rows[0]["importe"]);
                    else
                        this._Pie._Portes._ImporteDivisa += Convert.ToDecimal(ldtPortesAlbaran.Rows[0]["importediv"]);

                    this._Pie._Calcular_Total();
                }
            }

            // A failed freight query also sets llResult to false, so it is reported as a freight
            // mismatch.
            if (!(llResult))
            {
                lcMensaje = "No se puede añadir el albarán  " + tcNumero.Trim() + " debido que los datos existentes en los portes no coinciden con los anteriores albaranes.";
                if (this._LinkForm)
                {
                    this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    this._Mensaje_Error = lcMensaje;
                }
            }

            return llResult;

        }

        /// <summary>
        /// Borra propiedades adicionales
        /// </summary>
        private bool DeletePropiedadesAdicionales(bool tlDescontabilizar)
        {
            bool llResultado = true;

            // Nothing is deleted when the invoice is a repetition or when the call comes from
            // un-posting, and the method then returns true.
            if (!this._llRepeticionFactura && !tlDescontabilizar)
            {
                llResultado = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "C_FACTUCOM") + 
                                                     "  WHERE empresa   = " + DB.SQLString(this._Empresa) + 
                                                     " AND numero    = " + DB.SQLString(this._Numero) + 
                                                     " AND proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " ");
            }

            return llResultado;
        }

        /// <summary>
        /// Guarda propiedades adicionales
        /// </summary>
        private bool SavePropiedadesAdicionales()
        {
            string cDatabase = DB.SQLDatabase("GESTION", "C_FACTUCOM");
            string cEmpresa = DB.SQLString(this._Empresa);
            string cNumero = DB.SQLString(this._Numero);
            string cProveedor = DB.SQLString(this._Cabecera._Proveedor);

            string cImpreso = DB.SQLString(this._Cabecera._Impreso);

            // One key, made of company, invoice number and header provider, is shared by the
            // existence test, the UPDATE and the INSERT, so they always address the same row.
            string cWhereString = "empresa = " + cEmpresa + " AND numero = " + cNumero + " AND proveedor = " + cProveedor + " ";

            string cSqlExits = "SELECT * FROM " + cDatabase + " WHERE " + cWhereString + " ";

            string cCadenaAddonFraDirecta = "";
            string cCadenaEntreFieldsFraDirecta = "";
            string cCadenaFinalFraDirecta = "";
            
            // Fills the three strings with the VAT summary and retention columns. They are
            // appended to the UPDATE SET list, the INSERT column list and the INSERT values.
            getCadenasFraDirectaPropAdic(ref cCadenaAddonFraDirecta, 
                                         ref cCadenaEntreFieldsFraDirecta, 
                                         ref cCadenaFinalFraDirecta);

            // MODIFIED is set only on update. INVOICEID, from _GuidFactura, is written only on
            // insert, so an existing row keeps its original identifier.
            string cSqlUpdate = "UPDATE " + cDatabase +
                        " SET IMPRESO = " + cImpreso +
                        ",IMPORTE = " + DB.SQLString(this._Cabecera._Importe) +
                        ", IMPDIVISA = " + DB.SQLString(this._Cabecera._ImpDivisa) +
                        ", TOTALDOC = " + DB.SQLString(this._Pie._TotalImporte) +
                        ", TOTALDIV = " + DB.SQLString(this._Pie._TotalImporteDivisa) +
                        ", REFERENCIA = " + DB.SQLString(this._Cabecera._Referencia) +
                        ", MODIFIED = " + DB.SQLString(DateTime.Now) + " " +
                         cCadenaAddonFraDirecta + 
                        " WHERE " + cWhereString + " ";

            string cSqlxInsert =
                    "INSERT INTO " + cDatabase + " (EMPRESA, NUMERO, PROVEEDOR, IMPRESO, IMPORTE, IMPDIVISA, TOTALDOC, TOTALDIV, REFERENCIA, INVOICEID " + cCadenaEntreFieldsFraDirecta + ") VALUES ( " +
                    cEmpresa + ", " + cNumero + ", " + cProveedor + ", " + cImpreso +
                    ", " + DB.SQLString(this._Cabecera._Importe) + ", " + DB.SQLString(this._Cabecera._ImpDivisa) +
                    ", " + DB.SQLString(this._Pie._TotalImporte) + ", " + DB.SQLString(this._Pie._TotalImporteDivisa) +
                    ", " + DB.SQLString(this._Cabecera._Referencia) + ", " + DB.SQLString(this._GuidFactura) + " " + cCadenaFinalFraDirecta + " ) ";


            // Runs a single IF EXISTS … UPDATE … ELSE INSERT batch, so the row is created on the
            // first save and updated afterwards.
            return DB.SQLExec("IF EXISTS( " + cSqlExits + " ) " + cSqlUpdate + " ELSE  " + cSqlxInsert + " ");
        }

        /// <summary>
        /// Obtiene cadenas que permiten a una factura directa guardar su resumen de iva
        /// Sólo lo guarda en propiedades adicionales
        /// </summary>
        /// <param name="tcCadenaUpdateFraDirecta">Cadena para Update dentro de SavePropiedadesAdicionales, debe ser incremental y actuar de cadena para UPDATE</param>
        /// <param name="tcCadenaInsertFieldsFraDirecta">Cadena de Insert campos dentro de SavePropiedadesAdicionales, sólo campos que completan el primer () del Insert</param>
        /// <param name="tcCadenaInsertValuesFraDirecta">Cadena de Insert valores dentro de SavePropiedadesAdicionales, sólo campos incrementales que completan la lista de valores</param>
        private void getCadenasFraDirectaPropAdic(ref string tcCadenaUpdateFraDirecta,
                                                  ref string tcCadenaInsertFieldsFraDirecta,
                                                  ref string tcCadenaInsertValuesFraDirecta)
        {
            string lcCadenaIva = "";
            // The VAT summary is serialised to JSON only when the invoice has lines. Otherwise an
            // empty string is stored.
            if (this._Lineas.Count > 0)
            {
                lcCadenaIva = FUNCTIONS._DataTableIvaDocToJson(this._Pie._dtIva, _Divisa, _Cambio);
            }
            tcCadenaUpdateFraDirecta += ", IVA = " + DB.SQLString(lcCadenaIva) + " ";
            tcCadenaUpdateFraDirecta += ", RETPORCEN = " + DB.SQLString(this._Pie._RetencionDocPorcen) + " ";
            tcCadenaUpdateFraDirecta += ", RETIMPDIV = " + DB.SQLString(this._Pie._RetencionDoc) + " ";

            // The column list is assigned rather than appended, while the update and value strings
            // are appended. Each added column needs its value in the same position in the values
            // string.
            tcCadenaInsertFieldsFraDirecta = ", IVA, RETPORCEN, RETIMPDIV ";

            tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(lcCadenaIva) + " ";
            tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(this._Pie._RetencionDocPorcen) + " ";
            tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(this._Pie._RetencionDoc) + " ";

            decimal ldRetIva;
            // RETIMP is the retention in company currency. It equals RetencionDoc when the
            // document already uses the company currency. Otherwise it is RetencionDoc × _Cambio
            // rounded with the currency mask. For example, 15.00 at a rate of 1.1 gives 16.5
            // before rounding. A zero rate stores 0.
            if (this._Divisa == brinoria.@global.EW_GLOBAL._Moneda._Codigo)
            {
                ldRetIva = this._Pie._RetencionDoc;
            }
            else
            {
                ldRetIva = this._Cambio != 0
                            ? brinoria.@global.EW_GLOBAL._Moneda._MascaraImporte.Redondeo(this._Pie._RetencionDoc * this._Cambio)
                            : 0
                ;
            }


            tcCadenaUpdateFraDirecta += ", RETIMP = " + DB.SQLString(ldRetIva) + " ";

            tcCadenaInsertFieldsFraDirecta += ", RETIMP ";
            tcCadenaInsertValuesFraDirecta += ", " + DB.SQLString(ldRetIva) + " ";
        }
        #endregion
    }
}
