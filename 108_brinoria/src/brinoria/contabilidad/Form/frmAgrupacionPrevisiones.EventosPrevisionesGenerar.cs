using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using static brinoria.contabilidad.AgrupacionPrevisiones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.formul;

namespace brinoria.contabilidad.Form
{
    /// <summary>
    /// Clase del Formulario de Agrupación de Previsiones..
    /// </summary>
    public partial class frmAgrupacionPrevisiones : FormBaseDocumento
    {
        #region Eventos Controles Pestaña Previsiones ........................

        #region mtgPrevisionesGenerar

        /// <summary>
        /// Nuevo Item en grid de Previsiones a Generar
        /// </summary>
        /// <param name="tnInsertLinea"></param>
        private void mtgPrevisionesGenerar_Row_New_Event(int tnInsertLinea)
        {
            int liNumRows = _oAgrupacion._PrevisionesGenerar.Count;

            bool lVencimFijo = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_DIAVENCIM"));

            PrevisionGenerar lRowNueva = new PrevisionGenerar(_oAgrupacion);

            // Only the first row gets the full group amount. Further rows are added empty so the
            // user can share the total by hand or with the spread button.
            if(liNumRows != 0)
            {
                // Establecer valores en la nueva línea añadida a partir de la última del grid

                DateTime ldFechaUltimaLinea = _oAgrupacion._PrevisionesGenerar[_oAgrupacion._PrevisionesGenerar.Count - 1]._Fecha_Vencim;
                // Each added row starts from the day after the last row's due date. That date is
                // then moved by _Donar_Vencim for the account and by _RevisarVacaciones for
                // holidays and the payment days. The new row can therefore land later than one day
                // after the previous one, but never earlier.
                DateTime ldFecha = CONTABILIDAD._Donar_Vencim(ldFechaUltimaLinea.AddDays(1), _oAgrupacion._Cuenta);
                ldFecha = CONTABILIDAD._RevisarVacaciones(ldFecha, _oAgrupacion._oCliProVacaciones, _oAgrupacion._DiaPago1, _oAgrupacion._DiaPago2);

                PrevisionGenerar lRowAnterior = _oAgrupacion._PrevisionesGenerar[liNumRows - 1];
                // Order continues from the last row, so after a delete-and-renumber the sequence
                // stays 1..n. For example, with rows ordered 1, 2, 3, the new row gets 4.
                lRowNueva._Orden = lRowAnterior._Orden + 1;
                lRowNueva._Fecha_Vencim = ldFecha;
                // Rows after the first start with no pending or unpaid amount. The amount is only
                // set on the first row or by the proportional spread.
                lRowNueva._Pendiente = 0;
                lRowNueva._Impagado = 0;
                lRowNueva._CobradaPagada = false;
            }
            else
            {
                // Si es la primera línea se inicializa en 1. 

                lRowNueva._Orden = 1;

                // Se establecen los datos de vencimientos según lo establecido

                List<LineaGiro> llVLineasGiro = new List<LineaGiro>();
                // Instalments come from the payment method only when the "due dates by payment
                // method" option is on and a method is set. Otherwise there is a single instalment
                // at 100%.
                if(_oAgrupacion._VencimFormaPago && !string.IsNullOrWhiteSpace(_oAgrupacion._Fpag))
                {
                    FormaDePago loFp = new FormaDePago(_oAgrupacion._Fpag);

                    llVLineasGiro.Clear();
                    int liContGiro = 0;
                    foreach(FormaDePago.FPagoGiro lrFPG in loFp._Giros)
                    {
                        liContGiro++;
                        // Instalments are numbered from 1 in the order the payment method lists
                        // them. Each keeps its own day offset and percentage.
                        llVLineasGiro.Add(new LineaGiro { _NumGiro = liContGiro, _Giro = lrFPG._Giro, _Porcentaje = lrFPG._Porcentaje });
                    }
                    if(llVLineasGiro.Count == 0)
                    {
                        // A payment method with no instalments defined falls back to one
                        // instalment of 100% with no day offset. This way there is always at least
                        // one offset to compute a date from.
                        llVLineasGiro.Add(new LineaGiro { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
                    }
                }
                else
                {
                    llVLineasGiro = new List<LineaGiro> { new LineaGiro { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 } };
                }

                // Si el vencimiento fijo está activado (radiobutton "Día del mes fijo") el intervalo de año en meses será 0

                int liIntervaloAnioMeses = 0;
                if(lVencimFijo)
                {
                    liIntervaloAnioMeses = 0;
                }

                // Fecha para establecer los vencimientos. Si se selecciona la variable de fecha de vencimiento será la fecha de operación,
                // si no la fecha de la agrupación

                DateTime ldFechaParaVencimientos = _oAgrupacion._FechaGenVencim == 0 ? Convert.ToDateTime(_oAgrupacion._Fecha) : Convert.ToDateTime(_oAgrupacion._Fecha_Operacion);

                // liIntervaloAnioMeses is passed by ref, so the call may change it. It is reset to
                // 0 on every first row.
                DateTime ldFecha = CONTABILIDAD.Obtener_Fecha_Vencimiento(_oAgrupacion._DiaPago1, _oAgrupacion._DiaPago2, llVLineasGiro.Select(x => x._Giro).ToList(),
                    0, ref liIntervaloAnioMeses, _oAgrupacion._oCliProVacaciones, ldFechaParaVencimientos);

                lRowNueva._Fecha_Vencim = ldFecha;

                // When the group is in the company currency, both amounts are taken from the group
                // totals.
                if(_oAgrupacion._Divisa == _cMonedaEmpresa)
                {
                    lRowNueva._Importe = _oAgrupacion._TotalImporte;
                    lRowNueva._ImporteDiv = _oAgrupacion._TotalImporteDiv;
                }
                else
                {
                    // When the group is in a foreign currency, the company-currency amount is
                    // summed from the detail lines. The currency amount still comes from the group
                    // total. With no detail lines, the amount is 0.
                    decimal ldImporte = 0;

                    foreach(IAgrupacionPrevisionesLinea ilLinea in ((dynamic)_oAgrupacion._Detalle)._Items)
                    {
                        ldImporte += ilLinea._Importe;
                    }
                    lRowNueva._ImporteDiv = _oAgrupacion._TotalImporteDiv;
                    lRowNueva._Importe = ldImporte;
                }
            }

            // The row is appended to the bound list. The grid shows it through its DataSource, not
            // through a grid row.
            _oAgrupacion._PrevisionesGenerar.Add(lRowNueva);
            
        }

        /// <summary>
        /// Evento antes de borrar una fila del grid de previsiones a generar. Se determina si se borra o no la fila
        /// </summary>
        /// <param name="tdgvRowDelete">Fila que se va a borrar</param>
        /// <param name="tlOk">Sí se puede borrar la fila</param>
        private void mtgPrevisionesGenerar__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // A null row means there is nothing to confirm, and tlOk stays as the caller passed
            // it.
            if(tdgvRowDelete == null)
            {
                return;
            }

            // The question defaults to No, so pressing Enter does not delete.
            DialogResult ldrRespuesta = _MessageBox("¿Seguro que desea eliminar el registro de previsión a generar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);

            tlOk = ldrRespuesta == DialogResult.Yes;
        }

        /// <summary>
        /// Evento para borrar una fila del grid de previsiones a generar.
        /// </summary>
        /// <param name="trRowDelete">Fila que se va a borrar</param>
        private void mtgPrevisionesGenerar__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if(trRowDelete == null)
            {
                return;
            }

            // The grid index is used directly as the list position. This relies on the grid being
            // bound to _PrevisionesGenerar in the same order, with column ordering by the user
            // disabled in the configuration.
            if(_oAgrupacion._PrevisionesGenerar.Count > 0)
            {
                int liPos = trRowDelete.Index;
                _oAgrupacion._PrevisionesGenerar.RemoveAt(liPos);
            }
        }

        /// <summary>
        /// Evento tras borrar una fila del grid de previsiones a generar. Se actualiza el orden de cada previsión a generar de la agrupación
        /// </summary>
        /// <param name="trRowDelete">Fila borrada</param>
        private void mtgPrevisionesGenerar__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // Actualizar orden de las previsiones tras haber borrado una previsión del grid en la agrupación.

            int liOrden = 1;

            // After a delete, orders are renumbered 1..n in list order. For example, deleting the
            // second of 1, 2, 3 leaves 1, 2. New rows then continue from the last row's order plus
            // one.
            foreach(PrevisionGenerar lrPGlosa in _oAgrupacion._PrevisionesGenerar)
            {
                lrPGlosa._Orden = liOrden;
                liOrden++;
            }

            // Once the grid is empty, the controls are locked again.
            if(mtgPrevisionesGenerar._Grid.RowCount == 0)
            {
                _Bloquear_Controles();
            }
            focusGridLineas(mtgPrevisionesGenerar, 0);
        }

