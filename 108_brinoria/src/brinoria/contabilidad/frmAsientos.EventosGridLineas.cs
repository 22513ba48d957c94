using CallaBex.ERP.SEPA;
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.formul;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
#pragma warning disable IDE0040 // Afegir modificadors d'accessibilitat
    public partial class frmAsientos : FormBaseDocumento
#pragma warning restore IDE0040 // Afegir modificadors d'accessibilitat
    {
        #region Funciones Privadas
        protected override bool _ValidarFecha()
        {
            // No date check is needed with no document open or when the date is unchanged. The
            // last-entry date is still refreshed so the caption stays current.
            if (_EstadoDocumento == EstadosDocumento.NoHayDocumento || (this.txtFecha.Value == this.txtFecha._OldValue))
            {
                FechaUltimoAsiento();
                return true;
            }
            Boolean llOk = true;

            // If the date falls outside the fiscal year, both the value and _OldValue go back to
            // the document date. Without resetting _OldValue, the next check would compare against
            // the rejected date.
            if (!brinoria.functions.FUNCTIONS._Fecha_Ejercicio(txtFecha.Value, true, true))
            {
                //Recoloca la fecha valida anterior.
                this.txtFecha.Value = _oDocumento._Fecha;
                this.txtFecha._OldValue = _oDocumento._Fecha;
                llOk = false;
            }

            // This runs on both paths, so the last-entry date is refreshed even when the date was
            // rejected.
            FechaUltimoAsiento();

            return llOk;
        }

        protected override void _SubscripcionEventosMantegrid()
        {
            base._SubscripcionEventosMantegrid();

            this.mantegridLinies._Grid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellValueChanged); //Ya utilizado en FormBase...
            this.mantegridLinies._Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellEndEdit);
            this.mantegridLinies._Grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.mantegridLinies_CellBeginEdit);
            this.mantegridLinies._Grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(brinoria.objetos.ExtensionesGrids.__Grid_CellFormatting);
            this.mantegridLinies._Grid.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.mantegridLinies_PreviewKeyDown);
            this.mantegridLinies._Grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mantegridLinies_MouseClick);
            this.mantegridLinies._Grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellClick);
            this.mantegridLinies._Row_New_After += new Mantegrid._Row_New_After_Handler(this.mantegridLinies__Row_New_After);
            this.mantegridLinies._Grid.Leave += new System.EventHandler(this.mantegridLinies_Leave);
            this.mantegridLinies._Grid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this._Grid_CellEnter);
            this.mantegridLinies._Grid.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this._Grid_RowEnter);
            this.mantegridLinies._ColChange += new Mantegrid._ColChange_Handler(this.mantegridLinies__ColChange);
            this.mantegridLinies._Grid.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this._Grid_ColumnWidthChanged);

            this.mantegridLinies._Grid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(mantegridLinies_EditingControlShowing);

            this.mantegridLinies._F4_BeforeClick += MantegridLinies__F4_BeforeClick;
            this._btBrowCuenta._Click_Before_Extended += _btBrowCuenta__Click_Before_Extended;
        }

        /// <summary>
        /// F4 on the counterpart column of a VAT or withholding line that already has a
        /// counterpart, or of any exempt-VAT line, opens no browser. Setting the browser to null
        /// cancels it, and a message is shown instead.
        /// </summary>
        private void MantegridLinies__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            string lcColumna = string.Empty;
            //Dar de alta por ColumnaActualGridLineas() el IvaSujeto como tipo de columna.
            if (ColumnaActualGridLineas() == "ContrapartidaAsiento")
            {
                IAsientosLinea oLineaActiva = this.ObtenerIAsientosLinea(false);
                // By C# precedence this reads as ((VAT or withholding) and counterpart filled) or
                // exempt VAT. An exempt line is blocked even when its counterpart is empty.
                if ((oLineaActiva._EsIva || oLineaActiva._EsRetencion) && !string.IsNullOrWhiteSpace(oLineaActiva._ContrapartidaAsiento)
                    || oLineaActiva._EsIvaExento)
                {
                    toBrowser = null;
                    MensajeContrapartida(oLineaActiva);
                }
            }
        }

        /// <summary>
        /// Same rule as the F4 handler, applied to the account browse button. Here it only cancels
        /// and shows no message.
        /// </summary>
        private void _btBrowCuenta__Click_Before_Extended(object sender, ref bool tlOk)
        {
            string lcColumna = string.Empty;
            //Dar de alta por ColumnaActualGridLineas() el IvaSujeto como tipo de columna.
            if (ColumnaActualGridLineas() == "ContrapartidaAsiento")
            {
                IAsientosLinea oLineaActiva = this.ObtenerIAsientosLinea(false);
                if ((oLineaActiva._EsIva || oLineaActiva._EsRetencion) &&
                    !string.IsNullOrWhiteSpace(oLineaActiva._ContrapartidaAsiento)
                    || oLineaActiva._EsIvaExento)
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// This must mirror _SubscripcionEventosMantegrid handler for handler. Removing with a new
        /// delegate works because delegates to the same method and target compare equal.
        /// </summary>
        protected override void _CancelarSubscripcionEventosMantegrid()
        {
            base._CancelarSubscripcionEventosMantegrid();

            this.mantegridLinies._Grid.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellValueChanged);
            this.mantegridLinies._Grid.CellEndEdit -= new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellEndEdit);
            this.mantegridLinies._Grid.CellBeginEdit -= new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.mantegridLinies_CellBeginEdit);
            this.mantegridLinies._Grid.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(brinoria.objetos.ExtensionesGrids.__Grid_CellFormatting);
            this.mantegridLinies._Grid.PreviewKeyDown -= new System.Windows.Forms.PreviewKeyDownEventHandler(this.mantegridLinies_PreviewKeyDown);
            this.mantegridLinies._Grid.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.mantegridLinies_MouseClick);
            this.mantegridLinies._Grid.CellClick -= new System.Windows.Forms.DataGridViewCellEventHandler(this.mantegridLinies_CellClick);
            this.mantegridLinies._Row_New_After -= new Mantegrid._Row_New_After_Handler(this.mantegridLinies__Row_New_After);
            this.mantegridLinies._Grid.Leave -= new System.EventHandler(this.mantegridLinies_Leave);
            this.mantegridLinies._Grid.CellEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this._Grid_CellEnter);
            this.mantegridLinies._Grid.RowEnter -= new System.Windows.Forms.DataGridViewCellEventHandler(this._Grid_RowEnter);
            this.mantegridLinies._ColChange -= new Mantegrid._ColChange_Handler(this.mantegridLinies__ColChange);
            this.mantegridLinies._Grid.ColumnWidthChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(this._Grid_ColumnWidthChanged);
            this.mantegridLinies._Grid.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(mantegridLinies_EditingControlShowing);
            this.mantegridLinies._F4_BeforeClick -= MantegridLinies__F4_BeforeClick;
            this._btBrowCuenta._Click_Before_Extended -= _btBrowCuenta__Click_Before_Extended;
        }

        private void _Grid_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Esta comprobación es importante porque si no también se activa
            // el evento RowEnter a veces que es cuando se posiciona la última
            // direcion hecha sobre el objeto que no es
            //     _oAsiento._Lineas
            // que será igual a
            //     divisaDocumentos._Documento
            //
            // Revisado y probado y todo OK, al menos de 7.6.8 a 7.6.9 no hay cambios aunque
            // la intención no está muy clara.

            // 27/04/2023. Para evitar dos llamadas en forma de culebreo
            // cuando se produce la llamada desde mantegridLinies_EditingControlShowing.
            // La cosa consiste en que... eliminar la línea activa con la difisa diferente
            // a la actual, antes de ese evento el puntero AsientoLinea será el anterior,
            // que estaba ya unida a divisaDocumentos. Al refrescar el grid se genera
            // toda otra serie de eventos y al final nos viene una llamada "culebreo" con
            // Enter..., otra vez, y con esta combinación se produce un error.
            // Solo alterando el puntero a la Divisa...
            // La definición de AsientosLinea, no similar a FacturaLinea, es lo que
            // me está forzando a detener estas llamadas. Y probablemente haya que hacer
            // mas controles de este tipo.

            if (!llLineaBorrada) return;

            #region Comprobaciones
            // Bail out and reset the flag when the caret sits on the trailing new row below the
            // entered row, when a line or the whole document is being deleted, when currency
            // accounting is off or there is no entry. Rebinding the currency control in those
            // states would attach it to a line that is going away.
            if (mantegridLinies._CurrentCel != null && mantegridLinies._CurrentCel.RowIndex == _oAsiento._Lineas.Count && mantegridLinies._CurrentCel.RowIndex > e.RowIndex
                || llBorrandoLinea || llBorrarDocumento || !this._lDivisaConta || _oAsiento == null)
            {
                llLineaBorrada = false;
                return;
            }

            // En la partida actual está con el puntero en divisa y... no dejaría posicionarse
            // en una nueva partida contable con divisa de la empresa.
            if (!((Asientos)_oAsiento)._ConDistintaDivisa && !(divisaDocumentos._Documento is AsientosLinea))
            {
                llLineaBorrada = false;
                return;
            }
            #endregion

            // Carga de lineas contables
            IAsientosLinea loAsientoLinea = _oAsiento._Lineas[e.RowIndex];
            // The control is pointed at the line before the bindings are rebuilt, so that both the
            // document and the bindings refer to the same line.
            divisaDocumentos._Documento = (AsientosLinea)loAsientoLinea;

            // Quitar y enlazar control.
            if (divisaDocumentos.DataBindings.Count > 0) divisaDocumentos.DataBindings.Clear();
            divisaDocumentos.DataBindings.Add("_Divisa", loAsientoLinea, "_Divisa", true);
            divisaDocumentos.DataBindings.Add("_Cambio", loAsientoLinea, "_Cambio", true);

            llLineaBorrada = false;
        }

        private void _Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            ConfigurarTotales();
        }

        /// <summary>
        /// On leaving the grid, the selection is cleared under FullRowSelect so no leftover cell
        /// highlight remains, and then the user's selection mode is restored.
        /// </summary>
        private void mantegridLinies_Leave(object sender, EventArgs e)
        {
            DataGridViewSelectionMode lSelectionMode = this.mantegridLinies._Grid.SelectionMode;
            this.mantegridLinies._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mantegridLinies._Grid.ClearSelection();
            this.mantegridLinies._Grid.SelectionMode = lSelectionMode;
            this.mantegridLinies._Grid.FirstDisplayedCell = null;
        }

        /// <summary>
        /// Any column other than Cuenta is blocked while the account is empty. On multi-currency
        /// entries, Debe and Haber are blocked while the foreign amount on the same side is zero,
        /// because the local amount comes from it.
        /// </summary>
        private void mantegridLinies_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            String lcColumna = this.ColumnaActualGridLineas();
            IAsientosLinea loLineaActiva = this.ObtenerIAsientosLinea(false);

            //No permitir entrar en una celda diferente a Cuenta si ésta está vacía.
            if (lcColumna != "Cuenta" && loLineaActiva != null && String.IsNullOrWhiteSpace(loLineaActiva._Cuenta))
            {
                e.Cancel = true;
            }
            //No permitir editar la divisa si el importe es cero.
            else if (_lAsientoMultidivisa)
            {
                if (lcColumna == "Debe" && loLineaActiva != null && loLineaActiva._DebeDiv == decimal.Zero) e.Cancel = true;
                if (lcColumna == "Haber" && loLineaActiva != null && loLineaActiva._HaberDiv == decimal.Zero) e.Cancel = true;
            }

            //Lo necesitamos cada vez que entramos en una línea o columna.
            if (lcColumna == "Referencia")
            {
                ((AsientosLinea)loLineaActiva)._lPreguntarPorReferencia = true;
            }
            else if (lcColumna == "Definicion")
            {
                ((AsientosLinea)loLineaActiva)._lPreguntarPorConcepto = true;
            }

            //Forzar que tenga el valor
            this.valorAnteriorCelda = this.mantegridLinies._Grid.CurrentCell.Value;
        }

        /// <summary>
        /// On a multi-currency entry, this highlights in red the amount paired with the current
        /// column when the line's rate differs from the rate in the currency control. Example: in
        /// Debe with HaberDiv 100, the HaberDiv cell is painted. Otherwise the DebeDiv cell is
        /// painted.
        /// </summary>
        private void MultidivisaColorCeldas()
        {
            if (this.mantegridLinies._Grid.CurrentRow == null || !_lAsientoMultidivisa) return;

            Boolean lbChkCuadrado = this.ewchkCuadrar.Checked;

            String lcColumna = this.ColumnaActualGridLineas();
            IAsientosLinea loLineaActiva = this.ObtenerIAsientosLinea(false);

            switch (lcColumna)
            {
                case "Debe":
                    if (loLineaActiva != null && loLineaActiva._HaberDiv > decimal.Zero) lcColumna = "HaberDiv";
                    else lcColumna = "DebeDiv";
                    break;
                case "Haber":
                    if (loLineaActiva != null && loLineaActiva._DebeDiv > decimal.Zero) lcColumna = "DebeDiv";
                    else lcColumna = "HaberDiv";
                    break;
                case "DebeDiv":
                    if (loLineaActiva != null && loLineaActiva._Haber > decimal.Zero) lcColumna = "Haber";
                    else lcColumna = "Debe";
                    break;
                case "HaberDiv":
                    if (loLineaActiva != null && loLineaActiva._Debe > decimal.Zero) lcColumna = "Debe";
                    else lcColumna = "Haber";
                    break;
                default:
                    lcColumna = string.Empty;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcColumna))
            {
                // Red cells on the row are reset first, so only the pair checked last stays
                // highlighted.
                System.Windows.Forms.DataGridViewCell loCurrentCell = this.mantegridLinies._Grid.CurrentCell;

                //Restaurar celdas no coherentes resaltadas.
                this.MultidivisaColorCeldasRestaurar(loCurrentCell);

                // Solo en caso de que el campo no está checkado, y la divisa de la línea
                // no es la de la empresa, pinta el campo de rojo.
                if (!lbChkCuadrado && loLineaActiva._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    if (loLineaActiva._Cambio != this.divisaDocumentos._Documento._Cambio)
                    {
                        this.mantegridLinies._Grid.Rows[loCurrentCell.RowIndex].Cells[lcColumna].Style.ForeColor = Color.Red;
                    }
                    else if (loLineaActiva._Cambio != this.divisaDocumentos.oNudCotizaValue)
                    {
                        this.divisaDocumentos._Refresh();
                    }
                }
            }
        }

        private void MultidivisaColorCeldasRestaurar(DataGridViewCell toCurrentCell)
        {
            if (this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["Debe"].Style.ForeColor == Color.Red)
            {
                this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["Debe"].Style.ForeColor = Color.Black;
            }

            if (this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["Haber"].Style.ForeColor == Color.Red)
            {
                this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["Haber"].Style.ForeColor = Color.Black;
            }

            if (this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["DebeDiv"].Style.ForeColor == Color.Red)
            {
                this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["DebeDiv"].Style.ForeColor = Color.Black;
            }

            if (this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["HaberDiv"].Style.ForeColor == Color.Red)
            {
                this.mantegridLinies._Grid.Rows[toCurrentCell.RowIndex].Cells["HaberDiv"].Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Column 0 is never counted as one with a related document, and the out parameter keeps
        /// its value when there is no current cell.
        /// </summary>
        private Boolean ColumnaConDocumentoRelacionado(ref String tcColumna)
        {
            Boolean llRelacionado = false;
            System.Windows.Forms.DataGridViewCell loCel = this.mantegridLinies._Grid.CurrentCell;
            if (loCel != null) //Primera columna
            {
                Int32 lnCol = loCel.ColumnIndex;
                if (lnCol > 0)
                {
                    tcColumna = this.mantegridLinies._Grid.Columns[lnCol].Name;
                    llRelacionado = ColumnaConDocumentoRelacionado(tcColumna);
                }
            }
            return llRelacionado;
        }

        private Boolean ColumnaConDocumentoRelacionado(String tcColumna)
        {
            return new List<string> { "Cuenta", "Debe", "Haber", "DebeDiv", "HaberDiv" } //Solo estas columnas lo permiten.
                        .Contains(tcColumna);
        }

        /// <summary>
        /// The pending-work flags are raised elsewhere and consumed here, so the expensive saves
        /// and refreshes run only when needed rather than on every CellEndEdit. Each flag is
        /// cleared before its work runs, so a nested CellEndEdit does not repeat it.
        /// </summary>
        private void ActualizacionCellEndEndit()
        {
            if (_lSaveLinea || _lRefrescarCuenta)
            {
                //29/09/2021: Esta condición se ha añadido ante el evento Mantegrid._Grid.CellEndEdit
                // llamado cada vez que se modificaba la celda Debe o Haber, ganando +100% rendimiento 
                // abriendo el nuevo filtro Descendente en la grid. Sobre la alta de nuevas líneas,
                // no se ha producido ningún error aparente.
                IAsientosLinea loLineaActiva = this.ObtenerIAsientosLinea(false);
                if (loLineaActiva != null)
                {
                    if (_lSaveLinea)
                    {
                        _lSaveLinea = false;
                        loLineaActiva._Save();
                    }
                    if (_lRefrescarCuenta)
                    {
                        _lRefrescarCuenta = false;
                        this.RefrescarCuenta(loLineaActiva);
                    }
                }
            }
            if (_lRefrescarIva) //No llamar en cada evento .CellEndEdit
            {
                _lRefrescarIva = false;
                this.BindingIva();
            }
            if (_lDocRelacionado)
            {
                _lDocRelacionado = false;
                IAsientosLinea loLineaActiva = this.ObtenerIAsientosLinea(false);

                //-De esta manera, no muestra nunca el relacionado si ésta vacío cuenta, debe y haber,
                //es decir, no mostrar en la última línea en la que estamos.
                if (loLineaActiva._Debe == decimal.Zero
                    && loLineaActiva._Haber == decimal.Zero
                    && loLineaActiva._TipoLinea != eTipoCuenta.Defecto
                    && loLineaActiva._DatosIva != null
                    && string.IsNullOrWhiteSpace(loLineaActiva._DatosIva._Factura)
                    && loLineaActiva._DatosRetencion != null
                    && string.IsNullOrWhiteSpace(loLineaActiva._DatosRetencion._Factura))
                {
                    return;
                }
                else if (this.ClienteProveedorTrabajador(loLineaActiva))
                {
                    ((Asientos)_oAsiento)._oPatrones._EjecutarPatron(eTipoPatron.PatronFacturaConIvaNoSujeto,
                        _oAsiento, loLineaActiva, eAccionAsientos.Nada);
                    return;
                }
                else
                {
                    string lcColumna = string.Empty;
                    if (this.ColumnaConDocumentoRelacionado(ref lcColumna))
                    {
                        this.DocumentoRelacionado(lcColumna, true);
                    }
                }
            }

            //Popup que recoge la DefinicionAsiento
            _lShowRelacionado = false;
        }

        /// <summary>
        /// The amount columns become editable again on entry, but only when the form is not
        /// read-only. The save button also moves through the grid and must not unlock them.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            Int32 lnCol = e.ColumnIndex;
            if (lnCol > 0) //Primera columna
            {
                String lcColumna = this.mantegridLinies._Grid.Columns[lnCol].Name;
                // 08/08/2022 
                // El botón grabar accede a la grid y pierde el acceso comprobando ReadOnly y 
                // ReadOnly == true
                if (!_ReadOnly)
                {
                    List<string> llstGrid_EnableHaber = new List<string> {"Debe", "DebeDiv", "Haber", "HaberDiv" }; //Solo estas columnas lo permiten.
                    if (llstGrid_EnableHaber.Contains(lcColumna))
                    {
                        this.ColumnasReadonlyHaber(false);
                    }
                }
            }
        }

        private void mantegridLinies_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ActualizacionCellEndEndit();
        }

        /// <summary>
        /// A brand-new, unnumbered entry with no document open on a visible form clears the cached
        /// date. Any other case reloads it.
        /// </summary>
        private void Valid_Nuevo_Documento_FechaUltimoAsiento()
        {
            if (_oAsiento._Numero == 0 && _EstadoDocumento == EstadosDocumento.NoHayDocumento && this.Visible)
                _dFechaUltimoAsiento = new DateTime?();
            else
                this.AsignarFechaUltimoAsiento();
        }

        /// <summary>
        /// Line checks run only with a document open. A false result means incidents were shown and
        /// the action must stop.
        /// </summary>
        bool ValidarAsiento()
        {
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                ((Asientos)_oAsiento)._ValidacionesLineasAsiento();
                if (PresentarMensajeErrorIncidencias())
                    return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// When lbEnUso is visible, the entry is only unloaded and the base new-document flow is
        /// skipped.
        /// </summary>
        protected override void _Nuevo_Documento()
        {
            if (!ValidarAsiento())
                return;

            Valid_Nuevo_Documento_FechaUltimoAsiento();

            if (this.lbEnUso.Visible) //Estaba activo o recién pasado de S50002S
            {
                _oAsiento._DescargarDatos();
                _EstadoDocumento = EstadosDocumento.NoHayDocumento;
            }
            else
                base._Nuevo_Documento();

            RefrescarCuenta(null);

            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                PresentarMensajeErrorIncidencias();
                FocusGridLineas(0);
            }
            else
            {
                //Solo la primera vez que entramos, recuperar la última fecha del asiento, para no tener en cada .ShowDocumento. 
                CargarFechaUltimoAsiento();
                //Inicializar
                if (_lSecundar)
                {
                    gridSecundariasAsiento._PlanContable = "";
                }
            }

            RefrescarCaption();
        }

        /// <summary>
        /// Unnumbered entries close without line checks or the abandon prompt. Numbered ones must
        /// pass the checks first. tlOk is left untouched with no document open.
        /// </summary>
        protected override void _Comprobaciones_Antes_Salir(ref bool tlOk)
        {
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                if (_oAsiento._Numero > 0)
                {
                    ((Asientos)_oAsiento)._ValidacionesLineasAsiento();
                    if (PresentarMensajeErrorIncidencias())
                    {
                        tlOk = false;
                        return;
                    }
                    tlOk = _oDocumento._Abandonar_Documento();
                }
                else
                {
                    tlOk = true;
                }
            }
        }

        protected override void _Imprimir()
        {
            string lcMensaje = String.Empty;

            // No permitir imprimir el asiento si está vacío
            if (_oAsiento._Numero == 0)
            {
                lcMensaje = "El asiento está vacío. No se puede imprimir el asiento.";
            }
            else if (System.Linq.Enumerable.Count(_oAsiento._Lineas.AsEnumerable()
                , lin => lin._Cuenta != null && !String.IsNullOrWhiteSpace(lin._Cuenta)) == (decimal)0)
            {
                lcMensaje = "Un asiento contable debe estar compuesto por al menos 2 cuentas contables." + System.Environment.NewLine + "No se puede imprimir el asiento contable.";
            }

            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button2, DialogResult.OK);

                FocusGridLineas(0, true);
                return;
            }

            // Se guarda el asiento antes de imprimirlo.
            Save();

            base._Imprimir();

            FocusGridLineas(0, true);
        }

    }
}
