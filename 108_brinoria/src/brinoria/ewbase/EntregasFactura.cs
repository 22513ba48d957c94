/*
 * Keeps the on-account deliveries of one company and customer or supplier code, stored in table
 * Entre_cl of the Gestion database, on top of the ewManteTRel line-maintenance base. Every
 * constructor reads company settings, builds the column definitions in CrearEstructura and then
 * fills the Clave filter keys. The grid hook locks a row's fields once it carries an invoice or a
 * journal entry, and the delete helpers check carry-forward, closed month, liquidation and
 * read-only entry state before the journal entry is removed. Invoicing runs validation, then the
 * virtual _Facturar hook, then writes the resulting entry back through _FacturarActualizarEntrega.
 * Printing goes through the DocPrintEntregaFactura held in _DocPrint, whose _Entrega must be set,
 * as _Print does, before the report filter and data methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.ewbase
{
    /// <summary>
    /// The generic arguments bind the base maintenance to the nested Entrega row type and the Clave
    /// key type. The two SageReports interfaces let the report engine ask this object for its
    /// variable dictionary and its line table.
    /// </summary>
    public class EntregasFactura : ewManteTRel<EntregasFactura.Entrega, EntregasFactura.Clave>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        /// <summary>
        /// Backing field for _DocPrint, null until assigned. _Print, _Fecha, _Nombre and both
        /// SageReports methods cast it to DocPrintEntregaFactura, so any other IDocPrint assigned
        /// here makes those members throw.
        /// </summary>
        protected internal IDocPrint _oDocPrint = null;
        public override string _NombreManteTRel
        { get { return "Entregas"; } }

        /// <summary>
        /// Company currency, customer account and supplier account settings, captured from the
        /// global variables by each constructor.
        /// </summary>
        private string _lcMonedaEmpresa;
        private string _lcCuentaCli;
        private string _lcCuentaPro;
        public virtual string _EmailEnvio { get; set; } = "";
        /// <summary>
        /// Invoice number used by the two bulk update methods. Only the two-argument constructor
        /// sets it; while it is blank both methods return true without running any SQL.
        /// </summary>
        private string _lcFactura = string.Empty;
        /// <summary>
        /// Text of the last reason set by the check, validation and delete methods. No method here
        /// clears it, so a caller should read it right after a call that reported a problem, or an
        /// older message may still be there.
        /// </summary>
        public string _Error_Message = string.Empty;
        protected internal string _cReportBase;
        protected internal string _cReportTitlePreview = null;

        /// <summary>
        /// CrearEstructura runs before the company key is filled, so the column list exists when
        /// the key is set. The customer code key keeps the empty value given by the Clave
        /// constructor.
        /// </summary>
        public EntregasFactura()
            : base()
        {
            _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _lcCuentaCli = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
            _lcCuentaPro = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            CrearEstructura();
            var _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Claves._Empresa._Valor = _lcEmpresa;

        }

        /// <summary>
        /// Same setup as the default constructor, plus the customer or supplier code key, so a
        /// later load is filtered to that code.
        /// </summary>
        public EntregasFactura(string tcCodigo)
            : base()
        {
            _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _lcCuentaCli = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
            _lcCuentaPro = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            CrearEstructura();

            var _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Claves._Empresa._Valor = _lcEmpresa;
            _Claves._Codigo._Valor = tcCodigo;
        }
        /// <summary>
        /// Also keeps tcFactura in _lcFactura, which _DeleteEntregasFactura and
        /// _DejarPendienteEntregaFactura use to choose the rows they update.
        /// </summary>
        public EntregasFactura(string tcCodigo, string tcFactura)
            : base()
        {
            _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _lcCuentaCli = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
            _lcCuentaPro = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            CrearEstructura();

            var _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Claves._Empresa._Valor = _lcEmpresa;
            _Claves._Codigo._Valor = tcCodigo;
            _lcFactura = tcFactura;
        }

        /// <summary>
        /// Deliveries are never carried to the next exercise: the method returns false in every
        /// case. When the maintenance sits in a form it first shows an information box, and nothing
        /// is shown when FormParent is null.
        /// </summary>
        public override bool _TraspasarSiguienteEjercicio(TipoExecute toTipo, string tcEjerAct, string tcNextEjer)
        {
            if (this.FormParent != null)
            {
                string loEncabezado;
                string loMensaNoTraspaso;
                // The box title is "Nuevo registro" when the principal maintenance is new or
                // entering a new record, "Registro modificado" otherwise, and the form caption
                // when there is no principal maintenance.
                loEncabezado = (this._ewMantePrincipal != null) ? (this._ewMantePrincipal._IsNew || this._ewMantePrincipal._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo ? "Nuevo registro" : "Registro modificado") : this.FormParent.Text;
                loMensaNoTraspaso = "Las entregas no se traspasarán al siguiente ejercicio.";
                this.FormParent._MessageBox(loMensaNoTraspaso, loEncabezado, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return false;
        }

        /// <summary>
        /// Accepts any set of changes for transfer; both parameters are ignored.
        /// </summary>
        protected override bool ConsultaTraspaso(CambiosTRel toCambios, string tcNextEjer)
        {
            return true;
        }

        /// <summary>
        /// Defines the bound table and the columns in grid order. Where the bool overload is used,
        /// the three flags are visible, updatable and editable, in the same positions as the
        /// Visible, Updatable and Editable enums of the other overload.
        /// </summary>
        private void CrearEstructura()
        {
            // Read once here; it decides whether the account column is shown and editable.
            bool llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            ewMascara loMascaraTotal;

            // All columns below map to Entre_cl in the Gestion database, with no extra filter
            // beyond the Clave keys.
            _DataBase = "Gestion";
            _Tabla = "Entre_cl";
            _Condicion = "";

            // Company and code are hidden, updatable but not editable, because they are the filter
            // keys set from Clave. The code property maps to the database column "Cliente".
            base._AddCampoTRel("_Empresa", "Empresa", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            base._AddCampoTRel("_Codigo", "Cliente", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            base._AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6, null, "");
            base._AddCampoTRel("_Concepto", "Concepto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Concepto", gridColumnsTypes.Texto, null, 0, null, "");

            // The header of the VAT type column comes from the wc_iva global variable. The
            // returned definition is kept so that validation can be attached to it.
            ewCampoTRel loCampoIva = base._AddCampoTRel("_TipoIva", "Tipo_iva", true, true, true, Convert.ToString(EW_GLOBAL._GetVariable("wc_iva", "IVA")), gridColumnsTypes.Texto, null, 0, null, "");
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
            // The trimmed wc_iva name is placed in the error text and in the browser title, so the
            // messages follow the tax name configured for the company.
            this.ConfigurarCampoValidado(loCampoIva, "tipo_iva", "Tipo_iva", "El código de tipo de " + lcIva + " indicado no existe.", "Listado de tipos de " + lcIva, "TIPO_IVA");

            // Each amount column gets its own ewMascara built from the wc_total mask, so the two
            // columns do not share one mask object.
            loMascaraTotal = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total).ToString());
            base._AddCampoTRel("_Entrega", "Entrega", true, true, true, "Entrega", gridColumnsTypes.Número, loMascaraTotal, 0, null, "");
            loMascaraTotal = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total).ToString());
            // Liquidado is visible but not editable in the grid. Its value is written by
            // liquidation and reset by _DeleteEntregasFactura and _DeleteEntrega.
            base._AddCampoTRel("_Liquidado", "Liquidado", true, true, false, "Liquidado", gridColumnsTypes.Número, loMascaraTotal, 0, null, "");

            // Currency codes are validated against the moneda table, and the browser opens the
            // MONMANTE maintenance.
            ewCampoTRel loCampoMoneda = base._AddCampoTRel("_Moneda", "Moneda", true, true, true, "Divisa", gridColumnsTypes.Texto, null, 0, null, "");
            this.ConfigurarCampoValidado(loCampoMoneda, "moneda", "moneda", "El código de divisa indicado no existe.", "Listado de divisas", "MONMANTE");

            // With torbetro set, the account column is hidden and cannot be edited.
            ewCampoTRel loCampoCuenta = base._AddCampoTRel("_Cuenta", "Cuenta", !llTorbetro, true, !llTorbetro, "Cuenta", gridColumnsTypes.Texto, null, 0, null, "");
            // Account codes are validated against the cuentas table. The _Cuenta setter calls
            // CamposTRel_Validar_Valor only for values whose length differs from the configured
            // account length.
            this.ConfigurarCampoValidado(loCampoCuenta, "cuentas", "Cuentas", "El código de cuenta indicado no existe.", "Listado de cuentas", "CUENTAS");

            // Factura holds the invoice that billed the delivery and N_factura the invoice that
            // liquidated it. Both are read-only in the grid and are filled by invoicing and
            // liquidation code.
            base._AddCampoTRel("_Factura", "Factura", true, true, false, "Factura entrega", gridColumnsTypes.Texto, null, 0, null, "");
            base._AddCampoTRel("_N_Factura", "N_factura", true, true, false, "Factura liquidada", gridColumnsTypes.Texto, null, 0, null, "");
            // Journal entry number, delivery note and line number stay hidden. Asi is the key used
            // to load and delete the entry in _DeleteEntrega.
            base._AddCampoTRel("_Asi", "Asi", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            base._AddCampoTRel("_Albaran", "Albaran", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            base._AddCampoTRel("_Linia", "Linia", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");

            // Campos que sólo se añaden si existen en la tabla
            string[,] laCamposOpcionales =
            {
                { "_Guid", "Guid" },
                { "_Importar", "Importar" },
                { "_Guid_Exp", "Guid_exp" },
                { "_Guid_Ori", "Guid_ori" },
                { "_Exportar", "Exportar" },
                { "_Com_estado", "Com_estado" },
                { "_Com_fecha", "Com_fecha" },
                { "_Com_ini", "Com_ini" },
                { "_Sucursal", "Sucursal" },
                { "_Guid_Id", "Guid_Id" }
            };
            // Row k of the array pairs a property name (index 0) with a database column (index 1).
            // A pair is added only when DB.SQLExisteCampo finds the column in Entre_cl, and it is
            // always hidden, updatable and not editable. When a column is absent, the matching
            // Entrega property just keeps its default.
            for (int lnCampo = 0; lnCampo < laCamposOpcionales.GetLength(0); lnCampo++)
            {
                if (DB.SQLExisteCampo(_DataBase, _Tabla, laCamposOpcionales[lnCampo, 1]))
                {
                    base._AddCampoTRel(laCamposOpcionales[lnCampo, 0], laCamposOpcionales[lnCampo, 1], ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                }
            }
        }

        /// <summary>
        /// Wires one column to three helpers: value validation by Codigo against tcTablaValidar in
        /// Gestion, a lookup browser listing Codigo and Nombre from tcTablaBrowser, and a
        /// maintenance launcher named tcMante. In the three calls made here the two table names
        /// differ only in letter case.
        /// </summary>
        private void ConfigurarCampoValidado(ewCampoTRel toCampo, string tcTablaValidar, string tcTablaBrowser, string tcError, string tcTitulo, string tcMante)
        {
            toCampo._Validar_Dato_BaseDatos = "Gestion";
            toCampo._Validar_Dato_Tabla = tcTablaValidar;
            toCampo._Validar_Dato_Clave = "Codigo";
            toCampo._Validar_Dato_Campos = "Codigo";
            toCampo._Validar_Asignar_Cargando = true;
            toCampo._Error_Validar_Dato = tcError;

            toCampo._Browser = new btBrowser();
            toCampo._Browser._Campos = "Codigo,Nombre";
            toCampo._Browser._Campo_Predet = "Nombre";
            toCampo._Browser._Clave = "Codigo";
            toCampo._Browser._DataBase = "Gestion";
            toCampo._Browser._Tabla = tcTablaBrowser;
            toCampo._Browser._Titulo = tcTitulo;
            toCampo._Browser._Titulos_Campos = "Código,Nombre";
            toCampo._Browser.NombreMantenimiento = tcMante;

            toCampo._Mante = new btMante();
            toCampo._Mante._NombreManteNet = tcMante;
        }

        /// <summary>
        /// The base configuration runs first so that _ManteGrid exists before the column-change
        /// handler is attached. The handler is attached again each time this method runs.
        /// </summary>
        protected override void _Configurar_Grid()
        {
            base._Configurar_Grid();
            _ManteGrid._ColChange += _ManteGrid__ColChange;
        }

        /// <summary>
        /// Runs when the current grid cell changes and resets the editable flags of the shared
        /// column definitions for the row now selected. A null cell, for example an empty grid,
        /// leaves the flags as they were.
        /// </summary>
        private void _ManteGrid__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if (tdgvCurrentCel == null)
            {
                return;
            }

            // Sólo se puede editar una entrega que no esté facturada ni asentada
            bool llEditable = string.IsNullOrWhiteSpace(_Items[tdgvCurrentCel.RowIndex]._Factura) && string.IsNullOrWhiteSpace(_Items[tdgvCurrentCel.RowIndex]._Asi);
            _ListDefCampos["_Fecha"]._Editable = llEditable;
            _ListDefCampos["_Concepto"]._Editable = llEditable;
            _ListDefCampos["_TipoIva"]._Editable = llEditable;
            _ListDefCampos["_Entrega"]._Editable = llEditable;
            _ListDefCampos["_Cuenta"]._Editable = llEditable;
        }

        /// <summary>
        /// Deletes the journal entry of one delivery and resets its origin in the previous
        /// exercise; the delivery row itself is not removed here. An _Asi that loads an entry with
        /// _Numero 0 or less skips the delete and counts as success.
        /// </summary>
        public bool _DeleteEntrega(Entrega toEntrega)
        {
            bool lOk = true;

            Asientos loAsiento = new Asientos(toEntrega._Asi, eTipoOrigenAsiento.Defecto);
            if (loAsiento._Numero > 0)
            {
                // When the delete fails, the entry's own message, if not blank, is copied into
                // _Error_Message, and false is returned with nothing else changed.
                lOk = loAsiento._Delete();
                if (!lOk && !string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error))
                {
                    this._Error_Message = loAsiento._Mensaje_Error;
                }
            }
            if (lOk)
            {
                // A delivery carried from the previous exercise has _Guid_Ori set. Its origin row
                // there gets liquidado set back to 0. The result of that update does not change
                // the value returned.
                if (!string.IsNullOrWhiteSpace(toEntrega._Guid_Ori))
                {
                    decimal nLiq = 0;
                    toEntrega.lActualizarLiquidadoEjercicioAnterior(nLiq);
                }
            }
            return lOk;
        }

        /// <summary>
        /// Frees every delivery of this company and customer that was liquidated by invoice
        /// _lcFactura: n_factura is blanked and liquidado set to 0, so the amounts become available
        /// again. The values are quoted with DB.SQLString before being joined into the SQL.
        /// </summary>
        public bool _DeleteEntregasFactura()
        {
            string loFactura = _lcFactura;

            if (string.IsNullOrWhiteSpace(loFactura))
            {
                return true;
            }

            var loEmpre = _Claves._Empresa._Valor.ToString();
            var loClie = _Claves._Codigo._Valor.ToString();

            return DB.SQLExec("Update " + DB.SQLDatabase("gestion", "entre_cl") + " Set n_factura = '', liquidado = 0  Where empresa=" + DB.SQLString(loEmpre) + " and cliente=" + DB.SQLString(loClie) + " and n_factura = " + DB.SQLString(loFactura));
        }
        /// <summary>
        /// Returns the deliveries billed by invoice _lcFactura to the pending state by blanking
        /// factura and Asi. That is the state in which _ManteGrid__ColChange unlocks them and
        /// _FacturarValidarEntrega accepts them again.
        /// </summary>
        public bool _DejarPendienteEntregaFactura()
        {
            string loFactura = _lcFactura;

            if (string.IsNullOrWhiteSpace(loFactura))
            {
                return true;
            }

            var loEmpre = _Claves._Empresa._Valor.ToString();
            var loClie = _Claves._Codigo._Valor.ToString();

            return DB.SQLExec("Update " + DB.SQLDatabase("gestion", "entre_cl") + " Set factura = '', Asi = '' Where empresa=" + DB.SQLString(loEmpre) + " and cliente=" + DB.SQLString(loClie) + " and factura = " + DB.SQLString(loFactura));
        }

        /// <summary>
        /// Checks run in a fixed order and the first one that objects stops the rest: carried to
        /// next exercise, closed month, liquidated, then merged-invoice text and the journal entry
        /// check. MesCerrado and EntregaLiquidada write _Error_Message themselves; the other two
        /// objections are copied into it at the end.
        /// </summary>
        public bool _CanDeleteEntrega(Entrega toEntrega)
        {
            string loMensa = string.Empty;

            if ( toEntrega.TraspasadoASiguienteEjercicio() )
            {
                this._Error_Message = "Entrega a cuenta traspasada el siguiente ejercicio." + Environment.NewLine + Environment.NewLine +
                "Ejecute esta opción en dicho ejercicio.";
                return false;
            }
            if (this.MesCerrado(toEntrega._Fecha))
            {
                return false;
            }

            if (this.EntregaLiquidada(toEntrega, true))
            {
                return false;
            }
            // loMensa is still empty at this point, so _EntregaRefundida is always consulted once
            // the earlier checks pass. In this class it returns an empty string.
            if (string.IsNullOrWhiteSpace(loMensa))
            {
                loMensa = this._EntregaRefundida(toEntrega._Codigo, toEntrega._N_Factura);
            }

            if (!string.IsNullOrWhiteSpace(toEntrega._Asi))
            {
                // When FUNCTIONS._ValidarAsientoSolo_Lectura returns false for the entry, the
                // read-only message replaces any text from _EntregaRefundida.
                if (!FUNCTIONS._ValidarAsientoSolo_Lectura(toEntrega._Asi))
                {
                    loMensa = "No se puede borrar la entrega, el asiento de la entrega a cuenta está de solo lectura.";
                }
            }

            if (!string.IsNullOrWhiteSpace(loMensa))
            {
                this._Error_Message = loMensa;
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns true, with a message, when the delivery has been consumed by an invoice. A
        /// delivery with no journal entry is never treated as liquidated, even when _N_Factura is
        /// filled.
        /// </summary>
        private bool EntregaLiquidada(Entrega toEntrega, bool tlMensaje = false)
        {
            bool llOk = false;
            string loFactura = toEntrega._Factura;
            string loAsi = toEntrega._Asi;
            string loNFact = toEntrega._N_Factura;

            if (string.IsNullOrWhiteSpace(loAsi))
            {
                return false;
            }
            // The in-memory liquidating invoice is checked first, so it is found without a query.
            if (!string.IsNullOrWhiteSpace(loNFact))
            {
                this._Error_Message = "No se puede borrar la entrega porqué está liquidada en la factura " + loNFact.Trim() + ". " + Environment.NewLine + Environment.NewLine +
                "Si desea borrar la entrega debe eliminar primero la factura.";
                return true;
            }

            DataTable loDtEntregaLiqui = new System.Data.DataTable();

            // Looks in the database for a row with the same company, code, factura and asi and a
            // non-empty n_factura, which finds a liquidation saved but not yet loaded. Example:
            // _Asi "A1" with a stored row whose n_factura is "F23" produces a message naming F23.
            // A failing query returns false.
            if (DB.SQLExec("Select n_factura From " + DB.SQLDatabase("gestion", "entre_cl") + " where empresa=" + DB.SQLString(toEntrega._Empresa) + " and cliente=" + DB.SQLString(toEntrega._Codigo) + " and factura = " + DB.SQLString(loFactura) + " and asi  = " + DB.SQLString(loAsi) + " and n_factura  != '' ", ref loDtEntregaLiqui))
            {
                if (loDtEntregaLiqui.Rows.Count > 0)
                {
                    this._Error_Message = "No se puede borrar la entrega porqué está liquidada en la factura " + Convert.ToString(loDtEntregaLiqui.Rows[0]["n_factura"]).Trim() + ". " + Environment.NewLine + Environment.NewLine +
                    "Si desea borrar la entrega debe eliminar primero la factura.";
                    loDtEntregaLiqui.Clear();
                    llOk = true;
                }
                loDtEntregaLiqui.Dispose();
            }
            return llOk;
        }
        /// <summary>
        /// Returns true, and sets _Error_Message, when the accounting month of tdtFecha is closed,
        /// so a true result blocks the delete.
        /// </summary>
        private bool MesCerrado(DateTime tdtFecha)
        {
            string loMensaTipo = string.Empty;

            if (FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(tdtFecha)))
            {
                // The message differs when the accounting is integrated, that is, when neither
                // torbetro nor standalone is set: deleting would also remove the journal entry.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_standalone")))
                {
                    loMensaTipo = "No se puede borrar la factura porqué borraría el asiento contable y el mes a nivel contable está cerrado." + Environment.NewLine + "Si desea borrar la factura debe abrir el mes a nivel contable.";
                }
                else
                {
                    loMensaTipo = "No se puede borrar porqué el mes a nivel contable está cerrado." + Environment.NewLine + "Si desea borrar la factura debe abrir el mes a nivel contable.";
                }
            }
            // The result is true exactly when one of the two closed-month messages was chosen.
            bool llOk = !string.IsNullOrWhiteSpace(loMensaTipo);
            if (llOk)
            {
                this._Error_Message = loMensaTipo;
            }
            return llOk;
        }
        #region facturar

        /// <summary>
        /// Checks a delivery before billing it. Each test runs only while no message is set, so the
        /// first failure is the one reported. Example: _Entrega 100 with _Liquidado 100 stops at
        /// the liquidated test; _Entrega 0 never fails that test.
        /// </summary>
        public virtual bool _FacturarValidarEntrega(Entrega toEntrega)
        {
            string loValidar = string.Empty;

            if (string.IsNullOrWhiteSpace(toEntrega._Cuenta))
            {
                loValidar = "La cuenta de entregas está vacía.";
            }

            // A journal entry without an invoice means "asentada", and both together mean
            // "facturada". A row with an invoice but no entry passes both tests.
            if (string.IsNullOrWhiteSpace(loValidar) && string.IsNullOrWhiteSpace(toEntrega._Factura) && !string.IsNullOrWhiteSpace(toEntrega._Asi))
            {
                loValidar = "La entrega está asentada.";
            }
            if (string.IsNullOrWhiteSpace(loValidar) && !string.IsNullOrWhiteSpace(toEntrega._Factura) && !string.IsNullOrWhiteSpace(toEntrega._Asi))
            {
                loValidar = "La entrega está facturada.";
            }
            if (string.IsNullOrWhiteSpace(loValidar) && toEntrega._Entrega != 0.0m && toEntrega._Entrega == toEntrega._Liquidado)
            {
                loValidar = "No es posible facturar una entrega liquidada.";
            }

            if (string.IsNullOrWhiteSpace(loValidar) && string.IsNullOrWhiteSpace(toEntrega._TipoIva))
            {
                loValidar = "El código de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + " de entregas está vacío.";
            }

            if (string.IsNullOrWhiteSpace(loValidar) && string.IsNullOrWhiteSpace(toEntrega._Concepto))
            {
                loValidar = "El concepto de la entrega está vacío.";
            }

            //Comprueva si tiene retencion.
            EntregasFactura loEntregas = (EntregasFactura)(toEntrega._Parent);
            // The retention test depends on the parent's principal maintenance. For a Cliente,
            // fiscal or non-fiscal retention blocks billing; for a Proveedor only fiscal retention
            // does. With no parent or another principal type, no retention test runs.
            if (loEntregas != null)
            {
                if (loEntregas._ewMantePrincipal != null && loEntregas._ewMantePrincipal is cliente.Cliente)
                {
                    cliente.Cliente loCliente = (cliente.Cliente)loEntregas._ewMantePrincipal;
                    if (string.IsNullOrWhiteSpace(loValidar) && (loCliente._RetencionFiscal || loCliente._RetencionNoFiscal))
                    {
                        loValidar = "El cliente trabaja con retención." + Environment.NewLine + Environment.NewLine + "No está permitida la facturación de entregas a cuenta si el cliente trabaja con retención.";
                    }
                }
                else
                {
                    if (loEntregas._ewMantePrincipal != null && loEntregas._ewMantePrincipal is docscompra.Proveedor)
                    {
                        docscompra.Proveedor loProveedor = (docscompra.Proveedor)loEntregas._ewMantePrincipal;
                        if (string.IsNullOrWhiteSpace(loValidar) && loProveedor._RetencionFiscal)
                        {
                            loValidar = "El proveedor trabaja con retención." + Environment.NewLine + Environment.NewLine + "No está permitida la facturación de entregas a cuenta si el proveedor trabaja con retención.";
                        }
                    }
                }
            }

            // On failure the message is copied to _Error_Message and false is returned; a true
            // result leaves _Error_Message unchanged.
            bool llOk = string.IsNullOrWhiteSpace(loValidar);
            if (!llOk)
            {
                this._Error_Message = loValidar;
            }
            return llOk;
        }
        /// <summary>
        /// Sets the wl_recivainc global to whether the delivery's code carries the equivalence
        /// surcharge, so that _FacturarContrapartida adds the surcharge only for such parties. The
        /// previous value is put back after billing. A successful bill reloads the grid so the new
        /// factura and asi show.
        /// </summary>
        public bool _FacturarEntrega(Entrega toEntrega, dynamic toEntregaImpresion)
        {
            Boolean llRecargo = CONTABILIDAD._EsCliProConRecargoEquivalencia(toEntrega._Codigo);
            Boolean llRecArchivo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
            EW_GLOBAL._SetVariable("wl_recivainc", llRecargo);

            bool lResul = this._Facturar(toEntrega, toEntregaImpresion);
            if (lResul)
            {
                this._Load();
            }

            EW_GLOBAL._SetVariable("wl_recivainc", llRecArchivo);//Volvemos el estado de wl_recivainc
            return lResul;
        }
        /// <summary>
        /// Same wrapping as _FacturarEntrega: temporary wl_recivainc, reload on success, restore of
        /// the saved flag. The only difference is that it calls the _Facturar_FacturaDirecta hook.
        /// </summary>
        public bool _FacturarEntrega_FacturaDirecta(Entrega toEntrega, dynamic toEntregaImpresion)
        {
            Boolean llRecargo = CONTABILIDAD._EsCliProConRecargoEquivalencia(toEntrega._Codigo);
            Boolean llRecArchivo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"));
            EW_GLOBAL._SetVariable("wl_recivainc", llRecargo);

            bool lResul = this._Facturar_FacturaDirecta(toEntrega, toEntregaImpresion);
            if (lResul)
            {
                this._Load();
            }

            EW_GLOBAL._SetVariable("wl_recivainc", llRecArchivo);//Volvemos el estado de wl_recivainc
            return lResul;
        }

        /// <summary>
        /// Returns the delivery account pattern used by Entrega.Cuenta_Entregas. While it is empty,
        /// as it is in this class, accounts are kept as entered and never derived.
        /// </summary>
        public virtual string _GetCuentaEntregas()
        {
            return string.Empty;
        }
        /// <summary>
        /// Default VAT type that the Entrega code setter applies to the row when it is not blank.
        /// </summary>
        public virtual string _GetTipoIva()
        {
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_tipo_iva"));
        }
        /// <summary>
        /// Builds the VAT base table for billing: one row holding the delivery's VAT type and its
        /// gross amount.
        /// </summary>
        public virtual DataTable _FacturarTipoIva(Entrega toEntrega)
        {
            Divisa loDiv = new Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));
            DataTable dtTipoIva = new DataTable()
                 {
                     Columns = { { "codigo", typeof (string) },{ "importe", typeof (decimal) }}
                 };

            DataRow loDR = dtTipoIva.NewRow();
            loDR["codigo"] = toEntrega._TipoIva;
            loDR["importe"] = toEntrega._Entrega;
            dtTipoIva.Rows.Add(loDR);
            return dtTipoIva;
        }
        /// <summary>
        /// Builds the contra-entry table: one row with the delivery account and its amount before
        /// VAT. The amount is rounded to the decimals of the company currency.
        /// </summary>
        public virtual DataTable _FacturarContrapartida(Entrega toEntrega)
        {
            Divisa loDiv = new Divisa(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")));

            DataTable dtContraPartida = new DataTable()
                 {
                     Columns = { { "cuenta", typeof (string) },{ "importe", typeof (decimal) }}
                 };
            articulo.TipoIVA loTipoIVA = new articulo.TipoIVA();
            loTipoIVA._Codigo = toEntrega._TipoIva;

            DataRow loDR = dtContraPartida.NewRow();
            loDR["cuenta"] = toEntrega._Cuenta;
            // A type marked exempt but carrying a positive rate keeps the gross amount. Otherwise
            // the net is gross / (1 + rate/100 + surcharge/100). Example: 121 at 21% gives 100;
            // with a 5.2% surcharge and wl_recivainc set, 121 / 1.262 = 95.8795, rounded to 95.88.
            if (loTipoIVA._IVA_Exento && loTipoIVA._IVA > 0)
            {
                loDR["importe"] = toEntrega._Entrega;
            }
            else
            {
                decimal lnRecargo = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recivainc"))) ? loTipoIVA._Recargo / 100 : 0;
                decimal loImporteSinIVA = toEntrega._Entrega / (1 + loTipoIVA._IVA / 100 + lnRecargo);
                loImporteSinIVA = FUNCTIONS._Round(loImporteSinIVA, loDiv._Decimales);
                loDR["importe"] = loImporteSinIVA;
            }

            dtContraPartida.Rows.Add(loDR);
            return dtContraPartida;
        }
        /// <summary>
        /// Billing hook. In this class it returns false, so _FacturarEntrega reports failure and
        /// does not reload unless a derived class overrides it.
        /// </summary>
        public virtual bool _Facturar(Entrega toEntrega, EntregasFacturaImpresion toEntregaImpresion)
        {
            bool lResul = false;
            return lResul;
        }
        /// <summary>
        /// Hook for the direct-invoice path, which also returns false in this class.
        /// </summary>
        public virtual bool _Facturar_FacturaDirecta(Entrega toEntrega, EntregasFacturaImpresion toEntregaImpresion)
        {
            bool lResul = false;
            return lResul;
        }
        /// <summary>
        /// Writes a generated journal entry back to the delivery. The entry number comes from its
        /// first line and the invoice number is copied only when the entry has one. The parent
        /// maintenance is then saved. An entry with no lines changes nothing and returns false.
        /// </summary>
        public bool _FacturarActualizarEntrega(Entrega toEntrega, IAsientos toAsiento)
        {
            bool lResul = false;
            if (toAsiento._Lineas.Count > 0)
            {
                string loAsiento = toAsiento._Lineas[0]._Asi;
                if (!string.IsNullOrWhiteSpace(toAsiento._Factura))
                {
                    toEntrega._Factura = toAsiento._Factura;
                }
                toEntrega._Asi = loAsiento;
                lResul = ((EntregasFactura)(toEntrega._Parent))._Save();
            }
            return lResul;
        }
        #endregion

        #region cuentas entra
        /// <summary>
        /// Returns true when the account already exists. Otherwise it creates the account, filling
        /// name, tax id and remarks from the virtual hooks, all empty in this class, and returns
        /// the result of the save.
        /// </summary>
        public bool _ExisteCuenta(string tcCuenta)
        {
            bool llOk = false;

            Cuenta loCuenta = new Cuenta(tcCuenta);
            llOk = loCuenta._Existe_Registro();
            if (!llOk)
            {
                loCuenta._Codigo = tcCuenta;
                loCuenta._Nombre = this._ExisteCuentaNombre() + this._NombreCuenta();
                loCuenta._CIF = this._NifCuenta();
                loCuenta._Observacio = this._ExisteCuentaObservacion();
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_eos")))
                {
                    if (tcCuenta.Length >= 3)
                    {
                        // With wl_eos set and an account of at least three characters, accounts
                        // whose first digit is in an EOS expense or income list, or that are
                        // delivery accounts, copy the income/expense and IRPF concepts from their
                        // three-character Nivel3 parent.
                        if (EW_GLOBAL._CtasGastosEOS.Contains(Convert.ToString(tcCuenta[0])) ||
                            EW_GLOBAL._CtasIngresosEOS.Contains(Convert.ToString(tcCuenta[0])) ||
                            CONTABILIDAD._EsEntregaProveedor(tcCuenta) || CONTABILIDAD._EsEntregaCliente(tcCuenta))
                        {
                            Nivel3 loCta3 = new Nivel3(tcCuenta.Substring(0, 3));

                            loCuenta._ConceptoGastoIngreso = loCta3._ConceptoGastoIngreso;
                            loCuenta._ConceptoIRPF = loCta3._ConceptoIRPF;
                        }
                    }
                }

                llOk = loCuenta._Save();
            }
            return llOk;
        }
        /// <summary>
        /// Hooks for the new account's name prefix, remarks, tax id and name suffix. Each returns
        /// an empty string here.
        /// </summary>
        public virtual string _ExisteCuentaNombre()
        {
            string lcNewNombreCta = "";

            return lcNewNombreCta;
        }
        public virtual string _ExisteCuentaObservacion()
        {
            string lcObser = "";

            return lcObser;
        }
        public virtual string _NifCuenta()
        {
            string lcNifCta = "";

            return lcNifCta;
        }
        public virtual string _NombreCuenta()
        {
            string lcNewNombreCta = "";

            return lcNewNombreCta;
        }
        #endregion

        #region print

        /// <summary>
        /// Stores the delivery and print type on the shared print object, then prints. The stored
        /// delivery is the one that _Fecha, _Nombre and the SageReports methods read, so it must be
        /// set before those run.
        /// </summary>
        public virtual bool _Print(Entrega toEntrega, int tnTipoImpresion = -1)
        {
            ((DocPrintEntregaFactura)this._DocPrint)._Entrega = toEntrega;
            ((DocPrintEntregaFactura)this._DocPrint)._TipoImpresion = tnTipoImpresion;

            return this._DocPrint._Print();
        }

        // Written from IDocumentoImprimible: the print dialog is the one of the entry's printer.
        public virtual bool _Show_Print(int tnAbrirEn = 1)
        {
            return this._DocPrint._Show_Print(tnAbrirEn);
        }
        /// <summary>
        /// Hook that returns a reason for refusing a delete; an empty string means no objection.
        /// This class always returns "".
        /// </summary>
        public virtual string _EntregaRefundida(string tcCliente, string tcFactura)
        {
            return "";
        }
        /// <summary>
        /// Copies every pair of toFuente into toDestino, replacing values whose key already exists.
        /// Example: source {a:1} into destination {a:0, b:2} gives {a:1, b:2}. It always returns
        /// true.
        /// </summary>
        protected bool _AddValuesToDiccionary(Dictionary<string, object> toFuente, ref Dictionary<string, object> toDestino)
        {
            bool lResul = true;
            foreach (var lPair in toFuente)
            {
                // Si la clave no existe, se agrega; si existe, se sobrescribe
                if (!toDestino.ContainsKey(lPair.Key))
                {
                    toDestino.Add(lPair.Key, lPair.Value);
                }
                else
                {
                    toDestino[lPair.Key] = lPair.Value;
                }
            }
            return lResul;
        }

        public virtual IDocPrint _DocPrint
        {
            get { return _oDocPrint; }
            set { _oDocPrint = value; }
        }

        /// <summary>
        /// Always the current wc_empresa global value; the setter discards anything assigned.
        /// </summary>
        public string _Empresa
        {
            get
            {
                return Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            }
            set { }
        }
        /// <summary>
        /// Date of the delivery on the print object, formatted with EW_GLOBAL._CustomFormatDate. It
        /// fails when _DocPrint or its _Entrega is unset.
        /// </summary>
        public string _Fecha
        {
            get
            {
                return ((DocPrintEntregaFactura)this._DocPrint)._Entrega._Fecha.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        /// <summary>
        /// Document name: "ENTREGA" followed by the trimmed invoice number. For example, factura "
        /// F001" gives "ENTREGAF001".
        /// </summary>
        public string _Nombre
        {
            get
            {
                return string.Format("ENTREGA{0}", ((DocPrintEntregaFactura)this._DocPrint)._Entrega._Factura.Trim());
            }
        }

        public string _ReportBase
        {
            get
            {
                return _cReportBase;
            }

            set
            {
                _cReportBase = value;
            }
        }

        public string _ReportTitlePreview
        {
            get
            {
                return _cReportTitlePreview;
            }

            set
            {
                _cReportTitlePreview = value;
            }
        }

        /// <summary>
        /// Builds the report variables for the delivery set on _DocPrint. The caller's parameters
        /// are copied first, and the fixed keys below are then added with Add. Add throws on a
        /// duplicate key, so the caller's dictionary must not already hold any of them.
        /// </summary>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> ldicParametros = tdicParametros ?? new Dictionary<string, object>();
            var llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            var llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            var llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            var llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            string lcMascaraDoc;
            string lcMascaraPrec;
            string lcMascaraAux;

            Dictionary<string, object> ldicDatosFiltros = new Dictionary<string, object>();


            var lAux = (DocPrintEntregaFactura)this._DocPrint;
            Entrega lEntrega = lAux._Entrega;
            Divisa loDiv = new Divisa(lEntrega._Moneda);
            // The delivery's journal entry supplies the VAT lines used in the amounts section.
            Asientos loAsientos = new Asientos(lEntrega._Asi, eTipoOrigenAsiento.Defecto);

            // Amounts use the document currency mask when the print object has _DivisaActiva,
            // otherwise the print object's own amount mask.
            ewMascara lMascaraImporte = lAux._DivisaActiva ? loDiv._MascaraImporte : lAux._Mascara_Importes;
            ewMascara lMascaraPorcentaje = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            this._AddValuesToDiccionary(ldicParametros, ref ldicDatosFiltros);

            ldicDatosFiltros.Add("wc_FPAG", "");
            // this._Fecha is already a string, and a format specifier has no effect on a string
            // argument, so the value is the _CustomFormatDate text unchanged.
            ldicDatosFiltros.Add("wc_Fecha", String.Format("{0:dd/MM/yy}", this._Fecha));
            ldicDatosFiltros.Add("wl_Cajas", (llCajas ? "true" : "false"));
            ldicDatosFiltros.Add("wl_Color", (llColor ? "true" : "false"));
            ldicDatosFiltros.Add("wl_Peso", (llPeso ? "true" : "false"));
            ldicDatosFiltros.Add("wc_Documento", lEntrega._Factura);
            ldicDatosFiltros.Add("wc_Divisa", lEntrega._Moneda);
            ldicDatosFiltros.Add("wc_DivisaSimbolo", loDiv._Simbolo.Trim());
            // Symbol position is sent as "D" for right, "I" otherwise. wl_DivisaActiva below is
            // always "1", whatever _DivisaActiva holds.
            ldicDatosFiltros.Add("wc_DivisaPosicionSimbolo", (loDiv._PosicionSimbolo == DerechaIzquierda.Derecha) ? "D" : "I");

            ldicDatosFiltros.Add("wc_DivisaAbrev", loDiv._Abrev);
            ldicDatosFiltros.Add("wc_DivisaCambio", Convert.ToString(loDiv._GetLastCotiza()));
            ldicDatosFiltros.Add("wl_DivisaActiva", "1");

            // Datos de fact que lo necesitan.
            if (lAux._DivisaActiva)
            {
                // Each mask is wrapped as a composite format string; a .NET mask "#,##0.00"
                // becomes "{0:#,##0.00}". The same _DivisaActiva choice as for lMascaraImporte
                // decides between currency and print-object masks.
                lcMascaraDoc = "{0:" + loDiv._MascaraImporte._Mascara_Net + "}";
                lcMascaraPrec = "{0:" + loDiv._MascaraPrecioVenta._Mascara_Net + "}";
            }
            else
            {
                lcMascaraDoc = "{0:" + lAux._Mascara_Importes._Mascara_Net + "}";
                lcMascaraPrec = "{0:" + lAux._Mascara_Precios._Mascara_Net + "}";
            }
            ldicDatosFiltros.Add("wc_MascaraImporte", lcMascaraDoc);
            ldicDatosFiltros.Add("wc_MascaraPrecio", lcMascaraPrec);

            // The box label is the uppercased wc_DesCajas text, replaced by "Nº AGRUP." when boxes
            // and torbetro are both on. The units label comes from wc_DesUnidades only when boxes
            // are on and is "UNID." otherwise.
            lcMascaraAux = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).ToUpper().Trim();
            if (llCajas && llTorbetro)
            {
                lcMascaraAux = "Nº AGRUP.";
            }
            ldicDatosFiltros.Add("wc_DesCajas", lcMascaraAux);
            lcMascaraAux = (llCajas) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_DesUnidades")).ToUpper().Trim() : "UNID.";

            ldicDatosFiltros.Add("wc_DesUnidades", lcMascaraAux);

            #region Giros
            /*La clave para Pago e Importe del giro es el numero del giro. ej. wc_GiroFecha_1, wc_GiroImporte_1.
                       wc_GiroFecha_1 para Pago , wc_GiroImporte_1 para Importe.*/
            var lArrayFecha = new string[ ] { this._Fecha, "", "", "", "", "", "", "" };
            // A delivery has a single instalment. Only index 0 is filled (delivery date and gross
            // amount), and only the _1 keys are sent to the report.
            var lArrayImporte = new string[ ] { lMascaraImporte.StringFormatNet(lEntrega._Entrega), "", "", "", "", "", "", "" };

            ldicDatosFiltros.Add("wc_GiroFecha_1", lArrayFecha[0]);
            ldicDatosFiltros.Add("wc_GiroImporte_1", lArrayImporte[0]);
            #endregion

            #region Importes

            // Every amount variable starts empty and stays empty for an unvalued document, so the
            // report still gets each key.
            string lcDocTotalBase = string.Empty;
            string lcDocTotDocDivisa = string.Empty;
            string lcDocTotDivisa = string.Empty;

            string lcBaseIvaHtml = string.Empty;
            string lcIvaPercentHtml = string.Empty;
            string lcIvaHtml = string.Empty;

            string lcIvaRecPercentHtml = string.Empty;
            string lcIvaRecHtml = string.Empty;

            string lcProntoPagoHtml = string.Empty;
            string lcProntoPagoPorcenHtml = string.Empty;
            string lcEntregaHtml = string.Empty;
            string lcEntregaBaseIvaHtml = string.Empty;

            if (lAux._Valorado)
            {
                // The total base adds _BimpoDiv over all VAT lines of the entry; the per-line
                // breakdown below uses _Bimpo instead.
                lcDocTotalBase = lMascaraImporte.StringFormatNet(loAsientos._LineasIVA.Sum(l => l._BimpoDiv));

                lcDocTotDocDivisa = lMascaraImporte.StringFormatNet(lEntrega._Entrega);
                lcDocTotDivisa = lAux._Mascara_Importes.StringFormatNet(lEntrega._Entrega);

                // With VAT broken down, each VAT line adds one value to each column string,
                // separated by newlines, so two lines give two stacked values per column.
                if (loAsientos._LineasIVA.Count > 0 && lAux._IVA_Desglosado)
                {
                    lcMascaraAux = string.Empty;
                    foreach (IAsientosDatosIva loLin in loAsientos._LineasIVA)
                    {
                        lcMascaraAux = lMascaraImporte.StringFormatNet(Convert.ToDecimal(loLin._Bimpo));
                        lcBaseIvaHtml += string.IsNullOrEmpty(lcBaseIvaHtml) ? lcMascaraAux : string.Format("{0}{1}", Environment.NewLine, lcMascaraAux);

                        lcMascaraAux = lMascaraPorcentaje.StringFormatNet(Convert.ToDecimal(loLin._PorcenIVA));
                        lcIvaPercentHtml += string.IsNullOrEmpty(lcIvaPercentHtml) ? lcMascaraAux : string.Format("{0}{1}", Environment.NewLine, lcMascaraAux);

                        lcMascaraAux = lMascaraImporte.StringFormatNet(Convert.ToDecimal(loLin._IVA));
                        lcIvaHtml += string.IsNullOrEmpty(lcIvaHtml) ? lcMascaraAux : string.Format("{0}{1}", Environment.NewLine, lcMascaraAux);

                        // A zero surcharge rate or amount becomes a single space, so the surcharge
                        // columns keep one entry per VAT line and stay aligned with the base and
                        // VAT columns.
                        if (Convert.ToDecimal(loLin._PorcenRec) > 0.0M)
                        {
                            lcMascaraAux = lMascaraPorcentaje.StringFormatNet(Convert.ToDecimal(loLin._PorcenRec));
                        }
                        else
                        {
                            lcMascaraAux = " ";
                        }
                        lcIvaRecPercentHtml += string.IsNullOrEmpty(lcIvaRecPercentHtml) ? lcMascaraAux : string.Format("{0}{1}", Environment.NewLine, lcMascaraAux);

                        if (Convert.ToDecimal(loLin._Recargo) > 0.0M)
                        {
                            lcMascaraAux = lMascaraImporte.StringFormatNet(Convert.ToDecimal(loLin._Recargo));
                        }
                        else
                        {
                            lcMascaraAux = " ";
                        }
                        lcIvaRecHtml += string.IsNullOrEmpty(lcIvaRecHtml) ? lcMascaraAux : string.Format("{0}{1}", Environment.NewLine, lcMascaraAux);
                    }
                }
            }

            // Entrega, prompt-payment, non-fiscal retention and freight variables are sent as
            // empty strings, so reports built for full invoices still find the keys.
            ldicDatosFiltros.Add("wc_Entrega", lcEntregaHtml);
            ldicDatosFiltros.Add("wc_EntregaBaseIva", lcEntregaBaseIvaHtml);

            ldicDatosFiltros.Add("wc_TotalBase", lcDocTotalBase);
            ldicDatosFiltros.Add("wc_TotalDocumento", lcDocTotDocDivisa);
            ldicDatosFiltros.Add("wc_TotalDocumentoDivisa", lcDocTotDivisa);

            ldicDatosFiltros.Add("wc_BaseIva", lcBaseIvaHtml);
            ldicDatosFiltros.Add("wc_IvaPercent", lcIvaPercentHtml);
            ldicDatosFiltros.Add("wc_Iva", lcIvaHtml);

            ldicDatosFiltros.Add("wc_IvaRecPercent", lcIvaRecPercentHtml);
            ldicDatosFiltros.Add("wc_IvaRec", lcIvaRecHtml);

            ldicDatosFiltros.Add("wc_Impuesto", Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")));

            ldicDatosFiltros.Add("wc_ProntoPago", lcProntoPagoHtml);
            ldicDatosFiltros.Add("wc_ProntoPagoPercent", lcProntoPagoPorcenHtml);

            ldicDatosFiltros.Add("wc_TotalDocSinRetNoFisc", "");
            ldicDatosFiltros.Add("wc_RetNoFisc", "");
            ldicDatosFiltros.Add("wc_RetNoFiscNombre", "");

            // Reads _Valorado through _DocPrint, the same object as lAux.
            ldicDatosFiltros.Add("wl_Valorado", (_DocPrint._Valorado ? "true" : "false"));

            ldicDatosFiltros.Add("wc_PortesImport", "");
            ldicDatosFiltros.Add("wc_PortesImportDivisa", "");
            ldicDatosFiltros.Add("wc_Portes", "");

            #endregion
            return ldicDatosFiltros;

        }

        /// <summary>
        /// Returns a one-line table in the layout of invoice line reports, holding the delivery's
        /// concept and amount. It needs _DocPrint to be a DocPrintEntregaFactura with _Entrega set.
        /// </summary>
        public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable ldtDatos = new DataTable();

            DataRow ldr;

            DocPrintEntregaFactura loPrint = this._DocPrint as DocPrintEntregaFactura;
            Entrega loEntrega = loPrint._Entrega;
            Divisa loDiv = new Divisa(loEntrega._Moneda);

            if (tdicParametros != null)
            {
                var llValorado = tdicParametros.ContainsKey("_Valorado") ? Convert.ToBoolean(tdicParametros["_Valorado"]) : loPrint._Valorado;
                var llIvaDesglosado = tdicParametros.ContainsKey("_IVA_Desglosado") ? Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]) : _DocPrint._IVA_Desglosado;
                if (tdicParametros.ContainsKey("_Imprimir_Series"))
                {
                    bool llSeries = Convert.ToBoolean(tdicParametros["_Imprimir_Series"]);
                }

                if (tdicParametros.ContainsKey("_SoloPenReci"))
                {
                    bool llSoloPenReci = Convert.ToBoolean(tdicParametros["_SoloPenReci"]);
                }
            }

            // Numeric columns carry a "Mascara" extended property holding the .NET format string
            // the report should use; price and amount follow the currency mask when _DivisaActiva
            // is set.
            ldtDatos.Columns.Add("empresa", typeof(string));
            ldtDatos.Columns.Add("codigo", typeof(string));
            ldtDatos.Columns.Add("descripcion", typeof(string));
            ldtDatos.Columns.Add("peso", typeof(Decimal));
            ldtDatos.Columns["peso"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Pesos._Mascara_Net);

            ldtDatos.Columns.Add("color", typeof(string));
            ldtDatos.Columns.Add("talla", typeof(string));
            ldtDatos.Columns.Add("unidades", typeof(Decimal));
            ldtDatos.Columns["unidades"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Unidades._Mascara_Net);

            ldtDatos.Columns.Add("cajas", typeof(Decimal));
            ldtDatos.Columns["cajas"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Cajas._Mascara_Net);

            ldtDatos.Columns.Add("precio", typeof(Decimal));
            ldtDatos.Columns["precio"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? loDiv._MascaraPrecioVenta._Mascara_Net : loPrint._Mascara_Precios._Mascara_Net);

            ldtDatos.Columns.Add("preciomon", typeof(Decimal));
            ldtDatos.Columns["preciomon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);

            ldtDatos.Columns.Add("dto1", typeof(Decimal));
            ldtDatos.Columns["dto1"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("dto2", typeof(Decimal));
            ldtDatos.Columns["dto2"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("dto3", typeof(Decimal));
            ldtDatos.Columns["dto3"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("dto4", typeof(Decimal));
            ldtDatos.Columns["dto4"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("dto5", typeof(Decimal));
            ldtDatos.Columns["dto5"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("dto6", typeof(Decimal));
            ldtDatos.Columns["dto6"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Porcentajes._Mascara_Net);

            ldtDatos.Columns.Add("importe", typeof(Decimal));
            ldtDatos.Columns["importe"].ExtendedProperties.Add("Mascara", loPrint._DivisaActiva ? loDiv._MascaraImporte._Mascara_Net : loPrint._Mascara_Importes._Mascara_Net);

            ldtDatos.Columns.Add("importemon", typeof(decimal));
            ldtDatos.Columns["importemon"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Precios._Mascara_Net);

            ldtDatos.Columns.Add("series", typeof(string));

            ldtDatos.Columns.Add("pendientes", typeof(Decimal));
            ldtDatos.Columns["pendientes"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Unidades._Mascara_Net);

            ldtDatos.Columns.Add("servidas", typeof(Decimal));
            ldtDatos.Columns["servidas"].ExtendedProperties.Add("Mascara", loPrint._Mascara_Unidades._Mascara_Net);

            ldtDatos.Columns.Add("linia", typeof(Int32));
            ldtDatos.Columns.Add("ubica", typeof(string));

            // dto3 to dto6 and preciomon's sibling fields not assigned below stay DBNull in the
            // row.
            ldr = ldtDatos.NewRow();

            ldr["empresa"] = this._Empresa;
            ldr["codigo"] = string.Empty;
            ldr["descripcion"] = loEntrega._Concepto;
            ldr["series"] = string.Empty;

            ldr["peso"] = 0;
            ldr["color"] = String.Empty;
            ldr["talla"] = String.Empty;

            // Datos de posición para las entregas a cuenta
            ldr["unidades"] = 1;
            // The delivery is printed as one unit with no boxes, weight or discounts, so price and
            // amount both equal the gross delivery.
            ldr["cajas"] = 0;

            ldr["dto1"] = 0;
            ldr["dto2"] = 0;

            //El precio y el importe en la divisa del documento.
            ldr["precio"] = loEntrega._Entrega;
            // The gross amount is used as is for document and company currency; no conversion is
            // done.
            ldr["importe"] = loEntrega._Entrega;

            //El precio y el importe en la divisa de la empresa.
            ldr["preciomon"] = loEntrega._Entrega;
            ldr["importemon"] = loEntrega._Entrega;

            // The single line is numbered 1.
            ldr["linia"] = 1;
            ldr["ubica"] = string.Empty;

            ldtDatos.Rows.Add(ldr);

            return ldtDatos;
        }

        #endregion

        #region "Datos"
        /// <summary>
        /// Key of the maintenance: company and code are filters that limit the load to one party,
        /// and Linia is the line field that numbers the rows. Empresa and Codigo start empty and
        /// Linia at 0.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Codigo { get; set; }
            public ClaveTRel _Linia { get; set; }
            public Clave()
            {
                _Empresa = new ClaveTRel();
                _Empresa._EsFiltro = true;
                _Codigo = new ClaveTRel();
                _Codigo._EsFiltro = true;
                _Linia = new ClaveTRel();
                _Linia._EsCampoLinea = true;

                _Empresa._Valor = "";
                _Codigo._Valor = "";
                _Linia._Valor = 0;
            }
        }
        #endregion

        /// <summary>
        /// One delivery row. The setters of the core columns pass a changed value to the parent
        /// through _Exportar_Null; the tracking fields and the auxiliary selection fields store
        /// values without telling the parent.
        /// </summary>
        public class Entrega : ILinTRel
        {
            /// <summary>
            /// Previous-exercise row matched by _Guid_Ori, loaded lazily by
            /// drEntregaEjercicioAnterior and kept once found.
            /// </summary>
            private System.Data.DataRow _drEntregaEjercicioAnterior = null;
            /// <summary>
            /// A new row starts with the current company, the company currency and today's date.
            /// </summary>
            private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            private string _cCodigo = "";
            private DateTime _dFecha = DateTime.Today;
            private string _cConcepto = "";
            private string _cTipo_Iva = "";
            private decimal _nEntrega = 0.0m;
            private decimal _nLiquidado = 0.0m;
            private string _cMoneda = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
            private string _cCuenta = "";
            private string _cFactura = "";
            private string _cN_Factura = "";
            private string _cAsi = "";
            private string _cAlbaran = "";
            private int _nLinia;
            private string _cEjercicio = "";
            private bool _lSel = false;
            private decimal _nAuxiDispoParaLiq = 0.0m;
            private decimal _nAuxiALiq = 0.0m;
            private int _nAuxiLiqParcTotal = 0;
            private string _cGuid_Exp = "";
            private string _cGuid_Ori = "";
            private string _cGuid = "";
            private Nullable<DateTime> _dImportar;
            private Nullable<DateTime> _dExportar;
            private int _nCom_estado = 0;
            private DateTime _dCom_fecha;
            private DateTime _dCom_ini;
            private string _cSucursal = "";
            private string _cGuid_Id = "";

            /// <summary>
            /// The core column setters do nothing when the value is unchanged, so assigning the
            /// same value does not notify the parent.
            /// </summary>
            public string _Empresa
            {
                get { return _cEmpresa; }
                set
                {
                    if (value != this._cEmpresa)
                    {
                        this._cEmpresa = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            /// <summary>
            /// Outside loading, a new code applies the default VAT type from _GetTipoIva, when it
            /// is not blank, by writing the field directly without validation. It then re-derives
            /// the account and refreshes that cell.
            /// </summary>
            public string _Codigo
            {
                get
                {
                    return _cCodigo;
                }

                set
                {
                    if (value != this._cCodigo)
                    {
                        this._cCodigo = value;
                        this.loParent._Exportar_Null();
                        if (this.loParent != null && !this.loParent._bIsLoading)
                        {
                            string lcTipoIn = string.Empty;
                            lcTipoIn = ((EntregasFactura)(_Parent))._GetTipoIva();
                            if (!string.IsNullOrWhiteSpace(lcTipoIn))
                            {
                                this._cTipo_Iva = lcTipoIn;
                            }
                            this.Cuenta_Entregas("", true);
                        }
                    }
                }
            }
            public DateTime _Fecha
            {
                get
                {
                    return _dFecha;
                }

                set
                {
                    if (value != this._dFecha)
                    {
                        this._dFecha = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public string _Concepto
            {
                get
                {
                    return _cConcepto;
                }

                set
                {
                    if (value != this._cConcepto)
                    {
                        this._cConcepto = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            /// <summary>
            /// Outside loading, a changed type is reverted and the cell refreshed when
            /// CamposTRel_Validar_Valor returns true or ValidarTipoIVA returns false. During
            /// loading the value is stored as given.
            /// </summary>
            public string _TipoIva
            {
                get
                {
                    return _cTipo_Iva;
                }

                set
                {
                    if (this.loParent != null && !this.loParent._bIsLoading)
                    {
                        if ( (this._cTipo_Iva != value) && 
                            (this.loParent.CamposTRel_Validar_Valor("_TipoIva", value, this) || !this.ValidarTipoIVA(value)) )
                        {
                            value = this._cTipo_Iva;
                            this.loParent._Refresh("_TipoIva");
                        }
                    }
                    if (value != this._cTipo_Iva)
                    {
                        this._cTipo_Iva = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            /// <summary>
            /// Loaded only for an invoiced row with _Guid_Ori set, from entre_cl in the "gestion-1"
            /// database by Guid_id. When no row is found the property returns null and the query
            /// runs again on the next read.
            /// </summary>
            public DataRow drEntregaEjercicioAnterior
            {
                get
                {
                    if (_drEntregaEjercicioAnterior == null)
                    {
                        DataTable ltAnterior = new DataTable();
                        if ( !string.IsNullOrWhiteSpace( Convert.ToString(_Factura) ) && 
                             !string.IsNullOrWhiteSpace(this._Guid_Ori) &&
                             DB.SQLExec("Select *  From " + DB.SQLDatabase("gestion-1", "entre_cl") +
                                            " where Guid_id =" + DB.SQLString(this._Guid_Ori), ref ltAnterior) &&
                                ltAnterior != null && ltAnterior.Rows.Count > 0)
                        {
                            _drEntregaEjercicioAnterior = ltAnterior.Rows[0];
                        }
                    }
                    return _drEntregaEjercicioAnterior;
                }
            }
            /// <summary>
            /// Returns true when the type may be used. A delivery on a customer-side account or
            /// code is accepted without checks. Otherwise a type marked exempt with a rate above
            /// zero is refused, and the reason is set on the principal maintenance.
            /// </summary>
            private bool ValidarTipoIVA(string tcValue)
            {
                if (CONTABILIDAD._EsEntregaCliente(this._Cuenta) || CONTABILIDAD._EsCliente(this._Codigo))
                {
                    return true;
                }
                Dictionary<string, object> ldicTipoIVA = new Dictionary<string, object>();

                ldicTipoIVA = DB.SQLREGValor("TIPO_IVA", "codigo", tcValue, "GESTION");

                // A code missing from TIPO_IVA gives an empty dictionary and is accepted here;
                // whether it exists is checked by CamposTRel_Validar_Valor. Example: exento true
                // with iva 21 is refused, exento false is accepted.
                bool llRetval = ldicTipoIVA.Count > 0 && Convert.ToBoolean(ldicTipoIVA["exento"]) && Convert.ToDecimal(ldicTipoIVA["iva"]) > 0.0M;

                if ( llRetval )
                {
                    ((EntregasFactura)(_Parent))._ewMantePrincipal._Error_Message = "El código de " + tcValue.Trim().ToUpper() + " introducido no es posible utilizarlo para la generación de asientos de entregas a cuenta, ya que se trata de un " + tcValue.Trim().ToUpper() + " no sujeto con porcentaje mayor que cero.";
                }
                return !llRetval;
            }
            public decimal _Entrega
            {
                get
                {
                    return _nEntrega;
                }

                set
                {
                    if (value != this._nEntrega)
                    {
                        this._nEntrega = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public decimal _Liquidado
            {
                get
                {
                    return _nLiquidado;
                }

                set
                {
                    if (value != this._nLiquidado)
                    {
                        this._nLiquidado = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            /// <summary>
            /// Amount still free for liquidation. Example: _Entrega 500 with _Liquidado 200 gives
            /// 300.
            /// </summary>
            public decimal _ImporteDisponible
            {
                get
                {
                    return this._Entrega - this._Liquidado;
                }
            }
            public string _Moneda
            {
                get
                {
                    return _cMoneda;
                }

                set
                {
                    // Outside loading, a changed currency is reverted and the cell refreshed when
                    // CamposTRel_Validar_Valor returns true.
                    if (this.loParent != null && !this.loParent._bIsLoading && this._cMoneda != value)
                    {
                        if (loParent.CamposTRel_Validar_Valor("_Moneda", value, this))
                        {
                            value = this._cMoneda;
                            this.loParent._Refresh("_Moneda");
                        }
                    }
                    if (value != this._cMoneda)
                    {
                        this._cMoneda = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public string _Cuenta
            {
                get
                {
                    return _cCuenta;
                }

                set
                {
                    if (value != this._cCuenta)
                    {
                        // Outside loading, a non-blank value first goes through
                        // FUNCTIONS._Punto_Por_Ceros. Cuenta_Entregas may then replace it with the
                        // derived delivery account.
                        if (this.loParent != null && !loParent._bIsLoading && this._cCuenta != value)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                value = FUNCTIONS._Punto_Por_Ceros(value, 0);
                            }
                            value = Cuenta_Entregas(value);
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // Only a value whose length differs from the configured account
                                // length (wn_digitos) is passed to CamposTRel_Validar_Valor; a
                                // true result reverts to the previous account.
                                if ((value.Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos))) && this.loParent.CamposTRel_Validar_Valor("_Cuenta", value, this))
                                {
                                    value = this._cCuenta;
                                    this.loParent._Refresh("_Cuenta");
                                }
                            }
                        }

                        if (value != this._cCuenta)
                        {
                            this._cCuenta = value;
                            this.loParent._Exportar_Null();
                        }
                    }
                }
            }
            public string _Factura
            {
                get
                {
                    return _cFactura;
                }

                set
                {
                    if (value != this._cFactura)
                    {
                        this._cFactura = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public string _N_Factura
            {
                get
                {
                    return _cN_Factura;
                }

                set
                {
                    if (value != this._cN_Factura)
                    {
                        this._cN_Factura = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public string _Asi
            {
                get
                {
                    return _cAsi;
                }

                set
                {
                    if (value != this._cAsi)
                    {
                        this._cAsi = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public string _Albaran
            {
                get
                {
                    return _cAlbaran;
                }

                set
                {
                    if (value != this._cAlbaran)
                    {
                        this._cAlbaran = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }
            public int _Linia
            {
                get
                {
                    return _nLinia;
                }

                set
                {
                    if (value != this._nLinia)
                    {
                        this._nLinia = value;
                        this.loParent._Exportar_Null();
                    }
                }
            }

            /// <summary>
            /// The exercise, selection and Auxi fields are working values for the screens that
            /// choose and liquidate deliveries; their setters do not notify the parent.
            /// </summary>
            public string _Ejercicio
            {
                get
                {
                    return _cEjercicio;
                }

                set
                {
                    if (value != this._cEjercicio)
                    {
                        this._cEjercicio = value;
                    }
                }
            }

            public bool _Sel
            {
                get
                {
                    return _lSel;
                }

                set
                {
                    if (value != this._lSel)
                    {
                        this._lSel = value;
                    }
                }
            }

            public decimal _AuxiDispoParaLiq
            {
                get
                {
                    return _nAuxiDispoParaLiq;
                }

                set
                {
                    if (value != this._nAuxiDispoParaLiq)
                    {
                        this._nAuxiDispoParaLiq = value;
                    }
                }
            }
            public decimal _AuxiALiq
            {
                get
                {
                    return _nAuxiALiq;
                }

                set
                {
                    if (value != this._nAuxiALiq)
                    {
                        this._nAuxiALiq = value;
                    }
                }
            }
            public int _AuxiLiqParcTotal
            {
                get
                {
                    return _nAuxiLiqParcTotal;
                }

                set
                {
                    if (value != this._nAuxiLiqParcTotal)
                    {
                        this._nAuxiLiqParcTotal = value;
                    }
                }
            }
            /// <summary>
            /// The tracking fields filled from the optional columns use plain setters with no
            /// change check and no parent notification.
            /// </summary>
            public string _Guid_Exp
            {
                get
                {
                    return _cGuid_Exp;
                }

                set
                {
                    _cGuid_Exp = value;
                }
            }
            public string _Guid_Ori
            {
                get
                {
                    return _cGuid_Ori;
                }

                set
                {
                    _cGuid_Ori = value;
                }
            }
            public string _Guid
            {
                get
                {
                    return _cGuid;
                }
                set
                {
                    _cGuid = value;
                }
            }
            public System.Nullable<DateTime> _Importar
            {
                get
                {
                    return _dImportar;
                }

                set
                {
                    _dImportar = value;
                }
            }
            public System.Nullable<DateTime> _Exportar
            {
                get
                {
                    return _dExportar;
                }

                set
                {
                    _dExportar = value;
                }
            }
            public int _Com_estado
            {
                get
                {
                    return _nCom_estado;
                }

                set
                {
                    _nCom_estado = value;
                }
            }
            public DateTime _Com_fecha
            {
                get
                {
                    return _dCom_fecha;
                }

                set
                {
                    _dCom_fecha = value;
                }
            }
            public DateTime _Com_ini
            {
                get
                {
                    return _dCom_ini;
                }

                set
                {
                    _dCom_ini = value;
                }
            }

            public string _Sucursal
            {
                get { return _cSucursal; }
                set { _cSucursal = value; }
            }

            /// <summary>
            /// The first read of a blank id creates an uppercase GUID and keeps it. Any read
            /// therefore fixes the row's identity, including the one in
            /// TraspasadoASiguienteEjercicio.
            /// </summary>
            public string _Guid_Id
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(_cGuid_Id))
                    {
                        _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                    }
                    return _cGuid_Id;
                }

                set
                {
                    _cGuid_Id = value;
                }
            }

            /// <summary>
            /// Returns the account a delivery should use, based on the pattern from
            /// _GetCuentaEntregas. With no pattern the trimmed input is returned unchanged.
            /// tlRefresh writes a changed result straight into the field and refreshes the cell,
            /// without the _Cuenta setter's checks.
            /// </summary>
            private string Cuenta_Entregas(string tcCuenta = "", bool tlRefresh = false)
            {
                string lcRetval;

                if (string.IsNullOrWhiteSpace(tcCuenta))
                {
                    lcRetval = string.Empty;
                }
                else
                {
                    lcRetval = tcCuenta.Trim();
                }

                string lcCtaRegEntreg = ((EntregasFactura)(_Parent))._GetCuentaEntregas();
                if (!string.IsNullOrWhiteSpace(lcCtaRegEntreg))
                {
                    var lnDigit3 = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_digito3"));
                    // The prefix length falls back to 3 and the full account length to 8 when
                    // their settings are zero.
                    if (lnDigit3 == 0) lnDigit3 = 3; //cojemos de tres digitos.
                    var lnDigit = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                    if (lnDigit == 0) lnDigit = 8;
                    
                    // A blank input, or one whose prefix differs from the pattern's, becomes
                    // pattern prefix + the code's digits after the prefix. Example: pattern
                    // "43800000" and code "43000012" give "43800012"; "43800005" keeps its prefix
                    // and is returned unchanged; an input shorter than the prefix is kept.
                    if (string.IsNullOrWhiteSpace(lcRetval) || 
                        lcRetval.Length >= lnDigit3 && lcCtaRegEntreg.Substring(0, lnDigit3) != lcRetval.Substring(0, lnDigit3) )
                    {
                        // The code must be at least as long as the full account length, and the
                        // pattern at least as long as the prefix, or Substring throws.
                        lcRetval = lcCtaRegEntreg.Substring(0, lnDigit3) + this._cCodigo.Substring(lnDigit3, lnDigit - lnDigit3);
                    }
                    if (tlRefresh && lcRetval != this._cCuenta)
                    {
                        this._cCuenta = lcRetval;
                        this.loParent._Refresh("_Cuenta");
                    }
                }
                return lcRetval;
             }

            /// <summary>
            /// The parent is not set here; it is assigned through _Parent, which the setters and
            /// Cuenta_Entregas depend on.
            /// </summary>
            public Entrega()
            {
            }
            /// <summary>
            /// A row counts as filled only when its amount is non-zero.
            /// </summary>
            public bool Fila_Plena()
            {
                return _Entrega != 0.0M;
            }
            /// <summary>
            /// Finds the exercise whose "anterior" equals the current wc_any, then looks in that
            /// exercise's entre_cl for a row whose Guid_Ori equals this row's _Guid_Id. With no
            /// next exercise, or no such row, the result is false.
            /// </summary>
            public bool TraspasadoASiguienteEjercicio()
            {
                bool llTraspasado = false;
                DataTable ltEntregaEjerNou = new DataTable();
                DataTable ltAnyAnterior = new DataTable();
                string lcAnyo = string.Empty;
                DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE anterior = " + DB.SQLString( EW_GLOBAL._GetVariable("wc_any") ),  ref ltAnyAnterior);
                if (ltAnyAnterior.Rows.Count > 0)
                {
                    lcAnyo = Convert.ToString(ltAnyAnterior.Rows[0]["ejer"]).Trim();
                }
                if (!string.IsNullOrWhiteSpace(lcAnyo) &&
                    DB.SQLExec("Select *  From " + DB.SQLDatabase(lcAnyo, "entre_cl") +
                                   " where Guid_Ori =" + DB.SQLString(this._Guid_Id), ref ltEntregaEjerNou) &&
                       ltEntregaEjerNou != null && ltEntregaEjerNou.Rows.Count > 0)
                {
                    llTraspasado = true;
                }
                return llTraspasado;
            }
            /// <summary>
            /// Writes nLiquidado into liquidado of the "gestion-1" entre_cl row whose Guid_id
            /// equals this row's _Guid_Ori. The result reports whether the statement ran; lnRows is
            /// not checked, so an update that matched no row still returns true.
            /// </summary>
            public bool lActualizarLiquidadoEjercicioAnterior(decimal nLiquidado)
            {
                bool llActuvacion = false;

                int lnRows = 0;

                if (DB.SQLExec("Update " + DB.SQLDatabase("gestion-1", "entre_cl") + " set liquidado = " +
                            DB.SQLString(nLiquidado) + " where Guid_id =" + DB.SQLString(this._Guid_Ori), out lnRows))
                {
                    llActuvacion = true;
                }
                return llActuvacion;
            }
            /// <summary>
            /// True when this row is invoiced, has an origin, and the previous-exercise row has a
            /// customer and a non-blank factura.
            /// </summary>
            public bool EsFacturadoEjercicioAnterior()
            {
                bool llFacturado = false;
                if ( !string.IsNullOrWhiteSpace( Convert.ToString(_Factura)) &&
                     !string.IsNullOrWhiteSpace(this._Guid_Ori) &&
                     this.drEntregaEjercicioAnterior != null && 
                    !string.IsNullOrWhiteSpace(this.drEntregaEjercicioAnterior["cliente"].ToString()))
                {
                   llFacturado = !string.IsNullOrWhiteSpace(this.drEntregaEjercicioAnterior["factura"].ToString());
                }
                return llFacturado;
            }
            /// <summary>
            /// Same test as EsFacturadoEjercicioAnterior, but on the journal entry field asi of
            /// both rows.
            /// </summary>
            public bool EsContablilizadoEjercicioAnterior()
            {
                bool llFacturado = false;

                if (!string.IsNullOrWhiteSpace(Convert.ToString(_Asi)) &&
                     !string.IsNullOrWhiteSpace(this._Guid_Ori) &&
                     this.drEntregaEjercicioAnterior != null && 
                     !string.IsNullOrWhiteSpace(this.drEntregaEjercicioAnterior["cliente"].ToString()))
                {
                    llFacturado = !string.IsNullOrWhiteSpace(this.drEntregaEjercicioAnterior["asi"].ToString());
                }
                return llFacturado;
            }
            /// <summary>
            /// The setter casts to EntregasFactura, so assigning any other type throws
            /// InvalidCastException, while null is accepted.
            /// </summary>
            public object _Parent
            {
                get { return this.loParent; }
                set { this.loParent = (EntregasFactura)value; }
            }
            private EntregasFactura loParent;
        }
    }
}