        /// <summary>
        /// Configuración mtgPrevisionesGenerar
        /// </summary>
        private void configurarGridPrevisionesGenerar()
        {
            // Si ya se ha configurado el grid no se configura de nuevo

            if(mtgPrevisionesGenerar._Grid.DataSource != null)
            {
                return;
            }

            // Elementos de mantegrid

            mtgPrevisionesGenerar._RecuadroVisible = false;
            mtgPrevisionesGenerar._Anadir_Tooltip = "Añadir previsión a generar a la agrupación";
            mtgPrevisionesGenerar._Borrar_Tooltip = "Eliminar previsión a generar de la agrupación";

            // Se inicializan las columnas del grid de previsiones a generar

            mtgPrevisionesGenerar._Grid.Columns.Clear();
            // Columns are declared by hand and linked by DataPropertyName to the properties of
            // PrevisionGenerar. Automatic generation is off so extra properties do not show up.
            mtgPrevisionesGenerar._Grid.AutoGenerateColumns = false;
            mtgPrevisionesGenerar._Grid.DataSource = _oAgrupacion._PrevisionesGenerar;
            mtgPrevisionesGenerar._Grid.AllowUserToOrderColumns = false;
            mtgPrevisionesGenerar._Grid.AllowUserToResizeColumns = false;
            mtgPrevisionesGenerar._Grid.AllowUserToResizeRows = false;

            // Fecha de vencimiento de la previsión a generar

            Mantegrid.CalendarColumn dgvcalcColumn = new Mantegrid.CalendarColumn();
            dgvcalcColumn.Name = "_Fecha_Vencim";
            dgvcalcColumn.HeaderText = "Vencimiento";
            dgvcalcColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcalcColumn.Width = 100;
            dgvcalcColumn.Visible = true;
            dgvcalcColumn.DataPropertyName = "_Fecha_Vencim";
            dgvcalcColumn.Resizable = DataGridViewTriState.False;
            dgvcalcColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvcalcColumn.ReadOnly = false;
            dgvcalcColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            mtgPrevisionesGenerar._Grid.Columns.Add(dgvcalcColumn); //index 0

            // Orden de la previsión

            Mantegrid.DataGridViewNumericUpDownColumn dgvNumUpDownColumnOrden = new Mantegrid.DataGridViewNumericUpDownColumn();
            dgvNumUpDownColumnOrden.Name = "_Orden";
            dgvNumUpDownColumnOrden.HeaderText = "Orden";
            dgvNumUpDownColumnOrden.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvNumUpDownColumnOrden.Width = 60;
            dgvNumUpDownColumnOrden.Visible = true;
            dgvNumUpDownColumnOrden.DataPropertyName = "_Orden";
            dgvNumUpDownColumnOrden.Resizable = DataGridViewTriState.False;
            dgvNumUpDownColumnOrden.ValueType = typeof(int);
            dgvNumUpDownColumnOrden.DefaultCellStyle.Format = new ewMascara("999")._Mascara_Net;
            dgvNumUpDownColumnOrden.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvNumUpDownColumnOrden.DecimalPlaces = 0;
            dgvNumUpDownColumnOrden.Maximum = 1;
            dgvNumUpDownColumnOrden.Minimum = +999;
            dgvNumUpDownColumnOrden.Increment = 1;    // Paso de incremento del control
            dgvNumUpDownColumnOrden.ThousandsSeparator = false;
            // The order is read-only in the grid. It is kept only by the row-new and delete-after
            // handlers.
            dgvNumUpDownColumnOrden.ReadOnly = true;
            dgvNumUpDownColumnOrden.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            mtgPrevisionesGenerar._Grid.Columns.Add(dgvNumUpDownColumnOrden); // index 1

            // Importe de la previsión a generar en moneda de la empresa

            Mantegrid.DataGridViewNumericUpDownColumn dgvNumUpDownColumnImporte = new Mantegrid.DataGridViewNumericUpDownColumn();
            dgvNumUpDownColumnImporte.Name = "_Importe";
            // The header shows the currency symbol, or the abbreviation when the symbol is blank.
            dgvNumUpDownColumnImporte.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo) ?
                                         _oAgrupacion._oDivisaEmpresa._Simbolo.Trim() : _oAgrupacion._oDivisaEmpresa._Abrev.Trim()) + ") ";
            dgvNumUpDownColumnImporte.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvNumUpDownColumnImporte.Width = 150;
            dgvNumUpDownColumnImporte.Visible = true;
            dgvNumUpDownColumnImporte.DataPropertyName = "_Importe";
            dgvNumUpDownColumnImporte.Resizable = DataGridViewTriState.False;
            dgvNumUpDownColumnImporte.ValueType = typeof(decimal);
            dgvNumUpDownColumnImporte.DefaultCellStyle.Format = _mascaraImporteMonedaEmpresa._Mascara_Net;
            dgvNumUpDownColumnImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvNumUpDownColumnImporte.DecimalPlaces = _mascaraImporteMonedaEmpresa._Num_Decimales;
            dgvNumUpDownColumnImporte.Maximum = _mascaraImporteMonedaEmpresa._Rango_Max;
            dgvNumUpDownColumnImporte.Minimum = _mascaraImporteMonedaEmpresa._Rango_Min;
            dgvNumUpDownColumnImporte.Increment = 1;    // Paso de incremento del control
            dgvNumUpDownColumnImporte.ThousandsSeparator = false;
            // In a foreign-currency group, the company-currency amount cannot be edited and is not
            // stretched to fill the grid. The currency amount is the editable one in that case.
            dgvNumUpDownColumnImporte.ReadOnly = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && _oAgrupacion._Divisa != _cMonedaEmpresa;
            dgvNumUpDownColumnImporte.AutoSizeMode = string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) || _oAgrupacion._Divisa == _cMonedaEmpresa ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.None;

            mtgPrevisionesGenerar._Grid.Columns.Add(dgvNumUpDownColumnImporte); // index 2

            // Importe de la previsión a generar en la divisa de adjudicación

            Mantegrid.DataGridViewNumericUpDownColumn dgvNumUpDownColumnImpDiv = new Mantegrid.DataGridViewNumericUpDownColumn();
            dgvNumUpDownColumnImpDiv.Name = "_ImporteDiv";
            dgvNumUpDownColumnImpDiv.DataPropertyName = "_ImporteDiv";
            dgvNumUpDownColumnImpDiv.HeaderText = "Importe (" + (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisa._Simbolo) ?
                                          _oAgrupacion._oDivisa._Simbolo : _oAgrupacion._oDivisa._Abrev) + ") ";
            dgvNumUpDownColumnImpDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgvNumUpDownColumnImpDiv.Width = 150;
            dgvNumUpDownColumnImpDiv.Visible = true;
            dgvNumUpDownColumnImpDiv._NoParar = false;
            dgvNumUpDownColumnImpDiv.ValueType = typeof(decimal);
            dgvNumUpDownColumnImpDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // With no group currency set, the currency column uses the company currency's mask,
            // decimals and range.
            dgvNumUpDownColumnImpDiv.DefaultCellStyle.Format = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) ? _oAgrupacion._oDivisa._MascaraImporte._Mascara_Net : _oAgrupacion._oDivisaEmpresa._MascaraImporte._Mascara_Net;
            dgvNumUpDownColumnImpDiv.DecimalPlaces = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) ? _oAgrupacion._oDivisa._MascaraImporte._Num_Decimales : _oAgrupacion._oDivisaEmpresa._MascaraImporte._Num_Decimales;
            dgvNumUpDownColumnImpDiv.Maximum = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) ? _oAgrupacion._oDivisa._MascaraImporte._Rango_Max : _oAgrupacion._oDivisaEmpresa._MascaraImporte._Rango_Max;
            dgvNumUpDownColumnImpDiv.Minimum = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) ? _oAgrupacion._oDivisa._MascaraImporte._Rango_Min : _oAgrupacion._oDivisaEmpresa._MascaraImporte._Rango_Min;
            dgvNumUpDownColumnImpDiv.Increment = 1;    // Paso de incremento del control
            dgvNumUpDownColumnImpDiv.ReadOnly = false;
            dgvNumUpDownColumnImpDiv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The currency column is shown only for a group in a currency other than the
            // company's.
            dgvNumUpDownColumnImpDiv.Visible = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && _oAgrupacion._Divisa != _cMonedaEmpresa;

            mtgPrevisionesGenerar._Grid.Columns.Add(dgvNumUpDownColumnImpDiv); // index 3
        }

        #endregion mtgPrevisionesGenerar

        #endregion Eventos Controles Pestaña Previsiones .................................

        #region Eventos Controles ........................

        #region General
        /// <summary>
        /// Evento GotFocus para sacar el número automático al recibir el control el foco, siempre y cuando no tengo ya número
        /// para la agrupación y no se esté editando
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtextboxNumero_GotFocus(object sender, EventArgs e)
        {
            ewtextbox lewxtNumero = (ewtextbox)sender;

            // The period's Tag is cleared on each focus of the number box.
            ewnumPeriodo.Tag = null;
            // A group with no number yet starts with an empty box and is treated as manual until
            // Enter or Tab draws an automatic one.
            if(string.IsNullOrWhiteSpace(_oAgrupacion._Numero))
            {
                lewxtNumero.SelectionLength = 0;
                lewxtNumero.Text = "";

                _lNumeroAutomatico = false;
            }

            // The text on entry is kept so later edits can be detected.
            lewxtNumero.Tag = lewxtNumero.Text;
        }


        /// <summary>
        /// Evento KeyPress para habilitar los botones de añadir y eliminar agrupación de previsiones.
        /// </summary>
        /// <param name="sender">Objeto pulsado</param>
        /// <param name="e">Evento de keypress</param>
        private void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter or Tab on an empty box asks for an automatic number. Enter or Tab on a
            // non-empty box validates the manual one.
            if(e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Tab)
            {
                if(string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                {
                    // Read-only access cannot draw a number, because that would create a new
                    // record.
                    if(_NivelAcceso != _TiposAccesosPantalla.Completo)
                    {
                        FUNCTIONS._MessageBox("Acceso de sólo lectura, imposible crear un registro nuevo.", "(Sólo lectura)", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        return;
                    }

                    bool bNumeroCorrecto = false;
                    string numero = "";

                    numero = _oAgrupacion._ObtenerActualContadorAgrupacion();
                    
                    // Collections allow one digit fewer than payments. The counter value must fit
                    // within _nLenNumfactura minus two for collections and minus one for payments,
                    // so that room is left for the prefix when the full number is built.
                    if(_oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro) // es cobros uno menos por las A0000, se debe restar uno a cliptop -1 , proveedores se debe restar dos a cliptop
                    {
                        bNumeroCorrecto = (numero.Length <= _nLenNumfactura - 2);
                    }
                    else
                    {
                        bNumeroCorrecto = (numero.Length <= _nLenNumfactura - 1);
                    }

                    if(!bNumeroCorrecto)
                    {
                        FUNCTIONS._MessageBox($"El contador de agrupaciones de previsiones de {(_oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? "cobro" : "pago")} tiene más digitos " +
                            $"({numero.Length}) de los permitidos ({(_oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Cobro ? _nLenNumfactura - 2 : _nLenNumfactura - 1)}).",
                            "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        return;
                    }

                    numero = "";
                    // The counter is checked first and only then incremented with _Suma_Numero. A
                    // counter that is already too long returns early and never consumes a number.
                    numero = _oAgrupacion._Suma_Numero("");

                    // This flag marks the number as drawn from the counter. The manual-edit branch
                    // below uses it to decide whether the counter must be rolled back.
                    _lNumeroAutomatico = true;

                    //Si obtenemos una numeración correcta
                    if(!string.IsNullOrWhiteSpace(numero))
                    {
                        _oAgrupacion._Numero = numero;

                        // Se lee el valor para mostrar en el contortol
                        if(ewtextboxNumero.DataBindings.Count > 0)
                        {
                            ewtextboxNumero.DataBindings[0].ReadValue();
                        }

                        // Se devuelve el focus a otro control
                        ewlabelFecha.Focus();
                    }
                }
                else
                {
                    if(!numeroAgrupacionValido(ewtextboxNumero.Text))
                    {
                        FUNCTIONS._MessageBox("El número de agrupación debe comenzar obligatoriamente por 'A0' y tener " + _nLenNumfactura.ToString().Trim() +
                                              " dígitos.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        // An invalid number clears the box, and no number is declared.
                        ewtextboxNumero.Text = "";
                        return;
                    }    
                    else if(_lNumeroAutomatico && ewtextboxNumero.Tag is string && ewtextboxNumero.Tag != null && ewtextboxNumero.Text != Convert.ToString(ewtextboxNumero.Tag))
                    {
                        // Se cambió la numeración. Se establece que es introducida manualmente.
                        // Se vuelve a añadir el número cambiado hacia adelante.

                        _lNumeroAutomatico = false;

                        if(!string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                        {
                            // This returns the number that was taken automatically, the old text
                            // stored in Tag, to the counter. Only the text the user typed is kept.
                            _oAgrupacion._Resta_Numero(Convert.ToString(ewtextboxNumero.Tag));
                        }

                    }

                    // Every valid non-empty number goes through here, whether it was typed or
                    // edited.
                    declaracionNumeroManual();
                }
            }
        }
        /// <summary>
        /// Evento PreviewKeyDown que evita que se pierda el focus al pulsar el tabulador
        /// </summary>
        /// <param name="sender">Objeto pulsado</param>
        /// <param name="e">Evento de keydown</param>
        private void ewtextboxNumero_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            // Tab is handled in PreviewKeyDown so the checks run before focus moves on. Shift+Tab
            // is sent on failure to return the focus to the box.
            if (e.KeyCode == System.Windows.Forms.Keys.Tab && (!string.IsNullOrWhiteSpace(ewtextboxNumero.Text)))
            {
                if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                {
                    FUNCTIONS._MessageBox("Acceso de sólo lectura, imposible crear un registro nuevo.", "(Sólo lectura)", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                    SendKeys.Send("+{TAB}");
                    return;
                }

                if (!numeroAgrupacionValido(ewtextboxNumero.Text))
                {
                    FUNCTIONS._MessageBox("El número de agrupación debe comenzar obligatoriamente por 'A0' y tener " + _nLenNumfactura.ToString().Trim() +
                                              " dígitos.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    ewtextboxNumero.Text = "";
                    SendKeys.Send("+{TAB}");
                    return;
                }
                declaracionNumeroManual();
            }

        }
        /// <summary>
        /// Evento Validating para comprobar el número de agrupación introducido en caso de modificarlo manualmente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewtextboxNumero_Validating(object sender, CancelEventArgs e)
        {
            ewtextbox lewxtNumero = (ewtextbox)sender;

            // An empty box cannot be left either. It is blanked and e.Cancel keeps the focus.
            if(!numeroAgrupacionValido(lewxtNumero.Text))
            {
                FUNCTIONS._MessageBox("El número de agrupación debe comenzar obligatoriamente por 'A0' y tener " + _nLenNumfactura.ToString().Trim() +
                                              " dígitos.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                lewxtNumero.Text = "";
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }
        #endregion General

        #region generarPrevisiones

        /// <summary>
        /// Evento de cambio de Forma de Pago.Realiza cambios en distintos controles y actualiza los propertys necesarios.
        /// </summary>
        private void txtFormaPago__Codigo_Cambiado()
        {
            // The "due dates by payment method" check can only be used with a payment method set.
            ewchVencimFormaPago.Enabled = !string.IsNullOrWhiteSpace(txtFormaPago._Codigo);

            _oAgrupacion._Fpag = txtFormaPago._Codigo;

            // Proposals are rebuilt only when due dates follow the payment method. Otherwise,
            // changing the method keeps the current rows.
            if(_oAgrupacion._VencimFormaPago)
            {
                // Si es case venimientos específicos está activado, se buscan las marcas de giros de formas de pago en la forma de pago y se establece en la propiedad
                // del formulario __VencimMesesCompletos
                if(ewchVencimFormaPago.Checked)
                {
                    FormaDePago loFp = new FormaDePago();
                    loFp._Codigo = _oAgrupacion._Fpag;

                    // The full-months flag is taken from the payment method only while the check
                    // is on. Otherwise it is forced to false.
                    _oAgrupacion._VencimMesesCompletos = loFp._GirosMesesCompletos;
                }
                else
                {
                    _oAgrupacion._VencimMesesCompletos = false;
                }

                // The full-months check is bound on first use and only refreshed afterwards, so
                // the binding is never added twice.
                if(ewchGirosMesesCompletos.DataBindings["Checked"] != null)
                {
                    ewchGirosMesesCompletos.DataBindings[0].ReadValue();
                }
                else
                {
                    ewchGirosMesesCompletos.DataBindings.Add("Checked", Documento, "_VencimMesesCompletos", true, DataSourceUpdateMode.OnValidation);
                }

                // Regenerating replaces the proposed rows, so the grid is refreshed afterwards.
                _oAgrupacion._ProponerPrevisionesGenerar();
                mtgPrevisionesGenerar.Refresh();
            }
        }
        /// <summary>
        /// Evento de cambio del CheckBox de vencimientos por forma de pago
        /// </summary>
        /// <param name="sender">Objeto</param>
        /// <param name="e">Datos del evento</param>
        private void ewchVencimFormaPago_Click(object sender, EventArgs e)
        {
            ewcheckbox lewcForma = (ewcheckbox)sender;

            // A disabled checkbox or combo ignores the event. This prevents programmatic changes
            // from regenerating the rows.
            if(!(lewcForma.Enabled))
                return;

            _oAgrupacion._VencimFormaPago = lewcForma.Checked;

            // The full-months check only applies to due dates taken from the payment method.
            ewchGirosMesesCompletos.Enabled = lewcForma.Checked;

            // Si forma de pago está definida

            if(!string.IsNullOrWhiteSpace(_oAgrupacion._Fpag))
            {
                // Si es case venimientos específicos está activado, se buscan las marcas de giros de formas de pago en la forma de pago y se establece en la propiedad
                // del formulario __VencimMesesCompletos

                if(lewcForma.Checked)
                {
                    FormaDePago loFp = new FormaDePago();
                    loFp._Codigo = _oAgrupacion._Fpag;

                    _oAgrupacion._VencimMesesCompletos = loFp._GirosMesesCompletos;
                }
                else
                {
                    _oAgrupacion._VencimMesesCompletos = false;
                }

                if(ewchGirosMesesCompletos.DataBindings["Checked"] != null)
                {
                    ewchGirosMesesCompletos.DataBindings[0].ReadValue();
                }
                else
                {
                    ewchGirosMesesCompletos.DataBindings.Add("Checked", Documento, "_VencimMesesCompletos", true, DataSourceUpdateMode.OnValidation);
                }

                _oAgrupacion._ProponerPrevisionesGenerar();
                mtgPrevisionesGenerar.Refresh();
            }
        }


        /// <summary>
        /// Evento de cambio de opciones de generacion de vencimientos
        /// </summary>
        /// <param name="sender">Objeto</param>
        /// <param name="e">Datos del evento</param>
        private void ewcmbCalcVencim_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox lewcCombo = (ewcombobox)sender;

            if(!(lewcCombo.Enabled))
                return;

            // Si el conbobox está activo

            _oAgrupacion._FechaGenVencim = lewcCombo.SelectedIndex;

            // Si forma de pago definida y la opción de fijar los vencimientos por forma de pago está activo

            if(!string.IsNullOrWhiteSpace(_oAgrupacion._Fpag) && _oAgrupacion._VencimFormaPago)
            {
                _oAgrupacion._ProponerPrevisionesGenerar();
            }
            else
            {
                _oAgrupacion._ActVencimPrevisionesGenerar();
            }

            mtgPrevisionesGenerar.Refresh();
        }

        /// <summary>
        /// Evento de cambio del CheckBox de vencimientos en meses completos
        /// </summary>
        /// <param name="sender">Objeto</param>
        /// <param name="e">Datos del evento</param>
        private void ewchkGirosMesesCompletos_Click(object sender, EventArgs e)
        {
            ewcheckbox lewcForma = (ewcheckbox)sender;

            if(!lewcForma.Enabled)
                return;

            _oAgrupacion._VencimMesesCompletos = lewcForma.Checked;

            // The full-months flag is stored always, but it changes the rows only when due dates
            // come from a set payment method.
            if(_oAgrupacion._VencimFormaPago && !string.IsNullOrWhiteSpace(_oAgrupacion._Fpag))
            {
                _oAgrupacion._ProponerPrevisionesGenerar();

                mtgPrevisionesGenerar.Refresh();
            }
        }

        /// <summary>
        /// Evento Click del botón de repartir importe de la agrupación entre las previsiones a generar indicadas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbtRepartirImporte_Click(object sender, EventArgs e)
        {
            string lcDivisa = "";
            ewMascara loMascara = null;

            // With no rows there is nothing to spread over, so the method returns before asking.
            if (_oAgrupacion._PrevisionesGenerar.Count == 0)
            {
                FUNCTIONS._MessageBox("No hay registros de previsiones a generar sobre los que repartir el importe de las previsiones de la agrupación.", "Agrupación de previsiones", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }

            if(!string.IsNullOrWhiteSpace(_oAgrupacion._Divisa))
            {
                lcDivisa = !string.IsNullOrWhiteSpace(_oAgrupacion._oDivisa._Simbolo) ? _oAgrupacion._oDivisa._Simbolo : _oAgrupacion._oDivisa._Abrev;
                loMascara = _oAgrupacion._oDivisa._MascaraImporte;
            }
            else
            {
                lcDivisa = !string.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo) ? _oAgrupacion._oDivisaEmpresa._Simbolo : _oAgrupacion._oDivisaEmpresa._Abrev;
                loMascara = _oAgrupacion._oDivisaEmpresa._MascaraImporte;
            }

            // The total shown is the company total for an empty or company currency, and the
            // currency total otherwise. It is formatted with the same currency's mask and symbol.
            decimal ldTotalAReprtirImporte = (string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) || _oAgrupacion._Divisa == _cMonedaEmpresa
                                            ? _oAgrupacion._TotalImporte
                                            : _oAgrupacion._TotalImporteDiv);

            string lcImporteAReprtirTotalConSimbolo = string.Format($"{ldTotalAReprtirImporte.ToString(loMascara._Mascara_Net).Trim()} {lcDivisa.Trim()}");

            if(FUNCTIONS._MessageBox("¿ Está seguro de distribuir el importe total de la agrupación ("+ lcImporteAReprtirTotalConSimbolo + ") de forma proporcional entre los diferentes registros introducidos de previsiones a generar ?", "Agrupación de previsiones",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // The spread is proportional and replaces the amounts already typed on each row,
                // which is why confirmation is asked first, defaulting to No.
                _oAgrupacion._RepartoProporPrevisionesGenerar();

                mtgPrevisionesGenerar.Refresh();
            }
        }

        #endregion generarPrevisiones

        #endregion Eventos Controles ...........
    }
}
