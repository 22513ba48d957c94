/*
 * Builds a communication from a listing's configuration as the last step of a wizard, then
 * optionally shows it and sends or prints it. The background worker wired in the designer runs
 * ewWorker_DoWork, which creates and saves a template and then a communication that points to it,
 * with one recipient line per code from the listing. Each step is reported through _SetProcess to
 * ewWorker_ProgressChanged, which updates the progress bar, the status label and the log text box
 * on the UI thread. ewWorker_RunWorkerCompleted uses the two check boxes and the recipient counts
 * to decide whether to show the new communication and whether to pass it to _EnviarComunicado. It
 * then tells a hosting frmAsistenteComunicados to finish. _Comunicado must be set before _Refresh
 * or _Run is called, because both read its listing configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    using CallaBex.S50.Comunicados.Negocio.Clases;
    using CallaBex.S50.Comunicados.Visual.Forms;

    public partial class ComunicadoAsistenteFinalizar : UserControl
    {
        /// <summary>
        /// Holds the source communication, which supplies the subject, body, send type and
        /// recipient codes. After a successful run it is replaced by the newly saved communication
        /// taken from e.Result.
        /// </summary>
        public Comunicados _Comunicado { get; set; }

        /// <summary>
        /// Collects every non-empty general message from the progress reports, one per line, so the
        /// log keeps its history while the current step text changes.
        /// </summary>
        private String _cTextGeneral = "";

        public ComunicadoAsistenteFinalizar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the
        /// communication is stored.
        /// </summary>
        public ComunicadoAsistenteFinalizar(Comunicados toComunicado) : this()
        {
            _Comunicado = toComunicado;
        }

        #region Eventos
        #region Eventos ewWork
        private void ewWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // The run counts as correct only when DoWork threw nothing and returned a Comunicados.
            // DoWork starts with a null result and assigns one only after the communication saves,
            // so any failed save makes this false. Both action flags start true, and the branches
            // below narrow them.
            Boolean llCorrecto = e.Error == null && e.Result is Comunicados, lOkGenerar = true, lOkMostrarVer = true;
            // The bar is filled to its maximum on failure as well as on success.
            ewProgressBar.Value = ewProgressBar.Maximum;

            if (llCorrecto)
            {
                _Comunicado = e.Result as Comunicados;
                _Comunicado._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;

                // This word is used in the warning texts below: "email" for email sending and
                // "dirección" for any other send type.
                String lcMessageDestinatarios = _Comunicado._TipoEnvio == TipoEnvioComunicados.EMail ? "email" : "dirección";

                // If sending is requested and there are no recipients, sending is cancelled.
                // lOkMostrarVer stays true, so the communication is still opened and the user can
                // add recipients, whatever ewCkVer says.
                if (ewCkEnviar.Checked && _Comunicado._ManteTRelDestinatarios._NumeroDestinatarios == 0)
                {
                    FUNCTIONS._MessageBox("El comunicado no se puede enviar, no tiene destinatarios informados. Añada los destinatarios en el comunicado.",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lOkGenerar = false;
                }
                else if (ewCkEnviar.Checked && _Comunicado._ManteTRelDestinatarios._NumeroDestinatariosConDestino == 0)
                {
                    FUNCTIONS._MessageBox("El comunicado no se puede enviar, no tiene destinatarios con " + lcMessageDestinatarios + ". Añada los destinatarios en el comunicado.",
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lOkGenerar = false;
                }
                else if (ewCkEnviar.Checked && _Comunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientesSinDestino > 0)
                {
                    lcMessageDestinatarios = "Existen destinatarios pendientes de realizar el envío del comunicado sin " + lcMessageDestinatarios + " destino informado que van a ser excluidos del envío." + Environment.NewLine +
                                             Environment.NewLine + "¿Desea revisar los datos antes de realizar el envío del comunicado?";
                    lOkMostrarVer = FUNCTIONS._MessageBox(lcMessageDestinatarios, "Enviar comunicado", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                }
                else
                {
                    // With no recipient problem, both actions simply follow the check boxes.
                    lOkMostrarVer = ewCkVer.Checked;
                    lOkGenerar = ewCkEnviar.Checked;
                }

                if (lOkMostrarVer)
                {
                    _Comunicado._ForzarShowDialog = true;
                    _Comunicado._Show(this.FindForm());
                }

                if(lOkGenerar)
                {
                    _EnviarComunicado(_Comunicado);
                }
            }

            // This runs whether or not the creation succeeded, so the wizard always learns the
            // outcome.
            Form lform = this.FindForm();
            if (lform is frmAsistenteComunicados)
                ((frmAsistenteComunicados)lform)._Finalizar(llCorrecto);
        }

        /// <summary>
        /// Runs the generation synchronously and ends with exactly one summary message box. The
        /// icon is Information unless generation reports failures.
        /// </summary>
        private void _EnviarComunicado(Comunicados toComunicado)
        {
            String lcCabecera = "Generación comunicados",
                lcMessage = "Proceso de generación finalizado.";
            MessageBoxIcon leIcono = MessageBoxIcon.Information;

            // Generation only starts when at least one recipient is still pending. Otherwise only
            // the "no pending recipients" text is shown.
            if (toComunicado._ManteTRelDestinatarios._NumeroDestinatariosPendientes > 0)
            {
                brinoria.formul.Classes.ProcessBar loProcess = new brinoria.formul.Classes.ProcessBar(true, "Generar comunicado");
                ComunicadosGenerar loComunicadoGenerar = new ComunicadosGenerar(toComunicado, true);

                loComunicadoGenerar._Generar(loProcess);

                if (!loProcess._CancellationPending)
                {
                    // Plural suffixes are based on the total recipient count. With 3 recipients
                    // the text reads "No se han podido enviar 3 emails."; with 1 recipient it
                    // reads "No se ha podido enviar 1 email.".
                    String lcs = loComunicadoGenerar._Resultado._NumDestinatarios > 1 ? "s" : "", lcn = loComunicadoGenerar._Resultado._NumDestinatarios > 1 ? "n" : "";

                    // Success needs every recipient to have gone through and no general error
                    // text.
                    if(loComunicadoGenerar._Resultado._NumDestinatarios == loComunicadoGenerar._Resultado._NumDestinatariosOk
                        && String.IsNullOrWhiteSpace(loComunicadoGenerar._MsgError))
                    {
                        if (toComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                            lcMessage = String.Format("Se ha realizado el envío de {0} email{1}.", loComunicadoGenerar._Resultado._NumDestinatariosOk, lcs);
                        else
                            lcMessage = String.Format("Se ha realizado la impresión de {0} comunicado{1}.", loComunicadoGenerar._Resultado._NumDestinatariosOk, lcs);
                    }
                    else
                    {
                        // On failure the message starts with the general error on its own line, if
                        // there is one, and the failure count is appended after it. If both are
                        // empty, a fixed fallback text is used.
                        lcMessage = String.IsNullOrWhiteSpace(loComunicadoGenerar._MsgError) ? "" : loComunicadoGenerar._MsgError + Environment.NewLine;

                        if (loComunicadoGenerar._Resultado._NumDestinatariosError > 0)
                        {
                            if (toComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                                lcMessage += String.Format("No se ha{0} podido enviar {1} email{2}.", lcn, loComunicadoGenerar._Resultado._NumDestinatariosError, lcs);
                            else
                                lcMessage += String.Format("No se ha{0} podido realizar la impresión de {1} comunicado{2}.", lcn, loComunicadoGenerar._Resultado._NumDestinatariosError, lcs);
                        }

                        leIcono = MessageBoxIcon.Error;
                        lcMessage = String.IsNullOrWhiteSpace(lcMessage) ? "No se ha generado el comunicado." : lcMessage;
                    }
                }
                else
                {
                    // A cancellation keeps the Information icon.
                    lcMessage = "Operación cancelada por el usuario.";
                }
            }
            else
            {
                lcMessage = "No existen destinatarios pendientes de realizar el envío del comunicado.";
            }

            FUNCTIONS._MessageBox(lcMessage, lcCabecera, MessageBoxButtons.OK, leIcono, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Runs on the UI thread. Reports whose UserState is not an InfoProgresBar only make the
        /// bar visible.
        /// </summary>
        private void ewWorker_ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            ewProgressBar.Visible = true;
            if (e.UserState is brinoria.formul.Classes.InfoProgresBar)
            {
                brinoria.formul.Classes.InfoProgresBar loInfoProcess = (brinoria.formul.Classes.InfoProgresBar)e.UserState;
                ewlLabelEstado.Text = loInfoProcess._cMessage;
                if (!String.IsNullOrEmpty(loInfoProcess._cMessageGeneral))
                {
                    _cTextGeneral = _cTextGeneral + (String.IsNullOrEmpty(_cTextGeneral) ? String.Empty : Environment.NewLine) + loInfoProcess._cMessageGeneral;
                }

                // The log shows the accumulated general text followed by the current step message.
                // For example, a stored "A" plus a report with general "B" and message "Guardando"
                // gives "A", "B", "Guardando" on three lines.
                txtBoxError.Text = _cTextGeneral + (String.IsNullOrEmpty(_cTextGeneral) ? String.Empty : Environment.NewLine) + loInfoProcess._cMessage;
                // Moving the caret to the end and scrolling keeps the newest line in view.
                txtBoxError.SelectionStart = txtBoxError.Text.Length;
                txtBoxError.ScrollToCaret();

                ewProgressBar.Value = loInfoProcess._nProgress;
                ewProgressBar.Maximum = loInfoProcess._nMax;

                Refresh();
            }
        }
        #endregion
        #endregion

        #region Metodos
        #region Metodos públicos

        /// <summary>
        /// Sending is pre-selected only when the listing supplies at least one recipient code.
        /// </summary>
        public void _Refresh()
        {
            ewCkEnviar.Checked = _GetDestinatarios().Count > 0;
        }

        private List<string> _GetDestinatarios()
        {
            return _Comunicado._ConfiguracionComunicadosListados._DestinatariosListado;
        }

        /// <summary>
        /// Runs on the worker thread and touches controls only through ReportProgress. The step
        /// total is 6 plus the number of recipient codes; for 4 codes it is 10. Only reports that
        /// carry step text advance the counter, so the recipient reports add log lines without
        /// moving the bar. The final reports pass tnTotalSteps by reference as the counter, which
        /// pushes it one past the maximum, and _SetProcess caps it so the bar shows full.
        /// </summary>
        private void ewWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            Int32 tnTotalSteps = 6,// Cantidad de procesos a realizar por defecto (crear plantilla, configurar plantilla, guardar plantilla, crear comunicado, configurar comunicado y guardar comunicado)
                lnContProgresStep = 1;
            e.Result = null;
            String lcOrigenListado;
            List<String> loListaDestinatarios = _GetDestinatarios();

            tnTotalSteps += loListaDestinatarios.Count;
            lcOrigenListado = _Comunicado._ConfiguracionComunicadosListados._Listado._Nombre;

            _SetProcess(ref lnContProgresStep, tnTotalSteps, "Creando plantilla");
            PlantillasComunicados loPlantilla = new PlantillasComunicados();
            loPlantilla._New("");
            loPlantilla._Codigo = loPlantilla._ObtenerCodigoNuevo("L");
            loPlantilla._Nombre = "Creada desde el listado " + lcOrigenListado;
            _SetProcess(ref lnContProgresStep, tnTotalSteps, "", "Plantilla creada con código " + loPlantilla._Codigo);

            _SetProcess(ref lnContProgresStep, tnTotalSteps, "Configurando plantilla");
            loPlantilla._Asunto = _Comunicado._Asunto;
            loPlantilla._TipoDestinatarios = _Comunicado._TipoDestinatarios;
            loPlantilla._TipoPlantilla = TipoPlantillaComunicados.Listados;
            // Impreso maps to the printed template type, and every other send type maps to EMail.
            loPlantilla._TipoEnvio = _Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso ? TipoEnvioPlantillas.Impreso : TipoEnvioPlantillas.EMail;
            loPlantilla._Cuerpo = _Comunicado._Cuerpo;
            loPlantilla._Config = _Comunicado._ConfiguracionComunicadosListados.ToString();
            _SetProcess(ref lnContProgresStep, tnTotalSteps, "", "Plantilla configurada correctamente");

            _SetProcess(ref lnContProgresStep, tnTotalSteps, "Guardando plantilla");
            // The communication is built only if the template saved, because it refers to the
            // template by code. On failure e.Result stays null.
            if (loPlantilla._Save())
            {
                _SetProcess(ref lnContProgresStep, tnTotalSteps, "", "Plantilla generada correctamente");

                _SetProcess(ref lnContProgresStep, tnTotalSteps, "Creando comunicado");
                Comunicados loComunicado = new Comunicados();
                loComunicado._New("");
                loComunicado._Codigo = loComunicado._ObtenerCodigoNuevo("L");
                _SetProcess(ref lnContProgresStep, tnTotalSteps, "", "Comunicado creado con código " + loComunicado._Codigo);

                _SetProcess(ref lnContProgresStep, tnTotalSteps, "Configurando comunicado");
                loComunicado._Nombre = "Creado desde el listado " + lcOrigenListado;
                loComunicado._Plantilla = loPlantilla._Codigo;
                loComunicado._Asunto = _Comunicado._Asunto;
                loComunicado._TipoDestinatarios = _Comunicado._TipoDestinatarios;
                loComunicado._TipoPlantilla = TipoPlantillaComunicados.Listados;
                loComunicado._TipoEnvio = _Comunicado._TipoEnvio;
                loComunicado._Cuerpo = _Comunicado._Cuerpo;
                loComunicado._Config = _Comunicado._ConfiguracionComunicadosListados.ToString();
                loComunicado._Impresora = _Comunicado._Impresora;
                loComunicado._Observaciones = "Comunicado creado desde el listado " + lcOrigenListado + " con destinatarios: " + _Comunicado._TipoDestinatarios.__GetDescription();
                loComunicado._ExcluirClientesBaja = _Comunicado._ExcluirClientesBaja;
                loComunicado._EmailValidarUnoAUno = _Comunicado._EmailValidarUnoAUno;

                _SetProcess(ref lnContProgresStep, tnTotalSteps, "", "Comunicado configurado correctamente ");

                // The detail rows are selected and then cleared, so the communication holds only
                // the codes from the listing.
                loComunicado._SeleccionarManteTRel();
                loComunicado._ManteTRelDestinatarios._BorrarRegistros();

                // Every recipient's first destination level comes from the send type and recipient
                // type; see _GetDestinoNivel1.
                loComunicado._DestinoEnvio1 = _GetDestinoNivel1(_Comunicado._TipoEnvio, _Comunicado._TipoDestinatarios);

                foreach (String lcCodigo in loListaDestinatarios)
                {
                    // The per-recipient error is reset before each add, so the report for a code
                    // shows only that code's error. The 10 ms pause keeps long lists from being
                    // slowed by the default 300 ms.
                    loComunicado._Error_Message_LineaDestinatario = "";

                    loComunicado._ManteTRelDestinatarios._NewItem(lcCodigo);

                    _SetProcess(ref lnContProgresStep, tnTotalSteps, "", String.IsNullOrEmpty(loComunicado._Error_Message_LineaDestinatario)
                                ? "Destinatario con codigo " + lcCodigo + " añadido correctamente"
                                : "Destinatario con codigo " + lcCodigo + " no se ha podido añadir:" + Environment.NewLine + loComunicado._Error_Message_LineaDestinatario.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine)
                                , 10);
                }

                // Hay que rellenar la dirección o el email porque no se carga el desglose de direcciones como para obligar al usuario a seleccionar cual quiere para cada línea.
                // Se usará la dirección o el email normal.
                if (_Comunicado._TipoEnvio == TipoEnvioComunicados.Impreso)
                {
                    loComunicado._ManteTRelDestinatarios._RellenarColumnaDirPostalNormal(true);
                }
                else
                {
                    loComunicado._ManteTRelDestinatarios._RellenarColumnaEmailNormal(false, true);
                }

                _SetProcess(ref lnContProgresStep, tnTotalSteps, "Guardando comunicado");

                if (loComunicado._Save())
                {
                    _SetProcess(ref tnTotalSteps, tnTotalSteps, "Comunicado generado correctamente con código " + loComunicado._Codigo);
                    // The cloned listing is attached after _Save, on the object returned to the
                    // completion handler.
                    loComunicado._ConfiguracionComunicadosListados._Listado = _Comunicado._ConfiguracionComunicadosListados._Listado._Clonar();
                    e.Result = loComunicado;
                }
                else
                {
                    _SetProcess(ref tnTotalSteps, tnTotalSteps, "Error al guardar el comunicado: " + loComunicado._Error_Message + ".");
                }
            }
            else
            {
                _SetProcess(ref tnTotalSteps, tnTotalSteps, "Error al guardar la plantilla: " + loPlantilla._Error_Message + ".");
            }
        }

        /// <summary>
        /// For email, this returns the integer value of the enum member that matches the recipient
        /// type; recipient types not listed keep 1. Impreso returns 2, and any other send type
        /// returns 1.
        /// </summary>
        private Int32 _GetDestinoNivel1(TipoEnvioComunicados teTipoEnvio, TipoDestinatarios teDestinatarios)
        {
            Int32 lnRetorno = 1;

            switch (teTipoEnvio)
            {
                case TipoEnvioComunicados.EMail:
                    switch (teDestinatarios)
                    {
                        case TipoDestinatarios.Clientes:
                            lnRetorno = Convert.ToInt32(OrigenEmailClientes.EmailNormal);
                            break;
                        case TipoDestinatarios.Proveedores:
                            lnRetorno = Convert.ToInt32(OrigenEmailProveedores.EmailNormal);
                            break;
                        case TipoDestinatarios.ClientesPotenciales:
                            lnRetorno = Convert.ToInt32(OrigenEmailClientesPotenciales.EmailFicha);
                            break;
                        case TipoDestinatarios.Vendedores:
                            lnRetorno = Convert.ToInt32(OrigenEmailVendedores.EmailFicha);
                            break;
                        case TipoDestinatarios.CuentasContables:
                            lnRetorno = Convert.ToInt32(OrigenEmailCuentasContables.EmailNormal);
                            break;
                        case TipoDestinatarios.Usuarios:
                            lnRetorno = Convert.ToInt32(OrigenEmailUsuarios.EmailFicha);
                            break;
                    }
                    break;
                case TipoEnvioComunicados.Impreso:
                    lnRetorno = 2;
                    break;
            }
            return lnRetorno;
        }

        /// <summary>
        /// A non-empty tcTexto marks a new step and advances the shared counter before the report
        /// is sent. The value passed in InfoProgresBar is capped at lnContMax, while ReportProgress
        /// receives the uncapped counter. Each call then sleeps the worker thread for tnSleep
        /// milliseconds.
        /// </summary>
        private void _SetProcess(ref Int32 lnContProcess, Int32 lnContMax, String tcTexto, String tcTextoTextBox = "", Int32 tnSleep = 300)
        {
            if (!String.IsNullOrEmpty(tcTexto))
                lnContProcess++;

            ewWorker.ReportProgress(lnContProcess,
                                    new brinoria.formul.Classes.InfoProgresBar(lnContProcess > lnContMax ? lnContMax : lnContProcess, lnContMax, tcTexto, tcTextoTextBox));

            System.Threading.Thread.Sleep(tnSleep);
        }

        public void _Run()
        {
            // The check boxes are disabled before the work starts, because the completion handler
            // reads them to decide what to do.
            ewCkVer.Enabled = ewCkEnviar.Enabled = false;
            ewWorker.RunWorkerAsync();
        }

        #endregion

        #region Metodos privados

        private void ComunicadoAsistenteFinalizar_Load(Object sender, EventArgs e)
        {
            // Clears the placeholder texts set in the designer before any progress arrives.
            txtBoxError.Text = "";
            ewlLabelEstado.Text = "";
        }
        #endregion
        #endregion
    }
}
