/*
 * Manages groupings of collection forecasts for one client: it binds the header controls (client,
 * seller, collector, mandate) to an AgrupacionPrevisionesCobro document, keeps the bank list, bank
 * account and mandate in step with client, currency and bank changes, and lets the user add
 * forecasts to the grouping through the grid's F4 search. Everything goes through the shared
 * document reached by _oAgrupacion. A flag, _lRecargaBancos, stops the bank combo handler from
 * writing into the document while the bank list is rebuilt. Each constructor first runs
 * InitializeComponent, then sets the screen code and the number length, then applies the visual
 * adjustments. Only at run time does it then create the document, attach the lines grid and bind
 * the controls. Other features are invoice-number padding in the grid (with an optional series
 * prefix), an automatic grouping wizard, and a print menu with a receipt option and a
 * notice-letter option.
 */
using brinoria.enumerations;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    using botones;
    using docsven;
    using interficies;
    using objetos;
    using objetos.UserControls;
    using System.Data;
    using System.Drawing;
    using txtbox.UserControls;

    /// <summary>
    /// Formulario de mantenimiento de agrupación de previsiones de cobro.
    /// </summary>
    public partial class frmAgrupacionPrevisionesCobro : frmAgrupacionPrevisiones
    {
        /// <summary>
        /// Casts the base Documento on every access, so each method here sees the current document.
        /// An instance of another type makes the cast throw InvalidCastException. A document given
        /// to the second constructor must therefore be an AgrupacionPrevisionesCobro.
        /// </summary>
        private AgrupacionPrevisionesCobro _oAgrupacion
        {
            get { return (AgrupacionPrevisionesCobro)Documento; }
        }

        /// <summary>
        /// Read once from the global variable "wl_serfact". It decides whether the invoice cell
        /// formatter is subscribed and run. Convert.ToBoolean turns a null value into false.
        /// </summary>
        private bool _llSerFact = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// _nLenNumfactura is set before ajustesVisualesFormulario because that method copies it
        /// into the number box's MaxLength. The document is created only outside design mode.
        /// </summary>
        public frmAgrupacionPrevisionesCobro() : base()
        {
            this.InitializeComponent();
            _Pantalla = "AGRUPREC";
            _nLenNumfactura = 10;
            ajustesVisualesFormulario();

            if (!this.DesignMode && brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                // _Constructor_Base must run first: attaching the grid and _Binding both work on
                // the document it installs.
                _Constructor_Base(new AgrupacionPrevisionesCobro());
                _oDocumento._Set_GridDetalleAgrupacionPrevisiones(this.mantegridLinies);
                _Binding();
            }
        }

        /// <summary>
        /// Same sequence as the default constructor, but it wraps a document supplied by the caller
        /// instead of creating an empty one.
        /// </summary>
        public frmAgrupacionPrevisionesCobro(interficies.IAgrupacionPrevisiones documento) : base()
        {
            this.InitializeComponent();
            _Pantalla = "AGRUPREC";
            _nLenNumfactura = 10;
            ajustesVisualesFormulario();

            if (!this.DesignMode && brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                _Constructor_Base(documento);
                _oDocumento._Set_GridDetalleAgrupacionPrevisiones(this.mantegridLinies);
                _Binding();
            }
        }

        /// <summary>
        /// Empties the document's list of forecasts to generate and drops the reference when the
        /// form is finalized.
        /// </summary>
        ~frmAgrupacionPrevisionesCobro()
        {
            if (_oAgrupacion._PrevisionesGenerar != null)
            {
                _oAgrupacion._PrevisionesGenerar.Clear();
                _oAgrupacion._PrevisionesGenerar = null;
            }
        }

        /// <summary>
        /// Click handler of the "agrupauto" options item added in ajustesVisualesFormulario. It
        /// refuses to run while a grouping is being created or edited, and also refuses when the
        /// user lacks full access to the screen.
        /// </summary>
        private void agrupacionAutomaticaPrevisiones(object sender, EventArgs e)
        {
            if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No está permitido ejecutar esta opción mientras se está creando una nueva agrupación.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No está permitido ejecutar esta opción mientras se está editando una nueva agrupación.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_NivelAcceso != brinoria.formul._TiposAccesosPantalla.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No es posible crear una agrupación de previsiones automática debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // If a grouping is loaded, a fresh document is started first, so the wizard's result
            // is shown in an empty form.
            if (!string.IsNullOrWhiteSpace(_oAgrupacion._Numero)) _Nuevo_Documento();

            frmAsistenteAgrupaPrevisiones oAsistente = new frmAsistenteAgrupaPrevisiones();
            oAsistente._FormAgrupaManual = true;
            oAsistente._ShowDialog();
            // Only a number that the wizard returned and that exists is applied. It is
            // right-aligned to 10 characters: "123" becomes seven spaces followed by "123".
            if (!string.IsNullOrWhiteSpace(oAsistente._AgrupaNueva) && _oAgrupacion._ExisteAgrupacion(oAsistente._AgrupaNueva))
            {
                _oAgrupacion._Numero = Convert.ToString(oAsistente._AgrupaNueva).Trim().PadLeft(10);
            }
        }


        /// <summary>
        /// Runs after a grid cell edit, but only acts on the _Factura column when series invoicing
        /// is on. An entry of 1 to 9 characters is padded to 10: it goes through
        /// formatearSerieFactura when it starts with a letter and is right-aligned otherwise ("123"
        /// becomes seven spaces plus "123"). Entries of 10 or more characters are left untouched.
        /// </summary>
        private void mantegridLinies_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Without a current cell there is no column to inspect.
            if (mantegridLinies._Grid.CurrentCell == null)
                return;

            if (mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Factura"].Index && this._llSerFact)
            {
                string lcEntrada = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim();

                // The upper bound matters: formatearSerieFactura relies on inputs shorter than 10
                // characters to keep its space count from going negative.
                if (lcEntrada.Length > 0 && lcEntrada.Length < 10)
                {
                    if (Char.IsLetter(Convert.ToChar(lcEntrada.Substring(0, 1))))
                    {
                        mantegridLinies._Grid.CurrentCell.Value = formatearSerieFactura(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim());
                    }
                    else
                    {
                        mantegridLinies._Grid.CurrentCell.Value = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim().PadLeft(10);
                    }
                }
                // A cleared or null cell ends up as ten spaces, because Convert.ToString(null)
                // gives "" and "".PadLeft(10) fills the field.
                if (string.IsNullOrWhiteSpace(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value)))
                {
                    mantegridLinies._Grid.CurrentCell.Value = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim().PadLeft(10);
                }
            }
        }

        /// <summary>
        /// Builds a 10-character invoice as series, padding spaces, then number. It first tries a
        /// two-character series, then a one-letter series plus a space, by setting a Letras code
        /// and checking whether its state becomes MostrandoRegistro. Example: "AB45" with series
        /// "AB" found gives "AB" + 6 spaces + "45". The input must not be empty, since the first
        /// character is read.
        /// </summary>
        private string formatearSerieFactura(string tcFacturaEntradaUsuario)
        {
            string lcFactFormateada = "";
            string lcSerieFactEncontrada = "";
            string lcNumFactura = "";
            Letras xSerieFactura = new Letras();

            if (!Char.IsLetter(Convert.ToChar(tcFacturaEntradaUsuario.Substring(0, 1))))
            {
                // Input that does not start with a letter has no series, so it is only
                // right-aligned.
                return tcFacturaEntradaUsuario.Trim().PadLeft(10);
            }
            // More than two characters are required, so at least one character is left for the
            // number after a two-character series.
            if (tcFacturaEntradaUsuario.Length > 2)
            {
                xSerieFactura._Codigo = tcFacturaEntradaUsuario.Substring(0, 2);
                if (xSerieFactura._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lcSerieFactEncontrada = xSerieFactura._Codigo;
                    lcNumFactura = tcFacturaEntradaUsuario.Substring(2);
                }
            }
            // The one-letter lookup runs only when no two-character series matched. The comparison
            // with "A" is case-sensitive. Example: "B7" looks up "B " and number "7", giving "B" +
            // 7 spaces + "7".
            if (string.IsNullOrWhiteSpace(lcSerieFactEncontrada) && tcFacturaEntradaUsuario.Length > 1 && (tcFacturaEntradaUsuario.Substring(0, 1) != "A"))
            {
                xSerieFactura._Codigo = tcFacturaEntradaUsuario.Substring(0, 1) + " ";
                if (xSerieFactura._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lcSerieFactEncontrada = xSerieFactura._Codigo;
                    lcNumFactura = tcFacturaEntradaUsuario.Substring(1);
                }
            }
            if (!string.IsNullOrWhiteSpace(lcSerieFactEncontrada) && !string.IsNullOrWhiteSpace(lcNumFactura))
            {
                // Spaces = 10 minus series length minus number length. Input shorter than 10 keeps
                // this at zero or more: a one-letter series adds a padding space, so the total is
                // at most 10.
                lcFactFormateada = lcSerieFactEncontrada + new string(' ', 10 - lcSerieFactEncontrada.Length - lcNumFactura.Length) + lcNumFactura;
            }
            else
            {
                // If no series matched, or nothing followed it, the whole entry is right-aligned
                // like a plain number.
                lcFactFormateada = tcFacturaEntradaUsuario.Trim().PadLeft(10);
            }

            return lcFactFormateada;
        }

        /// <summary>
        /// Replaces the grid's F4 browser on the _Factura and _Orden columns with the forecast
        /// search form. The search is limited to the grouping's client and currency, and to its
        /// Recc flag when that option is active. The selected forecasts are added to the grouping.
        /// In every handled case toBrowser is set to null, so the caller gets no browser back.
        /// </summary>
        private void mantegrid__F4_BeforeClick(object sender, ref brinoria.botones.btBrowser toBrowser)
        {
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid oMantegrid = (Mantegrid)sender;

                int lnCurrentCellColumnIndex = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                int lnFacturaCellIndex = oMantegrid._Grid.Columns.IndexOf(oMantegrid._Grid.Columns["_Factura"]);
                int lnOrdenCellIndex = oMantegrid._Grid.Columns.IndexOf(oMantegrid._Grid.Columns["_Orden"]);

                if (lnCurrentCellColumnIndex == lnFacturaCellIndex || lnCurrentCellColumnIndex == lnOrdenCellIndex)
                {
                    cliente.frmPrevisionCobro oForm = new cliente.frmPrevisionCobro();
                    oForm._TipoFormBusqueda = brinoria.docscompra.TipoBusquedaPrevisiones.Agrupaciones;
                    oForm._Cliente = _oAgrupacion._Cliente;
                    oForm._EstableceDivisa(divisa._Codigo, true);

                    if (_lRecc)//Sólo modificará el recc del form de selección si la propiedad está activa.
                    {
                        oForm._Recc = ewchRecc.Checked;
                    }

                    oForm._ShowDialog();

                    // A null selection means the search form was closed without choosing anything.
                    if (oForm.lstSeleccionadas == null)
                    {
                        toBrowser = null;
                        return;
                    }
                    List<cliente.PrevisionCobro> llistaPrevSeleccionadas = oForm.lstSeleccionadas;

                    // Collects the selected forecasts whose invoice, order and currency are set
                    // and whose currency differs from the grouping's.
                    List<cliente.PrevisionCobro> llstPrevSeleccionadasDivisaDist = llistaPrevSeleccionadas.Where(x =>
                                                                               !string.IsNullOrWhiteSpace(x._Factura) &&
                                                                               x._Orden != 0 &&
                                                                               !string.IsNullOrWhiteSpace(x._Divisa) &&
                                                                               x._Divisa != _oAgrupacion._Divisa).ToList();
                    // Only when such mismatches exist is the list cut down to forecasts that have
                    // the grouping's currency. Example: with a EUR grouping and a selection of
                    // EUR, EUR and USD, two remain. If every forecast already matches, the
                    // selection is kept as chosen.
                    if (llstPrevSeleccionadasDivisaDist != null && llstPrevSeleccionadasDivisaDist.Count > 0)
                    {
                        llistaPrevSeleccionadas = llistaPrevSeleccionadas.Where(x =>
                                                                               !string.IsNullOrWhiteSpace(x._Factura) &&
                                                                               x._Orden != 0 &&
                                                                               !string.IsNullOrWhiteSpace(x._Divisa) &&
                                                                               x._Divisa == _oAgrupacion._Divisa).ToList();
                    }
                    // After filtering nothing may be left, for instance when every selected
                    // forecast was in another currency.
                    if (llistaPrevSeleccionadas.Count == 0)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No hay previsiones para añadir a la agrupación.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        toBrowser = null;
                        return;
                    }

                    List<cliente.PrevisionCobro> llstRetornoPrevisionesNoAnadidas;

                    // The final false is passed through to _AddPrevisiones. Forecasts the document
                    // refuses come back in the out list. Overall failure is reported with the
                    // document's own error text when it has one.
                    if (!_oAgrupacion._AddPrevisiones(llistaPrevSeleccionadas, out llstRetornoPrevisionesNoAnadidas, false))
                    {
                        string lcErrorMessage = "";

                        if (!string.IsNullOrWhiteSpace(_oAgrupacion._Error_Message))
                        {
                            lcErrorMessage = _oAgrupacion._Error_Message;
                        }
                        else
                        {
                            lcErrorMessage = "No se han podido añadir correctamente las previsiones de cobro en la agrupación.";
                        }

                        brinoria.functions.FUNCTIONS._MessageBox(lcErrorMessage, "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        // After a successful add the controls are locked again. With lines now
                        // present this makes the client field read-only.
                        _Bloquear_Controles();

                        if (llstRetornoPrevisionesNoAnadidas.Count > 0)
                        {
                            string lcMensajeAdaptadoMultiSel = "Algunas de las previsiones de cobro seleccionadas no se han añadido a la agrupación.";

                            brinoria.functions.FUNCTIONS._MessageBox(lcMensajeAdaptadoMultiSel, "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            mostrarPrevCobroNoAnadidas(llstRetornoPrevisionesNoAnadidas);
                        }

                        // Which warning appears depends on the document's flags. Several banks
                        // among the added lines, with the grouping bank equal to the client's
                        // default, gets the first warning. One bank with several mandates gets the
                        // second.
                        if (_oAgrupacion._VariosBancosEnDetalle && _oAgrupacion._Num_Banco == _oAgrupacion._Num_BancoPredetCuenta)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Atención, las previsiones añadidas a la agrupación tienen diferentes cuentas bancarias." + Environment.NewLine +
                                                                                    Environment.NewLine + "Se ha informado la cuenta bancaria por defecto del cliente como cuenta bancaria de la agrupación, así como su respectivo mandato por defecto.",
                                                                    "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        else if (!_oAgrupacion._VariosBancosEnDetalle && _oAgrupacion._VariosMandatosEnDetalle)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Atención, las previsiones añadidas a la agrupación tienen misma cuenta bancaria pero diferentes mandatos." + Environment.NewLine +
                                                                                    Environment.NewLine + "Se ha informado la cuenta bancaria de las previsiones como cuenta bancaria de la agrupación, así como su respectivo mandato por defecto.",
                                                                    "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        // Queues an Enter keystroke for the active control once the message boxes
                        // have closed.
                        SendKeys.Send("{ENTER}");
                    }
                    toBrowser = null;
                }
            }
        }

        /// <summary>
        /// For the _Factura and _Orden columns, F5 opens the maintenance of the forecast behind the
        /// current row. The key is empresa|periodo|factura|orden|impagado|pendiente, with pendiente
        /// converted by Convert.ToInt32. The current row must be bound to a detail Linea, or the
        /// cast throws. On other columns the code and the flag are cleared, so the button works
        /// without a preset key.
        /// </summary>
        private void mantegrid__F5_BeforeClick(object sender, ref brinoria.botones.btMante toMante)
        {
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid oMantegrid = (Mantegrid)sender;

                int lnCurrentCellColumnIndex = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                int lnFacturaCellIndex = oMantegrid._Grid.Columns.IndexOf(oMantegrid._Grid.Columns["_Factura"]);
                int lnOrdenCellIndex = oMantegrid._Grid.Columns.IndexOf(oMantegrid._Grid.Columns["_Orden"]);

                if (lnCurrentCellColumnIndex == lnFacturaCellIndex || lnCurrentCellColumnIndex == lnOrdenCellIndex)
                {
                    AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle.Linea _oPrevision = (AgrupacionPrevisionesCobro.AgrupacionPrevisionesCobroDetalle.Linea)(oMantegrid._Grid.CurrentRow.DataBoundItem);

                    toMante._Codigo = _oPrevision._Empresa + "|" + _oPrevision._Periodo.ToString() + "|" + _oPrevision._Factura + "|" +
                                      _oPrevision._Orden.ToString() + "|" + _oPrevision._Impagado.ToString() + "|" + Convert.ToInt32(_oPrevision._Pendiente).ToString();
                    toMante._F5NoCaptarCodigo = true;
                }
                else
                {
                    toMante._Codigo = null;
                    toMante._F5NoCaptarCodigo = false;
                }
            }
        }

        /// <summary>
        /// Opens one forecast in a forced dialog, using the same six-part pipe-separated key as the
        /// F5 handler. Numbers are trimmed into the key, for example "E1|5|       123|1|0|0". A
        /// blank invoice opens nothing.
        /// </summary>
        private void presentarPrevisionCobro(string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
        {
            if (string.IsNullOrWhiteSpace(tcFactura)) return;

            cliente.PrevisionCobro _oPrevision = new cliente.PrevisionCobro();
            _oPrevision._Codigo = tcEmpresa + "|" + tnEjercicio.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim() + "|" + tnImpagado.ToString().Trim() + "|"
                                                + tnPendiente.ToString().Trim();
            _oPrevision._Load();
            _oPrevision._ForzarShowDialog = true;
            _oPrevision._Show();
        }

        /// <summary>
        /// Lists the forecasts that could not be added in a read-only selection window. Its accept
        /// button opens the chosen forecast, and the window comes back after each viewing until it
        /// is closed with any result other than OK.
        /// </summary>
        private void mostrarPrevCobroNoAnadidas(List<cliente.PrevisionCobro> tlstPrevCobroNoAnadidas)
        {
            DataTable ltbPrevisiones =
                tlstPrevCobroNoAnadidas.AsEnumerable()
                                               .Select((cliente.PrevisionCobro a) =>
                                                      new
                                                      {
                                                          cliente = a._Cliente,
                                                          emision = a._Fecha_Emision,
                                                          factura = a._Factura,
                                                          orden = a._Orden,
                                                          vencimiento = a._Fecha_Vencim,
                                                          importe = a._Importe,
                                                          periodo = a._Ejercicio,
                                                          impagado = a._Impagado,
                                                          pendiente = a._Pendiente,
                                                          empresa = a._Empresa
                                                      }).__CopyToDataTable();

            // Company, unpaid and pending columns are hidden but kept, because the six-part key is
            // rebuilt from them when a row is chosen.
            ltbPrevisiones.Columns["impagado"].ExtendedProperties.Add("NoVisible", true);
            ltbPrevisiones.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
            ltbPrevisiones.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

            brinoria.formul.Forms.Seleccionar _oForm = new brinoria.formul.Forms.Seleccionar();

            _oForm._Boto_Aceptar = true;
            _oForm.MinimumSize = new System.Drawing.Size(400, 250);
            _oForm.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
            _oForm._Ajustar_Alto_A_Registros = true;
            _oForm._HeightMin = 250;
            _oForm._Texto_Cancelar = "Salir";
            _oForm._ReadOnly = true;
            _oForm._Solo_lectura = true;
            _oForm._Redimensionable = false;
            _oForm._MultipleSeleccion = true;
            _oForm._Titulo = "Previsiones de cobro no añadidas a la agrupación";
            _oForm._Texto_Aceptar = "Ver previsión";
            _oForm._DataTable = ltbPrevisiones;

            bool lbFormIsConstruct = false;

            // The loop ends only when the dialog returns without OK or without a selected row. A
            // row with a blank invoice or period 0 opens nothing, and the list is simply shown
            // again.
            do
            {
                _oForm._ShowDialog();
                if (DialogResult.OK == _oForm.DialogResult && _oForm._DataRowSelect != null)
                {
                    string lcEmpresa = Convert.ToString(_oForm._DataRowSelect["empresa"]);
                    int lnEjercicio = Convert.ToInt32(_oForm._DataRowSelect["periodo"]);
                    string lcFactura = Convert.ToString(_oForm._DataRowSelect["factura"]);
                    int lnOrden = Convert.ToInt32(_oForm._DataRowSelect["orden"]);
                    int lnImpagado = Convert.ToInt32(_oForm._DataRowSelect["impagado"]);
                    int lnPendiente = Convert.ToInt32(_oForm._DataRowSelect["pendiente"]);
                    if (!string.IsNullOrWhiteSpace(lcFactura) && lnEjercicio != 0)
                    {
                        presentarPrevisionCobro(lcEmpresa, lnEjercicio, lcFactura, lnOrden, lnImpagado, lnPendiente);
                    }
                }
                else
                {
                    lbFormIsConstruct = true;
                }
            } while (lbFormIsConstruct == false);
        }

        /// <summary>
        /// Handler of the "Imprimir recibo" item. Receipts are printed only when the current cell's
        /// row is bound to a grouping line; otherwise a warning is shown.
        /// </summary>
        private void opcImpresion_Seleccionado(object sender, EventArgs e)
        {
            if (mantegridLinies._CurrentCel != null && mantegridLinies._CurrentCel.OwningRow.DataBoundItem is IAgrupacionPrevisionesLinea)
            {
                _Documento._PrintRecibos();
            }
            else
            {
                _MessageBox("No hay ningún registro seleccionado",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Warning,
                               MessageBoxDefaultButton.Button1,
                               DialogResult.OK);
            }
        }

        /// <summary>
        /// Handler of the notice-letter item. It prints the whole document and does not check for a
        /// selected row.
        /// </summary>
        private void opcImpresion_CartaAviso(object sender, EventArgs e)
        {
            _oDocumento._Print();
        }

        /// <summary>
        /// For a new grouping with no lines and no client, entering the period field sends three
        /// Shift+Tab steps. With the order from ajustarOrdenTabulacion (client 1, date 2, operation
        /// date 3, period 4), this goes back to the client field when all three are tab stops.
        /// </summary>
        private void ewnumPeriodo_Enter(object sender, EventArgs e)
        {
            if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo && _oAgrupacion._NumeroLinias == 0 && string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                SendKeys.Send("+{TAB 3}");
            }
        }

        /// <summary>
        /// Copies the chosen currency into the document and refreshes the amount label. The mandate
        /// is only enabled in the company currency, matching the read-only rule in
        /// _Bloquear_Controles.
        /// </summary>
        private void divisa_cambio_moneda()
        {
            _oAgrupacion._Divisa = divisa._Codigo;
            setLabelImporte();
            txtMandato.Enabled = divisa._Codigo == _cMonedaEmpresa;
        }

        private void txtCliente__Codigo_Cambiado()
        {
            cambioCliente(txtCliente._Codigo);
        }

        /// <summary>
        /// After client maintenance, the client code is set to empty and then back, so the client
        /// object receives a different value before the current one even if the code did not
        /// change.
        /// </summary>
        private void txtCliente__Mante_Click_After()
        {
            _oAgrupacion._oCliente._Codigo = "";
            _oAgrupacion._oCliente._Codigo = txtCliente._Codigo;
        }

        /// <summary>
        /// Returns the client's banks plus an extra row with codigo 0, sorted by codigo ascending,
        /// so the 0 row comes before any positive code. That 0 row is the entry selected when there
        /// is no specific bank. A client without banks gets a table holding only that row.
        /// </summary>
        private DataTable bancosCliente()
        {
            DataTable dtBancosDeCliente = _oAgrupacion._oCliente._Bancos();
            DataRow dr = dtBancosDeCliente.NewRow();
            dr["codigo"] = 0;
            dtBancosDeCliente.Rows.Add(dr);
            DataView dw = new DataView(dtBancosDeCliente);
            dw.Sort = "codigo" + " " + "ASC";   // ordenamos por la columna codigo de forma ASC y lo convertimos a tabla
            return dw.ToTable();
        }

        /// <summary>
        /// Stores the client and rebuilds the bank combo, the account control and the mandate
        /// filter. _lRecargaBancos stays raised while the data source and selection are replaced,
        /// so cmbBancos_SelectedIndexChanged does not write intermediate values into _Num_Banco.
        /// </summary>
        private void cambioCliente(string tcCliente)
        {
            _oAgrupacion._Cliente = tcCliente;
            _lRecargaBancos = true;
            cmbBancos.ValueMember = "CODIGO";
            cmbBancos.DisplayMember = "BANCO";
            cmbBancos.DataSource = bancosCliente();

            txtCuentaBancaria._Cliente = _oAgrupacion._oCliente;
            // A bank number above 0 other than 99 selects that bank (3 becomes "3"). Zero,
            // negative values and 99 select the 0 row and load an empty IBAN account.
            if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
            {
                txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
                cmbBancos.SelectedValue = txtCuentaBancaria._Banco;
            }
            else
            {
                txtCuentaBancaria._Banco = "0";//Como no se debe permitir cambiar la cuenta será para usar la cuenta del banco por defecto.
                txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
                cmbBancos.SelectedValue = "0";
            }

            txtMandato._Cliente = _oAgrupacion._Cliente;
            txtMandato._Banc_Cli = _oAgrupacion._Num_Banco;
            _lRecargaBancos = false;

            // In a new grouping both grids stay read-only until a client is set. The grid of
            // forecasts to generate is adjusted only when it becomes editable.
            if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
            {
                mantegridLinies._ReadOnly = _oDocumento._Solo_Lectura || string.IsNullOrWhiteSpace(tcCliente);

                mtgPrevisionesGenerar._ReadOnly = _oDocumento._Solo_Lectura || string.IsNullOrWhiteSpace(tcCliente);
                if (!mtgPrevisionesGenerar._ReadOnly) ajustarGridPrevGen();
            }
        }

        /// <summary>
        /// Before the mandate browser opens, it is filtered by the combo's bank and the grouping's
        /// client, and its data is requeried. Convert.ToInt32 turns a null selection into 0.
        /// </summary>
        private void txtMandatos__Browser_Click_Before(ref bool tlOk)
        {
            txtMandato._Banc_Cli = Convert.ToInt32(cmbBancos.SelectedValue);
            txtMandato._Cliente = _oAgrupacion._Cliente;
            txtMandato._Consultar_Datatable();
        }

        private void txtMandato__Mante_Click_Before(ref bool tlOk)
        {
            txtMandato._Cliente = _oAgrupacion._Cliente;
        }

        /// <summary>
        /// Ignored while the combo is reloaded. With a specific bank, the mandate binding's
        /// WriteValue pushes the control's code into the document. With the 0 or 99 entry, the
        /// account is emptied and ReadValue copies the document's mandate back into the control.
        /// </summary>
        private void cmbBancos_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_lRecargaBancos)
            {
                _oAgrupacion._Num_Banco = Convert.ToInt32(cmbBancos.SelectedValue);
                if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
                {
                    txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
                    if (txtMandato.DataBindings.Count > 0) txtMandato.DataBindings[0].WriteValue();
                }
                else
                {
                    txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
                    if (txtMandato.DataBindings.Count > 0) txtMandato.DataBindings[0].ReadValue();
                }
            }
        }

        /// <summary>
        /// Called from the constructors and again from _Cargar_Documento, so each binding is
        /// created once and only refreshed later. Mandate validation is off while bindings are made
        /// or refreshed and is turned back on at the end.
        /// </summary>
        protected override void _Binding()
        {
            if (this.DesignMode || !brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                return;   // Salimos si estamos en diseño
            }

            txtMandato._Validar = false;

            base._Binding();

            #region bindings de cabecera

            // DataBindings[0] is taken to be the _Codigo binding, since these controls get only
            // that one binding here. formattingEnabled is true on each Add.
            if (txtCliente.DataBindings["_Codigo"] != null)
                txtCliente.DataBindings[0].ReadValue();
            else
                txtCliente.DataBindings.Add("_Codigo", Documento, "_Cliente", true);

            if (txtVendedor.DataBindings["_Codigo"] != null)
                txtVendedor.DataBindings[0].ReadValue();
            else
                txtVendedor.DataBindings.Add("_Codigo", Documento, "_Vendedor", true);

            if (txtCobrador.DataBindings["_Codigo"] != null)
                txtCobrador.DataBindings[0].ReadValue();
            else
                txtCobrador.DataBindings.Add("_Codigo", Documento, "_Cobrador", true);

            // The mandate's client and bank are set before its code is bound, so the code is read
            // against them.
            txtMandato._Cliente = _oAgrupacion._Cliente;
            txtMandato._Banc_Cli = _oAgrupacion._Num_Banco; //Corresponde a la predeterminada del cliente

            if (txtMandato.DataBindings["_Codigo"] != null)
                txtMandato.DataBindings[0].ReadValue();
            else
                txtMandato.DataBindings.Add("_Codigo", Documento, "_Mandato", true);
            txtMandato.Tag = _oAgrupacion._Mandato; //Guardamos el mandato leído para poder reestablecer en el caso de que se cambie la cuenta del cliente y la cuenta sea diferente a la agrupa.
            txtMandato._Validar = true;
            #endregion bindings de cabecera
        }

        /// <summary>
        /// Recomputes what can be edited from the document state. The number becomes read-only once
        /// it has text. The client becomes read-only once lines exist, and seller and collector
        /// follow the editable state. The account is enabled only with an IBAN. The mandate is
        /// read-only in a foreign currency, outside new/edit, or with bank 0. Example: a USD
        /// grouping in a EUR company keeps the mandate read-only. The base method runs after these
        /// settings.
        /// </summary>
        protected override void _Bloquear_Controles()
        {
            bool lbReadOnlyDocument = Convert.ToBoolean(_oDocumento._Solo_Lectura);

            ewtextboxNumero.ReadOnly = !string.IsNullOrWhiteSpace(ewtextboxNumero.Text);

            bool lbAgrupaIsEditable = ((!lbReadOnlyDocument) && (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo || _oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro));

            txtCliente._ReadOnly = !lbAgrupaIsEditable || _oAgrupacion._NumeroLinias > 0;
            txtVendedor._ReadOnly = !lbAgrupaIsEditable;
            txtCobrador._ReadOnly = !lbAgrupaIsEditable;
            txtCuentaBancaria.Enabled = !string.IsNullOrWhiteSpace(txtCuentaBancaria._CuentaIban);

            txtMandato._ReadOnly = ((!string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && _oAgrupacion._Divisa != _cMonedaEmpresa))
                                    || !lbAgrupaIsEditable || _oAgrupacion._Num_Banco == 0;
            base._Bloquear_Controles();
        }

        /// <summary>
        /// Receives a property name from the base class. Only "_Mandato" is handled: the bank
        /// filter is refreshed, the mandate is re-read, and Tag takes the new code. Other names are
        /// ignored.
        /// </summary>
        protected override void ajustesVisualesPropiedaesNoEnBase(string tcPropiedad)
        {
            switch (tcPropiedad)
            {
                case "_Mandato":
                    txtMandato._Banc_Cli = _oAgrupacion._Num_Banco;
                    if (txtMandato.DataBindings.Count > 0)
                    {
                        txtMandato.DataBindings[0].ReadValue();
                        txtMandato.Tag = txtMandato._Codigo;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ajustes visuales del número de banco.
        /// </summary>
        protected override void ajustesVisualesNumBanco()
        {
            base.ajustesVisualesNumBanco();
            if (_oAgrupacion._Num_Banco > 0 && _oAgrupacion._Num_Banco != 99)
            {
                txtCuentaBancaria._Banco = Convert.ToString(_oAgrupacion._Num_Banco);
            }
            else
            {
                txtCuentaBancaria._Cargar_Nueva_Cuenta("", "", "", "IBAN");
            }
        }

        /// <summary>
        /// Comprobaciones en cambio de número de la agrupación.
        /// </summary>
        /// <returns>Devuelve verdadero si se considera correcto</returns>
        protected override bool declaracionNumeroManual()
        {
            if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text)) return false;

            bool bContinua = false;
            string lcNumeroConvertido = ewtextboxNumero.Text.Trim().PadLeft(_nLenNumfactura);

            if (_oAgrupacion._ExisteAgrupacion(lcNumeroConvertido))
            {
                // The form is blocked while the number is assigned and unblocked right afterwards.
                brinoria.functions.FUNCTIONS._BloquearFormulario(this, true);
                Documento._Numero = lcNumeroConvertido;
                brinoria.functions.FUNCTIONS._BloquearFormulario(this, false);
                ewlabelFecha.Focus();//Necesario para validar el campo número.
                bContinua = true;
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("El nº de agrupación introducido no existe.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _oAgrupacion._Numero = "";
                ewtextboxNumero.Text = "";
                ewtextboxNumero.Focus();
                bContinua = false;
            }

            return bContinua;
        }

        /// <summary>
        /// Deleting needs a loaded grouping number and full access. Only then does the base
        /// deletion run, with its optional confirmation question.
        /// </summary>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(Documento._Numero)))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene cargada ninguna agrupación de previsiones en pantalla.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_NivelAcceso != brinoria.formul._TiposAccesosPantalla.Completo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No es posible borrar la agrupación de previsiones debido a que el usuario activo tiene acceso a esta pantalla sólamente en modo 'Sólo lectura'.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            base._Borrar_Documento(llPreguntar);
        }

        /// <summary>
        /// With no number on screen there is nothing to leave, so the base checks are skipped.
        /// </summary>
        protected override bool comprobacionesAbandonarDocumento()
        {
            if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text)) return true;

            return base.comprobacionesAbandonarDocumento();
        }

        protected override void ajustarOrdenTabulacion()
        {
            //843562 Se desactivan los checkboxses de recc y divisa
            ewchRecc.TabStop = false;
            divisa.TabStop = false;

            // Fixed tab order from the number (0) through the full-month drafts check (13). The
            // period Enter handler relies on client, date and operation date sitting just before
            // the period.
            ewtextboxNumero.TabIndex = 0;
            txtCliente.TabIndex = 1;
            txtFecha.TabIndex = 2;
            txtFechaOperacion.TabIndex = 3;
            ewnumPeriodo.TabIndex = 4;
            txtVendedor.TabIndex = 5;
            txtCobrador.TabIndex = 6;
            cmbBancos.TabIndex = 7;
            txtCuentaBancaria.TabIndex = 8;
            txtMandato.TabIndex = 9;
            txtFormaPago.TabIndex = 10;
            ewcmbCalcVencim.TabIndex = 11;
            ewchVencimFormaPago.TabIndex = 12;
            ewchGirosMesesCompletos.TabIndex = 13;
        }

        /// <summary>
        /// Printing requires a loaded number, a document not in use elsewhere, at least one line,
        /// and the MostrandoRegistro state. The print menu then opens at the mouse position.
        /// </summary>
        protected override void _Imprimir()
        {
            #region Comprovacions
            if (string.IsNullOrWhiteSpace(_oAgrupacion._Numero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No tiene cargada ninguna agrupación de previsiones en pantalla.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (_oDocumento._EnUso)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No puede realizar impresión de la agrupación debido a que está siendo utilizada en estos momentos desde otro terminal.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_Documento._Documento_Vacio())	//Se comprobará para saber si hay líneas.
            {
                brinoria.functions.FUNCTIONS._MessageBox("No hay previsiones declaradas en la agrupación.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_oAgrupacion._EstadoAgrupacion != AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se puede imprimir una agrupación que no está cerrada.", "Agrupación de previsiones", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            #endregion Comprovacions
            _oMenuImpresion.Show(Cursor.Position.X, Cursor.Position.Y);

            mantegridLinies.Focus();	//Con esto se evita el error del F9 y F10 que no funciona después de imprimir.
        }

        /// <summary>
        /// Each handler added here is removed in _CancelarSubscripcionEventos. Removing with a
        /// newly created delegate works because delegates compare equal when target and method
        /// match.
        /// </summary>
        protected override void _SubscripcionEventos()
        {
            base._SubscripcionEventos();

            divisa._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(divisa_cambio_moneda);
            ewnumPeriodo.Enter += new EventHandler(ewnumPeriodo_Enter);
            txtCliente._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente__Codigo_Cambiado);
            txtCliente._Mante_Click_After += new ewtxtcodlabel.Delegar_Mante_After(txtCliente__Mante_Click_After);
            cmbBancos.SelectedIndexChanged += new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
            txtMandato._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(txtMandatos__Browser_Click_Before);
            txtMandato._Mante_Click_Before += new ewtxtcodlabel.Delegar_Mante_Before(txtMandato__Mante_Click_Before);
        }

        protected override void _CancelarSubscripcionEventos()
        {
            base._CancelarSubscripcionEventos();

            divisa._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(divisa_cambio_moneda);
            ewnumPeriodo.Enter -= new EventHandler(ewnumPeriodo_Enter);
            txtCliente._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCliente__Codigo_Cambiado);
            txtCliente._Mante_Click_After -= new ewtxtcodlabel.Delegar_Mante_After(txtCliente__Mante_Click_After);
            cmbBancos.SelectedIndexChanged -= new System.EventHandler(this.cmbBancos_SelectedIndexChanged);
            txtMandato._Browser_Click_Before -= new ewtxtcodlabel.Delegar_Browser_Before(txtMandatos__Browser_Click_Before);
            txtMandato._Mante_Click_Before -= new ewtxtcodlabel.Delegar_Mante_Before(txtMandato__Mante_Click_Before);
        }

        /// <summary>
        /// Skipped outside run time. The CellEndEdit handler is added only when series invoicing is
        /// on, and the cancel method checks the same flag, so adds and removes stay paired.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            if (this.DesignMode || !brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            base._SubscripcionEventosMantegrid();

            mantegridLinies._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(mantegrid__F4_BeforeClick);
            mantegridLinies._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(mantegrid__F5_BeforeClick);

            if (this._llSerFact)
                mantegridLinies._Grid.CellEndEdit += new DataGridViewCellEventHandler(mantegridLinies_Grid_CellEndEdit);
        }

        protected override void _CancelarSubscripcionEventosMantegrid()
        {
            if (this.DesignMode || !brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            base._CancelarSubscripcionEventosMantegrid();

            mantegridLinies._F4_BeforeClick -= new Mantegrid._F4_BeforeClick_Handler(mantegrid__F4_BeforeClick);
            mantegridLinies._F5_BeforeClick -= new Mantegrid._F5_BeforeClick_Handler(mantegrid__F5_BeforeClick);

            if (this._llSerFact)
                mantegridLinies._Grid.CellEndEdit -= new DataGridViewCellEventHandler(mantegridLinies_Grid_CellEndEdit);
        }

        /// <summary>
        /// Ajustes visuales en tiempo de ejecución.
        /// </summary>
        protected override void ajustesVisualesFormulario()
        {
            base.ajustesVisualesFormulario();
            this.Text = "Agrupación de previsiones de cobro";

            ewlblCuenta.Text = "Cliente:";
            ewtextboxNumero.MaxLength = this._nLenNumfactura;
            ewchRecc.Visible = this._lRecc;

            txtMandato._Vigencia = 0;
            txtMandato._btBrowser._Tooltip = "Consulta de mandatos vigentes";
            txtMandato._btMante._Tooltip = "Mantenimiento de mandatos";
            txtMandato._Validar_Codigo = true;

            ewlblVendedor.Visible = this._lVenCob;
            txtVendedor.Visible = this._lVenCob;
            ewlblCobrador.Visible = this._lVenCob;
            txtCobrador.Visible = this._lVenCob;

            // At the designer's client width of 1115 the form is wider than 1024, so this branch
            // runs at that size.
            if (Size.Width > 1024)
            {
                //Línea 1 en la que están cliente vendedor y cobrador.
                ewlblCuenta.Left += 30;
                txtCliente.Left += 30;
                txtCliente.Width += 40;
                ewchRecc.Left += 40;
                lbEnUso.Left = ewchRecc.Left + ewchRecc.Width + 85;
                lbEnUso.Top = ewchRecc.Top - 3;

                //Línea 2 en la que están la fecha de cierre  la divisa y el ejercicio.
                ewlblFechaOperacion.Left += 30;
                txtFechaOperacion.Left += 30;
                ewlblAnyo.Left += 50;
                ewnumPeriodo.Left += 50;
                ewlblDivisa.Left += 70;
                divisa.Left += 70;
                ewchRecc.Left += 70;
                txtVendedor.Width += 30;
                txtCobrador.Left = ewnumPeriodo.Left;
                txtCobrador.Width += 30;
                ewlblCobrador.Left = txtCobrador.Left - ewlblCobrador.Width - 8;

                // The forecasts-to-generate grid is widened to 390 while keeping its right edge.
                // With the designer values, 390 - 277 = 113, so the grid moves from 812 to 699 and
                // still ends at 1089. The title panel and the split-amount button move left by the
                // same 113.
                int lnDifWidth = 390 - mtgPrevisionesGenerar.Width;
                mtgPrevisionesGenerar.Left -= lnDifWidth;
                mtgPrevisionesGenerar.Width = 390;
                ewPanelTituloPrevisionesAgrupacion.Left -= lnDifWidth;
                ewPanelTituloPrevisionesAgrupacion.Width += lnDifWidth;
                ewbtRepartirImporte.Left -= lnDifWidth;
            }

            // The options menu is cleared first, leaving automatic grouping as its only item.
            // Count - 1 always points at the item just added.
            this._oMenuOpciones.Items.Clear();

            this._oMenuOpciones.Items.Add("Agrupación automática de previsiones");
            this._oMenuOpciones.Items[this._oMenuOpciones.Items.Count - 1].Name = "agrupauto";
            this._oMenuOpciones.Items[this._oMenuOpciones.Items.Count - 1].Click += new EventHandler(this.agrupacionAutomaticaPrevisiones);
            this._oMenuOpciones.Items[this._oMenuOpciones.Items.Count - 1].Visible = true;
            this._oMenuOpciones.Items[this._oMenuOpciones.Items.Count - 1].ToolTipText = "Agrupación automática de previsiones.";
        }

        /// <summary>
        /// Once a grouping is chosen, a new document is started and then given the chosen number,
        /// unless the new document already has one.
        /// </summary>
        protected override void buscarAgrupacion()
        {
            string lcNumAgrupacion;
            lcNumAgrupacion = seleccionarAgrupacion();
            if (!string.IsNullOrWhiteSpace(lcNumAgrupacion))
            {
                _Nuevo_Documento();
                if (string.IsNullOrWhiteSpace(Convert.ToString(Documento._Numero)))
                {
                    _oAgrupacion._Numero = lcNumAgrupacion;
                }
            }
        }

        /// <summary>
        /// The number is saved before the abandon check and the reset. When not navigating, it is
        /// put back after _New, so the requested grouping is loaded. If the current document
        /// refuses to be abandoned, nothing is loaded. _CargandoDocumento is true while loading,
        /// binding and locking run.
        /// </summary>
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {
            string _cNumAgrupaAntesDeRecargar = _oAgrupacion._Numero;

            if (_EstadoDocumento != brinoria.formul.EstadosDocumento.NoHayDocumento && !_oDocumento._Abandonar_Documento())
            {
                return;
            }

            _CargandoDocumento = true;
            _EstadoDocumento = brinoria.formul.EstadosDocumento.HayDocumento;

            //Si no es navegación es que viene de Indicar documento, no nous cal tornar a llegir la cçapçalera ja que ja està presente en l'interface.
            if (!tlNavegacion)
            {
                _oDocumento._New();
                _oDocumento._Fecha = txtFecha.Value;

                _oAgrupacion._Numero = _cNumAgrupaAntesDeRecargar;
            }
            _oDocumento._Load();

            _Binding();
            _Bloquear_Controles();
            _Refrescar_Observaciones();

            _CargandoDocumento = false;
        }

        /// <summary>
        /// After the base copies its properties, the grouping number is taken from the number box
        /// as typed.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();

            _oAgrupacion._Numero = ewtextboxNumero.Text;
        }

        /// <summary>
        /// Builds the print menu: "recibo" prints the receipts for the selected line, and after a
        /// separator "cartaaviso" prints the notice letter.
        /// </summary>
        protected override void prepararMenuImpresion(ewcontextmenustrip menuImpRecibos)
        {
            menuImpRecibos.Items.Add("Imprimir recibo");
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Name = "recibo";
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Click += new EventHandler(this.opcImpresion_Seleccionado);
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Visible = true;
            menuImpRecibos.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            menuImpRecibos.Items.Add("Imprimir carta aviso giro");
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Name = "cartaaviso";
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Click += new EventHandler(this.opcImpresion_CartaAviso);
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// The first parameter is a grouping number, which must not be null. It is right-aligned to
        /// 10 ("77" becomes eight spaces and "77"). A blank value pads to spaces only, fails the
        /// whitespace test and loads nothing. The method returns true in every case.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams != null && taParams.Length > 0)
            {
                string lcNumero = taParams[0].ToString().Trim().PadLeft(_nLenNumfactura);
                if (!string.IsNullOrWhiteSpace(lcNumero))
                {
                    ewtextboxNumero.Text = lcNumero;
                    _Cargar_Propiedades_Documento();
                    _Cargar_Documento();
                }
            }
            return true;
        }
    }
}
