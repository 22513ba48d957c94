namespace brinoria.contabilidad.Form
{
    using System;
    using brinoria.contabilidad;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using brinoria.contabilidad.UserControls;
    using brinoria.formul;
    using brinoria.functions;
    using System.Windows.Forms;

    public partial class frmRemesaBancaria : FormBaseDocumento
    {
        #region Metodos

        /// <summary>
        /// Closed and posted remittances both show "Abrir", so a posted remittance that is not
        /// flagged closed still offers to open rather than close.
        /// </summary>
        protected void refrescarTextoBotones()
        {
            /// Refrescarmos los botones de cerrar/abrir y contabilizar/descontabilizar.
            if (_oRemesa._Cerrada || _oRemesa._Asentada)
            {
                //Botón Cerrar/ abrir. 
                ewbtCerrarAbrir.Text = "Abrir";
                ewbtCerrarAbrir._Tooltip = "Abrir remesa (Ctrl+C)";
                ewbtCerrarAbrir.Image = brinoria.images.Properties.Resources._24_unblocked;
            }
            else
            {
                ewbtCerrarAbrir.Text = "Cerrar";
                ewbtCerrarAbrir._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
                ewbtCerrarAbrir._Tooltip = "Cerrar remesa (Ctrl+C)";
                ewbtCerrarAbrir.Image = brinoria.images.Properties.Resources._24_blocked;
            }

            if (_oRemesa._Asentada)
            {
                //Botón contabilizar / descontabilizar
                ewbtContabDescontab.Text = "Descontabilizar";
                ewbtContabDescontab._Tooltip = "Descontabilizar remesa (Ctrl+T)";
                mostrarOcultarLabelAsientosRemesa(true);
                ewbtContabDescontab.Image = brinoria.images.Properties.Resources.delete_last_line;
            }
            else
            {
                ewbtContabDescontab.Text = "Contabilizar";
                ewbtContabDescontab._Tooltip = "Contabilizar remesa (Ctrl+T)";
                mostrarOcultarLabelAsientosRemesa(false);
                ewbtContabDescontab.Image = brinoria.images.Properties.Resources.sales;
            }
        }
        protected void refrescarSellos()
        {
            // Both stamps are enabled first so that only visibility and z-order decide which one
            // is seen below.
            ewSelloContabilizada.Enabled = true;
            ewSelloCerrada.Enabled = true;

            ewSelloContabilizada.Visible = _oRemesa._Asentada;

            // Posted takes precedence over closed: when posted, the closed stamp is hidden even if
            // the remittance is also closed, so at most one stamp shows.
            if (_oRemesa._Asentada)
            {
                ewSelloCerrada.Visible = false;
                ewSelloContabilizada.BringToFront();
            }
            else
            {
                ewSelloCerrada.Visible = _oRemesa._Cerrada;
                if (_oRemesa._Cerrada)
                {
                    ewSelloCerrada.BringToFront();
                }

            }
        }

        protected void refrescarTotales()
        {
            /// Refrescamos el número de elementos de la remesa y el importe total de la misma
            /// Actualizamos las etiquetas del número de elementos
            switch (_oRemesa._TipoRemesaBancaria)
            {
                // For receivables the labels depend on the document type (forecasts or promissory
                // notes); payments always count forecasts.
                case TipoRemesaBancaria.Cobro:

                    TipoDocumentoRemesa oTipoRemesa = _oRemesa._TipoDocumentoRemesa;
                    ewlblPrevPaga.Text = oTipoRemesa == TipoDocumentoRemesa.Previsiones ? "Nº previsiones:" : "    Nº pagarés:";
                    ewlblPrevPaga2.Text = oTipoRemesa == TipoDocumentoRemesa.Previsiones ? "Previsiones" : "Pagarés";
                    break;
                case TipoRemesaBancaria.Pago:
                    ewlblPrevPaga.Text = "Nº previsiones:";
                    ewlblPrevPaga2.Text = "Previsiones";
                    break;
            }
            // Brought to front so the label is not hidden behind overlapping controls.
            ewlblPrevPaga2.BringToFront();

            /// Actualizamos el importe total
            decimal dImporteTotal = _oRemesa._TotalImporteRemesa;
            // The amount is formatted with the grand-total mask and followed by one space and the
            // company currency symbol, both trimmed.
            ewLblImporteTotalRemesa.Text = dImporteTotal.ToString(_mascaraImpGrantotal._Mascara_Net).Trim() + " " + _cSimboloMonedaEmpresa.Trim();


            /// Actualizamos el número de elementos incluidos en la remesa
            int nNumeroLiniasRemesa = _oRemesa._NumeroLiniasRemesa;
            ewlblNumElementosRemesa.Text = nNumeroLiniasRemesa.ToString(_mascaraNumElementos._Mascara_Net).Trim();
        }
        #endregion
        #region Métodos del formulario


        /// <summary>
        /// Función que efectua las comprobaciones sobre el documento que n se han definido en la clase base.
        /// Siempre se definirá este procedimiento para comprobar si debe realizarse guardar los datos guardados en un objeto o no cuando se intenta abandonar el formulario o cuando se realiza una nueva operacion que implique la
        /// destruccion del documento actual.
        /// El resultado indicará si puede realizarse el guardado o no.
        /// </summary>
        /// <returns></returns>
        protected bool comprobacionesAbandonarDocumento()
        {
            // An empty number field means there is nothing to check, so leaving is allowed.
            bool lRetorno = true;
            if (!(string.IsNullOrWhiteSpace(ewtextboxNumero.Text)))
            {
                /// Documento en uso: no se realizan más comprobaciones.
                if (_oDocumento._EnUso)
                {
                    // A document in use by another session returns at once, skipping the
                    // empty-document delete and the bank check below.
                    return true;
                }
                // An empty document is deleted on leaving, so abandoning the form never keeps an
                // empty remittance in the database.
                if (_Documento._Documento_Vacio())
                {
                    /// El documento está vacio, se elimina al abandonar el formulario.
                    _Documento._Delete();
                    lRetorno = true;
                }
                else if (string.IsNullOrWhiteSpace(this._oRemesa._Banco))
                {
                    _MessageBox("Es obligatorio declarar el código del banco en la remesa bancaria.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                   MessageBoxDefaultButton.Button1, DialogResult.No);
                    // Focus goes to the bank field so the user can complete the missing value
                    // before leaving.
                    this.txtBanco.Focus();
                    lRetorno = false;
                }
                /// El numero del documento no debe estar vacio para posibilitar el guardado.
                /// El documento no se habra guardado en base de datos para posibilitar el guardado.
                /// El documento no estará en un estado pendiente de contabilizar, es decir el estado interno será Asentada.
                if (!(string.IsNullOrWhiteSpace(_oRemesa._Numero)) && string.IsNullOrWhiteSpace(_oRemesa._Asi) && _oRemesa._RemesaContabilizadaEnBd())
                {
                    /// No permitirá guardado
                    /// Alertar al usuario de que no pueden guardarse los datos por que esta misma remesa se ha contabilidado desde otra pantalla o lista previa....
                    _MessageBox("No se ha podido actualizar los datos de la remesa porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                   MessageBoxDefaultButton.Button1, DialogResult.No);
                    lRetorno = true;
                }
            }
            // False only when the bank code is missing on a non-empty document.
            return lRetorno;
        }
        /// <summary>
        /// Realiza las comprobaciomnes necesarias para evitar el guardado de elementos incorrectos.
        /// En caso de que esten todos los datos correctos llama a guardar y retorna el valor al callback que lo ha invocado.
        /// </summary>
        /// <returns></returns>
        protected bool Save()
        {
            /// Guardamos los datos
            bool lRetorno = true;
            // Empty documents are not saved and the method still returns true, so callers carry on
            // as if the save succeeded.
            if ((Documento != null) && (!(Documento._Documento_Vacio())))
            {
                lRetorno = Documento._Save();
            }
            return lRetorno;
        }
        /// <summary>
        /// Procedimiento que inicializa un nuevo documento en el objeto relacionado.
        /// </summary>
        protected void New()
        {
            if (Documento != null)
            {
                Documento._New();
            }
        }
        protected void ewbtBuscar_Click(object sender, EventArgs e)
        {
            /// Abre el formulario para buscar la remesa a acceder y selecciona la que corresponda, esto se realiza mediante el tipo de la remesa y un número de 
            /// remesa propuesto.
            buscarRemesa();
        }
        /// <summary>
        /// Procedimiento que muestra el menú de opciones que permite realizar diferentes funcionalidades relacionadas con la remesa.
        /// </summary>
        protected void ewbtOpciones_Click(object sender, EventArgs e)
        {
            // The options menu opens at the mouse position in screen coordinates.
            this._oMenuOpciones.Show(Cursor.Position.X, Cursor.Position.Y);
        }
        /// <summary>
        /// Procedimito que muestra la lista de asientos relacionados con la remesa actual.
        /// </summary>
        protected void ewSelloContabilizada_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the posted stamp opens the same entry list, passing the stamp as
            // sender.
            presentarListaAsientosRemesa(ewSelloContabilizada, new EventArgs());
        }

        /// <summary>
        /// Controla el número de la remesa introducido al pulsar Intro o Tabulador.
        /// </summary>
        protected void ewtextboxNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter and Tab confirm the number; other keys are filtered in the KeyDown
            // handler.
            if (e.KeyChar == (char)Keys.Return || e.KeyChar == (char)Keys.Tab)
            {
                if (string.IsNullOrWhiteSpace(this.ewtextboxNumero.Text))
                {
                    // Si no está inicializado en nuevo objeto, obtenemos el número.
                    string sNumeroAutomatico = "";
                    // An empty field asks for the next automatic number; the automatic flag is set
                    // even if no number comes back, and focus moves to the date only when one
                    // does.
                    sNumeroAutomatico = _oRemesa._Suma_Numero("");
                    _lNumeroAutomatico = true;
                    if (!string.IsNullOrWhiteSpace(sNumeroAutomatico))
                    {
                        _oRemesa._Numero = sNumeroAutomatico;
                        this.txtFecha.Focus();
                    }
                }
                else
                {
                    // Numbers above the Int32 maximum are rejected here because the later
                    // Convert.ToInt32 would overflow; for example 2147483648 fits in Int64 and is
                    // refused at this point.
                    int MaxValue = 2147483647;  // Max valor del NUMBERINT de SQL Server
                    if (Convert.ToInt64(ewtextboxNumero.Text) > MaxValue)
                    {
                        FUNCTIONS._MessageBox("Nº de remesa superior al máximo permitido.", "Remesas bancaria", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // Clearing the field means the next Enter or Tab takes the
                        // automatic-numbering branch.
                        ewtextboxNumero.Text = "";
                    }
                    else
                    {
                        // The initial date is only a placeholder; the out value is read only when
                        // the lookup returns true.
                        DateTime dFechaRemesaOtroEjercicio = DateTime.Today;
                        if (CONTABILIDAD._RemesaExistenteEnOtroEjercicio(Convert.ToInt32(ewtextboxNumero.Text), _oRemesa._TipoRemesaBancaria, out dFechaRemesaOtroEjercicio))
                        {
                            /// Si existe una remesa de este tipo en otro ejercicio se informa al usuario, nos aseguramos que se vacia el control del numero de remesa
                            /// de tal forma que no podra generarse el asiento para un igual número y tipo de remesa.
                            FUNCTIONS._MessageBox("La remesa que ha introducido existe pero corresponde a otro ejercicio (fecha remesa: " + dFechaRemesaOtroEjercicio.ToShortDateString() + ")." + Environment.NewLine + Environment.NewLine + "Si quiere acceder a la remesa deberá hacerlo desde el ejercicio correspondiente.", "Remesas bancaria", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // The field is emptied so that the same number and type from another
                            // financial year cannot be loaded in this one.
                            this.ewtextboxNumero.Text = "";
                        }
                        else
                        {
                            /// Bloqueamos el formulario, cargamos el numero de remesa en el documento.
                            FUNCTIONS._BloquearFormulario(this, true);
                            Documento._Numero = ewtextboxNumero.Text;
                            FUNCTIONS._BloquearFormulario(this, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Evento control de teclado que se dispara a cada pulsación del teclado y permite controlar las teclas que se pulsan en el formulario.
        /// </summary>
        protected void ewtextboxNumero_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys rejected by teclaValida are suppressed so they never reach the number box.
            if (!(teclaValida(e.KeyCode)))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Procedimiento que gestiona el focus del formulario.
        /// </summary>
        /// <param name="toManteGrid">Objeto de tipo MantenGrid.</param>
        /// <param name="tnIndiceRow">Índice de la fila.</param>
        protected void focusGridLineas(Mantegrid toManteGrid, int tnIndiceRow = 0)
        {
            // In read-only (Consulta) state the grid is never given focus.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                if (toManteGrid._Grid.Rows.Count > 0)
                {
                    int nRowIndex = 0;
                    // An index of 0 means "no row given" and falls back to the current cell, so
                    // row 0 cannot be requested explicitly.
                    if (tnIndiceRow > 0)
                    {
                        nRowIndex = tnIndiceRow;
                    }
                    else
                    {
                        nRowIndex = toManteGrid._CurrentCel.RowIndex;
                    }
                    // Para meter el focus en la fila correcta del grid
                    toManteGrid._Grid.Rows[nRowIndex].Cells[0].Selected = true;
                }
                // Foco Grid de líneas
                toManteGrid._Grid.Focus();
            }
        }

        /// <summary>
        /// Procedimiento que busca una remesa según sus parámetros de tipo y fechas.
        /// </summary>
        protected void buscarRemesa()
        {
            string sRemesa = seleccionarRemesa();

            // Cancelling the search leaves the current document untouched.
            if (!string.IsNullOrWhiteSpace(sRemesa))
            {
                /// En caso de seleccionar una remesa actuaremos de la forma propia del botón de nuevo, para ello:
                /// Creamos un documento nuevo relacionado con el actual formulario.
                _Nuevo_Documento();
                /// Si el nuevo documento no tiene número asignamos al _oRemesa el número de la remesa seleccionada, de tal forma que se activarán otros
                /// procesos del cambio de remesa.
                if (string.IsNullOrWhiteSpace(Documento._Numero))
                {
                    _oRemesa._Numero = sRemesa;
                }
            }
        }
        #endregion
    }
}
