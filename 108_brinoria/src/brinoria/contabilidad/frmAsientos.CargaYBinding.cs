/*
 * Handles the accounting-entry form's lines grid: keyboard interception, line deletion, the
 * per-line dialogs (EOS, VAT, withholding, RECC, observations) and the rebinding of the entry to
 * all its controls. `_Cargar_Documento` creates or reloads `_oAsiento` and then calls `_Binding`,
 * which wires the header boxes, lines grid, VAT grid, message panel and secondary analytic grid,
 * and ends with `BindingRefresh` for images, seals and navigation. Almost every method works on
 * the line returned by `ObtenerIAsientosLinea`. They share form state such as `_oLastKey`,
 * `_lSecundar` and the secondary-mode flags, so a dialog opened from one method can change what
 * the next binding shows.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Líneas Documento.Trata el mantenimiento y posterior alta/modificación/baja de los líneas registro.
    /// </summary>
    public partial class frmAsientos : FormBaseDocumento
    {
        /// <summary>
        /// Returning true consumes the key; every key not handled below falls through to the base
        /// form at the end.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            string lcColumna = string.Empty;
            string lcBoton = string.Empty;
            bool llBrowserFiltrado = false;

            // The key is stored before any branch, so consumed keys are recorded too;
            // `DocumentoRelacionado` later compares `_oLastKey` with `Keys.Return` to decide
            // whether to move focus into the secondary grid.
            _oLastKey = keyData;
           
            // On a secondary line that has a first analytic plan, Right in the DocRelacionado
            // column jumps into the secondary grid instead of moving to the next cell.
            if (this.ActiveControl == mantegridLinies && _lSecundar && keyData == Keys.Right && ColumnaActualGridLineas() == "DocRelacionado")
            {
                IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
                if (oAsientoLinea._Secundaria && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1))
                {
                    gridSecundariasAsiento._Focus();
                    return true;
                }
            }
            if (this.ActiveControl == mantegridLinies)
            {
                #region ColumnaActiva

                lcColumna = ColumnaActualGridLineas();

                IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
                // Any key other than Return, Escape, Tab, the arrows or F5 counts as an attempt to
                // type into the cell.
                if (!(Keys.Return == keyData || Keys.Escape == keyData || Keys.Tab == keyData || Keys.Left == keyData || Keys.Right == keyData || Keys.Up == keyData || Keys.Down == keyData || Keys.F5 == keyData))
                {
                    if (lcColumna == "ContrapartidaAsiento")
                    {
                        // Because && binds tighter than ||, typing is blocked in two cases: a VAT
                        // or withholding line that already has a counterpart, or a VAT-exempt line
                        // whatever its counterpart. In both cases the contrapartida message is
                        // shown instead.
                        if ((oAsientoLinea._EsIva || oAsientoLinea._EsRetencion) && (!string.IsNullOrWhiteSpace(oAsientoLinea._ContrapartidaAsiento)) || oAsientoLinea._EsIvaExento)
                        {
                            // Clearing the stored key keeps the rejected keystroke from being seen
                            // later as the last key pressed.
                            _oLastKey = Keys.None;
                            MensajeContrapartida(oAsientoLinea);
                            return true;
                        }
                    }
                }

                // On the lookup columns, +, - and Return become a click on a grid button.
                // `ProcessCmdKeysSubstractOrAdd` returns that button's name inside
                // `mantegridLinies.Controls`, or a blank when no button applies.
                if (Keys.Add == keyData || Keys.Subtract == keyData || Keys.Return == keyData)
                {
                    if (lcColumna == "Cuenta" || lcColumna == "Definicion" || lcColumna == "PlanContable1" || lcColumna == "PlanContable2" || lcColumna == "ContrapartidaAsiento")
                    {
                        lcBoton = ProcessCmdKeysSubstractOrAdd(ref msg, keyData, lcColumna);
                        if (!(string.IsNullOrWhiteSpace(lcBoton)))
                        {
                            ewbutton oBoton = (ewbutton)mantegridLinies.Controls[lcBoton];
                            if (oBoton != null)
                            {
                                // For the maintenance button, the code in the current column is
                                // put into `_Codigo` before the click, so the button acts on that
                                // account or analytic code.
                                if (lcBoton == "btManteCol" && (lcColumna == "Cuenta" || lcColumna == "PlanContable1" || lcColumna == "PlanContable2" || lcColumna == "ContrapartidaAsiento"))
                                {
                                    IAsientosLinea oLinea = ObtenerIAsientosLinea();
                                    string lcNumero = string.Empty;
                                    if (oLinea != null)
                                    {
                                        switch (lcColumna)
                                        {
                                            case "Cuenta":
                                                lcNumero = oLinea._Cuenta;
                                                break;
                                            case "PlanContable1":
                                                lcNumero = oLinea._PlanContable1;
                                                break;
                                            case "PlanContable2":
                                                lcNumero = oLinea._PlanContable2;
                                                break;
                                            case "ContrapartidaAsiento":
                                                lcNumero = oLinea._ContrapartidaAsiento;
                                                break;
                                        }
                                        ((btMante)oBoton)._Codigo = lcNumero;
                                    }

                                }
                                else if (lcBoton == "btBrowserCol" && (lcColumna == "PlanContable1" || lcColumna == "PlanContable2"))
                                {
                                    // For the analytic plan columns, the browser is set up through
                                    // `BrowserCuentaPlanesAnaliticos` before the click below.
                                    BrowserCuentaPlanesAnaliticos(_btBrowPlan);
                                }
                                else if (lcBoton == "btBrowserCol" && lcColumna == "Definicion")
                                {
                                    IAsientosLinea oLinea = ObtenerIAsientosLinea();
                                    // The Definicion browser needs an account first: with a blank
                                    // account the key is swallowed and no click happens.
                                    if (oLinea != null && string.IsNullOrWhiteSpace(oLinea._Cuenta))
                                    {
                                        return true;
                                    }
                                }
                                else if (lcBoton == "btBrowserCol" && lcColumna == "Cuenta")
                                {
                                    // Condición automática al filtro del browser de cuentas de librenda IVA
                                    // Si se ha tecleado alguna cosa y se ha pulsado + o -
                                    Control oControl = mantegridLinies._Grid.EditingControl;
                                    // Text typed so far becomes a filter for the account browser
                                    // when it is non-blank, has no dot and is shorter than the
                                    // cell's MaxLength. For example, typing "472" then + sets the
                                    // filter "472", empties the cell and opens the browser already
                                    // filtered.
                                    DataGridViewTextBoxEditingControl oColumnaActual = oControl as DataGridViewTextBoxEditingControl;
                                    if (oColumnaActual != null && oControl.Text.Length < oColumnaActual.MaxLength && !oControl.Text.Contains(".") && !string.IsNullOrWhiteSpace(oControl.Text.Trim()))
                                    {
                                        _btBrowCuenta._CondicionAutomaticaActiva = true;
                                        _btBrowCuenta._CondicionAutomatica = oControl.Text.Trim();
                                        oControl.Text = "";
                                        llBrowserFiltrado = true;
                                    }
                                }
                                // The click runs after every setup branch. The automatic filter is
                                // cleared straight after it so later browser openings are not
                                // filtered.
                                oBoton.PerformClick();

                                if (llBrowserFiltrado)
                                {
                                    _btBrowCuenta._CondicionAutomaticaActiva = false;
                                    _btBrowCuenta._CondicionAutomatica = "";
                                }
                            }
                        }
                        // The key is consumed on these columns even when no button name came back
                        // or the button was not found.
                        return true;
                    }
                }
                #endregion
            }

            // Keys not handled above, and every key outside the lines grid, keep their normal
            // behaviour.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Asks for confirmation with No as the default button. Whether the current line carries
        /// VAT data is read before `_Delete`, because after deletion that line can no longer be
        /// inspected.
        /// </summary>
        protected override void _MantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
            bool llEsIvaOrValorCuenta = oAsientoLinea._DatosIva != null && oAsientoLinea._EsIva;
            DialogResult _ldbr = _MessageBox("¿Seguro que desea borrar la línea seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
            int lnIndex = trRowDelete.Index;
            if (_ldbr == DialogResult.Yes)
            {
                // `llBorrandoLinea` is raised only while `_Delete` runs. `llLineaBorrada` is left
                // true afterwards, whatever `_Delete` returned.
                llBorrandoLinea = true;
                bool llBorrada = oAsientoLinea._Delete();
                llBorrandoLinea = false;
                llLineaBorrada = true;
                if (llBorrada)
                {
                    // Si la línea borrada es la última la posición del índice debe retroceder
                    if (lnIndex >= _oAsiento._Lineas.Count)
                    {
                        // If the deleted row was the last one, the index steps back. For example,
                        // with 3 lines, deleting index 2 leaves Count 2, so the focus index
                        // becomes 1.
                        lnIndex--;
                    }
                }

                _Bloquear_Controles();
                // When no lines remain, the whole document is discarded and focus goes to the
                // number box. The account is refreshed only if a document still exists after
                // `_Borrar_Documento`.
                if (_oAsiento._Documento_Vacio())
                {
                    _Borrar_Documento(false);
                    if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
                    {
                        RefrescarCuenta(ObtenerIAsientosLinea());
                    }
                    _Pasar_Foco_Numero();
                }
                else
                {
                    // The VAT grid is rebound only when the removed line was a VAT line with data,
                    // since only then can `_LineasIVA` have changed.
                    if (llEsIvaOrValorCuenta)
                    {
                        BindingIva();
                    }
                    // Focus stays on the same row position, never below 0.
                    FocusGridLineas((lnIndex > 0 ? lnIndex : 0), false);
                }
            }
            else
            {
                // Se mueve el focus al index
                FocusGridLineas(lnIndex, false);
            }
        }

        /// <summary>
        /// Shows the EOS dialog for the current line only when the entry type is "0" and the line
        /// has an account. It is also skipped for an advance account that matches the entry's
        /// invoice-with-advance movement type.
        /// </summary>
        private void MostrarEOS()
        {
            bool llMsgShow = false;
            IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
            if (oAsientoLinea == null)
            {
                return;
            }

            if (_oAsiento._Tipo != "0")
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(oAsientoLinea._Cuenta))
            {
                return;
            }

            // A supplier-advance account on a FacturaCompraEntregaCuenta entry, or a
            // customer-advance account on a FacturaVentaEntregaCuenta entry, leaves without a
            // dialog. Advance accounts on other entry types still reach the check below.
            if (((_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta && CONTABILIDAD._EsEntregaProveedor(oAsientoLinea._Cuenta)) ||
                (_oAsiento._TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta && CONTABILIDAD._EsEntregaCliente(oAsientoLinea._Cuenta))))
            {
                return;
            }

            eTipoCuenta lTipoLinea = oAsientoLinea._TipoLinea;
            if (lTipoLinea == eTipoCuenta.GastosEOS || lTipoLinea == eTipoCuenta.IngresosEOS || CONTABILIDAD._EsEntregaCliente(oAsientoLinea._Cuenta) || CONTABILIDAD._EsEntregaProveedor(oAsientoLinea._Cuenta))
            {
                ((Asientos)_oAsiento)._ValidacionesLineasAsiento(); //Lamada porque no puedo controlar la entrada de en los box de EOS
                if (PresentarMensajeErrorIncidencias())
                {
                    return;
                }
                this.ShowEOS(oAsientoLinea);
                RefrescarImagenGrid("EOS");
                llMsgShow = true;
            }

            // Si el último evento ha sido mostrar el dialog de eos y la focus estaba en la
            // última línea, avanzamos el foco a la siguiente línea
            //Evento cell dirty si paso por el dialog eos enviamos el enter para hacer el avance de línea
            if (llMsgShow)
            {
                // After the dialog, if the current cell is in the grid's last row and in the Debe
                // column, an Enter is posted. `SendKeys` queues it, so it is processed after this
                // method returns and goes through `ProcessCmdKey` to advance the line.
                DataGridViewCell celdaActiva = mantegridLinies._Grid.CurrentCell;
                if (celdaActiva != null)
                {
                    if (celdaActiva.RowIndex == mantegridLinies._Grid.RowCount - 1)
                    {
                        if (celdaActiva.OwningColumn.Name == "Debe")
                        {
                            SendKeys.Send("{ENTER}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the related-document dialog that fits the current line's type, then optionally
        /// moves focus into the secondary grid. Afterwards it rebinds VAT or refreshes totals
        /// according to what the dialogs changed.
        /// </summary>
        private void DocumentoRelacionado(string tcColumna, bool tlFocoSecundarias = false)
        {
            if (!EsDocumentoRelacionadoIVARetenciones())
            {
                return;
            }
            // `llRetencionRefrescada` comes from a withholding dialog. `llNgcIvasReefrescado` is
            // set when the invoice, the withholding date or the customer/supplier account differs
            // after the dialog.
            bool llRetencionRefrescada = false;
            bool llNgcIvasReefrescado = false;
            DialogResult ldgResult = DialogResult.None;

            IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
            int liCountRegIVA = _oAsiento._LineasIVA.Count;
            if (oAsientoLinea != null)
            {
                if (Tipo_MovSinIVA(oAsientoLinea))
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(oAsientoLinea._Cuenta))
                {
                    return;
                }
                eTipoCuenta tipoLinea = oAsientoLinea._TipoLinea;
                // Invoice, withholding flag, withholding date (today when the line is not a
                // withholding) and RECC presence are captured before any dialog, so they can be
                // compared afterwards.
                string lcRefactura = oAsientoLinea._Factura;

                bool llEsRetencion = ((AsientosLinea)oAsientoLinea)._EsRetencion;
                DateTime ldFechaRetencionPrevia = llEsRetencion ? oAsientoLinea._DatosRetencion._Fecha : DateTime.Now.Date;
                bool llEsRECC = oAsientoLinea._DatosIvaRECC != null;

                // Dialogs open only from a column that carries a related document, or from
                // DocRelacionado itself.
                if (ColumnaConDocumentoRelacionado(tcColumna) || tcColumna == "DocRelacionado")
                {
                    if (llEsRECC)
                    {
                        // RECC lines: movement type 8 or 32 opens the repercutido dialog and 9
                        // opens the soportado one. Any other type leaves `ldgResult` as None.
                        if (_oAsiento._Tipo_mov == 8 || _oAsiento._Tipo_mov == 32)
                        {
                            ldgResult = ShowIvaRECC_Repercutido(oAsientoLinea);
                        }
                        else if (_oAsiento._Tipo_mov == 9 || _oAsiento._Tipo_mov == 32)
                        {
                            ldgResult = ShowIvaRECC_Soportado(oAsientoLinea);
                        }
                    }
                    else if (_oAsiento._Tipo != "6" && _oAsiento._Tipo != "7" && _oAsiento._Tipo_mov != 18 && _oAsiento._Tipo_mov != 19)
                    {
                        // Non-RECC dialogs run only when the entry type is neither "6" nor "7" and
                        // the movement type is neither 18 nor 19. The entry's error message is
                        // cleared first.
                        _oAsiento._Mensaje_Error = string.Empty;
                        switch (tipoLinea)
                        {
                            case eTipoCuenta.IVARepercutido:
                                ldgResult = ShowIvaRepercutido(oAsientoLinea);
                                RefrescarImagenGrid("DocRelacionado");
                                break;

                            case eTipoCuenta.IVASoportado:
                                ldgResult = ShowIvaSoportado(oAsientoLinea);
                                RefrescarImagenGrid("DocRelacionado");
                                break;

                            case eTipoCuenta.RetencionSoportada:
                                string lcCuentaCliente = _oAsiento._Cuenta_Cliente(oAsientoLinea._Linea);
                                llRetencionRefrescada = ShowRetencionSoportada(oAsientoLinea);
                                // Example: if the dialog changes the invoice from "A1" to "A2",
                                // the flag becomes true even though only the withholding dialog
                                // ran, so the VAT grid is rebound at the end.
                                llNgcIvasReefrescado = lcRefactura != oAsientoLinea._Factura || (llEsRetencion && ldFechaRetencionPrevia != oAsientoLinea._DatosRetencion._Fecha) || lcCuentaCliente != _oAsiento._Cuenta_Cliente(oAsientoLinea._Linea);
                                RefrescarImagenGrid("DocRelacionado");
                                break;
                            case eTipoCuenta.RetencionRepercutida:
                                string lcCuentaProveedor = _oAsiento._Cuenta_Proveedor(oAsientoLinea._Linea);
                                llRetencionRefrescada = ShowRetencionRepercutida(oAsientoLinea);
                                llNgcIvasReefrescado = lcRefactura != oAsientoLinea._Factura || (llEsRetencion && ldFechaRetencionPrevia != oAsientoLinea._DatosRetencion._Fecha) || lcCuentaProveedor != _oAsiento._Cuenta_Proveedor(oAsientoLinea._Linea);
                                RefrescarImagenGrid("DocRelacionado");
                                break;
                        }

                        // `_TipoLinea` is read again after the switch. A default-type line whose
                        // account passes `ClienteProveedorTrabajador` gets the VAT-exempt dialog,
                        // unless the caller asked for focus on the secondaries.
                        if (oAsientoLinea._TipoLinea == eTipoCuenta.Defecto && (!tlFocoSecundarias) && ClienteProveedorTrabajador(oAsientoLinea))
                        {
                            ldgResult = ShowIvaExento(oAsientoLinea);
                            RefrescarImagenGrid("DocRelacionado");
                        }
                    }
                    // Called whenever the column qualifies, even if no dialog opened.
                    EnviarMensajeAsiento();

                }
                // The secondary part runs only with secondaries enabled, a line marked secondary
                // and the caller asking for that focus.
                if (_lSecundar && oAsientoLinea._Secundaria && tlFocoSecundarias)
                {
                    bool llLinaSecundaria = false;
                    bool llRefrescarSecundarias = false;

                    // From a non-plan column PlanContable1 must be filled; from a plan column that
                    // same plan must be filled. For example, from Debe with only PlanContable2
                    // filled, nothing happens.
                    if ((tcColumna != "PlanContable1" && tcColumna != "PlanContable2") && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1))
                    {
                        llLinaSecundaria = true;
                    }
                    else if (tcColumna == "PlanContable1" && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1))
                    {
                        llLinaSecundaria = true;
                    }
                    else if (tcColumna == "PlanContable2" && !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable2))
                    {
                        llLinaSecundaria = true;
                    }

                    if (llLinaSecundaria)
                    {
                        BindingSecundarias();
                        // In automatic or percentage mode the secondaries are recalculated. In any
                        // other mode focus is forced into the secondary grid instead.
                        if (_lSecRepAutomatico || _lSecRepPorcentaje)
                        {
                            gridSecundariasAsiento._RefrescarSecundarias();
                        }
                        else
                        {
                            llRefrescarSecundarias = true;
                        }

                        //encerado solo en caso de Gestion de s. Anal. en modo "Registrar Líneas analíticas"
                        if ((_oLastKey == Keys.Return) | llRefrescarSecundarias)
                        {
                            // Focus moves when the last key was Return or refresh was forced.
                            // `_oLastKey` is cleared so the same Return is not acted on twice.
                            _lSecFocus = true;
                            _lProximaColumna = false;
                            _oLastKey = Keys.None;
                            gridSecundariasAsiento._Focus();
                        }
                    }
                }
            }
            // An OK from any VAT-type dialog, or a detected invoice/date/account change, rebinds
            // the VAT grid. A withholding change refreshes totals and repaints the lines.
            if (ldgResult == DialogResult.OK || llNgcIvasReefrescado)
            {
                BindingIva();
            }
            if (llRetencionRefrescada)
            {
                RefrescarTotales();
                mantegridLinies.Refresh();
            }
        }

        /// <summary>
        /// Edits the current line's observation in `frmObserv`. The form opens read-only when
        /// `SoloLecturaSII` says so, and nothing is saved unless it was accepted and is not
        /// read-only.
        /// </summary>
        protected override void _Observaciones_Documento()
        {
            bool llReadOnly = false;
            if (_oAsiento == null)
            {
                return;
            }

            IAsientosLinea oAsientoLinea = ObtenerIAsientosLinea();
            if (oAsientoLinea != null)
            {
                string lcObservaciones = oAsientoLinea._Observacion;

                llReadOnly = SoloLecturaSII();

                using (frmObserv loFrmObserv = new frmObserv(llReadOnly))
                {
                    loFrmObserv._Text = lcObservaciones;
                    loFrmObserv._ShowDialog();
                    if (loFrmObserv.Aceptar && !llReadOnly)
                    {
                        string lcText = loFrmObserv._Text;
                        // Text containing "\rtf" is loaded into a RichTextBox to measure its plain
                        // text. RTF with no visible characters has TextLength 0 and is stored as
                        // an empty string, so a blank formatted note does not count as an
                        // observation.
                        if (lcText.Contains(@"\rtf"))
                        {
                            using (RichTextBox oReader = new RichTextBox())
                            {
                                oReader.Rtf = lcText;
                                if (oReader.TextLength == 0)
                                {
                                    lcText = string.Empty;
                                }
                            }
                        }
                        oAsientoLinea._Observacion = lcText;
                        RefrescarImagenGrid("Observaciones");
                    }
                }
            }
        }

        /// <summary>
        /// Overrides the base method with no action; this form stores observations per line and
        /// refreshes their grid image in `_Observaciones_Documento`.
        /// </summary>
        protected override void _Refrescar_Observaciones()
        {
        }

        /// <summary>
        /// With no document and `_Abandonar_Documento` returning false, the form switches to having
        /// a document. Outside navigation it creates a new entry dated from `txtFecha` before
        /// `_Load` and `_Binding`. With a document already loaded and not navigating, it reloads
        /// the entry by its number instead. The lock state of the controls is refreshed in every
        /// case.
        /// </summary>
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {
            if (_EstadoDocumento == EstadosDocumento.NoHayDocumento && !this._oDocumento._Abandonar_Documento())
            {
                _EstadoDocumento = EstadosDocumento.HayDocumento;
                if (!tlNavegacion)
                {
                    this._oDocumento._New();
                    this._oDocumento._Fecha = txtFecha.Value;
                    _Cargar_Propiedades_Documento();
                }
                this._oDocumento._Load();
                _Binding();
            }
            else
            {
                if (_EstadoDocumento == EstadosDocumento.HayDocumento && !tlNavegacion)
                {
                    LoadAsiento(_oAsiento._Numero);
                }
            }

            _Bloquear_Controles();
        }

        /// <summary>
        /// When keys are given they must contain "NUMERO", otherwise the dictionary lookup throws;
        /// that number is shown in the box and its entry loaded.
        /// </summary>
        protected override void _Refrescar_Controles(Dictionary<string, object> toClaves = null)
        {
            base._Refrescar_Controles(toClaves);
            if (toClaves != null)
            {
                txtNumero._Numero = Convert.ToInt32(toClaves["NUMERO"]);
                LoadAsiento(Convert.ToInt32(toClaves["NUMERO"]));
            }
            RefrescarCaption();
        }

        /// <summary>
        /// Events are unsubscribed first so that changing bindings does not fire handlers, and they
        /// are resubscribed near the end, just before `BindingRefresh`. Each header box drops its
        /// first existing binding before a new one is added, so rebinding does not stack duplicate
        /// bindings for one property.
        /// </summary>
        protected override void _Binding()
        {
            SubscripcionEventos(false);
            base._Binding();

            txtNumero._Asiento = _oAsiento;
            if (txtNumero.DataBindings.Count > 0)
            {
                txtNumero.DataBindings.RemoveAt(0);
            }
            txtNumero.DataBindings.Add("_Numero", _oAsiento, "_Numero", true);

            if (txtReferenciaAsiento.DataBindings.Count > 0)
            {
                txtReferenciaAsiento.DataBindings.RemoveAt(0);
            }
            txtReferenciaAsiento.DataBindings.Add("_Codigo", _oAsiento, "_Referencia", true);

            if (txtOperacion.DataBindings.Count > 0)
            {
                txtOperacion.DataBindings.RemoveAt(0);
            }
            txtOperacion.DataBindings.Add("_Codigo", _oAsiento, "_Operacion", true);
            // The 347-reference button only takes tab focus when the operation code is 2.
            ewbtReferenciaMod347i.TabStop = _oAsiento._Operacion == 2;

            ucDocumentoAsociado._Asiento = _oAsiento;
            if (ucDocumentoAsociado.DataBindings.Count > 0)
            {
                ucDocumentoAsociado.DataBindings.RemoveAt(0);
            }
            ucDocumentoAsociado.DataBindings.Add("_DocumentoAsociado", _oAsiento, "_Archivo", true);

            // Currency binding, the square checkbox and currency columns are set up only when
            // `_lDivisaConta` is on.
            if (_lDivisaConta)
            {
                BindingDivisaDocumentos();
                if (ewchkCuadrar.DataBindings.Count > 0)
                {
                    ewchkCuadrar.DataBindings.Clear();
                }
                ewchkCuadrar.DataBindings.Add("Checked", _oAsiento, "_Conversion", true);
                ConfigurarColumnasDivisa();
            }

            // The lines grid is bound straight to the entry's line list. The message panel is
            // cancelled and its message list cleared before it is pointed at the new entry.
            mantegridLinies._Grid.DataSource = _oAsiento._Lineas;
            BindingIva();
            this.txtReferenciaAsiento._Asiento = _oAsiento;
            lblEstadoSII._Documento = _oAsiento;
            AsientoBloqueadoFacturas._Asiento = _oAsiento;
            mensajeAsiento._Cancel();
            _lstMensajes.Clear();
            mensajeAsiento._Asiento = _oAsiento;
            mensajeAsiento._Binding();
            BindingSecundarias();
            SubscripcionEventos(true);
            BindingRefresh();
            // Resets the related-document flag for the newly bound entry.
            _lDocRelacionado = false;
        }
        /// <summary>
        /// An entry with mixed currencies binds the currency control to the current line's
        /// `_Divisa` and `_Cambio`. Otherwise, or when there is no current line, it binds to the
        /// entry's own values; earlier bindings are cleared each time.
        /// </summary>
        private void BindingDivisaDocumentos()
        {
            bool llDatavalidDivisa = true;

            if (((Asientos)_oAsiento)._ConDistintaDivisa)
            {
                IAsientosLinea oLinea = ObtenerIAsientosLinea();
                if (oLinea != null)
                {
                    divisaDocumentos._Documento = (AsientosLinea)oLinea;
                    if (divisaDocumentos.DataBindings.Count > 0)
                    {
                        divisaDocumentos.DataBindings.Clear();
                    }
                    divisaDocumentos.DataBindings.Add("_Divisa", oLinea, "_Divisa", true);
                    divisaDocumentos.DataBindings.Add("_Cambio", oLinea, "_Cambio", true);

                    llDatavalidDivisa = false;
                }
            }
            if (llDatavalidDivisa)
            {
                divisaDocumentos._Documento = _oAsiento;
                if (divisaDocumentos.DataBindings.Count > 0)
                {
                    divisaDocumentos.DataBindings.Clear();
                }
                divisaDocumentos.DataBindings.Add("_Divisa", _oAsiento, "_Divisa", true);
                divisaDocumentos.DataBindings.Add("_Cambio", _oAsiento, "_Cambio", true);
            }
        }

        /// <summary>
        /// The DataSource is reassigned on every call so the grid follows the `_LineasIVA` list the
        /// entry now holds, and the currency columns are reconfigured for it.
        /// </summary>
        private void BindingIva()
        {
            gridIvaAsientos._Grid.DataSource = _oAsiento._LineasIVA;
            gridIvaAsientos._ConfigurarColumnasDivisa(_oAsiento);
            gridIvaAsientos.Refresh();
        }

        private void BindingRefresh()
        {
            RefrescarImagenesGrid();
            ControlMesCerrado();
            RefrescarSellos();
            lblEstadoSII._Refresh();
            ConfigurarBotonera();
        }

        /// <summary>
        /// An entry with no lines never shows the closed-month seal, whatever its date.
        /// </summary>
        private bool ControlMesCerrado()
        {
            bool llMesCerrado = _oAsiento._Lineas.Count > 0 && FUNCTIONS._Comprovar_Mes_Cerrado(_oAsiento._Fecha);
            RefrescoSello(_oSelloMesCerrado, llMesCerrado);
            EstadoSello(_oSelloMesCerrado);
            return llMesCerrado;
        }

        /// <summary>
        /// Points the secondary grid at the entry and current line and picks which analytic plan it
        /// edits. From a non-plan column it uses plan 1 if PlanContable1 is filled, else plan 2.
        /// For example, PlanContable1 blank and PlanContable2 "B" in column Debe gives plan 2 with
        /// code "B", and a blank code when no column is active.
        /// </summary>
        private void BindingSecundarias()
        {
            if (!_lSecundar) { return; }
            bool llEsSecundaria = false;
            IAsientosLinea oAsientoLinea = null;
            oAsientoLinea = ObtenerIAsientosLinea();
            gridSecundariasAsiento._Asiento = _oAsiento;
            if (oAsientoLinea != null)
            {
                gridSecundariasAsiento._AsientoLinea = oAsientoLinea;
                //Ampliación 3.1 comprobar que PlanContable es != null cuando lo que se ha pulsado es tecla a tecla el valor de la columna.
                //El prime value del keypress es == null
                string lcColumnaActiva = ColumnaActualGridLineas();
                //En caso de PrimerValor
                if (lcColumnaActiva != "PlanContable1" && lcColumnaActiva != "PlanContable2")
                {
                    gridSecundariasAsiento._PlanAnalitico = !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1) ? 1 : 2;
                    if (!string.IsNullOrWhiteSpace(lcColumnaActiva))
                    {
                        gridSecundariasAsiento._PlanContable = !string.IsNullOrWhiteSpace(oAsientoLinea._PlanContable1) ? oAsientoLinea._PlanContable1 : oAsientoLinea._PlanContable2;
                    }
                    else
                    {
                        gridSecundariasAsiento._PlanContable = "";
                    }
                }
                else if (lcColumnaActiva == "PlanContable1")
                {
                    gridSecundariasAsiento._PlanAnalitico = 1;
                    gridSecundariasAsiento._PlanContable = oAsientoLinea._PlanContable1;
                }
                else
                {
                    gridSecundariasAsiento._PlanAnalitico = 2;
                    gridSecundariasAsiento._PlanContable = oAsientoLinea._PlanContable2;
                }

                llEsSecundaria = oAsientoLinea != null && oAsientoLinea._Secundaria;
                RefrescarDescripcionNivelAnalitico(oAsientoLinea);
            }
            else
            {
                gridSecundariasAsiento._PlanContable = "";
                ewPanelTituloSecundarias.Visible = false;
            }
            // In an entry that is read-only but modifiable, the grid is editable just for a
            // secondary line with a plan code. Otherwise the form must also not be read-only and a
            // document must be loaded.
            if (((Asientos)_oAsiento)._Asiento_SoloLectura_Modificable)
            {
                gridSecundariasAsiento._ReadOnly = !llEsSecundaria || string.IsNullOrWhiteSpace(gridSecundariasAsiento._PlanContable);
            }
            else
            {
                gridSecundariasAsiento._ReadOnly = _ReadOnly || _EstadoDocumento == EstadosDocumento.NoHayDocumento || !llEsSecundaria || string.IsNullOrWhiteSpace(gridSecundariasAsiento._PlanContable);
            }
            // The active cell is cleared so the rebound grid does not start on a stale cell.
            gridSecundariasAsiento._QuitarCeldaActiva();
        }

        /// <summary>
        /// Builds the secondary panel title from the account and the plan description, or hides the
        /// panel when there is no plan code. Full-plan mode takes the company's plan names and
        /// otherwise the line's plan definitions. Manual mode uses the short "CA"/"NA" prefixes;
        /// for account 6000 in manual non-full mode the title starts "NA cta. 6000, ".
        /// </summary>
        private void RefrescarDescripcionNivelAnalitico(IAsientosLinea toIAsientosLinea)
        {
            if (!string.IsNullOrWhiteSpace(gridSecundariasAsiento._PlanContable))
            {
                ewPanelTituloSecundarias.Visible = true;
                string lcDescripcionPlan = string.Empty;
                Asientos asientos = (Asientos)_oAsiento;
                if (_lPlanAnaliticoCompleto)
                {
                    lcDescripcionPlan = gridSecundariasAsiento._PlanAnalitico == 1 ? asientos._EmpresaNombrePlanAnalitico1 : asientos._EmpresaNombrePlanAnalitico2;
                    if (_lSecManual)
                    {
                        ewPanelTituloSecundarias._Titulo = "CA cta. " + toIAsientosLinea._Cuenta + ", " + lcDescripcionPlan;
                     }
                    else
                    {
                        ewPanelTituloSecundarias._Titulo = "Códigos analíticos cta. " + toIAsientosLinea._Cuenta + ", " + lcDescripcionPlan;
                    }
                    
                }
                else
                {
                    lcDescripcionPlan = gridSecundariasAsiento._PlanAnalitico == 1 ? toIAsientosLinea._PlanContable1Definicion : toIAsientosLinea._PlanContable2Definicion;
                    if (_lSecManual)
                    {
                        ewPanelTituloSecundarias._Titulo = "NA cta. " + toIAsientosLinea._Cuenta + ", " + lcDescripcionPlan;
                    }
                    else
                    {
                        ewPanelTituloSecundarias._Titulo = "Niveles analíticos cta. " + toIAsientosLinea._Cuenta + ", " + lcDescripcionPlan;
                    }
                }
            }
            else
            {
                ewPanelTituloSecundarias.Visible = false;
            }
        }

        /// <summary>
        /// Binds the navigation buttons to the entry's navigation object, keyed by EMPRESA,NUMERO
        /// and limited to the current company. Without a database name the table is resolved
        /// through `DB.SQLDatabase`; with one it is the plain ASIENTOS table.
        /// </summary>
        private void ConfigurarBotonera()
        {
            btNavegacion._Navegacion = _oAsiento._Navegacion;
            _oAsiento._Navegacion._Clave = "EMPRESA,NUMERO";
            _oAsiento._Navegacion._Condicion = "EMPRESA = '" + _cEmpresa + "'";
            if (string.IsNullOrWhiteSpace(_oAsiento._Navegacion._DataBase))
            {
                _oAsiento._Navegacion._DataBase = "";
                _oAsiento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "ASIENTOS");
            }
            else
            {
                _oAsiento._Navegacion._Tabla = "ASIENTOS";
            }
        }
    }
}
