/*
 * Lets the user pick up to three import files (accounts, journal entries and entry comments), each
 * enabled by its own checkbox, and inspects each file's structure as soon as it is chosen or
 * validated. Checkbox handlers load the configured default path into the selector and then force
 * validation. Selector events go through ValidarEstructuraFichero, which skips a path it has
 * already analysed, to MostrarEstructuraFichero, which picks a data source by extension, asks it
 * for the structure, and writes the result into the slot's label text, label Tag and icons while
 * caching the path in a field. _Save later runs ValidacionesPrevias, which reads those labels and
 * cached paths back, before writing the paths into the configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;


namespace gardenix.imexasi.Visual.UserControls
{
    public partial class AsistenteImportacionFicheros : UserControl
    {

        /// <summary>
        /// Configuration that supplies the default paths (_ImpCta, _ImpAsi, _ImpObs) and receives
        /// them on _Save; it must be assigned before any checkbox changes or
        /// _RevisarEstadoChecksSeleccion runs, because those read it without a null check.
        /// </summary>
        private imexasiConfig _oConfig;
        public imexasiConfig _Config
        {
            get { return _oConfig; }
            set { _oConfig = value; }
        }

        /// <summary>
        /// Last path analysed for each slot, blank or not; ValidarEstructuraFichero compares
        /// against it to skip re-analysis, ValidacionesPrevias treats it as the selection, and
        /// _Save persists it.
        /// </summary>
        private string _cFicheroCuentas = "";
        private string _cFicheroAsientos = "";
        private string _cFicheroObserva = "";

        /// <summary>
        /// Filled by ValidacionesPrevias with the first rule that fails and reset by _Save; blank
        /// means the last validation passed.
        /// </summary>
        private string _cErrorMessage = "";
        public string _ErrorMessage
        {
            get { return this._cErrorMessage; }
            set { this._cErrorMessage = value; }
        }

        /// <summary>
        /// Data source from the most recent analysis of an existing file, whichever slot it was; it
        /// becomes null for an unsupported extension.
        /// </summary>
        private IFuenteOrigenDatos _oFuenteOrigenDatos = null;
        public IFuenteOrigenDatos _FuenteOrigenDatos
        {
            get { return _oFuenteOrigenDatos; }
            set { _oFuenteOrigenDatos = value; }
        }

        public AsistenteImportacionFicheros()
        {
            InitializeComponent();

            // Propiedades de los txtSelFichero a nivel "Main"
            txtSelFicheroCuentas._ShowPath = txtSelFicheroAsientos._ShowPath = txtSelFicheroObservaciones._ShowPath = true;
            // Selectors validate their path and show the full path and the view button.
            txtSelFicheroCuentas._ValidaRuta = txtSelFicheroAsientos._ValidaRuta = txtSelFicheroObservaciones._ValidaRuta = true;
            txtSelFicheroCuentas._EsconderBotonVisualizar = txtSelFicheroAsientos._EsconderBotonVisualizar = txtSelFicheroObservaciones._EsconderBotonVisualizar = false;

            // Eventos
            txtSelFicheroCuentas.Validated += TxtSelFichero_Validated;
            txtSelFicheroAsientos.Validated += TxtSelFichero_Validated;
            txtSelFicheroObservaciones.Validated += TxtSelFichero_Validated;
            // Selection and Validated can both fire for one path; the first pass caches the path,
            // so the second finds it unchanged and is skipped.
            txtSelFicheroCuentas._Evento_Seleccion_Realizada += TxtSelFichero_Evento_Seleccion_Realizada;
            txtSelFicheroAsientos._Evento_Seleccion_Realizada += TxtSelFichero_Evento_Seleccion_Realizada;
            txtSelFicheroObservaciones._Evento_Seleccion_Realizada += TxtSelFichero_Evento_Seleccion_Realizada;
            // The handlers are linked: checking comments also checks entries, and unchecking
            // entries also unchecks comments, so comments are never selected without entries.
            chkCuentas.CheckedChanged += ChkCuentas_CheckedChanged;
            chkAsientos.CheckedChanged += ChkAsientos_CheckedChanged;
            chkObservaciones.CheckedChanged += ChkObservaciones_CheckedChanged;

            // Propiedades iniciales
            this.imgCuentasError.Visible = this.imgCuentasOk.Visible =
                this.imgAsientosError.Visible = this.imgAsientosOk.Visible =
                this.imgObservaError.Visible = this.imgObservaOk.Visible = false;

            // Formatos de imágenes
            this.imgCuentasOk.Image = this.imgAsientosOk.Image = this.imgObservaOk.Image = brinoria.images.Properties.Resources.info_16;
            // Each OK/warning pair shares one location, and MostrarEstructuraFichero makes at most
            // one of the pair visible.
            this.imgCuentasError.Image = this.imgAsientosError.Image = this.imgObservaError.Image = brinoria.images.Properties.Resources.warning_16;

            // Botón borrar
            this.cmdBorrar.Image = brinoria.images.Properties.Resources.trash_16;
            // The button only empties the incident log; it does not change any cached path or
            // label.
            cmdBorrar._Tooltip = "Vaciar incidencias de estructuras";
        }

        /// <summary>
        /// Runs when a file is picked in a selector; the path is read back from the control, not
        /// from tcRuta.
        /// </summary>
        private void TxtSelFichero_Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            ValidarEstructuraFichero(sender);
        }

        private void TxtSelFichero_Validated(object sender, EventArgs e)
        {
            ValidarEstructuraFichero(sender);
        }


        #region VALIDACIONES INICIALES CHECK - TXTSELFICHEROS

        /// <summary>
        /// Checked loads the configured comments path and enables the selector; unchecked clears
        /// text and file name, and the forced validation then hides the label and icons and empties
        /// the cached path.
        /// </summary>
        private void ChkObservaciones_CheckedChanged(object sender, EventArgs e)
        {
            // Si el check está activo, habilitar txtSelFichero y mostrar fichero por defecto de la BD (si está relleno). Si no, bloquear + blanquear selección
            txtSelFicheroObservaciones._ReadOnly = !this.chkObservaciones.Checked;
            txtSelFicheroObservaciones.Enabled = this.chkObservaciones.Checked;
            txtSelFicheroObservaciones._Text = (this.chkObservaciones.Checked ? this._oConfig._ImpObs.Trim() : "");
            txtSelFicheroObservaciones._FileName = txtSelFicheroObservaciones._Text;
            // Runs validation directly, so the label reflects the new path even without focus
            // leaving the selector.
            TxtSelFichero_Validated(txtSelFicheroObservaciones, e);

            // Si el check queda active => Activar el de Asientos
            if (this.chkObservaciones.Checked)
            {
                // Raises ChkAsientos_CheckedChanged only if entries was unchecked, which then
                // loads its own default path.
                this.chkAsientos.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the comments handler for the entries slot, using _ImpAsi as the default path.
        /// </summary>
        private void ChkAsientos_CheckedChanged(object sender, EventArgs e)
        {
            // Si el check está activo, habilitar txtSelFichero y mostrar fichero por defecto de la BD (si está relleno). Si no, bloquear + blanquear selección
            this.txtSelFicheroAsientos._ReadOnly = !this.chkAsientos.Checked;
            this.txtSelFicheroAsientos.Enabled = this.chkAsientos.Checked;
            this.txtSelFicheroAsientos._Text = (this.chkAsientos.Checked ? this._oConfig._ImpAsi.Trim() : "");
            this.txtSelFicheroAsientos._FileName = this.txtSelFicheroAsientos._Text;
            TxtSelFichero_Validated(txtSelFicheroAsientos, e);

            // Si el check queda inactive => Desactivar check de Observaciones 
            if (!this.chkAsientos.Checked)
            {
                // This raises the comments handler, which clears its slot; that handler does not
                // recheck entries when unchecked, so the two handlers do not loop.
                this.chkObservaciones.Checked = false;
            }
        }

        /// <summary>
        /// Same enable/load/clear pattern for accounts, which has no dependency on the other
        /// checkboxes.
        /// </summary>
        private void ChkCuentas_CheckedChanged(object sender, EventArgs e)
        {
            // Si el check está activo, habilitar txtSelFichero y mostrar fichero por defecto de la BD (si está relleno). Si no, bloquear + blanquear selección
            this.txtSelFicheroCuentas._ReadOnly = !this.chkCuentas.Checked;
            this.txtSelFicheroCuentas.Enabled = this.chkCuentas.Checked;
            this.txtSelFicheroCuentas._Text = (this.chkCuentas.Checked ? this._oConfig._ImpCta.Trim() : "");
            this.txtSelFicheroCuentas._FileName = this.txtSelFicheroCuentas._Text;
            TxtSelFichero_Validated(txtSelFicheroCuentas, e);
        }

        /// <summary>
        /// Senders other than txtSelFichero are ignored; the slot is chosen from the control's
        /// lowercased Name, so renaming a control makes the switch match nothing.
        /// </summary>
        private void ValidarEstructuraFichero(object toTxtSelFile)
        {
            // Interpretación estándar del tipo de control. Si el fichero ya tiene un estado OK => no volvemos a validar otra vez
            if (toTxtSelFile is txtSelFichero)
            {
                TipoFichero teTipoFichero = TipoFichero.Cuentas;
                Boolean lFicheroEstadoOK = false;

                txtSelFichero loControlFichero = (txtSelFichero)toTxtSelFile;
                string lcControl = loControlFichero.Name.ToLower().Trim();
                string lcFichero = loControlFichero._FileName.Trim();

                switch (lcControl)
                {
                    case "txtselficherocuentas":
                        // Exact, case-sensitive comparison after trimming; a blank path never
                        // counts as already analysed, so clearing a selector always resets its
                        // label.
                        lFicheroEstadoOK = (!string.IsNullOrWhiteSpace(lcFichero) ? (lcFichero == this._cFicheroCuentas) : false);
                        teTipoFichero = TipoFichero.Cuentas;
                        break;
                    case "txtselficheroasientos":
                        lFicheroEstadoOK = (!string.IsNullOrWhiteSpace(lcFichero) ? (lcFichero == this._cFicheroAsientos) : false);
                        teTipoFichero = TipoFichero.Asientos;
                        break;
                    case "txtselficheroobservaciones":
                        lFicheroEstadoOK = (!string.IsNullOrWhiteSpace(lcFichero) ? (lcFichero == this._cFicheroObserva) : false);
                        teTipoFichero = TipoFichero.Observaciones;
                        break;
                }

                // For a control name outside the switch, the flag stays false and
                // MostrarEstructuraFichero runs, but its slot switch changes nothing.
                if (!lFicheroEstadoOK)
                {
                    MostrarEstructuraFichero(lcControl, lcFichero, teTipoFichero);
                }
            }
        }

        /// <summary>
        /// Classifies the file and paints its slot; lDesconocido starts true, so a missing file or
        /// an unsupported extension shows red with the warning icon, and a blank path leaves
        /// everything hidden.
        /// </summary>
        private void MostrarEstructuraFichero(string tcControl, string tcFichero, TipoFichero teTipoFichero)
        {
            TipoFicheroEstructura teTipoFicheroEstructura = TipoFicheroEstructura.Desconocido;
            string lcEstructura = "", lcExtension = "";
            Boolean lcVisible = false;
            Boolean lDesconocido = true;
            Color loColor = Color.Red;

            if (!string.IsNullOrWhiteSpace(tcFichero))
            {
                if (System.IO.File.Exists(tcFichero))
                {
                    // Enfocar origen de datos según fichero con información
                    this._oFuenteOrigenDatos = ObtenerFuenteOrigenDatos(tcFichero, out lcExtension);

                    // With an unsupported extension the source is null, so the structure stays
                    // Desconocido while lcExtension keeps the extension, e.g. "XLSX", which rule 3
                    // still compares.
                    if (this._oFuenteOrigenDatos != null)
                    {
                        // Estructura y extensión del fichero a analizar
                        teTipoFicheroEstructura = this._oFuenteOrigenDatos._TipoFicheroEstructura(tcFichero, teTipoFichero);

                        this._MostrarIncidencias(tcControl, this._oFuenteOrigenDatos._Mensaje_Error);
                    }

                    lDesconocido = teTipoFicheroEstructura == TipoFicheroEstructura.Desconocido;
                    // ValidacionesPrevias later searches this text for "otros" to detect an
                    // invalid structure, so its wording drives rule 4.
                    lcEstructura = "Tipo de estructura: " + FUNCTIONS._GetEnumDescription(teTipoFicheroEstructura);
                }
                else
                {
                    // El fichero no existe
                    lcEstructura = "El fichero no existe";
                }

                // Dibujar label - pintar error según corresponda
                loColor = (lDesconocido ? Color.Red : Color.Black);
                // Any nonblank path shows the label, existing or not; for a missing file
                // lcExtension stays "", so rule 3 ignores it, and rule 5 catches the "existe" in
                // its text.
                lcVisible = true;
            }

            // Every path, even blank or missing, is written to the cache, so the cache always
            // reflects the last analysis rather than the last valid file.
            switch (tcControl)
            {
                case "txtselficherocuentas":
                    // A recognised SubcuentasCPlus accounts file hides its label and both icons,
                    // yet the text and Tag are still written, e.g. Tag "CSV", so the later checks
                    // still see them.
                    if (!string.IsNullOrWhiteSpace(tcFichero))
                    {
                        // Exceptuar mensajes, en el caso de que sea una estructura de SubcuentasCPlus
                        if (teTipoFicheroEstructura == TipoFicheroEstructura.SubcuentasCPlus) lcVisible = false;
                    }

                    EstablecerPropiedadesLabel(this.lblCuentas, lcEstructura, lcVisible, lcExtension, loColor);
                    this.imgCuentasError.Visible = (lcVisible && lDesconocido);
                    this.imgCuentasOk.Visible = (lcVisible && (!lDesconocido));
                    this._cFicheroCuentas = tcFichero;

                    break;
                case "txtselficheroasientos":
                    EstablecerPropiedadesLabel(this.lblAsientos, lcEstructura, lcVisible, lcExtension, loColor);
                    this.imgAsientosError.Visible = (lcVisible && lDesconocido);
                    this.imgAsientosOk.Visible = (lcVisible && (!lDesconocido));
                    this._cFicheroAsientos = tcFichero;
                    break;
                case "txtselficheroobservaciones":
                    EstablecerPropiedadesLabel(this.lblObservaciones, lcEstructura, lcVisible, lcExtension, loColor);
                    this.imgObservaError.Visible = (lcVisible && lDesconocido);
                    this.imgObservaOk.Visible = (lcVisible && (!lDesconocido));
                    this._cFicheroObserva = tcFichero;
                    break;
            }
        }

        /// <summary>
        /// The Tag carries the file extension for rule 3 of ValidacionesPrevias; style application
        /// is turned off before the colour is set.
        /// </summary>
        private void EstablecerPropiedadesLabel(ewlabel toLabel, string tcEstructura, Boolean tlVisible, string tcExtension, Color toColor)
        {
            toLabel.Text = tcEstructura;
            toLabel.Visible = tlVisible;
            toLabel.Tag = tcExtension;
            toLabel._PropiedadesDeEstilos._AplicarEstilos = false;

            toLabel.ForeColor = toColor;
        }

        /// <summary>
        /// Example: "diario.csv" gives ".csv", then "csv", then "CSV", and a CSV source; only CSV,
        /// TXT and DBF produce a source, and a blank path returns null with tcExtension null.
        /// </summary>
        private IFuenteOrigenDatos ObtenerFuenteOrigenDatos(string tcFichero, out string tcExtension)
        {
            tcExtension = null;
            IFuenteOrigenDatos oFuenteOrigenDatos = null;
            if (string.IsNullOrWhiteSpace(tcFichero)) return oFuenteOrigenDatos;

            tcExtension = System.IO.Path.GetExtension(tcFichero).Replace(".", "").Trim().ToUpper();

            // Instanciar correctamente el Origen de Datos
            switch (tcExtension)
            {
                case "CSV":
                    oFuenteOrigenDatos = new FuenteOrigenDatosCSV();
                    break;
                case "TXT":
                    oFuenteOrigenDatos = new FuenteOrigenDatosTXT();
                    break;
                case "DBF":
                    oFuenteOrigenDatos = new FuenteOrigenDatosDBF();
                    break;
            }

            return oFuenteOrigenDatos;
        }

        #endregion

        
        /// <summary>
        /// Validaciones previas a la importación
        /// </summary>
        /// 
        private Boolean ValidacionesPrevias()
        {
            // Reads the state MostrarEstructuraFichero left behind; Convert.ToString of a null Tag
            // yields "", so a label never analysed counts as having no extension.
            this._cErrorMessage = "";
            string lcExtensionCuentas = Convert.ToString(this.lblCuentas.Tag).Trim();
            string lcExtensionAsientos = Convert.ToString(this.lblAsientos.Tag).Trim();
            string lcExtensionObserva = Convert.ToString(this.lblObservaciones.Tag).Trim();
            string lcTextoCuentas = this.lblCuentas.Text;
            string lcTextoAsientos = this.lblAsientos.Text;
            string lcTextoObserva = this.lblObservaciones.Text;

            // 1) La selección de ficheros es obligatoria
            if (string.IsNullOrWhiteSpace(this._cFicheroCuentas) && string.IsNullOrWhiteSpace(this._cFicheroAsientos) && string.IsNullOrWhiteSpace(this._cFicheroObserva))
            {
                // Rule 1 needs at least one cached path, whatever the checkboxes say.
                this._cErrorMessage = "Debe seleccionar algún fichero para la importación.";
            }

            // 2) Validación de la selección mínima para importar (obligatorio fichero de cuentas / asientos ok)
            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                // Each later rule runs only while no message is set, so just the first failure is
                // reported; an unchecked slot is never required.
                if (this.chkCuentas.Checked && string.IsNullOrWhiteSpace(this._cFicheroCuentas))
                {
                    this._cErrorMessage = "Debe seleccionar fichero de cuentas para la importación.";
                }
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                if (this.chkAsientos.Checked && string.IsNullOrWhiteSpace(this._cFicheroAsientos))
                {
                    this._cErrorMessage = "Debe seleccionar fichero de asientos para la importación.";
                }
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                if (this.chkObservaciones.Checked && string.IsNullOrWhiteSpace(this._cFicheroObserva))
                {
                    this._cErrorMessage = "Debe seleccionar fichero de observaciones de asientos para la importación.";
                }
            }

            // 3) Todos los ficheros deben ser de la misma tipología de fichero (todos CSV, ó todos TXT, ó todos DBF)
            if (string.IsNullOrWhiteSpace(this._cErrorMessage))
            {
                string lcExtension = "";

                // Example: Tags "CSV", "" and "TXT" set the reference to "CSV", skip the blank,
                // then fail on "TXT"; blanks are ignored, so a partial selection of one type
                // passes.
                List<string> loExtensiones = new List<string>();
                loExtensiones.Add(lcExtensionCuentas);
                loExtensiones.Add(lcExtensionAsientos);
                loExtensiones.Add(lcExtensionObserva);

                foreach (string lcExt in loExtensiones)
                {
                    if (string.IsNullOrWhiteSpace(lcExtension) && !string.IsNullOrWhiteSpace(lcExt)) lcExtension = lcExt;

                    if (!string.IsNullOrWhiteSpace(lcExtension) && !string.IsNullOrWhiteSpace(lcExt) && lcExt != lcExtension)
                    {
                        this._cErrorMessage = "Todos los ficheros deben ser del mismo tipo.";
                        break;
                    }
                }
            }

            // 4) La estructura de los ficheros no puede ser DESCONOCIDO (solamente ESTRUCTURA VÁLIDA)
            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoCuentas.ToLower().Contains("otros"))
            {
                // Matches "otros" case-insensitively in the label text, which is set even when the
                // label is hidden.
                this._cErrorMessage = "El fichero de cuentas no tiene una estructura válida.";
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoAsientos.ToLower().Contains("otros"))
            {
                this._cErrorMessage = "El fichero de asientos no tiene una estructura válida.";
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoObserva.ToLower().Contains("otros"))
            {
                this._cErrorMessage = "El fichero de observaciones de asientos no tiene una estructura válida.";
            }

            // 5) Los ficheros deben existir (se dibujó en el label el mensaje '(...) El fichero no existe')
            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoCuentas.ToLower().Contains("existe"))
            {
                // Rule 5 matches "existe" in the label text written by MostrarEstructuraFichero.
                this._cErrorMessage = "El fichero de cuentas no existe.";
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoAsientos.ToLower().Contains("existe"))
            {
                this._cErrorMessage = "El fichero de asientos no existe.";
            }

            if (string.IsNullOrWhiteSpace(this._cErrorMessage) && lcTextoObserva.ToLower().Contains("existe"))
            {
                this._cErrorMessage = "El fichero de observaciones de asientos no existe.";
            }

            // True only when no rule wrote a message.
            return string.IsNullOrWhiteSpace(this._cErrorMessage);
        }


        /// <summary>
        /// Borrar incidencias contenidas en el control txtDetalle (multiline)
        /// </summary>
        /// 
        private void cmdBorrar_Click(object sender, EventArgs e)
        {
            // Clears only the log; structure labels, icons and cached paths stay as they are.
            this.txtDetalle.Text = "";
        }


        /// <summary>
        /// Mostrar incidencias de estructuras en control txtDetalle (multiline)
        /// </summary>
        /// <param name="tcControl"></param>
        /// <param name="tcError"></param>
        /// 
        public void _MostrarIncidencias(string tcControl, string tcError)
        {
            // Appends a block headed by the slot's file name, followed by a 125-dash separator and
            // a blank line; a blank control or error adds nothing, and an unknown control name
            // adds the error without a header.
            string lcError = "";

            if (string.IsNullOrWhiteSpace(tcControl)) return;
            if (string.IsNullOrWhiteSpace(tcError)) return;

            switch (tcControl)
            {
                case "txtselficherocuentas":
                    lcError = "Fichero de cuentas (" + this.txtSelFicheroCuentas._FileName.Trim() + "):";
                    break;
                case "txtselficheroasientos":
                    lcError = "Fichero de asientos (" + this.txtSelFicheroAsientos._FileName.Trim() + "):";
                    break;
                case "txtselficheroobservaciones":
                    lcError = "Fichero de observaciones de asientos (" + this.txtSelFicheroObservaciones._FileName.Trim() + "):";
                    break;
            }

            // Concatenar error sobre error en la caja del control txtDetalle
            tcError = lcError +
                    Environment.NewLine + tcError +
                    Environment.NewLine + new string('-', 125) + Environment.NewLine + Environment.NewLine;

            // Invoke runs each step on the text box's UI thread and needs its window handle to
            // exist; appending, moving the caret to the end and scrolling keep the newest incident
            // in view.
            this.txtDetalle.Invoke(new MethodInvoker(() => this.txtDetalle.Text += tcError));
            this.txtDetalle.Invoke(new MethodInvoker(() => this.txtDetalle.SelectionStart = this.txtDetalle.Text.Length));
            this.txtDetalle.Invoke(new MethodInvoker(() => this.txtDetalle.ScrollToCaret()));
        }


        /// <summary>
        /// Marcar como Seleccionada - Des-Marcar Selección
        /// </summary>
        ///
        public void _RevisarEstadoChecksSeleccion()
        {
            // Se marcan los checks solamente si no hay ningún fichero configurado
            Boolean lDesmarcar = string.IsNullOrWhiteSpace(this._Config._ImpCta) &&
                                 string.IsNullOrWhiteSpace(this._Config._ImpAsi) && string.IsNullOrWhiteSpace(this._Config._ImpObs);

            // lDesmarcar is true only when all three configured paths are blank; setting Checked
            // runs the handlers, and the next two lines then set read-only state and clear the
            // displayed text (not _FileName).
            this.chkCuentas.Checked = this.chkAsientos.Checked = this.chkObservaciones.Checked = lDesmarcar;
            this.txtSelFicheroCuentas._ReadOnly = this.txtSelFicheroAsientos._ReadOnly = this.txtSelFicheroObservaciones._ReadOnly = !lDesmarcar;
            this.txtSelFicheroCuentas._Text = this.txtSelFicheroAsientos._Text = this.txtSelFicheroObservaciones._Text = "";

            // Focus goes to accounts only when the checkboxes were turned on.
            if (lDesmarcar) this.txtSelFicheroCuentas.Focus();
        }


        /// <summary>
        /// Graba la configuración ImpCta / ImpAsi / ImpObs (_Save)
        /// </summary>
        /// <returns></returns>
        /// 
        public Boolean _Save()
        {
            // Persists nothing unless every check passes; callers read _ErrorMessage for the
            // reason.
            this._cErrorMessage = "";
            if (!ValidacionesPrevias())
            {
                return false;
            }


            // Grabar ruta de los ficheros seleccionados en la configuración
            this._oConfig._ImpCta = this._cFicheroCuentas;
            this._oConfig._ImpAsi = this._cFicheroAsientos;
            this._oConfig._ImpObs = this._cFicheroObserva;

            // The result is the configuration's own save result.
            return this._oConfig._Save();
        }
    }
}
