/*
 * Drives the book-legalization form's file actions: importing a legalization ZIP, creating the ZIP
 * with its files and signatures, and opening the print menu, plus the layout, context-menu and
 * refresh helpers those actions use. Each action clears `_oLegalizacionLibros._Error_Message` and
 * asks `_oLegalizacionLibros` to check the action. It then shows any error or warning text it
 * leaves, using a fixed fallback when the text is blank, and asks for confirmation before running
 * the operation. After a successful import the form is rebound, and after an export attempt the
 * grid icons and header labels are refreshed. The print and load-data menus only work once
 * `prepararMenusContextuales` has filled them with items and handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using brinoria.formul;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.functions;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : FormBaseDocumento
    {
        // eventos de controles
        private void ewbtImportarFichero_Click(object sender, System.EventArgs e)
        {
            // error message
            _oLegalizacionLibros._Error_Message = "";

            // warning message
            bool llCompruebaWarnings   = false;

            // Import checks warnings before errors. A failed warning check with a blank
            // `_Warning_Message` continues silently, and only a non-blank warning leads to the
            // Yes/No question.
            if (!_oLegalizacionLibros._Comprobaciones_ImportarFichero_Warning())
            {
                string lcWarning = _oLegalizacionLibros._Warning_Message;

                if (!string.IsNullOrWhiteSpace(lcWarning))
                {
                    // Marks that the user has already answered a question, so the later "¿Está
                    // seguro...?" confirmation is skipped and the user is not asked twice.
                    llCompruebaWarnings = true;
                    lcWarning = lcWarning + Environment.NewLine + Environment.NewLine + "¿Desea continuar con la importación de datos a partir de fichero ZIP " + "de la legalización?";

                    if (FUNCTIONS._MessageBox(lcWarning, "Legalización de libros", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        return;
                }
            }

            // -------------
            // preparamos importación de fichero legalización ZIP
            // -------------
            string lcRutaOrigenFicheroLeg = "";

            // The check fills `lcRutaOrigenFicheroLeg` by ref. That path is later passed to
            // `_ImportarFicheroLegalizacion` and shown in the success message.
            if (!_oLegalizacionLibros._Comprobaciones_ImportarFichero(ref lcRutaOrigenFicheroLeg))
            {
                string lcError = _oLegalizacionLibros._Error_Message;

                if (string.IsNullOrWhiteSpace(lcError))
                    lcError = "No se puede acceder a la importación de fichero ZIP de legalización en el formulario.";

                FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // confirmar y realizar importación legalización fichero
            if (!llCompruebaWarnings && (_MessageBox("¿Está seguro de realizar la importación de datos a partir de fichero ZIP de legalización?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                                            MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No))
                return;
            
            // Runs only after the checks passed and the user confirmed, either through the warning
            // dialog or through the confirmation dialog.
            if (!_oLegalizacionLibros._ImportarFicheroLegalizacion(lcRutaOrigenFicheroLeg)) {
                string lcError = _oLegalizacionLibros._Error_Message;

                if (string.IsNullOrWhiteSpace(lcError))
                    lcError = "No se ha podido realizar la importación de fichero ZIP de legalización en el formulario.";

                FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

			
			//Ponemos que puede traer codigos de cuentas
            txtCodPosEmpresario._CodigosDiccionarioBrowser = true;
            txtCodPosPresentador._CodigosDiccionarioBrowser = true;


            // recargamos formulario
            _Binding();
			
            // The two `_CodigosDiccionarioBrowser` flags are true only while `_Binding()` reloads
            // the imported data. They are set back to false right after it, so later edits on
            // these controls run with the flags off.
            txtCodPosEmpresario._CodigosDiccionarioBrowser = false;
            txtCodPosPresentador._CodigosDiccionarioBrowser = false;			

            // mostrar mensaje finalización
            FUNCTIONS._MessageBox("Importación de fichero ZIP de legalización " + Environment.NewLine + Environment.NewLine + lcRutaOrigenFicheroLeg +
                        Environment.NewLine + Environment.NewLine + " realizada correctamente.", "Legalización de libros", MessageBoxButtons.OK,
                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Validates printing and then opens `_oMenuImpresion` at the mouse position instead of
        /// printing directly. The report is printed from the menu item the user picks. If the check
        /// fails, the message is shown and no menu appears.
        /// </summary>
        protected override void _Imprimir()
        {
            _oLegalizacionLibros._Error_Message = "";

            if (!_oLegalizacionLibros._Comprobaciones_Imprimir())
            {
                string lcError = _oLegalizacionLibros._Error_Message;

                if (string.IsNullOrWhiteSpace(lcError))
                    lcError = "No se puede acceder al menú de impresión de la legalización..";

                FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            _oMenuImpresion.Show(Cursor.Position.X, Cursor.Position.Y);
            // Focus returns to the books grid once the popup menu has been shown.
            mtgLibros._Grid.Focus();
        }

        /// <summary>
        /// Sets `_TipoImpresion` before calling `_Print`, so the call runs with the request type
        /// picked in the menu. The certificate handler below does the same with
        /// `CertificadoFirmas`.
        /// </summary>
        private void mnuItemImprimirSolicitudLegalizacion(object sender, System.EventArgs e)
        {
            _oLegalizacionLibros._TipoImpresion = LegalizacionLibros.TipoImpresion.SolicitudLegalizacion;
            _oLegalizacionLibros._Print();
        }

        private void mnuItemImprimirCertificadoFirmasDigitales(object sender, System.EventArgs e)
        {
            _oLegalizacionLibros._TipoImpresion = LegalizacionLibros.TipoImpresion.CertificadoFirmas;
            _oLegalizacionLibros._Print();
        }

        /// <summary>
        /// Export runs its checks in the reverse order of import: blocking errors come first, then
        /// warnings. A blocking error therefore ends the action before any warning question is
        /// shown.
        /// </summary>
        private void ewbtCrearFicheros_Click(object sender, System.EventArgs e)
        {
            // error message
            _oLegalizacionLibros._Error_Message = "";

            if (!_oLegalizacionLibros._Comprobaciones_ExportarFichero())
            {
                string lcError = _oLegalizacionLibros._Error_Message;

                if (string.IsNullOrWhiteSpace(lcError))
                    lcError = "No se puede realizar la creación del fichero ZIP de la legalización.";

                FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // warning message
            bool llCompruebaWarnings   = false; 

            // As in import, a failed warning check only asks the user when `_Warning_Message` is
            // not blank. Answering No cancels the export.
            if (!_oLegalizacionLibros._Comprobaciones_ExportarFichero_Warning())
            {
                string lcWarning = _oLegalizacionLibros._Warning_Message;

                if (!string.IsNullOrWhiteSpace(lcWarning))
                {
                    llCompruebaWarnings = true;
                    lcWarning = lcWarning + Environment.NewLine + Environment.NewLine + "¿Desea continuar con la creación del fichero ZIP de la legalización?";

                    if (FUNCTIONS._MessageBox(lcWarning, "Legalización de libros", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        return;
                }
            }

            // confirmar y realizar exportación legalización fichero
             if (!llCompruebaWarnings && (_MessageBox("¿Está seguro de generar el fichero ZIP de la legalización?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                                            MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No))
                return;

            // comprobamos si hay nuevas líneas añadidas sin guardar, añadimos lógica de actualización de registro (sólo si se está en pto de añadir el fichero ZIP) 
            if (_lAnadidoRegistro)
            {
                // This runs only when `_lAnadidoRegistro` is set. A failed save stops the export
                // before the ZIP is built and leaves `_lAnadidoRegistro` true. A successful save
                // regroups the lines by book type, reloads, and clears the flag, so the export
                // works from the saved data.
                if (!_oLegalizacionLibros._Save())
                {
                    string lcError = _oLegalizacionLibros._Error_Message;

                    if (string.IsNullOrWhiteSpace(lcError))
                        lcError = "No se ha podido realizar la creación del fichero ZIP de la legalización.";

                    FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                _oLegalizacionLibros._AgruparLineasPorTipoLibro();
                _oLegalizacionLibros._Load();
                _lAnadidoRegistro = false;
            }      

            // exportar fichero legalización ZIP
            if (!_oLegalizacionLibros._ExportarFicheroLegalizacion())
            { 
                string lcError = _oLegalizacionLibros._Error_Message;

                if (string.IsNullOrWhiteSpace(lcError))
                    lcError = "No se ha podido realizar la creación del fichero ZIP de la legalización.";

                FUNCTIONS._MessageBox(lcError, "Legalización de libros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The success message rebuilds the ZIP name from the record code and the CIF, not
                // from the export. For example, code " 12 " and CIF "B123" trim to "LL12B123.zip".
                string lcNombreFicheroLegalizacionZIP = "LL" + _oLegalizacionLibros._CodigoRegistro.Trim() + _oLegalizacionLibros._CifEmpresario.Trim() + ".zip";
                string lcRutagracionCompleta          = _oLegalizacionLibros._RutaGeneracionCompleta(false);

                FUNCTIONS._MessageBox("Fichero de legalización " + lcNombreFicheroLegalizacionZIP + " generado correctamente en la carpeta" +
                            Environment.NewLine + Environment.NewLine + lcRutagracionCompleta, "Legalización de libros", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

            // refrescamos grid de ficheros, de estado de generación de firmas y numero de libros
            refrescarImagenesEnGrid();
            // Both refreshes run after a failed export as well as a successful one, because the
            // error branch does not return.
            refrescarDatosCabecera();
        }

        // métodos generales
        private bool verificarDatosYaDeclarados(ref bool tlPreguntaRealizada)
        {
            // Returns false only when the load-data warning check fails and the user answers No.
            // `tlPreguntaRealizada` tells the caller whether the question was shown, so it can
            // skip its own confirmation. No is the default button here.
            tlPreguntaRealizada = false;
            _oLegalizacionLibros._Warning_Message = "";

            if (!_oLegalizacionLibros._Comprobaciones_CargarDatos_Warning())
            {
                tlPreguntaRealizada = true;

                if (FUNCTIONS._MessageBox(_oLegalizacionLibros._Warning_Message + Environment.NewLine + Environment.NewLine + "¿Desea continuar con la carga?",
                                 "Legalización de libros", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;
            }

            return true;
        }

        private void focusGridLineas(Mantegrid toManteGrid, int tnIndiceRow = 0)
        {
            // Nothing is selected or focused while no document is loaded.
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                // An index of 0 (the default) or a negative index falls back to the current cell's
                // row, so 0 cannot be used to force the first row. Selection is skipped on an
                // empty grid, but the grid still receives focus.
                if (toManteGrid._Grid.Rows.Count > 0)
                {
                    int lnIndice_Row = 0;

                    if (tnIndiceRow > 0)
                        lnIndice_Row = tnIndiceRow;
                    else
                        lnIndice_Row = toManteGrid._CurrentCel.RowIndex;

                    toManteGrid._Grid.Rows[lnIndice_Row].Cells[0].Selected = true;
                }

                toManteGrid._Grid.Focus();
            }

        }

        /// <summary>
        /// Sets the form up for consultation only: delete, new, navigation and the lines grid are
        /// hidden, and the load, import and create buttons get icons, shortcuts and tooltips. This
        /// method must run only once per form, because `prepararMenusContextuales` appends menu
        /// items on every call and a second call would duplicate them.
        /// </summary>
        private void ajustesVisualesFormulario()
        {
            _MostrarAccesoFavoritos        = true;
            _MostrarGestionAccesos         = true;
            _MostrarCrearAccesoDirecto     = true;
            _MostrarCrearTareaProgramada   = false;

            // mostrar botones / propiedades sólo consulta
            btBorrar.Visible                    = false;
            btNuevo.Visible                     = false;
            btNavegacion.Visible                = false;
            mantegridLinies.Visible             = false;
            ewbtCargarDatos.Image               = brinoria.images.Properties.Resources._24_copy;
            ewbtImportarFichero.Image           = brinoria.images.Properties.Resources.import_24;          
            ewbtCrearFicheros.Image             = brinoria.images.Properties.Resources._24_crearfile;
            
            ewbtCargarDatos._TeclaRapida        = brinoria.formul.TeclasRapidas.Control_D;
            ewbtCargarDatos._Tooltip            = "Cargar datos de presentación (Ctrl+D)"; 
            ewbtImportarFichero._TeclaRapida    = brinoria.formul.TeclasRapidas.Control_P;
            ewbtImportarFichero._Tooltip        = "Importar legalización a partir de fichero ZIP (Ctrl+P)";        
            btImprimir._Tooltip                 = "&Imprimir";        
            btImprimir._TeclaRapida             = brinoria.formul.TeclasRapidas.Control_I;
            ewbtCrearFicheros._TeclaRapida      = brinoria.formul.TeclasRapidas.Control_F;
            ewbtCrearFicheros._Tooltip          = "Crear ficheros y firmas (Ctrl+F)";
                    
            // ajustes mantegrid de líneas
            mtgLibros._Grid.AllowUserToOrderColumns   = false;
            // The books grid has a fixed layout, and its columns fill the grid width.
            mtgLibros._Grid.AllowUserToResizeColumns  = false;
            mtgLibros._Grid.AllowUserToResizeRows     = false;
            mtgLibros._Grid.AutoSizeColumnsMode       = DataGridViewAutoSizeColumnsMode.Fill;

            // preparar menu contextual para actualización de datos
            prepararMenusContextuales();

            // ajustar tamaño del formulario
            ajustarTamanyoFormulario();
        }

        private void ajustarTamanyoFormulario()
        {
            // On a primary screen of at least 1280x768, the form is sized 1280x800 when the height
            // is over 800, or 1280x768 otherwise, and centered in the working area. For example, a
            // 1366x768 screen gets 1280x768, with Left = (1366 − 1280) / 2 = 43 if the working
            // area spans the full width. A height of exactly 800 also gets 1280x768. Smaller
            // screens, such as 1024x768, get a maximized window instead.
            if (Screen.PrimaryScreen.Bounds.Width >= 1280){
                if (Screen.PrimaryScreen.Bounds.Height >= 768)
                {
                    if (Screen.PrimaryScreen.Bounds.Height > 800)
                        this.Size = new System.Drawing.Size(1280, 800);
                    else
                        this.Size = new System.Drawing.Size(1280, 768);
                    
                    this.Top  = ((Screen.PrimaryScreen.WorkingArea.Height - this.Height)  / 2);
                    this.Left = ((Screen.PrimaryScreen.WorkingArea.Width  - this.Width)   / 2);
                    return;
                }
            }
            
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Each item is added and then set up through `Items[Count - 1]`, the item that was just
        /// appended. Its `Name`, Click handler and visibility are therefore set on the correct
        /// entry. The names allow the items to be found later by key.
        /// </summary>
        private void prepararMenusContextuales()
        {
            // opciones recupear datos - menú cargar datos

			// obtener información territorio
			_oMenuCargarDatos.Items.Add("Datos de configuración de territorio común");
            // First option in the load-data menu: common-territory configuration data.
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Name = "territcomun";
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Click += new System.EventHandler(mnuItemCargarDatosTerritComun);
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Visible = true;

			_oMenuCargarDatos.Items.Add("Datos de configuración de territorio CA");
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Name = "territcanar";
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Click += new System.EventHandler(mnuItemCargarDatosTerritCanar);
            _oMenuCargarDatos.Items[_oMenuCargarDatos.Items.Count - 1].Visible = true;

            // Opciones menú imprimir
            _oMenuImpresion.Items.Add("Solicitud para legalización de libros");
            // The print menu has two entries, each one calling a handler that sets
            // `_TipoImpresion` and prints.
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Name = "solicitud";
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Click += new System.EventHandler(mnuItemImprimirSolicitudLegalizacion);
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Visible = true;

            _oMenuImpresion.Items.Add("Certificado de firmas digitales de libros");
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Name = "certificado";
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Click += new System.EventHandler(mnuItemImprimirCertificadoFirmasDigitales);
            _oMenuImpresion.Items[_oMenuImpresion.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// Maps the signature state to the header label. The three incomplete states show red text,
        /// and only `TodasFirmasGeneradas` shows green. A value outside these four cases leaves the
        /// previous text and colour unchanged. The book count is then formatted with the
        /// `_mascaraNumElementos` .NET mask and trimmed.
        /// </summary>
        private void refrescarDatosCabecera()
        {
            // esstado firmas realizadas para el número de libros
            switch (_oLegalizacionLibros._ObtenerEstadoFirmasLibros())
            {
                case LegalizacionLibros.EstadoFirmasLibros.NoEvaluado:
                    ewLblFicherosPendiCrear.Text = "Sin libros declarados";
                    ewLblFicherosPendiCrear._PropiedadesDeEstilos._ColorFuente = Color.Red;
                break;

                case LegalizacionLibros.EstadoFirmasLibros.NingunaFirmaGenerada:
                    ewLblFicherosPendiCrear.Text = "Pendiente crear ficheros y firmas";
                    ewLblFicherosPendiCrear._PropiedadesDeEstilos._ColorFuente = Color.Red;
                break;

                case LegalizacionLibros.EstadoFirmasLibros.AlgunaFirmaGenerada:
                    ewLblFicherosPendiCrear.Text = "Pendiente crear ficheros y firmas para algún libro";
                    ewLblFicherosPendiCrear._PropiedadesDeEstilos._ColorFuente = Color.Red;
                break;

                case LegalizacionLibros.EstadoFirmasLibros.TodasFirmasGeneradas:
                    ewLblFicherosPendiCrear.Text = "Creados ficheros y firmas";
                    ewLblFicherosPendiCrear._PropiedadesDeEstilos._ColorFuente = Color.Green;
                break;
            }

            // número libros
            ewlblNumLibros.Text = _oLegalizacionLibros._NumeroLibros.ToString(_mascaraNumElementos._Mascara_Net).Trim();
        }


        /// <summary>
        /// Assumes every grid row is bound to a `LineaLegalizacionLibros`. Rows with a file path
        /// get the view icon plus a signed icon when `_Firma` is set, or a pending icon when it is
        /// not. Rows without a path keep whatever their icon cells already held.
        /// </summary>
        private void refrescarImagenesEnGrid()
        {
            foreach (DataGridViewRow lrRow in mtgLibros._Grid.Rows)
            {
                LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros loSend = (LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros)lrRow.DataBoundItem;

                if (!string.IsNullOrWhiteSpace(loSend._RutaArchivo))
                {
                    // asignamos icono de visualizar documento y si está firmado o no
                    lrRow.Cells["_VerFichero"].Value = brinoria.images.Properties.Resources.icon_eye16;
                    
                    if (!string.IsNullOrWhiteSpace(loSend._Firma))
                        lrRow.Cells["_FicheroFirmado"].Value = brinoria.images.Properties.Resources.mant_accept_16;
                    else
                        lrRow.Cells["_FicheroFirmado"].Value = brinoria.images.Properties.Resources.DocVenta_VentasCli_16x16;
                }
            }
        }

        // sobrecargar métodos para evitar guardar documento
        private bool comprobacionesAbandonarDocumento()
        {
            // Every path returns true: an empty number, a document in use, read-only access, and
            // the final return of `llIncompatibilidad`, which stays true.
            bool llIncompatibilidad = true;

            if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text))
                return true;

            if (_oDocumento._EnUso)
                return true;

            if (_NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura)
                return true;

            return llIncompatibilidad;
        }

        private bool Save()
        {
            // Returns true when there is no `Documento` or the document is empty, without saving.
            // Otherwise it returns the result of `Documento._Save()`.
            bool   llValidaSave     = true;

			if (Documento != null) {
                if (!Documento._Documento_Vacio()) {
                    llValidaSave = Documento._Save();
                }
            }

            return llValidaSave;
        }

        private void New()
        {
            // Does nothing when no `Documento` exists.
            if (Documento != null)
                Documento._New();
        }
    }
}
