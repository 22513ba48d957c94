/*
 * Saves a payment forecast and opens the screens linked to it. _Save runs the base save and then
 * writes the collection date, bank and entry to PREVI_CL. It then updates or inserts the
 * forecast's observation in previobs, saves the cash criterion and recalculates the client's
 * credit limit. When _lSageNetwork is set, it may also register the collection in sn_cobros and
 * refresh the invoice's outstanding amounts. _MultiClave_Completa checks that every key field
 * listed in _Clave has a usable new value. The _Show methods open the forecast form, accounting
 * entry, sales invoice, remittance or maturities, and show a message box instead when a
 * precondition fails.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.cliente.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul;
using brinoria.contabilidad;
using System.Collections.Generic;
using log4net;
using brinoria.@global;
using brinoria.netvfp;
using Sage.O365Management;
using System.Linq;
using brinoria.docsven.Forms;
using brinoria.docsven.Clases;
using brinoria.docsven;

namespace brinoria.cliente
{
    using System.CodeDom.Compiler;

    public partial class PrevisionCobro : ewMante
    {
        #region "Eventos"

        /// <summary>
        /// Each later step runs only while tlRetorno is still true, and the method returns whatever
        /// tlRetorno holds at the end. If the base save fails, no SQL is sent, no credit limit is
        /// recalculated and the method returns false.
        /// </summary>
        public override bool _Save()
        {
            Boolean tlRetorno = false;
          
            tlRetorno = base._Save();

    
            //actualiza previcl.
            if (tlRetorno)
            {
                // A failure of the UPDATE skips the previobs SELECT below and stops the save.
                tlRetorno = DB.SQLExec("UPDATE " + DB.SQLDatabase("comunes", "PREVI_CL") + 
                                                " SET " +
                                                    "cobro = " + DB.SQLString(_Fecha_Cobro, 0, ' ', false) + ", " +
                                                    "banco = " + DB.SQLString(_Banco, 0, ' ', false) + ", " +
                                                    "asiento = " + DB.SQLString(_Asiento, 0, ' ', false) +
                                             " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                                             " AND periodo = " + DB.SQLString(_Ejercicio, 0, ' ', false) +
                                             " AND factura = " + DB.SQLString(_Factura, 0, ' ', false) +
                                             " AND orden = " + DB.SQLString(_Orden, 0, ' ', false) +
                                             " AND impagado = " + DB.SQLString(_Impagado, 0, ' ', false) +
                                             " AND pendiente = " + DB.SQLString(_Pendiente, 0, ' ', false));
                //Observacion PrevCobro
                DataTable ldtOBSPl = new DataTable();
                // The observation row uses the same six-part key as the PREVI_CL update: empresa,
                // periodo, factura, orden, impagado and pendiente. Only its existence matters
                // here, so the result table is read only for its row count.
                tlRetorno = tlRetorno && DB.SQLExec("select empresa,periodo,factura from " + DB.SQLDatabase("comunes", "previobs") + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and periodo=" + DB.SQLString(_Ejercicio, 0, ' ', false) + " and factura=" + DB.SQLString(_Factura, 0, ' ', false) + " and orden=" + DB.SQLString(_Orden, 0, ' ', false) + " and impagado=" + DB.SQLString(_Impagado, 0, ' ', false) + " and pendiente=" + DB.SQLString(_Pendiente, 0, ' ', false), ref ldtOBSPl);
                if (tlRetorno)
                {
                    // A select followed by an update or insert means each key gets a single
                    // previobs row. That row is created on the first save and overwritten on later
                    // saves.
                    if (ldtOBSPl.Rows.Count > 0)
                    {
                        tlRetorno = DB.SQLExec("update " + DB.SQLDatabase("comunes", "previobs") +
                            " set observacio=" + DB.SQLString(_Observacion, 0, ' ', false) +
                            " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) +
                            " and periodo=" + DB.SQLString(_Ejercicio, 0, ' ', false) +
                        " and factura=" + DB.SQLString(_Factura, 0, ' ', false) +
                        " and orden=" + DB.SQLString(_Orden, 0, ' ', false) +
                        " and impagado=" + DB.SQLString(_Impagado, 0, ' ', false) +
                        " and pendiente=" + DB.SQLString(_Pendiente, 0, ' ', false));
                        // On failure, the error is reported through Gestionar_Mensaje with "_Save"
                        // as the origin, and tlRetorno stays false for the caller.
                        if (!tlRetorno)
                        {
                            this.Gestionar_Mensaje("Error en la consulta UPDATE para actualizar registro PREVIOBS.", "_Save");
                        }
                    }
                    else
                    {
                        // The row's user falls back to _lcUsuario when _Usuario is null, empty or
                        // only whitespace.
                        string lcUsuario = string.IsNullOrWhiteSpace(_Usuario) ? _lcUsuario : _Usuario;
                        // The new row stores the observation text and also records the client code
                        // in the proveclien column.
                        tlRetorno = DB.SQLExec("insert into " + DB.SQLDatabase("comunes", "previobs") + " (usuario,empresa," + 
                        "periodo,factura,orden,impagado,pendiente,observacio,proveclien) values ( "+ 
                        DB.SQLString(lcUsuario, 0, ' ', false) + ", " +
                        DB.SQLString(_Empresa, 0, ' ', false) + ", " +
                        DB.SQLString(_Ejercicio, 0, ' ', false) + ", " +
                        DB.SQLString(_Factura, 0, ' ', false) + ", " +
                        DB.SQLString(_Orden, 0, ' ', false) + ", " +
                        DB.SQLString(_Impagado, 0, ' ', false) + ", " +
                        DB.SQLString(_Pendiente, 0, ' ', false) + ", " +
                        DB.SQLString(_Observacion, 0, ' ', false) + ", " +
                        DB.SQLString(_Cliente, 0, ' ', false) + " ) ");
                        if (!tlRetorno)
                        {
                            this.Gestionar_Mensaje("Error en la consulta INSERT para actualizar registro PREVIOBS.", "_Save");
                        }
                    }
                }
                else
                {
                    // This branch is taken whenever tlRetorno is false after the select line, and
                    // the message names the SELECT.
                    this.Gestionar_Mensaje("Error en la consulta SELECT para comprobar la existencia registro PREVIOBS.", "_Save");
                }
            }

            // Both calls run only after the base save and every previobs statement have succeeded.
            // Neither call changes tlRetorno, so neither can turn a successful save into a failed
            // one.
            if (tlRetorno)
            {
                this.SaveCriterioCaja(); 
                this.CalcularLimiteCredito();
            }

            // Everything in this block is gated on _lSageNetwork. The registration call at the end
            // runs whether or not the forecast is marked _Cobrada, and whether or not the inner
            // queries left tlRetorno true.
            if (tlRetorno && _lSageNetwork)
            {
                if (_Cobrada)
                {
                    // Both limits come from global variables and are compared inclusively. A
                    // collection dated on the first or last day of the period therefore still
                    // qualifies.
                    DateTime ldtFechaInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                    DateTime ldtFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                    if (_Fecha_Cobro != null && _Fecha_Cobro >= ldtFechaInicio && _Fecha_Cobro <= ldtFechaFin)
                    {
                        DataTable ldtPrevisiones = new DataTable();
                        // Only rows with DELETED = 0 count. Unlike the previobs key, this lookup
                        // does not filter on pendiente. If no sn_previcl row exists, no collection
                        // is registered.
                        tlRetorno = DB.SQLExec("select empresa,periodo,factura,guid_id from " + DB.SQLDatabase("COMUNES", "sn_previcl") + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and periodo=" + DB.SQLString(_Ejercicio, 0, ' ', false) + " and factura=" + DB.SQLString(_Factura, 0, ' ', false) + " and orden=" + DB.SQLString(_Orden, 0, ' ', false) + " and impagado=" + DB.SQLString(_Impagado, 0, ' ', false) + " AND DELETED = 0 ", ref ldtPrevisiones);
                        if (tlRetorno && ldtPrevisiones.Rows.Count > 0)
                        {
                            DataTable ldtCobroSN = new DataTable();
                            // A collection is inserted only when no non-deleted sn_cobros row
                            // exists for this empresa, periodo, factura, orden and impagado.
                            // Saving the same collected forecast again therefore adds no second
                            // row.
                            tlRetorno = DB.SQLExec("select empresa,periodo,factura from " + DB.SQLDatabase("COMUNES", "sn_cobros") + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and periodo=" + DB.SQLString(_Ejercicio, 0, ' ', false) + " and factura=" + DB.SQLString(_Factura, 0, ' ', false) + " and orden=" + DB.SQLString(_Orden, 0, ' ', false) + " and impagado=" + DB.SQLString(_Impagado, 0, ' ', false) + " AND DELETED = 0 ", ref ldtCobroSN);
                            if (tlRetorno && ldtCobroSN.Rows.Count == 0)
                            {
                                // The same uppercase GUID is stored as both ERPKEY and GUID_ID of
                                // the new sn_cobros row.
                                string lcGuidCobro = Guid.NewGuid().ToString().ToUpperInvariant();
                                DataTable ldtResult = new DataTable();
                                // The entry number defaults to 1 and is replaced by the highest
                                // ENTRYNUMB plus one for the same empresa and periodo. For
                                // example, a current maximum of 41 gives 42.
                                int lnEntryNumb = 1;

                                DataTable ldtCobroMax = new DataTable();
                                // The result of this query is not checked. If it returns no row,
                                // or MAX is NULL because the company and year have no collections
                                // yet, lnEntryNumb stays at 1.
                                DB.SQLExec("select max(entrynumb) as entrynumb from " + DB.SQLDatabase("COMUNES", "sn_cobros") + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and periodo=" + DB.SQLString(_Ejercicio, 0, ' ', false), ref ldtCobroMax);
                                if (ldtCobroMax.Rows.Count > 0 && ldtCobroMax.Rows[0]["entrynumb"] != DBNull.Value)
                                {
                                    lnEntryNumb = Convert.ToInt32(ldtCobroMax.Rows[0]["entrynumb"]) + 1;
                                }
                                
                                // The invoice is looked up in c_factuven by empresa and numero.
                                // Its GUID, with trailing spaces removed, becomes FACTERPKEY, or
                                // an empty string when no invoice row is found.
                                DB.SQLExec("select guid_id from " + DB.SQLDatabase("gestion", "c_factuven") + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and numero=" + DB.SQLString(_Factura, 0, ' ', false), ref ldtResult);
                                string lcGuidFactura = (ldtResult.Rows.Count > 0) ? Convert.ToString(ldtResult.Rows[0]["guid_id"]).TrimEnd() : "";
                                    
                                // NETWORKID is stored empty, COBERPKEY takes the forecast's
                                // _Guid_Id, ESTADOSINC is 0 and DELETED is false. The result of
                                // this insert becomes the method's return value.
                                tlRetorno = DB.SQLExec("insert into " + DB.SQLDatabase("COMUNES", "sn_cobros") + " (EMPRESA,FACTURA,ORDEN,PERIODO,IMPAGADO,NETWORKID,ERPKEY,FACTERPKEY,COBERPKEY,ENTRYNUMB,ESTADOSINC,DELETED,GUID_ID) values ( " + DB.SQLString(this._Empresa, 0, ' ', false) + ", " + DB.SQLString(this._Factura, 0, ' ', false) + ", " + DB.SQLString(this._Orden, 0, ' ', false) + ", " + DB.SQLString(this._Ejercicio, 0, ' ', false) + ", " + DB.SQLString(this._Impagado, 0, ' ', false) + ", '', " + DB.SQLString(lcGuidCobro, 0, ' ', false) + ", " + DB.SQLString(lcGuidFactura, 0, ' ', false) + ", " + DB.SQLString(_Guid_Id, 0, ' ', false) + ", " + DB.SQLString(lnEntryNumb, 0, ' ', false) + ", " + DB.SQLString(0, 0, ' ', false) + ", " + DB.SQLString(false, 0, ' ', false) + ", " + DB.SQLString(lcGuidCobro, 0, ' ', false) + " ) ");

                                // Whether the outstanding amounts are refreshed depends on the
                                // c_factuven lookup, not on the result of the insert above.
                                if (ldtResult.Rows.Count > 0)
                                {
                                    Decimal lnOutstandImporteFactura;
                                    DateTime? lnFechaFacturaMin;
                                    DateTime? lnFechaFacturaMax;
                                    Boolean lbPrevisionesCobroPagoPendiente;
                                    Boolean lbPrevisionesCobroPendientes;
                                    // Of the five out values, only the outstanding invoice amount
                                    // is used below. The minimum and maximum dates and the two
                                    // pending flags are discarded.
                                    CallaBex.S50.SageNetwork.Negocio.SageNetworkFacturaVentaBU.fechaMaximaPrevisionesCobroFacturaVenta(
                                        _Empresa,
                                        _Factura,
                                        _Ejercicio,
                                        _Cliente,
                                        out lnFechaFacturaMin,
                                        out lnFechaFacturaMax,
                                         out lnOutstandImporteFactura,
                                        out lbPrevisionesCobroPagoPendiente,
                                        out lbPrevisionesCobroPendientes);
                                    Decimal lnOutstandFactura = lnOutstandImporteFactura;
                                    if (_Divisa != _lcMonedaEmpresa)
                                    {
                                        // Runs only when the document currency differs from the company
                                        // currency; the converted outstanding goes to OUTSTAND
                                        // while the unconverted amount goes to OUTSTANDIV.
                                        lnOutstandFactura = Divisa._Conversion_En_Divisa(lnOutstandImporteFactura, _Divisa, _lcMonedaEmpresa, "", _Cambio);
                                    }

                                    // The result of this update is ignored. MODIFIED takes the
                                    // local time at the moment of the save.
                                    DB.SQLExec("update " + DB.SQLDatabase("gestion", "SN_CFACVEN") + " set OUTSTANDIV=" + DB.SQLString(lnOutstandImporteFactura, 0, ' ', false) + ", OUTSTAND=" + DB.SQLString(lnOutstandFactura, 0, ' ', false) + ", MODIFIED=" + DB.SQLString(DateTime.Now, 0, ' ', false) + " where empresa=" + DB.SQLString(_Empresa, 0, ' ', false) + " and factura=" + DB.SQLString(_Factura, 0, ' ', false));                                         
                                }
                            }
                        }
                    }
                }
                // This call receives the whole PrevisionCobro instance.
                var lvGestionPrevisiones = new CallaBex.S50.SageNetwork.Negocio.SageNetworkGestionPrevisionesBU();
                lvGestionPrevisiones.GarantizarRegistroSnPrevicl(this);
            }

            return tlRetorno;
    
        } //fin def _Save

        /// <summary>
        /// Asks clsLimiteCredito to recalculate using the FactPendCobro type. When _Cliente is
        /// null, empty or whitespace, the helper is created but nothing is recalculated or saved.
        /// </summary>
        private void CalcularLimiteCredito()
        {
            clsLimiteCredito lclsLimiteCredito = new clsLimiteCredito();
            lclsLimiteCredito._oTipoRecalculo = clsLimiteCredito._TipoRecalculo.FactPendCobro;
            if (!string.IsNullOrWhiteSpace(_Cliente))
            {
                lclsLimiteCredito._CodigoCliente = _Cliente;
                lclsLimiteCredito._RecalcularYGuardar(true, false);
            }

        }//fin def CalcularLimiteCredito

        /// <summary>
        /// _Clave is a comma-separated list of field names, and each name is looked up in
        /// _lisCampos as written. Any name missing from _lisCampos makes the result false. The loop
        /// keeps going after a failure, but because each case uses &amp;&amp;, a false result is
        /// never set back to true.
        /// </summary>
        public override bool _MultiClave_Completa()
        {
            Boolean tlRetorno = true;
            string[] lcCamposClaveList = _Clave.Split(',');
            string lcValor;

            foreach(var lcCampo in lcCamposClaveList)
            {
                if (!_lisCampos.ContainsKey(lcCampo))
                {
                    tlRetorno = false;
                }
                else
                {
                   // The switch uses the upper-cased, trimmed field name, while the ContainsKey
                   // check above uses the name exactly as split. For example, "factura" in _Clave
                   // still reaches the FACTURA case.
                   switch (lcCampo.ToUpper().Trim())
                    {
                        case "ORDEN":
                            // An order of 0 is accepted, while the period in the next case must be
                            // strictly positive.
                            tlRetorno = tlRetorno && _lisCampos[lcCampo]._NewVal != null && Convert.ToInt32(_lisCampos[lcCampo]._NewVal) >= 0;
                            break;
                        case "PERIODO":
                            tlRetorno = tlRetorno && _lisCampos[lcCampo]._NewVal != null && Convert.ToInt32(_lisCampos[lcCampo]._NewVal) > 0;
                            break;
                        case "FACTURA":
                            tlRetorno = tlRetorno && _lisCampos[lcCampo]._NewVal != null && !string.IsNullOrWhiteSpace(_lisCampos[lcCampo]._NewVal.ToString());
                            if (!tlRetorno) break;
                            lcValor = _lisCampos[lcCampo]._NewVal.ToString();
                            // A non-blank invoice number is rejected only when its first character
                            // is not blank and its last character is blank. For example, "  123"
                            // and "A123" pass, but "A1 " fails. In effect, right-aligned numbers
                            // and numbers without trailing spaces are accepted.
                            if (string.IsNullOrWhiteSpace(lcValor.Substring(0, 1)) || !string.IsNullOrWhiteSpace(lcValor.Substring(lcValor.Length - 1, 1))) break;
                            tlRetorno = false;
                            break;
                        default:
                            tlRetorno = tlRetorno && _lisCampos[lcCampo]._NewVal != null && !string.IsNullOrWhiteSpace(_lisCampos[lcCampo]._NewVal.ToString());
                            break;
                    }//switch
                }

            }
            return tlRetorno;
        } //fin def _MultiClave_Completa

        #endregion

        #region Metodos

        /// <summary>
        /// Muestra el formulario de previsión de cobro.
        /// </summary>
        public virtual void _Show()
        {
            // The return value of __Abrir_Formulario_En picks the form. A value of 0 or 1 opens
            // the VFP form "PREV_COB", 2 opens the base maintenance form, and any other value
            // opens nothing.
            var tlRetorno = (brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(new btPrevisionCliente()));
            switch (tlRetorno)
            {
                case 0:
                case 1:
                    object[] parametros;

                    // The five key values are passed in a fixed order: invoice, order, year,
                    // unpaid and pending.
                    parametros = new object[] {
                        this._Factura,
                        this._Orden,
                        this._Ejercicio,
                        this._Impagado,
                        this._Pendiente
                    };

                    NETVFP._Abrir_Formulario_VFP("PREV_COB", parametros);
                    break;
                case 2:
                    base._Show();
                    break;

                default:
                    break;
            }
        }//fin def _Show       

        /// <summary>
        /// Muestra el asiento asociado a la previsión de cobro.
        /// </summary>
        public virtual void _Show_Asiento()
        {
            // A year of 0 is replaced by the active fiscal year before any comparison.
            if (_Ejercicio == 0)
            {
                _Ejercicio = Convert.ToInt16(DB.Ejercicio_EW);
            }
            //comprobar si el ejercicio asociado al asiento es distinto del activo
            DateTime ldtFecha = Convert.ToDateTime(_Fecha_Cobro);
            // The year of the collection date is compared with the active fiscal year. When they
            // differ, the entry is searched for in asientos by empresa and _Asi. Only when that
            // search finds nothing does the method warn and stop; otherwise it goes on to show the
            // entry.
            if (Convert.ToInt32(DB.Ejercicio_EW) != ldtFecha.Year)
            {
                DataTable ldtDatosAsientos = new DataTable();
                DB.SQLExec("select fecha from " + DB.SQLDatabase("gestion", "asientos") + " where empresa = " + DB.SQLString(_Empresa, 0, ' ', false) + " and asi = " + DB.SQLString(_Asi, 0, ' ', false), ref ldtDatosAsientos);
                if (ldtDatosAsientos.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("El asiento corresponde a otro ejercicio. Deberá cambiar al ejercicio " + Convert.ToString(ldtFecha.Year) + " para poderlo visualizar", "Ejercicio distinto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            //Sólo lanzar el asiento si existe
            if (!String.IsNullOrWhiteSpace(_Asi))
            {
                // For a return entry the concept holds a 20-character prefix followed by the
                // return entry number in characters 20 to 39, so both entries are offered in a
                // menu; the second option takes up to 20 characters after the prefix.
                if (_Concepto.Length >= 20 && _Concepto.Substring(0, 20) == "ASIENTO DEVOLUCION  ")
                {
                    ContextMenuStrip s1 = new ContextMenuStrip();
                    s1.Items.Clear();
                    s1.Items.Add("Ver asiento de cobro impagado");
                    s1.Items[0].Name = "Opcion1";
                    s1.Items[0].BackColor = SystemColors.Menu;
                    s1.Items[0].Enabled = true;
                    // Each handler closes over the instance fields, so it reads _Asi and _Concepto
                    // when the option is clicked, not when the menu is built.
                    s1.Items["Opcion1"].Click += (s, e) => { this.Mostrar_Asiento(_Asi); };
                    s1.Items.Add("Ver asiento de devolución");
                    s1.Items[1].Name = "Opcion2";
                    s1.Items[1].BackColor = SystemColors.Menu;
                    s1.Items[1].Enabled = true;
                    s1.Items["Opcion2"].Click += (s, e) => { this.Mostrar_Asiento(_Concepto.Substring(20, Math.Min(20, _Concepto.Length - 20))); };
                    s1.AutoClose = true;
                    // The menu opens at the mouse position and closes by itself once an option is
                    // chosen or focus leaves it. The method returns right after showing it,
                    // without waiting for a choice.
                    s1.Show(Cursor.Position.X, Cursor.Position.Y);
                    s1.Select();
                }
                else
                {
                    Mostrar_Asiento(_Asi);
                }
            }
        }//fin def _Show_Asiento

        /// <summary>
        /// Muestra el formulario de factura de venta asociado a la prevision de cobro.
        /// </summary>
        public virtual void _Show_Factura()
        {
            // Invoice navigation is allowed under the AsesorContable setting only when
            // wl_ConceptosFacturables is true. Under any other setting, it is blocked when
            // _Solucion is 1.
            if (brinoria.@global.EW_GLOBAL._SaborCallevan == brinoria.@global.EW_GLOBAL.SaboresCallevan.AsesorContable)
            {
                if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
                {
                    FUNCTIONS._MessageBox("Navegación no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                if (EW_GLOBAL._Solucion == 1)
                {
                    FUNCTIONS._MessageBox("Navegación sólo disponible marcando la opción 'Activar gestión comercial' en el mantenimiento de grupos de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            if (_Ejercicio == 0)
            {
                _Ejercicio = Convert.ToInt16(DB.Ejercicio_EW);
            }
            //comprobar si el ejercicio asociado a la previsión es distinto del activo
            if (Convert.ToInt32(DB.Ejercicio_EW) != this._Ejercicio)
            {
                FUNCTIONS._MessageBox("La factura corresponde a otro ejercicio. Deberá cambiar al ejercicio " + Convert.ToString(this._Ejercicio).Trim() + " para poderla visualizar", "Ejercicio distinto", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The invoice is looked up in C_ALBVEN of GESTION by empresa and factura. A blank
                // result is treated as a forecast entered manually, so the user sees an error and
                // the form is not opened.
                String lcDocumentoAsociado = DB.SQLValor("C_ALBVEN", new String[]{
                "EMPRESA",
                "FACTURA",
                },
                new String[]{
                this._Empresa,
                this._Factura,
                },
                "FACTURA", "GESTION").ToString();

                if (String.IsNullOrWhiteSpace(lcDocumentoAsociado))
                {
                    using (FormBase ofrmMensaje = new FormBase())
                    {
                        ofrmMensaje._MessageBox("No hay documento de factura asociado ya que esta previsión se ha introducido manualmente.",
                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                    System.Windows.Forms.MessageBoxIcon.Error,
                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                    System.Windows.Forms.DialogResult.OK
                                                    );
                    }

                    return;

                }


                string lcSerieFactura = string.Empty;
                string lcNumeroFactura = string.Empty;

                // The stored invoice key is split to match the sales document's layout. With both
                // wl_Factser and wl_Serfact true, "A1   123" gives series "A1" and number "
                // 123", padded to 8 characters. Otherwise the whole trimmed key is left-padded to
                // 10 characters.
                if (!String.IsNullOrWhiteSpace(this._Factura))
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                    {
                        lcSerieFactura = this._Factura.Substring(0, 2);
                        lcNumeroFactura = this._Factura.Substring(2).Trim().PadLeft(8);
                    }
                    else
                    {
                        lcNumeroFactura = this._Factura.Trim().PadLeft(10);
                    }
                }

                frmDocVentaFra ofrmDocVenta = new frmDocVentaFra();
                obveVanFRA ldvFactura = (obveVanFRA)ofrmDocVenta._Documento;
                // The form is shown modally only when the document loads. On failure, the message
                // is chosen from _Mensaje_Error, and an empty error message shows nothing.
                if (ldvFactura._Load(this._Empresa, lcNumeroFactura, lcSerieFactura, "GESTION"))
                {
                    ofrmDocVenta._Mantener_Ejecucion = true;

                    ofrmDocVenta._ShowDialog();
                }
                else
                {
                    // Errors ending in "se ha generado desde contabilidad." are replaced by a
                    // fixed informational text. Any other non-empty error is shown as it is, with
                    // an error icon.
                    if (!String.IsNullOrEmpty(ldvFactura._Mensaje_Error) &&
                        ldvFactura._Mensaje_Error.EndsWith("se ha generado desde contabilidad."))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox(
                            "No hay documento de factura asociado ya que esta factura se ha introducido desde contabilidad.",
                            "Atención", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                    }
                    else if (!String.IsNullOrEmpty(ldvFactura._Mensaje_Error))
                    {
                        brinoria.functions.FUNCTIONS._MessageBox(
                            ldvFactura._Mensaje_Error, 
                            "Atención",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
            
        }//fin def _Show_Factura

        /// <summary>
        /// Muestra el formulario de remesa de cobro asociada a la prevision de cobro.
        /// </summary>
        public virtual void _Show_Remesa()
        {
            // The checks run in order: empresa and invoice must be set, the remittance number must
            // be non-zero, and CONTABILIDAD._ExisteRemesaCobro must find the remittance. The first
            // check that fails shows its own message and ends the method.
            if (!String.IsNullOrWhiteSpace(this._Empresa) && !String.IsNullOrWhiteSpace(this._Factura))
            {
                if (this._Remesa != 0)
                {
                    // A remittance that this check cannot find gets the message about using the
                    // fiscal year in which the remittance was generated.
                    if (CONTABILIDAD._ExisteRemesaCobro(this._Remesa))
                    {
                        RemesaBancariaCobro lRemesaBancariaCobro = new RemesaBancariaCobro(this._Remesa);
                        lRemesaBancariaCobro._Show();
                    }
                    else
                    {
                        using (FormBase ofrmMensaje = new FormBase())
                        {
                            ofrmMensaje._MessageBox("La remesa que pretende consultar no se encuentra en el ejercicio activo." +
                                Environment.NewLine + Environment.NewLine +
                                "Para acceder a la remesa, deberá hacerlo accediendo a la previsión de cobro desde el ejercicio en el que se generó la remesa.",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                DialogResult.OK
                                );
                        }
                        return;
                    }
                }
                else
                {
                    using (FormBase ofrmMensaje = new FormBase())
                    {
                        // The message identifies the forecast as invoice/order, both trimmed, for
                        // example "123/2".
                        ofrmMensaje._MessageBox("La previsión de cobro " + this._Factura.Trim() + "/" + this._Orden.ToString().Trim() + " no está remesada.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1,
                                    DialogResult.OK);
                    }
                    return;
                }
            }
            else
            {
                using (FormBase ofrmMensaje = new FormBase())
                {
                    ofrmMensaje._MessageBox("No hay declarado nº de factura en el objeto PrevisionCobro.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1,
                            DialogResult.OK);
                }
                return;
            }
        }//fin def _Show_Remesa

        /// <summary>
        /// Muestra el formulario de vencimientos correspondiente a la prevision de cobro.
        /// </summary>
        public virtual void _Show_Vencimientos(object toDocumento = null, bool tlModoConsulta = true, List<PrevisionCobro> toListaPrevCob = null)
        {
            // This overload passes false for the accounting flag, so it only shows the maturities
            // and never books the collection.
            this.showVencimientosInternal(toDocumento, tlModoConsulta, toListaPrevCob, false);
        }//fin def _Show_Vencimientos

        public virtual void _Show_Vencimientos(bool tlContabilizarCobro = false, object toDocumento = null, bool tlModoConsulta = true, List<PrevisionCobro> toListaPrevCob = null)
        {
            // Both overloads share showVencimientosInternal. This one differs only in passing the
            // caller's tlContabilizarCobro flag through as its last argument.
            this.showVencimientosInternal(toDocumento, tlModoConsulta, toListaPrevCob, tlContabilizarCobro);
        }//fin def _Show_Vencimientos

        #endregion Metodos
    }//fin def Class PrevisionCobro
}//fin def namespace brinoria.cliente
