/*
 * Lets the user pick a file of recipients (Excel, CSV, XML or JSON), checks it through an
 * ImportarDestinatariosBase object, and maps the file's column names to the key, email and postal
 * address fields. Choosing a file type clears the current file and sets that type on both the file
 * selector and the importer. Picking a file, leaving the selector with a new name, or editing the
 * CSV separator all run ValidarFichero. A valid file fills the six column combos with the
 * importer's field list; an invalid one shows the importer's error, disables the combos and clears
 * the file name. On accept, the chosen column names are stored in the importer and checked there:
 * the dialog stays open if that check fails, and otherwise the importer is marked as imported.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.txtbox.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.botones.UserControls;
using brinoria.functions;
using System.Collections.Generic;
using brinoria.interficies;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public class frmComunicaImportar : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Devuelve la ruta o un nombre de carpeta
        /// </summary>
        private string _Fichero
        {
            get { return _cFichero; }
            set { _cFichero = value; }
        }

        /// <summary>
        /// Backing store for _Fichero. It holds the name last read from the selector by
        /// ValidarFichero, even when that name is empty.
        /// </summary>
        private string _cFichero = string.Empty;
        /// <summary>
        /// Separator written into the separator box at start-up, and written back whenever the user
        /// empties it.
        /// </summary>
        private readonly string _SeparadorDefecto = ";";
        private readonly string _Caption = "Importación ficheros";
        /// <summary>
        /// Last non-empty file name passed to validation, stored whether it passed or failed.
        /// txtSelFichero_Validated compares against it so that merely leaving the selector does not
        /// validate the same file and repeat its message again.
        /// </summary>
        private string _FicheroValidado = string.Empty;

        /// <summary>
        /// Importer shared with the caller when the second constructor is used. The caller can then
        /// read _ImportadoOk and the column dictionary from that same object after the dialog
        /// closes.
        /// </summary>
        private ImportarDestinatariosBase _oImportar;

        public frmComunicaImportar()
        {
            // Without an importer from the caller, the form works on a fresh one of its own.
            _oImportar = new ImportarDestinatariosBase();
            ConstructorPrivado();
        }

        public frmComunicaImportar(ImportarDestinatariosBase toImportarBase)
        {
            // The caller's importer receives the file type, the column mapping and the success
            // flag directly.
            _oImportar = toImportarBase;
            ConstructorPrivado();
        }

        ~frmComunicaImportar()
        {
            // Detaches the handlers attached in SuscripcionEventos.
            DestructorPrivado();
        }

        ///METODOS PRIVADOS
        ///
        private void ConstructorPrivado()
        {
            // Must run first because every later step reads or writes designer controls.
            InitializeComponent();
            ConfigurarSelector();
            // Set before SuscripcionEventos attaches TextChanged, so writing the default separator
            // does not trigger a validation.
            ewTxtSeparador.Text = _SeparadorDefecto;
            ewTxtSeparador.Enabled = false;
            SuscripcionEventos();
            PrepararBotonInfo();
            // Runs last so that any height reduction applies to the finished designer layout.
            ocultarControlesSiComunicado();
        }

        private void ocultarControlesSiComunicado()
        {
            // Only a parent of type Comunicado changes the layout; for any other parent all combos
            // stay visible.
            if (_oImportar!=null && _oImportar._oEntidad._TipoParentDestinatarios == TipoParentDestinatarios.Comunicado)
            {
                var oComunicado = (CallaBex.S50.Comunicados.Negocio.Clases.Comunicados)_oImportar._oEntidad;
                // Each label and its combo share one visibility. EMail shows only the email row
                // and Impreso shows only the four address rows. Any other send type hides all five
                // rows, leaving only the key combo.
                ewLblEmail.Visible = comboEmail.Visible = (oComunicado._TipoEnvio == TipoEnvioComunicados.EMail);
                ewLblDireccion.Visible = comboDireccion.Visible = (oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso);
                ewLblCPostal.Visible = comboCPostal.Visible = (oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso);
                ewLblPoblacion.Visible = comboPoblacion.Visible = (oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso);
                ewLblProvincia.Visible = comboProvincia.Visible = (oComunicado._TipoEnvio == TipoEnvioComunicados.Impreso);
                if(oComunicado._TipoEnvio == TipoEnvioComunicados.EMail)
                {
                    // In email mode the address rows are hidden, so the panel and the form both
                    // shrink by 85 pixels; for example ewpanel1 goes from 165 to 80 pixels high.
                    var altoRestar = 85;
                    ewpanel1.Height = ewpanel1.Height - altoRestar;
                    this.Height = this.Height - altoRestar;
                }
            }
            
        }

        /// <summary>
        /// Metodo privado que realiza la suscripcion a eventos deseada.
        /// </summary>
        private void SuscripcionEventos()
        {
            //Hacemos un destructor para evitar eventos duplicados
            DestructorPrivado();

            //Lo suscribimos a nuestro código
            txtSelFichero._Evento_Seleccion_Realizada += txtSelFichero__Evento_Seleccion_Realizada;
            ewTxtSeparador.TextChanged += EwTxtSeparador_TextChanged;
            txtSelFichero.Validated += txtSelFichero_Validated;
        }

        /// <summary>
        /// Validates again only when the name differs from _FicheroValidado. An empty name then
        /// stops inside ValidarFichero, which returns at once.
        /// </summary>
        private void txtSelFichero_Validated(object sender, EventArgs e)
        {
            if (txtSelFichero._FileName != _FicheroValidado)
            {
                ValidarFichero();
            }
        }

        /// <summary>
        /// Metodo privado que realiza la desuscripcion a eventos deseada.
        /// </summary>
        private void DestructorPrivado()
        {
            //Lo desuscribimos de nuestro código
            txtSelFichero._Evento_Seleccion_Realizada -= txtSelFichero__Evento_Seleccion_Realizada;
            ewTxtSeparador.TextChanged -= EwTxtSeparador_TextChanged;
            ewTxtSeparador.Validated -= txtSelFichero_Validated;
        }

        /// <summary>
        /// Runs on every edit of the separator, so each keystroke re-checks the current file with
        /// the new separator. While no file is selected, ValidarFichero returns immediately.
        /// </summary>
        private void EwTxtSeparador_TextChanged(object sender, EventArgs e)
        {
            // An empty or whitespace-only separator is refused. For example, deleting ";" shows
            // the warning and puts ";" back.
            if(string.IsNullOrWhiteSpace(ewTxtSeparador.Text.Trim()))
            {
                FUNCTIONS._MessageBox("El separador no puede ser vacío.", _Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // The handler is detached while the default is written back, so the reset cannot
                // re-enter this method or trigger a validation.
                ewTxtSeparador.TextChanged -= EwTxtSeparador_TextChanged;
                ewTxtSeparador.Text = _SeparadorDefecto;
                ewTxtSeparador.TextChanged += EwTxtSeparador_TextChanged;
                return;
            }
            ValidarFichero();
        }

        /// <summary>
        /// Cuando seleccionamos un fichero
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tcRuta"></param>
        private void txtSelFichero__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            // A new selection always validates, even if the name equals _FicheroValidado.
            ValidarFichero();
        }

        /// <summary>
        /// Reads the current name from the selector and asks the importer to check it with the
        /// trimmed separator; the separator is passed for every file type, not only CSV. On success
        /// the combos are filled and enabled. On failure the importer's message is shown and the
        /// selection is cleared.
        /// </summary>
        private void ValidarFichero()
        {
            //Comprobamos que sea formato correcto
            _Fichero = txtSelFichero._FileName;

            // With no file name, nothing changes: the combos keep whatever state and contents they
            // already had.
            if (string.IsNullOrWhiteSpace(_Fichero))
                return;

            // Recorded before the check, so a file that fails is also not re-validated when focus
            // leaves the selector.
            _FicheroValidado = _Fichero;
            if (!_oImportar._ValidarFichero(_Fichero, ewTxtSeparador.Text.Trim()))
            {
                string tcText = _oImportar._Mensaje_Error;

                FUNCTIONS._MessageBox(
                    tcText,
                    "Importación de fichero",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);

                // VaciarFichero repeats this disable, then also unbinds the combos and blanks the
                // file name.
                HabilitarCombos(false);
                VaciarFichero();
                return;
            }
            // Combos are filled before they are enabled, so the user never gets an enabled combo
            // with stale or empty contents.
            AsignarCombos();
            HabilitarCombos(true);
        }

        /// <summary>
        /// Sets the same file type on the selector's filter and on the importer, so the file shown
        /// and the parser the importer uses agree. The separator box is editable only for CSV.
        /// </summary>
        private void ConfigurarSelector(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos toTipoFichero = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel)
        {
            txtSelFichero._Tipo_Archivos = toTipoFichero;
            _oImportar._TipoFichero = toTipoFichero;
            ewTxtSeparador.Enabled = (toTipoFichero == brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.csv);
            
            txtSelFichero._ShowPath = true;
        }

        /// <summary>
        /// Validamos los datos introducidos y los asignaos a la clase.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Builds a fresh dictionary on every click, replacing any earlier mapping. Each of the
            // six entries is written from its combo's text, whether that combo is visible or not.
            _oImportar._ImportarDatos._dicCampos = new Dictionary<ImportarDestinatariosBase._ColumnaUsuario, string>
            {
                { ImportarDestinatariosBase._ColumnaUsuario.clave        , comboClave.Text },
                { ImportarDestinatariosBase._ColumnaUsuario.email        , comboEmail.Text },
                { ImportarDestinatariosBase._ColumnaUsuario.direccion    , comboDireccion.Text },
                { ImportarDestinatariosBase._ColumnaUsuario.poblacion    , comboPoblacion.Text },
                { ImportarDestinatariosBase._ColumnaUsuario.provincia    , comboProvincia.Text },
                { ImportarDestinatariosBase._ColumnaUsuario.cpostal      , comboCPostal.Text }
            };
            
            if (!_oImportar._ValidarImportacion())
            {
                string tcText = _oImportar._Mensaje_Error;

                FUNCTIONS._MessageBox(
                    tcText,
                    _Caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);

                // Resets the result so that this click does not close the dialog, letting the user
                // correct the mapping.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Set only after _ValidarImportacion passes; this flag is how the importer records
            // that the user confirmed a valid mapping.
            _oImportar._ImportarDatos._ImportadoOk = true;
        }

        /// <summary>
        /// Gives each combo its own copy of the field list. Combos bound to one shared list would
        /// share the form's binding position, so choosing a column in one would change all six. For
        /// example, with fields ["NIF","Email"] each combo lists both and starts on "NIF".
        /// </summary>
        private void AsignarCombos()
        {
            var oLista1 = new List<String>(_oImportar._ImportarDatos._campos);
            var oLista2 = new List<String>(_oImportar._ImportarDatos._campos);
            var oLista3 = new List<String>(_oImportar._ImportarDatos._campos);
            var oLista4 = new List<String>(_oImportar._ImportarDatos._campos);
            var oLista5 = new List<String>(_oImportar._ImportarDatos._campos);
            var oLista6 = new List<String>(_oImportar._ImportarDatos._campos);
            // Previous bindings are released before the new lists are assigned.
            AsignarCombosNulo();
            comboClave.DataSource= oLista1;
            comboEmail.DataSource = oLista2;
            comboDireccion.DataSource = oLista3;
            comboPoblacion.DataSource = oLista4;
            comboProvincia.DataSource = oLista5;
            comboCPostal.DataSource = oLista6;
        }

        private void HabilitarCombos(bool tlHabilitar)
        {
            comboClave.Enabled = tlHabilitar;
            comboEmail.Enabled = tlHabilitar;
            comboDireccion.Enabled = tlHabilitar;
            comboPoblacion.Enabled = tlHabilitar;
            comboProvincia.Enabled = tlHabilitar;
            comboCPostal.Enabled = tlHabilitar;
        }

        private void AsignarCombosNulo()
        {
            comboClave.DataSource = null;
            comboEmail.DataSource = null;
            comboDireccion.DataSource = null;
            comboPoblacion.DataSource = null;
            comboProvincia.DataSource = null;
            comboCPostal.DataSource = null;
        }

        /// <summary>
        /// Returns the form to its no-file state: combos disabled and unbound, and the selector's
        /// name blanked.
        /// </summary>
        private void VaciarFichero()
        {
            HabilitarCombos(false);
            AsignarCombosNulo();
            // The selection event is detached while the name is cleared, so clearing it cannot set
            // off another validation through that event.
            txtSelFichero._Evento_Seleccion_Realizada -= txtSelFichero__Evento_Seleccion_Realizada;
            txtSelFichero._FileName = "";
            txtSelFichero._Evento_Seleccion_Realizada += txtSelFichero__Evento_Seleccion_Realizada;
        }

        private void btExcel_Click(object sender, EventArgs e)
        {
            VaciarFichero();
            ConfigurarSelector(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel);
        }

        private void btTexto_Click(object sender, EventArgs e)
        {
            VaciarFichero();
            ConfigurarSelector(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.csv);
            // CSV is the only type that uses the separator, so focus moves there for the user to
            // review it.
            ewTxtSeparador.Focus();
        }

        /// <summary>
        /// Hooked to CheckedChanged rather than Click, so it runs on every change of the XML
        /// button's checked state, both when it is checked and when it is unchecked.
        /// </summary>
        private void btXml_CheckedChanged(object sender, EventArgs e)
        {
            VaciarFichero();
            ConfigurarSelector(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.xml);
        }

        private void btJson_Click(object sender, EventArgs e)
        {
            VaciarFichero();
            ConfigurarSelector(brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.json);
        }

        /// <summary>
        /// Builds the HTML help text that cmdInfoFormato shows, describing the CSV/Excel rules and
        /// sample XML and JSON layouts with at most 50 columns per record.
        /// </summary>
        private void PrepararBotonInfo()
        {
            brinoria.ewbase.Clases.TextoInformacion toInfo = new brinoria.ewbase.Clases.TextoInformacion();

            toInfo._Titulo = "Información del fichero a importar";
            // Ten non-breaking spaces serve as one indentation step; ordinary repeated spaces
            // would collapse into one when the HTML is rendered.
            string espacio = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;";
            string apert = "&lt;";
            string cierr = "&gt;";
            string cie = "&lt; &#47;";
            string br = "<br/>";
            string cab = "&#91;";
            string cap = "&#93;";
            // Braces are written as character entities because literal braces inside the
            // interpolated string would be read as interpolation holes.
            string inter = "&#123;";
            string espe = "&#125;";
            string comilla = "&#34;";

            var listaParrafos = new List<string>
            {
                $@"Asegúrese de que el fichero que va a seleccionar no esté siendo utilizado. {br} {br}
                  Si el fichero es CSV o EXCEL: El número máximo de columnas deberá ser de 50 y la primera línea debe contener los títulos de las columnas. Evite utilizar caracteres poco comunes. {br} {br}
                  Si el fichero es XML: El fichero deberá tener la siguiente estructura con 50 etiquetas por registro como máximo: {br}{br}
                  {espacio}{apert}Documento{cierr} {br}
                  {espacio}{espacio}{apert}Registro{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna1{cierr}Valor11{cie}Columna1{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna2{cierr}Valor12{cie}Columna2{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna3{cierr}Valor13{cie}Columna3{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna4{cierr}Valor14{cie}Columna4{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna5{cierr}Valor15{cie}Columna5{cierr} {br}
                  {espacio}{espacio}{cie}Registro{cierr} <br/>
                  {espacio}{espacio}{apert}Registro{cierr} <br/>
                  {espacio}{espacio}{espacio}{apert}Columna1{cierr}Valor21{cie}Columna1{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna2{cierr}Valor22{cie}Columna2{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna3{cierr}Valor23{cie}Columna3{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna4{cierr}Valor24{cie}Columna4{cierr} {br}
                  {espacio}{espacio}{espacio}{apert}Columna5{cierr}Valor25{cie}Columna5{cierr} {br}
                  {espacio}{espacio}{cie}Registro{cierr} {br}
                  {espacio}{espacio}. {br}
                  {espacio}{espacio}. {br}
                  {espacio}{cie}Documento{cierr} {br} {br}
                  Si el fichero es JSON: El fichero deberá tener la siguiente estructura con 50 etiquetas por registro como máximo: {br}{br}
                 {espacio} {espacio} {cab} {inter} {comilla}Columna1{comilla}:{comilla}Valor11{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna2{comilla}:{comilla}Valor12{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna3{comilla}:{comilla}Valor13{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna4{comilla}:{comilla}Valor14{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna5{comilla}:{comilla}Valor15{comilla} {espe}, {br}
                 {espacio} {espacio} {inter} {comilla}Columna1{comilla}:{comilla}Valor21{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna2{comilla}:{comilla}Valor22{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna3{comilla}:{comilla}Valor23{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna4{comilla}:{comilla}Valor24{comilla}, {br}
                 {espacio} {espacio} {comilla}Columna5{comilla}:{comilla}Valor25{comilla} {espe} {cap} {br}
                "
            };
            // The paragraph list holds a single string containing all the sections.
            toInfo._TextoParrafos = listaParrafos;
            cmdInfoFormato._TextoInformacion = toInfo;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit dispose, never from
            // finalization, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComunicaImportar));
            this.lblTexto = new brinoria.objetos.ewlabel();
            this.lblFichero = new brinoria.objetos.ewlabel();
            this.txtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelRiesgoDias = new brinoria.objetos.ewpanel();
            this.cmdInfoFormato = new brinoria.botones.UserControls.btInfo();
            this.ewpanelOpcCreacionNuevosMandatos = new brinoria.objetos.ewpanel();
            this.btJson = new brinoria.objetos.ewradiobutton();
            this.btExcel = new brinoria.objetos.ewradiobutton();
            this.btTexto = new brinoria.objetos.ewradiobutton();
            this.btXml = new brinoria.objetos.ewradiobutton();
            this.ewTxtSeparador = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.comboProvincia = new brinoria.objetos.ewcombobox();
            this.comboCPostal = new brinoria.objetos.ewcombobox();
            this.ewLblProvincia = new brinoria.objetos.ewlabel();
            this.ewLblCPostal = new brinoria.objetos.ewlabel();
            this.comboEmail = new brinoria.objetos.ewcombobox();
            this.ewLblEmail = new brinoria.objetos.ewlabel();
            this.comboPoblacion = new brinoria.objetos.ewcombobox();
            this.comboDireccion = new brinoria.objetos.ewcombobox();
            this.ewLblPoblacion = new brinoria.objetos.ewlabel();
            this.ewLblDireccion = new brinoria.objetos.ewlabel();
            this.comboClave = new brinoria.objetos.ewcombobox();
            this.ewLblClave = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewPanelRiesgoDias.SuspendLayout();
            this.ewpanelOpcCreacionNuevosMandatos.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(594, 306);
            this.btDocCancelar1.TabIndex = 14;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(615, 306);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(469, 306);
            this.btDocAceptar1.TabIndex = 13;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblTexto
            // 
            this.lblTexto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTexto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTexto.Location = new System.Drawing.Point(11, 318);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(440, 30);
            this.lblTexto.TabIndex = 4;
            this.lblTexto.Text = "Asegúrese de que el fichero que va a seleccionar no esté siendo utilizado";
            // 
            // lblFichero
            // 
            this.lblFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFichero.AutoSize = true;
            this.lblFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFichero.Location = new System.Drawing.Point(16, 71);
            this.lblFichero.Name = "lblFichero";
            this.lblFichero.Size = new System.Drawing.Size(50, 17);
            this.lblFichero.TabIndex = 5;
            this.lblFichero.Text = "Fichero";
            // 
            // txtSelFichero
            // 
            this.txtSelFichero._EsconderBotonBorrar = false;
            this.txtSelFichero._FromDialog = false;
            this.txtSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelFichero._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFichero.Location = new System.Drawing.Point(113, 71);
            this.txtSelFichero.Name = "txtSelFichero";
            this.txtSelFichero.Size = new System.Drawing.Size(582, 24);
            this.txtSelFichero.TabIndex = 6;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(200, 52);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Tipo de fichero";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(704, 26);
            this.ewPanelTituloOpciones.TabIndex = 13;
            // 
            // ewPanelRiesgoDias
            // 
            this.ewPanelRiesgoDias.Controls.Add(this.cmdInfoFormato);
            this.ewPanelRiesgoDias.Controls.Add(this.ewpanelOpcCreacionNuevosMandatos);
            this.ewPanelRiesgoDias.Controls.Add(this.ewTxtSeparador);
            this.ewPanelRiesgoDias.Controls.Add(this.lblFichero);
            this.ewPanelRiesgoDias.Controls.Add(this.ewlabel2);
            this.ewPanelRiesgoDias.Controls.Add(this.ewlabel1);
            this.ewPanelRiesgoDias.Controls.Add(this.txtSelFichero);
            this.ewPanelRiesgoDias.Controls.Add(this.ewPanelTituloOpciones);
            this.ewPanelRiesgoDias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelRiesgoDias.Location = new System.Drawing.Point(9, 9);
            this.ewPanelRiesgoDias.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ewPanelRiesgoDias.Name = "ewPanelRiesgoDias";
            this.ewPanelRiesgoDias.Size = new System.Drawing.Size(713, 113);
            this.ewPanelRiesgoDias.TabIndex = 56;
            // 
            // cmdInfoFormato
            // 
            this.cmdInfoFormato._NavegadorExterno = false;
            this.cmdInfoFormato._UrlMasInformacion = null;
            this.cmdInfoFormato._UrlWeb = null;
            this.cmdInfoFormato.Location = new System.Drawing.Point(671, 70);
            this.cmdInfoFormato.Margin = new System.Windows.Forms.Padding(0);
            this.cmdInfoFormato.Name = "cmdInfoFormato";
            this.cmdInfoFormato.Size = new System.Drawing.Size(27, 27);
            this.cmdInfoFormato.TabIndex = 59;
            // 
            // ewpanelOpcCreacionNuevosMandatos
            // 
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.btJson);
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.btExcel);
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.btTexto);
            this.ewpanelOpcCreacionNuevosMandatos.Controls.Add(this.btXml);
            this.ewpanelOpcCreacionNuevosMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelOpcCreacionNuevosMandatos.Location = new System.Drawing.Point(113, 29);
            this.ewpanelOpcCreacionNuevosMandatos.Name = "ewpanelOpcCreacionNuevosMandatos";
            this.ewpanelOpcCreacionNuevosMandatos.Size = new System.Drawing.Size(387, 32);
            this.ewpanelOpcCreacionNuevosMandatos.TabIndex = 58;
            // 
            // btJson
            // 
            this.btJson._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btJson._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btJson.AutoSize = true;
            this.btJson.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btJson.Location = new System.Drawing.Point(274, 6);
            this.btJson.Name = "btJson";
            this.btJson.Size = new System.Drawing.Size(58, 21);
            this.btJson.TabIndex = 4;
            this.btJson.Text = "JSON";
            this.btJson.UseVisualStyleBackColor = true;
            this.btJson.Click += new System.EventHandler(this.btJson_Click);
            // 
            // btExcel
            // 
            this.btExcel._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btExcel._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btExcel.AutoSize = true;
            this.btExcel.Checked = true;
            this.btExcel.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExcel.Location = new System.Drawing.Point(19, 6);
            this.btExcel.Name = "btExcel";
            this.btExcel.Size = new System.Drawing.Size(55, 21);
            this.btExcel.TabIndex = 1;
            this.btExcel.TabStop = true;
            this.btExcel.Text = "Excel";
            this.btExcel.UseVisualStyleBackColor = true;
            this.btExcel.Click += new System.EventHandler(this.btExcel_Click);
            // 
            // btTexto
            // 
            this.btTexto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btTexto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btTexto.AutoSize = true;
            this.btTexto.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTexto.Location = new System.Drawing.Point(106, 6);
            this.btTexto.Name = "btTexto";
            this.btTexto.Size = new System.Drawing.Size(49, 21);
            this.btTexto.TabIndex = 2;
            this.btTexto.Text = "CSV";
            this.btTexto.UseVisualStyleBackColor = true;
            this.btTexto.Click += new System.EventHandler(this.btTexto_Click);
            // 
            // btXml
            // 
            this.btXml._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btXml._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btXml.AutoSize = true;
            this.btXml.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btXml.Location = new System.Drawing.Point(196, 6);
            this.btXml.Name = "btXml";
            this.btXml.Size = new System.Drawing.Size(52, 21);
            this.btXml.TabIndex = 3;
            this.btXml.Text = "XML";
            this.btXml.UseVisualStyleBackColor = true;
            this.btXml.CheckedChanged += new System.EventHandler(this.btXml_CheckedChanged);
            // 
            // ewTxtSeparador
            // 
            this.ewTxtSeparador._CanChangeStyle = false;
            this.ewTxtSeparador._DescripcionError = "";
            this.ewTxtSeparador._DescripcionOpcional = null;
            this.ewTxtSeparador._EditMode = false;
            this.ewTxtSeparador._ErrorValidation = false;
            this.ewTxtSeparador._EsOpcionalConfigUser = false;
            this.ewTxtSeparador._NoMostrarTecladoTactil = false;
            this.ewTxtSeparador._PasswordChar = '\0';
            this.ewTxtSeparador._PermitirConfigUser = true;
            this.ewTxtSeparador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtSeparador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtSeparador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtSeparador._SoloNumeros = false;
            this.ewTxtSeparador._Tactil_Teclat_Numeric = false;
            this.ewTxtSeparador._Tooltip = "";
            this.ewTxtSeparador._UsuarioPermiteConfigUser = false;
            this.ewTxtSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtSeparador.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtSeparador.Location = new System.Drawing.Point(649, 35);
            this.ewTxtSeparador.Name = "ewTxtSeparador";
            this.ewTxtSeparador.Size = new System.Drawing.Size(46, 24);
            this.ewTxtSeparador.TabIndex = 5;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(506, 38);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(143, 17);
            this.ewlabel2.TabIndex = 56;
            this.ewlabel2.Text = "Separador texto plano:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(16, 38);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(100, 17);
            this.ewlabel1.TabIndex = 55;
            this.ewlabel1.Text = "Tipo de fichero:";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.comboProvincia);
            this.ewpanel1.Controls.Add(this.comboCPostal);
            this.ewpanel1.Controls.Add(this.ewLblProvincia);
            this.ewpanel1.Controls.Add(this.ewLblCPostal);
            this.ewpanel1.Controls.Add(this.comboEmail);
            this.ewpanel1.Controls.Add(this.ewLblEmail);
            this.ewpanel1.Controls.Add(this.comboPoblacion);
            this.ewpanel1.Controls.Add(this.comboDireccion);
            this.ewpanel1.Controls.Add(this.ewLblPoblacion);
            this.ewpanel1.Controls.Add(this.ewLblDireccion);
            this.ewpanel1.Controls.Add(this.comboClave);
            this.ewpanel1.Controls.Add(this.ewLblClave);
            this.ewpanel1.Controls.Add(this.ewPanelTitulo1);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(9, 124);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(713, 165);
            this.ewpanel1.TabIndex = 59;
            // 
            // comboProvincia
            // 
            this.comboProvincia._DescripcionError = "";
            this.comboProvincia._DescripcionOpcional = null;
            this.comboProvincia._EditMode = false;
            this.comboProvincia._ErrorValidation = false;
            this.comboProvincia._EsOpcionalConfigUser = false;
            this.comboProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboProvincia._PermitirConfigUser = true;
            this.comboProvincia._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboProvincia._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboProvincia._UsuarioPermiteConfigUser = false;
            this.comboProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.comboProvincia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboProvincia.Enabled = false;
            this.comboProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboProvincia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboProvincia.Location = new System.Drawing.Point(479, 118);
            this.comboProvincia.Name = "comboProvincia";
            this.comboProvincia.Size = new System.Drawing.Size(172, 24);
            this.comboProvincia.TabIndex = 12;
            // 
            // comboCPostal
            // 
            this.comboCPostal._DescripcionError = "";
            this.comboCPostal._DescripcionOpcional = null;
            this.comboCPostal._EditMode = false;
            this.comboCPostal._ErrorValidation = false;
            this.comboCPostal._EsOpcionalConfigUser = false;
            this.comboCPostal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboCPostal._PermitirConfigUser = true;
            this.comboCPostal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboCPostal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboCPostal._UsuarioPermiteConfigUser = false;
            this.comboCPostal.BackColor = System.Drawing.SystemColors.Window;
            this.comboCPostal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCPostal.Enabled = false;
            this.comboCPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCPostal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboCPostal.Location = new System.Drawing.Point(479, 78);
            this.comboCPostal.Name = "comboCPostal";
            this.comboCPostal.Size = new System.Drawing.Size(172, 24);
            this.comboCPostal.TabIndex = 11;
            // 
            // ewLblProvincia
            // 
            this.ewLblProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblProvincia.AutoSize = true;
            this.ewLblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblProvincia.Location = new System.Drawing.Point(353, 120);
            this.ewLblProvincia.Name = "ewLblProvincia";
            this.ewLblProvincia.Size = new System.Drawing.Size(119, 17);
            this.ewLblProvincia.TabIndex = 67;
            this.ewLblProvincia.Text = "Columna provincia:";
            // 
            // ewLblCPostal
            // 
            this.ewLblCPostal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCPostal.AutoSize = true;
            this.ewLblCPostal.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblCPostal.Location = new System.Drawing.Point(353, 80);
            this.ewLblCPostal.Name = "ewLblCPostal";
            this.ewLblCPostal.Size = new System.Drawing.Size(111, 17);
            this.ewLblCPostal.TabIndex = 66;
            this.ewLblCPostal.Text = "Columna c.postal:";
            // 
            // comboEmail
            // 
            this.comboEmail._DescripcionError = "";
            this.comboEmail._DescripcionOpcional = null;
            this.comboEmail._EditMode = false;
            this.comboEmail._ErrorValidation = false;
            this.comboEmail._EsOpcionalConfigUser = false;
            this.comboEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboEmail._PermitirConfigUser = true;
            this.comboEmail._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboEmail._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboEmail._UsuarioPermiteConfigUser = false;
            this.comboEmail.BackColor = System.Drawing.SystemColors.Window;
            this.comboEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEmail.Enabled = false;
            this.comboEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboEmail.Location = new System.Drawing.Point(479, 38);
            this.comboEmail.Name = "comboEmail";
            this.comboEmail.Size = new System.Drawing.Size(172, 24);
            this.comboEmail.TabIndex = 10;
            // 
            // ewLblEmail
            // 
            this.ewLblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEmail.AutoSize = true;
            this.ewLblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblEmail.Location = new System.Drawing.Point(353, 40);
            this.ewLblEmail.Name = "ewLblEmail";
            this.ewLblEmail.Size = new System.Drawing.Size(97, 17);
            this.ewLblEmail.TabIndex = 64;
            this.ewLblEmail.Text = "Columna email:";
            // 
            // comboPoblacion
            // 
            this.comboPoblacion._DescripcionError = "";
            this.comboPoblacion._DescripcionOpcional = null;
            this.comboPoblacion._EditMode = false;
            this.comboPoblacion._ErrorValidation = false;
            this.comboPoblacion._EsOpcionalConfigUser = false;
            this.comboPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboPoblacion._PermitirConfigUser = true;
            this.comboPoblacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboPoblacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboPoblacion._UsuarioPermiteConfigUser = false;
            this.comboPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.comboPoblacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPoblacion.Enabled = false;
            this.comboPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboPoblacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboPoblacion.Location = new System.Drawing.Point(146, 118);
            this.comboPoblacion.Name = "comboPoblacion";
            this.comboPoblacion.Size = new System.Drawing.Size(172, 24);
            this.comboPoblacion.TabIndex = 9;
            // 
            // comboDireccion
            // 
            this.comboDireccion._DescripcionError = "";
            this.comboDireccion._DescripcionOpcional = null;
            this.comboDireccion._EditMode = false;
            this.comboDireccion._ErrorValidation = false;
            this.comboDireccion._EsOpcionalConfigUser = false;
            this.comboDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboDireccion._PermitirConfigUser = true;
            this.comboDireccion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboDireccion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboDireccion._UsuarioPermiteConfigUser = false;
            this.comboDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.comboDireccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDireccion.Enabled = false;
            this.comboDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDireccion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboDireccion.Location = new System.Drawing.Point(146, 78);
            this.comboDireccion.Name = "comboDireccion";
            this.comboDireccion.Size = new System.Drawing.Size(172, 24);
            this.comboDireccion.TabIndex = 8;
            // 
            // ewLblPoblacion
            // 
            this.ewLblPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblPoblacion.AutoSize = true;
            this.ewLblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblPoblacion.Location = new System.Drawing.Point(16, 120);
            this.ewLblPoblacion.Name = "ewLblPoblacion";
            this.ewLblPoblacion.Size = new System.Drawing.Size(124, 17);
            this.ewLblPoblacion.TabIndex = 61;
            this.ewLblPoblacion.Text = "Columna población:";
            // 
            // ewLblDireccion
            // 
            this.ewLblDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblDireccion.AutoSize = true;
            this.ewLblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblDireccion.Location = new System.Drawing.Point(16, 80);
            this.ewLblDireccion.Name = "ewLblDireccion";
            this.ewLblDireccion.Size = new System.Drawing.Size(119, 17);
            this.ewLblDireccion.TabIndex = 60;
            this.ewLblDireccion.Text = "Columna dirección:";
            // 
            // comboClave
            // 
            this.comboClave._DescripcionError = "";
            this.comboClave._DescripcionOpcional = null;
            this.comboClave._EditMode = false;
            this.comboClave._ErrorValidation = false;
            this.comboClave._EsOpcionalConfigUser = false;
            this.comboClave._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.comboClave._PermitirConfigUser = true;
            this.comboClave._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.comboClave._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.comboClave._UsuarioPermiteConfigUser = false;
            this.comboClave.BackColor = System.Drawing.SystemColors.Window;
            this.comboClave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboClave.Enabled = false;
            this.comboClave.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboClave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboClave.Location = new System.Drawing.Point(146, 38);
            this.comboClave.Name = "comboClave";
            this.comboClave.Size = new System.Drawing.Size(172, 24);
            this.comboClave.TabIndex = 7;
            // 
            // ewLblClave
            // 
            this.ewLblClave._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblClave.AutoSize = true;
            this.ewLblClave.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblClave.Location = new System.Drawing.Point(16, 40);
            this.ewLblClave.Name = "ewLblClave";
            this.ewLblClave.Size = new System.Drawing.Size(86, 17);
            this.ewLblClave.TabIndex = 55;
            this.ewLblClave.Text = "Campo clave:";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 52);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuración importación";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(704, 26);
            this.ewPanelTitulo1.TabIndex = 13;
            // 
            // frmComunicaImportar
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 359);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.ewPanelRiesgoDias);
            this.Controls.Add(this.lblTexto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmComunicaImportar";
            this.Text = "Importación de fichero";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblTexto, 0);
            this.Controls.SetChildIndex(this.ewPanelRiesgoDias, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelRiesgoDias.ResumeLayout(false);
            this.ewPanelRiesgoDias.PerformLayout();
            this.ewpanelOpcCreacionNuevosMandatos.ResumeLayout(false);
            this.ewpanelOpcCreacionNuevosMandatos.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel lblTexto;
        private brinoria.objetos.ewlabel lblFichero;
        /// <summary>
        /// Source of the file name; its _FileName is read by every validation path and cleared by
        /// VaciarFichero.
        /// </summary>
        private txtSelFichero txtSelFichero;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewpanel ewPanelRiesgoDias;
        private ewlabel ewlabel1;
        private ewlabel ewlabel2;
        /// <summary>
        /// CSV separator box; its trimmed text is passed to _ValidarFichero on every validation.
        /// </summary>
        private ewtextbox ewTxtSeparador;
        private ewpanel ewpanelOpcCreacionNuevosMandatos;
        private ewradiobutton btJson;
        private ewradiobutton btExcel;
        private ewradiobutton btTexto;
        private ewradiobutton btXml;
        private ewpanel ewpanel1;
        private ewlabel ewLblClave;
        private ewPanelTitulo ewPanelTitulo1;
        /// <summary>
        /// The six combos map file columns to recipient fields. They start disabled in the designer
        /// and are enabled only after a file passes validation.
        /// </summary>
        private ewcombobox comboPoblacion;
        private ewcombobox comboDireccion;
        private ewlabel ewLblPoblacion;
        private ewlabel ewLblDireccion;
        private ewcombobox comboClave;
        private ewcombobox comboProvincia;
        private ewcombobox comboCPostal;
        private ewlabel ewLblProvincia;
        private ewlabel ewLblCPostal;
        private ewcombobox comboEmail;
        private ewlabel ewLblEmail;
        /// <summary>
        /// Info button whose help text is assigned by PrepararBotonInfo during construction.
        /// </summary>
        private btInfo cmdInfoFormato;
    }
}
