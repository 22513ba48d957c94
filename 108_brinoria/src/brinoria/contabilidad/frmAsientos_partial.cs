/*
 * Builds the context menu of the journal-entry form and handles saving, leaving, loading and
 * closing the current entry, along with the before/after hooks of the grid's browse and
 * maintenance buttons. ConfigurarOpciones clears the menu and rebuilds it, passing one running
 * counter by reference through every helper, so each item or separator added moves it forward.
 * AbandonarAsiento runs Save, then ValidarAsiento, then either starts a new document or records
 * the last-entry date; loading a predefined entry depends on that sequence. Several helpers read
 * the IAsientosLinea bound to the grid's current cell and pick a code by the current column name.
 * Code that writes a control or reloads a binding does so between SubscripcionEventos(false) and
 * SubscripcionEventos(true).
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Data.SqlClient;
using System.Xml.Linq;
using brinoria.formul;
using brinoria.global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.botones;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        #region FUNCIONS PRIVADES

        /// <summary>
        /// Adds the collection and payment forecast options only while ewbtPrevisiones is hidden,
        /// and the DUA option in every case. Both flags start true and OpcionesVentasCompras may
        /// switch either one off through its ref parameters.
        /// </summary>
        private void ConfigurarOpcionesComprasVentas(ref int tnOpcion)
        {
            if (!ewbtPrevisiones.Visible)
            {
                bool lVentas = true;
                bool lCompras = true;
                OpcionesVentasCompras(ref lVentas, ref lCompras);

                if (lVentas)
                {
                    ConfigurarOpcionToolstripSeparator(ref tnOpcion);
                    ConfigurarOpcionAdd(ref tnOpcion, "Listado de previsiones de cobro", "ListadoPrevisionesCobro", VerListadoPrevisionesCobro_Click, true);
                    ConfigurarOpcionAdd(ref tnOpcion, "Gestión de previsiones de cobro", "PrevisionCobro", VerPrevisionCobro_Click, true);
                    ConfigurarOpcionToolstripSeparator(ref tnOpcion);
                }

                if (lCompras)
                {
                    // The sales block already ends with a separator, so the purchase block opens
                    // with its own only when sales were skipped. With both flags true the order is
                    // separator, two collection items, separator, two payment items, separator,
                    // with no doubled separator.
                    if (!lVentas)
                        ConfigurarOpcionToolstripSeparator(ref tnOpcion);
                    ConfigurarOpcionAdd(ref tnOpcion, "Listado de previsiones de pago", "ListadoPrevisionesPago", VerListadoPrevisionesPago_Click, true);
                    ConfigurarOpcionAdd(ref tnOpcion, "Gestión de previsiones de pago", "PrevisionPago", VerPrevisionPago_Click, true);
                    ConfigurarOpcionToolstripSeparator(ref tnOpcion);
                }
            }

            // Sits outside the visibility check, so it is added even when the forecast options are
            // not.
            ConfigurarOpcionAdd(ref tnOpcion, "Transitario - DUA", "TransitarioDUA", VerTransitarioDUA_Click, true);
            ConfigurarOpcionToolstripSeparator(ref tnOpcion);

        }
        /// <summary>
        /// Configura las opciones de menú de listados
        /// </summary>
        /// <param name="tnOpcion"></param>
        /// <param name="tlEnabled"></param>
        private void ConfigurarOpcionesListados(ref int tnOpcion, bool tlEnabled)
        {
            ConfigurarOpcionAdd(ref tnOpcion, "Listado de cobros y pagos del criterio de caja", "CobPagRecc", VerListadoCobPagRecc_Click, true);
            ConfigurarOpcionAdd(ref tnOpcion, "Listado de libro diario", "Diario", VerListadoDiario_Click, true);
            ConfigurarOpcionAdd(ref tnOpcion, "Listado de libro mayor", "Mayor", VerListadoMayor_Click, true);
            // Only these two options depend on tlEnabled; ConfigurarOpciones passes
            // lDocumentoIntroducido, so they stay disabled until an entry is loaded. The three
            // listings above are always enabled.
            ConfigurarOpcionAdd(ref tnOpcion, "Estadística de la cuenta", "Estadistica", EstadisticaCuenta_Click, tlEnabled);
            ConfigurarOpcionAdd(ref tnOpcion, "Zoom cuenta", "ZoomCuenta", ZoomCuenta_Click, tlEnabled);

            ConfigurarOpcionToolstripSeparator(ref tnOpcion);

            ConfigurarOpcionAdd(ref tnOpcion, "Revisión de asientos", "Revision", RevisionAsientos_Click, true);
        }
        /// <summary>
        /// Each separator is added to the menu and moves the shared counter forward by one.
        /// </summary>
        private void ConfigurarOpcionToolstripSeparator(ref int tnOpcion)
        {
            _MenuContext_Opciones.Items.Add(new ToolStripSeparator());
            tnOpcion++;
        }
        /// <summary>
        /// tlTodas adds the grid, generator, amount-search and extract blocks at the top;
        /// everything from Notas on is added either way. The indentation of the following lines
        /// does not match their nesting: they run for both values of tlTodas.
        /// </summary>
        private void ConfigurarOpciones(bool tlTodas)
        {
            bool lDocumentoRelacionadoIVARetenciones, lDocumentoIntroducido;
            int lnOpcion = 0;
            // Any state other than NoHayDocumento counts as a loaded entry.
            lDocumentoIntroducido = _EstadoDocumento != EstadosDocumento.NoHayDocumento;
            lDocumentoRelacionadoIVARetenciones = EsDocumentoRelacionadoIVARetenciones();

            // Both collections are cleared first, so calling this again rebuilds the menu instead
            // of appending duplicate items.
            _MenuContext_Opciones.Items.Clear();
            _ToolStripMenuItemsBase.Clear();

            if (tlTodas)
            {
                ConfigurarOpcionesGridAsiento(ref lnOpcion);
                ConfigurarOpcionesGeneradores(ref lnOpcion);
                ConfigurarOpcionAdd(ref lnOpcion, "Buscador de importes", "BusquedaImportes", BusquedaImportes_Click, true);
                ConfigurarOpcionAdd(ref lnOpcion, "Ver extracto", "Extracto", Extracto_Click, true);

                ConfigurarOpcionToolstripSeparator(ref lnOpcion);
            }
                ConfigurarOpcionAdd(ref lnOpcion, "Notas", "Notas", Notas_Click, true);
                // The invoice-related options are enabled only when an entry is loaded and
                // EsDocumentoRelacionadoIVARetenciones holds. The non-short-circuit & gives the
                // same result here because both operands are plain bool locals computed earlier.
                ConfigurarOpcionAdd(ref lnOpcion, "Datos factura rectificativa", "DatosFacturaRectificativa", DatosFacturaRectificativa_Click, lDocumentoIntroducido & lDocumentoRelacionadoIVARetenciones);
                ConfigurarOpcionAdd(ref lnOpcion, "Datos adicionales de facturas/SII", "DatosAdicionalesSII", DatosAdicionalesSII_Click, lDocumentoIntroducido & lDocumentoRelacionadoIVARetenciones);
                ConfigurarOpcionToolstripSeparator(ref lnOpcion);

                ConfigurarOpcionesTiposDeAsiento(ref lnOpcion, lDocumentoIntroducido);

                // The option appears only when the global wn_TipoProd converts to a number above
                // zero. It is enabled only for a loaded, editable entry that also passes the
                // IVA/retenciones check.
                if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) > 0)
                    ConfigurarOpcionAdd(ref lnOpcion, "Convertir en predefinido", "ConvertirPredefinido", ConvertirPredefinido_Click, (lDocumentoIntroducido && !_ReadOnly) & lDocumentoRelacionadoIVARetenciones);

                ConfigurarOpcionesComprasVentas(ref lnOpcion);

                ConfigurarOpcionAdd(ref lnOpcion, "Ver factura", "Factura", VerFactura_Click, lDocumentoIntroducido & lDocumentoRelacionadoIVARetenciones);
                // The inventory option is added only while the AMORTIZA module reports active.
                if (EW_GLOBAL._ModuloActivo("AMORTIZA"))
                {
                    ConfigurarOpcionAdd(ref lnOpcion, "Ver partida de inventario", "PartidaInventario", VerPartidaInventario_Click, lDocumentoIntroducido & lDocumentoRelacionadoIVARetenciones);
                }
            // This separator and the items after it are added regardless of tlTodas.
            ConfigurarOpcionToolstripSeparator(ref lnOpcion);

            ConfigurarOpcionAdd(ref lnOpcion, "Desglose de cobros en metálico", "CobrosEnMetalico", CobrosEnMetalico_Click, true);
            ConfigurarOpcionesListados(ref lnOpcion, lDocumentoIntroducido);

            // The add-on hook runs last, so it receives the menu with every built-in item already
            // in place.
            _AddonPrepararMenu(_MenuContext_Opciones);
        }
        /// <summary>
        /// Abandonar el asiento actual: si modificado ESTADO_MODIFICACION-> guardar, 
        /// llamar validacion externa (con o sin grabar en BBDD) segun grabar o no
        /// </summary>
        /// <returns>bool:
        /// True--> Grabado, fecha grabada o imposible grabar a causa asiento vacio e ignorar su (in)existencia.
        /// False--> Si error
        /// </returns>
        private bool AbandonarAsiento()
        {
            //lSave ya comprueba si el asiento es vacio y no fata datos en su caso y si es necesario grabar o no.
            bool lSave = Save();

            // A failed Save shows the error through PresentarMensajeError and returns false. A
            // successful Save followed by failed validation also returns false, without a message
            // from this method.
            if (lSave)
            {
                //Asientos creados con el asistente podian no pasar la validacion y grabarse igualmente.  Este cambio lo ha podido grabar.
                if (!ValidarAsiento())
                    return false;

                if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
                {
                    // An entry still numbered 0 after Save is replaced by a fresh document. A
                    // numbered entry keeps its place and only its date is recorded as the
                    // last-entry date.
                    if (_oAsiento._Numero == 0)
                    {
                        _Nuevo_Documento();
                    }
                    else
                    {
                        AsignarFechaUltimoAsiento();
                    }
                }
            }
            else
            {
                PresentarMensajeError(false);
            }

            return lSave;               //Ok del Save que esta llamada 
        }
        /// <summary>
        /// Llamada externa a grabar el asiento vigente
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            // Starts as true, so a read-only form or a form with no entry counts as saved without
            // calling _Save.
            bool vlSave = true;

            if (!_ReadOnly && _EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                vlSave = _oAsiento._Save();
            }

            return vlSave;
        }
        /// <summary>
        /// For "MAYOR" and "DIARIO" (exact, case-sensitive match) the listing button is preloaded
        /// with default filter values before it is clicked. Any other name runs with no defaults.
        /// Focus goes back to the lines grid afterward.
        /// </summary>
        private void EjecutarListado(string tcNombreListado)
        {
            var loBtListado = new brinoria.botones.Clases.btListados();
            loBtListado._NombreListado = tcNombreListado;

            if (tcNombreListado == "MAYOR" || tcNombreListado == "DIARIO")
            {
                brinoria.listados.Clases.ConfiguradorFiltroVisual lCfg = new brinoria.listados.Clases.ConfiguradorFiltroVisual();

                IAsientosLinea loAsientoLinea = ObtenerIAsientosLinea();

                // ObtenerIAsientosLinea returns null for an entry numbered 0 or when no row is
                // current. In that case no account filter is preset, but the currency default is
                // still added.
                if (loAsientoLinea != null)
                {
                    lCfg._Unico = loAsientoLinea._Cuenta;
                    loBtListado._DefaultValues.Add("txtCuentaDesdeHasta", lCfg);
                }

                txtbox.UserControls.cmbDivisaConta cmb = new txtbox.UserControls.cmbDivisaConta();
                // The currency combo is passed with an empty code.
                cmb._Codigo = "";
                loBtListado._DefaultValues.Add("cmbdivisa", cmb);

            }

            loBtListado.PerformClick();

            FocusGridLineas(0, true);
        }
        
        //Modificamos el valor de operacion, por si es verificable factura
        void txtOperacion__Codigo_Cambiado()
        {
            // Changes are ignored when there is no entry, when the form is read-only, and before
            // the form has been shown.
            if (_EstadoDocumento == EstadosDocumento.NoHayDocumento || _ReadOnly || !_lShown)
                return;

            // The reference button is a tab stop only while the operation code is "2".
            ewbtReferenciaMod347i.TabStop = (txtOperacion._Codigo == "2");
            Asientos oAsiento = (Asientos)_oAsiento;

            // A blank code is treated as operation 0.
            int lOperacion = string.IsNullOrWhiteSpace(txtOperacion._Codigo) ? 0 : Convert.ToInt32(txtOperacion._Codigo);

            // The control value is written to its binding first. A remaining difference between
            // the entry's _Operacion and the typed value then marks the change as real and causes
            // the control to be reloaded from the binding with events switched off.
            if (txtOperacion.DataBindings.Count > 0)
                txtOperacion.DataBindings[0].WriteValue();

            bool lActualizar = oAsiento._Operacion != lOperacion;

            if (lActualizar && txtOperacion.DataBindings.Count > 0)
            {
                SubscripcionEventos(false);
                txtOperacion.DataBindings[0].ReadValue();
                SubscripcionEventos(true);
            }

            // For operation 2 on a sales-invoice entry, ShowReferenciaCatastral runs. If the
            // operation has just changed and _ReferenciasCatastralesAsignadas returns false, focus
            // stays on txtOperacion; otherwise it moves to the grid.
            if (txtOperacion._Codigo == "2" && oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                ShowReferenciaCatastral();
                if (lActualizar && !oAsiento._ReferenciasCatastralesAsignadas())
                {
                    txtOperacion.Focus();
                    return;
                }

                FocusGridLineas(0, true);
                return;
            }

        }
        /// <summary>
        /// Devuelve la operación de asiento
        /// </summary>
        /// <returns>enum eOperacionesAsientos</returns>
        private eOperacionesAsientos OperacionAsiento()
        {
            // A blank code becomes "0". Enum.Parse accepts numeric strings, so "2" yields the
            // value 2 even when no member of eOperacionesAsientos is named for it.
            string lOperacion = txtOperacion._Codigo;
            if (string.IsNullOrWhiteSpace(lOperacion))
                lOperacion = "0";
            return (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), lOperacion);
        }
        /// <summary>
        /// The warning is shown only for a non-blank message. The entry and the control are then
        /// both set between SubscripcionEventos(false) and (true), the same pattern
        /// txtOperacion__Codigo_Cambiado uses around ReadValue.
        /// </summary>
        private void EstablecerOperacion(int tnOperacion, string tcMensaje = "")
        {
            if (!string.IsNullOrWhiteSpace(tcMensaje))
                _MessageBox(tcMensaje,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2,
                    DialogResult.OK);
            SubscripcionEventos(false);
            _oAsiento._Operacion = tnOperacion;
            txtOperacion._Codigo = tnOperacion.ToString().Trim();
            SubscripcionEventos(true);
        }
        private void BrowDes_Asi__Click_Before(ref bool tlOk)
        {
            IAsientosLinea loAsientoLinea = ObtenerIAsientosLinea();

            // The browse is cancelled only when a current line exists and its account is blank;
            // with no current line, tlOk is left unchanged. Both flags below are reset in every
            // case.
            if (loAsientoLinea != null
             && string.IsNullOrWhiteSpace(loAsientoLinea._Cuenta))
            {
                tlOk = false;
            }
            _lProximaColumna = false;
            _btBrowDes_Asi._CondicionAutomaticaActiva = false;
        }
        private void _btBrowDes_Asi__Click_After(bool tlAceptar)
        {
            // After acceptance, _DefinicionConcepto turns the chosen code into definition text,
            // which is written to the current row's _Definicion. A blank result leaves the row as
            // it was.
            if (tlAceptar)
            {
                var dgvCell = mantegridLinies._Grid.CurrentCell;
                if (dgvCell == null)
                    return;

                var loCurrentRow = (IAsientosLinea)dgvCell.OwningRow.DataBoundItem;
                if (loCurrentRow != null)
                {
                    string lcDefinicion = ((Asientos)_oAsiento)._DefinicionConcepto(_btBrowDes_Asi._Codigo);
                    if (!string.IsNullOrWhiteSpace(lcDefinicion))
                    {
                        loCurrentRow._Definicion = lcDefinicion;
                        _lProximaColumna = false;
                    }
                }
            }
        }
        /// <summary>
        /// Comprobacion de los controles browser de cuenta contable o concepto.
        /// </summary>
        /// <param name="tlOk"></param>
        private void BotonBroserCol__Click_Before(ref bool tlOk)
        {
            // Searches the grid's nested controls for "btBrowserCol" and uses the first match.
            Control[] loBrowser = mantegridLinies.Controls.Find("btBrowserCol", true);
            btBrowser oBrowser = null;
            string column = ColumnaActualGridLineas();

            if (loBrowser != null && loBrowser.Count() > 0)
            {
                oBrowser = (btBrowser)loBrowser[0];


                // DES_ASI switches the automatic condition off. PLANS passes the browser to
                // BrowserCuentaPlanesAnaliticos. Other tables skip this step.
                switch (oBrowser._Tabla)
                {
                    case "DES_ASI":
                        oBrowser._CondicionAutomaticaActiva = false;
                        break;

                    case "PLANS":
                        BrowserCuentaPlanesAnaliticos(oBrowser);
                        break;

                    default: break;
                }
            }

            if (oBrowser != null)
            {
                // The automatic condition stays on only for the CUENTAS table with a non-blank
                // condition. Every other table ends with it off, whatever the switch above did.
                if (oBrowser._Tabla != "CUENTAS" || string.IsNullOrWhiteSpace(oBrowser._CondicionAutomatica))
                    oBrowser._CondicionAutomaticaActiva = false;
            }

            // _lProximaColumna is kept only while the current column is ContrapartidaAsiento.
            if (column != "ContrapartidaAsiento")
                _lProximaColumna = false;
        }

        private void FrmAsientos__Click_Before(ref bool tlOk)
        {
            _btBrowDes_Asi._CondicionAutomaticaActiva = false;
        }

        private void _btMantePlan__Click_Before(ref bool tlOk)
        {
            // The plan code is filled in only when _lPlanAnaliticoCompleto is set; otherwise the
            // button keeps its previous code.
            if (_lPlanAnaliticoCompleto)
            {
                _btMantePlan._Codigo = CodigoPlanAnalitico_NavigateMante();
            }
        }

        /// <summary>
        /// Asigna el código del concepto activo en el grid al mantenimiento de conceptos
        /// </summary>
        /// <param name="tlOk"></param>
        private void ManteDes_Asi__Click_Before(ref bool tlOk)
        {
            _btManteDes_Asi._Codigo = _CodigoConcepto();
        }

        /// <summary>
        /// Devuelve el código del concepto que esté activo en el grid
        /// </summary>
        /// <returns></returns>
        private string _CodigoConcepto()
        {
            // Returns "" when there is no current cell or its row has no bound line. Otherwise
            // CONTABILIDAD._CodigoDescripcionConcepto extracts the code from the line's untrimmed
            // definition text.
            IAsientosLinea loAsientoLinea = null;

            var dgvCell = mantegridLinies._Grid.CurrentCell;
            if (dgvCell == null)
                return "";

            loAsientoLinea = (IAsientosLinea)dgvCell.OwningRow.DataBoundItem;
            if (loAsientoLinea == null)
                return "";

            return CONTABILIDAD._CodigoDescripcionConcepto(loAsientoLinea._Definicion);
        }
        /// <summary>
        /// Devuelve el código de la empresa del plan analítico que esté activo en el grid
        /// </summary>
        /// <returns></returns>
        private string CodigoEmpresaPlanAnalitico()
        {
            // Returns "" without a complete analytic plan, without a current bound line, or
            // outside the two plan columns. The company code comes from the entry header, not from
            // the line; the line is only checked for null.
            if (!_lPlanAnaliticoCompleto)
                return "";

            var dgvCell = mantegridLinies._Grid.CurrentCell;
            if (dgvCell == null)
                return "";

            IAsientosLinea loAsientoLinea = (IAsientosLinea)dgvCell.OwningRow.DataBoundItem;
            if (loAsientoLinea == null)
                return "";

            string lcCodigoEmpresa = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    lcCodigoEmpresa = ((Asientos)this._oAsiento)._EmpresaPlanAnalitico1;
                    break;
                case "PlanContable2":
                    lcCodigoEmpresa = ((Asientos)this._oAsiento)._EmpresaPlanAnalitico2;
                    break;
                default:
                    break;
            }


            return lcCodigoEmpresa;

        }

        /// <summary>
        /// Devuelve el código del plan analítico que esté activo en el grid
        /// </summary>
        /// <returns></returns>
        private string CodigoPlanAnalitico_NavigateMante()
        {
            // Unlike CodigoEmpresaPlanAnalitico, the code comes from the line itself, and the
            // complete-plan flag is not checked. For example, with PlanContable2 current the
            // result is the line's _PlanContable2, and in any other column it is "".
            IAsientosLinea loAsientoLinea = null;

            var dgvCell = mantegridLinies._Grid.CurrentCell;
            if (dgvCell == null)
                return "";
            
            loAsientoLinea = (IAsientosLinea)dgvCell.OwningRow.DataBoundItem;
            if (loAsientoLinea == null)
                return "";

            string lcCodigoPlan = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "PlanContable1":
                    lcCodigoPlan = loAsientoLinea._PlanContable1;
                    break;
                case "PlanContable2":
                    lcCodigoPlan = loAsientoLinea._PlanContable2;
                    break;
                default:
                    break;
            }


            return lcCodigoPlan;

        }

        /// <summary>
        /// Método que realiza comprobaciones para abrir un paquete de mantenimiento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="tlOk"></param>
        private void BotonMante__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {

            // The form name is upper-cased first, so "des_asi" also matches. Only DES_ASI and
            // PLANS get a code; other forms are left as they are, and tlOk is never changed here.
            if (sender != null)
            {
                var lMante = (brinoria.botones.btMante)sender;
                if (lMante._Form != null)
                {
                    var lFormUpper = lMante._Form.ToUpper();
                    switch (lFormUpper)
                    {
                        case "DES_ASI":
                            ((brinoria.botones.btMante)sender)._Codigo = _CodigoConcepto();
                            break;
                        case "PLANS":
                            ((brinoria.botones.btMante)sender)._Codigo = CodigoPlanAnalitico_NavigateMante();
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Validamos campos posición importes antes de salir de la pantalla solo si no hay que cancelar la salida.
        /// </summary>
        /// <param name="toButton"></param>
        /// <param name="tlCancel"></param>
        private void BtSalir_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Closing is cancelled only when validation fails. When validation passes, the entry
            // is neither saved nor abandoned here; only its last-entry date is updated.
            if (ValidarAsiento())
                AbandonarActualizarFechaUltimoAsiento();        //Actualizar fecha, y NO abandonamos (así lo ha tratado hasta ahora)
            else
                tlCancel = true;
        }
        private void AbandonarActualizarFechaUltimoAsiento()
        {
            // The date is recorded only for a loaded entry with a number other than 0.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                if (_oAsiento._Numero != 0)
                {
                    AsignarFechaUltimoAsiento();
                }
            }
        }
        /// <summary>
        /// Devuelve el IAsientosLinea que esté activo en el grid
        /// </summary>
        /// <param name="tlPrimeraLinea"></param>
        /// <returns></returns>
        private IAsientosLinea ObtenerIAsientosLinea(bool tlPrimeraLinea = false)
        {
            // An entry numbered 0 yields null even if it already has lines.
            if (_oAsiento._Numero == 0)
                return null;

            IAsientosLinea loAsientoLinea = null;

            // With tlPrimeraLinea the first line of the entry is returned, or null when there are
            // none. Otherwise the result is the item bound to the current cell's row.
            if (tlPrimeraLinea)
            {
                if (_oAsiento._Lineas.Count > 0)
                    loAsientoLinea = _oAsiento._Lineas[0];
            }
            else
            {
                if (mantegridLinies._Grid.CurrentRow != null)
                {
                    var dgvCell = mantegridLinies._Grid.CurrentCell;
                    if (dgvCell != null)
                    {
                        loAsientoLinea = (IAsientosLinea)dgvCell.OwningRow.DataBoundItem;
                    }
                }
            }
            return loAsientoLinea;
        }

        #region ASIENTOS PREDEFINIDOS
        private void TxtAsientoPredefinido1__Codigo_Cambiado()
        {
            // A blank code is ignored.
            if (string.IsNullOrWhiteSpace(txtAsientoPredefinido1._Codigo))
                return;

            // The current lines are validated first. If incidences are shown, the code is cleared
            // and nothing is loaded.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                ((Asientos)_oAsiento)._ValidacionesLineasAsiento();
                if (PresentarMensajeErrorIncidencias())
                {
                    txtAsientoPredefinido1._Codigo = "";
                    return;
                }
            }

            // The last-entry date and the typed date are captured before AbandonarAsiento, which
            // can start a new document or reassign the date. The stored date is restored afterward
            // only if it had a value.
            DateTime? dFechaUltimoAsiento = _dFechaUltimoAsiento;
            DateTime lDFecha = txtFecha.Value;

            if (AbandonarAsiento())
            {
                if (dFechaUltimoAsiento != null)
                    _dFechaUltimoAsiento = dFechaUltimoAsiento;

                // The predefined entry is generated with the captured date and reloaded by its
                // number. Its date then becomes the last-entry date.
                IAsientos loAsiento = AsientosPredefinidosGenerador._CargarPredefinidoEnAsiento(txtAsientoPredefinido1._Codigo, lDFecha);

                if (loAsiento != null)
                {
                    LoadAsiento(loAsiento._Numero);
                    _dFechaUltimoAsiento = _oAsiento._Fecha;
                    AsignarFechaUltimoAsiento();
                }
            }

            // Every path that gets past the blank check ends with the field empty, so the next
            // code entered is handled as a fresh request.
            txtAsientoPredefinido1._Codigo = "";
        }
        #endregion ASIENTOS PREDEFINIDOS

        #region BROWSER ASIENTOS
        /// <summary>
        /// Comprobaciones previas
        /// </summary>
        /// <param name="tlOk"></param>
        private void btBrowAsientos1__Click_Before(ref bool tlOk)
        {
            // With no entry, tlOk is left untouched. A numbered entry is validated and the browse
            // is cancelled if incidences are shown. An unnumbered entry forces tlOk to true.
            if (_EstadoDocumento == EstadosDocumento.NoHayDocumento)
                return;

            if (_oAsiento._Numero > 0)
            {
                ((Asientos)_oAsiento)._ValidacionesLineasAsiento();
                if (PresentarMensajeErrorIncidencias())
                {
                    tlOk = false;
                    return;
                }
            }
            else
                tlOk = true;
        }

        /// <summary>
        /// Cargamos el asiento pedido
        /// </summary>
        /// <param name="tlAceptar"></param>
        private void btBrowAsientos1__Click_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                // The chosen code is converted to an entry number and loaded.
                LoadAsiento(Convert.ToInt32(btBrowAsientos1._Codigo));
            }
        }
        #endregion
        #region FECHA ULTIMO ASIENTO

        private void chkUltimaFecha_CheckedChanged(object sender, EventArgs e)
        {
            _lFechaAsiento = chkUltimaFecha.Checked;

            // Checking the box fetches the last-entry date through FechaUltimoAsiento; unchecking
            // it clears the stored date to null.
            if (_lFechaAsiento == true)
                FechaUltimoAsiento();
            else
                _dFechaUltimoAsiento = null;


        }
        #endregion

        /// <summary>
        /// Devuelve el nombre del botón de columna a ejecutar según la tecla pulsada
        /// </summary>
        /// <returns></returns>
        private string ProcessCmdKeysSubstractOrAdd(ref Message msg, Keys keyData, string tcColumna)
        {
            // Add maps to the browse button and Subtract to the maintenance button; any other key
            // gives "", meaning no button. msg is not read.
            string lcMante = string.Empty;
            switch (keyData)
            {
                // Sumar
                case (Keys.Add):
                    lcMante = "btBrowserCol";
                    break;

                // Restar
                case (Keys.Subtract):
                    lcMante = "btManteCol";

                    // If the definition cell is still being edited, the edit is committed first so
                    // the typed text reaches the bound line. The line is then read again.
                    if (tcColumna == "Definicion")
                    {
                        IAsientosLinea loAsientoLinea = ObtenerIAsientosLinea();
                        if (loAsientoLinea != null
                         && string.IsNullOrWhiteSpace(loAsientoLinea._Definicion)
                         && mantegridLinies._Grid.IsCurrentCellDirty)
                        {
                            mantegridLinies._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                            loAsientoLinea = ObtenerIAsientosLinea();
                        }

                        // Free definition text from which no concept code can be extracted cancels
                        // the maintenance button. For example, text with no code yields "" and no
                        // button opens.
                        if (loAsientoLinea != null
                            && !string.IsNullOrWhiteSpace(loAsientoLinea._Definicion)
                            && string.IsNullOrWhiteSpace(CONTABILIDAD._CodigoDescripcionConcepto(loAsientoLinea._Definicion.Trim())))
                            lcMante = string.Empty;
                    }

                    break;
            }

            return lcMante;
        }

        #endregion FUNCIONS PRIVADES
        /// <summary>
        /// Evento que se produce cuando se muestra el formulario
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The title panel is moved left and widened by the same 210 px, so its right edge
            // stays put. For example, X 500 and width 300 become X 290 and width 510, and the
            // right edge stays at 800.
            if (_lSecundar && !_lSecManual)
            {
                const int MoureCap = 210;       //Columnes nomes avançar 210 px

                Point ptMante = ewPanelTituloSecundarias.Location;
                ptMante.X -= MoureCap;
                Size szMante = ewPanelTituloSecundarias.Size;           //Ample dobles columnes
                szMante.Width += MoureCap;
                ewPanelTituloSecundarias.Location = ptMante;
                ewPanelTituloSecundarias.Size = szMante;
            }
        }

        /// <summary>
        /// Preguntar al salir sin haber guardado un nuevo asiento, y no haber partido
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A DialogResult of Abort cancels the close and resets the result to None, so a later
            // close is not aborted too.
            if (this.DialogResult == DialogResult.Abort)
            {
                this.DialogResult = DialogResult.None;
                e.Cancel = true;
                return;
            }

            // ValidateFormClosing is skipped while btSalir has focus. Otherwise a false result
            // returns before base.OnFormClosing runs.
            if (this.ActiveControl != btSalir
                && !ValidateFormClosing(e))
                return;

            // The validated flag is set before the last-entry date is updated and before the base
            // handler runs.
            _lValidatedFormClosing = true;
            AbandonarActualizarFechaUltimoAsiento();

            base.OnFormClosing(e);
            // The error message is shown only when a document exists and e.Cancel ended up true
            // after the base handler.
            if (_oDocumento != null && e.Cancel)
                PresentarMensajeError(false);
        }

        protected override void ActualizarUltimoCodigoCargado()
        {
            // The last loaded code is the entry number as text.
            UltimoCodigoDocumento = Convert.ToString(_oDocumento._Numero);
        }
    }
}
