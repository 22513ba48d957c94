/*
 * Edits one folder (ICarpeta) in a dialog. The constructor builds the controls and stores the
 * folder, which also hands it to the three grids. It then locks controls by the active user's
 * access, binds the text and date boxes to the folder's properties, and wires the name events.
 * Accept checks the name and any list-type properties, then saves through the folder and keeps the
 * dialog open on any failure. Cancel asks the folder to cancel. Changing _ReadOnly re-runs the
 * locking, which reads the folder, the active user and _oGestDoc.
 */
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Negocio.Interfices;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace gardenix.gestdoc.Visual.Forms
{
    public partial class frmPropCarpeta : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Set in ajustesVarios; its _BajaSuscripcion flag locks the name box whatever the user's
        /// access.
        /// </summary>
        private gestdoc _oGestDoc;

        /// <summary>
        /// Backing field of _ObjetoCarpeta; the bindings and the button handlers use it directly.
        /// </summary>
        private ICarpeta _oObjetoCarpeta;

        /// <summary>
        /// Filled from the global variable "wc_usuario". It is passed to _AccesoUsuario, and its
        /// trimmed value must equal "SUPERVISOR" to unlock the users grid.
        /// </summary>
        string _cUsuarioActivo = "";

        /// <summary>
        /// Hidden from designer serialization so the folder is not written into
        /// InitializeComponent; setting it also points all three grids at the same folder.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICarpeta _ObjetoCarpeta
        {
            get
            {
                return _oObjetoCarpeta;
            }
            set
            {
                _oObjetoCarpeta = value;

                ConfigurarGrids(value);
            }
        }

        /// <summary>
        /// Constructor sin parámetros, habitualmente no se usa. Utilizar el que pide por parámetro el 
        /// ICarpeta a editar
        /// </summary>
        public frmPropCarpeta(){
            // Runs only the designer setup and hides the extra dialog options; no folder, bindings
            // or locking are set, so _ObjetoCarpeta stays null until assigned.
            ConstructorPrivado();
        }

        /// <summary>
        /// Constructor parametrizado que recibe el objeto a editar
        /// </summary>
        /// <param name="toCarpeta">Objeto tipo ICarpeta a editar</param>
        public frmPropCarpeta(ICarpeta toCarpeta)
        {
            ConstructorPrivado();

            // Order matters: ajustesVarios sets the folder, user and _oGestDoc that
            // bloquearControles reads, and bindings needs _oObjetoCarpeta already set.
            if (!DesignMode) //para evitar errores en el designer
            {
                ajustesVarios(toCarpeta);
                bloquearControles();
                bindings();
                eventos();
            }
        }

        private void eventos()
        {
            ewtxtNombre.Validated += ewtxtNombre_Validated;
            ewlblNombre.MouseDoubleClick += ewlblNombre_MouseDoubleClick;
        }

        /// <summary>
        /// After the box validates, it trims whitespace and then leading and trailing dots, e.g. "
        /// .Facturas.. " becomes "Facturas", and writes the result to both the box and the folder.
        /// A blank entry is left alone here and rejected by Accept.
        /// </summary>
        private void ewtxtNombre_Validated(object sender, EventArgs e)
        {
            ewtextbox tb = (ewtextbox)sender;
            string cadena = tb.Text.Trim();

            if (!string.IsNullOrWhiteSpace(cadena))
            {
                cadena = cadena.Trim(new char[] { '.' });
                tb.Text = cadena;

                _oObjetoCarpeta._Nombre = cadena;
            }
        }

        private void ewlblNombre_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a right-button double-click on the label shows the folder's _Id.
            if (e.Button == MouseButtons.Right)
            {
                MessageBox.Show("Id carspeta: " + _ObjetoCarpeta._Id.ToString(), "Gestión documental");
            }
        }

        //ajustes iniciales del formulario a partir de la carpeta recibida
        private void ajustesVarios(ICarpeta toCarpeta)
        {
            //tamaño máximo textbox nombre
            ewtxtNombre.MaxLength = brinoria.db.DB.SQLAnchuraCampo("GESTDOC", "CARPETAS", "NOMBRE");

            // Assigned through the property rather than the field so the grids receive the folder
            // as well.
            _ObjetoCarpeta = toCarpeta;

            //título de la ventana
            Text = "Propiedades de la carpeta " + toCarpeta._Nombre.Trim();

            //usuario activo
            _cUsuarioActivo = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario"));

            //obtenemos el objeto gestdoc
            _oGestDoc = GESTDOC._Get_Objeto_GestDoc();
        }

        //bloqueador de controles
        private void bloquearControles()
        {
            //objeto gestdoc
            gardenix.gestdoc.Negocio.Clases.eTipoAcceso eAcceso = (_ObjetoCarpeta as IObjetoGestDoc)._AccesoUsuario(_cUsuarioActivo);

            // The name is locked unless access is Completo, and also for the folder with _Id 1,
            // when _BajaSuscripcion is set or when the form is read-only, whatever the access level.
            ewtxtNombre.ReadOnly = (eAcceso != eTipoAcceso.Completo || _ObjetoCarpeta._Id == 1 || _oGestDoc._BajaSuscripcion || _ReadOnly) ? true : false;

            // propiedades
            gridPropiedades._Mantegrid._ReadOnly = (eAcceso != eTipoAcceso.Completo || _ReadOnly) ? true : false;
            // etiquetas
            gridEtiquetas._Mantegrid._ReadOnly = (eAcceso != eTipoAcceso.Completo || _ReadOnly) ? true : false;
            // usuarios
            gridUsuarios._Mantegrid._ReadOnly = (_cUsuarioActivo.Trim() != "SUPERVISOR" || _ReadOnly) ? true : false;


            // Creation date and creation user are display-only for every user, whatever the access
            // level.
            ewdateFechaCreacion.Enabled = false;
            ewtxtUsuarioCreacion.ReadOnly = true;

            // Enabled but read-only, so the path text can still be selected while it cannot be
            // edited.
            ewtxtRutaCompleta.Enabled = true;
            ewtxtRutaCompleta.ReadOnly = true;

        }

        //seleciona el objeto a enlazar para cada grid
        private void ConfigurarGrids(ICarpeta toCarpeta)
        {
            // All three grids share the folder instance, so they work on the same object that
            // Accept later saves.
            gridPropiedades._ObjetoGestDoc = toCarpeta;
            gridEtiquetas._ObjetoGestDoc = toCarpeta;
            gridUsuarios._ObjetoGestDoc = toCarpeta;
        }

        private void ConstructorPrivado()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
        }

        //almacena o recoge la información de los objetos
        private void bindings()
        {
            //nombre
            if (ewtxtNombre.DataBindings.Count > 0)
            {
                // Removing the earlier binding first lets bindings run more than once; WinForms
                // throws when a second binding is added to an already bound property.
                ewtxtNombre.DataBindings.RemoveAt(0);
            }
            ewtxtNombre.DataBindings.Add("Text", _oObjetoCarpeta, "_Nombre", true);


            //usuario creación
            if (ewtxtUsuarioCreacion.DataBindings.Count > 0)
            {
                ewtxtUsuarioCreacion.DataBindings.RemoveAt(0);
            }
            ewtxtUsuarioCreacion.DataBindings.Add("Text", _oObjetoCarpeta, "_NombreUsuarioCreacion", true);

            //Fecha creación
            if (ewdateFechaCreacion.DataBindings.Count > 0)
            {
                ewdateFechaCreacion.DataBindings.RemoveAt(0);
            }
            ewdateFechaCreacion.DataBindings.Add("Value", _oObjetoCarpeta, "_FechaCreacion", true);


            //Ruta completa
            if (ewtxtRutaCompleta.DataBindings.Count > 0)
            {
                ewtxtRutaCompleta.DataBindings.RemoveAt(0);
            }
            ewtxtRutaCompleta.DataBindings.Add("Text", _oObjetoCarpeta, "_FullPath", true);
            ewtxtRutaCompleta.Enabled = true;
            ewtxtRutaCompleta.ReadOnly = true;
            // The tooltip is copied once from the current path and does not follow later changes
            // to _FullPath.
            ewtxtRutaCompleta._Tooltip = _oObjetoCarpeta._FullPath;
        }

        //botón aceptar
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Validar el nombre de la carpeta
            if (string.IsNullOrWhiteSpace(_oObjetoCarpeta._Nombre))
            {
                // Setting DialogResult to None keeps the dialog open so the user can correct the
                // name.
                FUNCTIONS._MessageBox("No es posible dejar en blano el nombre de la carpeta.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                return;
            }
            //validamos que el nombre no contenga caracteres no validos para el nombre
            else if (_ObjetoCarpeta._Nombre.IndexOfAny(new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' }) != -1)
            {
                // These are the characters that Windows does not allow in file and folder names.
                FUNCTIONS._MessageBox("El nombre de la carpeta no puede contener ninguno de los carácteres siguientes: \\/:*?\"<>|", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                DialogResult = DialogResult.None;
                return;
            }
            else
            {
                // Validar obligatoriedad de propiedades de tipo LISTA (TIPO 5), si se desea actualizar y continuar cambiando de pestaña
                bool lValidarListaLista = true;
                string cCadena = "";
                // Stops at the first row whose property name is not blank, whose type is 5 and
                // whose value is blank; that property's name goes into the message.
                foreach (DataGridViewRow opRow in gridPropiedades._Mantegrid._Grid.Rows)
                {
                    Propiedad toProp = (Propiedad)opRow.DataBoundItem;
                    if (!string.IsNullOrWhiteSpace(toProp._Propiedad) && Convert.ToInt16(toProp._oPropiedad._Tipo) == 5 && string.IsNullOrWhiteSpace(toProp._Valor))
                    {
                        cCadena = toProp._Propiedad;
                        lValidarListaLista = false;
                        break;
                    }
                }

                if (!lValidarListaLista)
                {
                    FUNCTIONS._MessageBox("Debe declarar valor en el registro de la propiedad de tipo lista '" + cCadena + "'.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    DialogResult = DialogResult.None;
                    return;
                }

                // Surrounding spaces are trimmed just before saving, because the name may have
                // come through the binding without the Validated cleanup.
                _ObjetoCarpeta._Nombre = _ObjetoCarpeta._Nombre.Trim();

                // If the save fails, the folder's own error text is shown when it has any, and the
                // dialog stays open; only a successful save closes the dialog with OK.
                if (!_oObjetoCarpeta._Save())
                {
                    if (!string.IsNullOrWhiteSpace(_oObjetoCarpeta._Error_message))
                    {
                        _MessageBox(_oObjetoCarpeta._Error_message);
                    }

                    DialogResult = DialogResult.None;
                    return;
                }

                DialogResult = DialogResult.OK;
            }
        }

        //botón cancelar
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Does not set DialogResult itself. An error is shown only when _Cancel fails and the
            // folder has a message for it.
            if (!_ObjetoCarpeta._Cancel() && !string.IsNullOrWhiteSpace(_oObjetoCarpeta._Error_message))
            {
                _MessageBox(_ObjetoCarpeta._Error_message);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Focus is set once the form is visible, because calling it before the form is shown
            // has no effect.
            ewtxtNombre.Focus();
        }

        /// <summary>
        /// Each change re-applies bloquearControles, so the name box and the three grids follow the
        /// new read-only state.
        /// </summary>
        public override bool _ReadOnly
        {
            get
            {
                return base._ReadOnly;
            }
            set
            {
                base._ReadOnly = value;

                //aplicamos bloqueos
                bloquearControles();
            }
        }

    }
}
