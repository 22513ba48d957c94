/*
 * Shows and edits the properties of one IDocumento in a tabbed dialog. The constructor that takes
 * a document runs four steps in order: ajustesVarios stores the document, the active user and the
 * gestdoc object, and passes the document to the grids; eventos wires a handler; bloquearControles
 * decides what is editable; Bindings ties the fields to the document. Accept checks the title and
 * any list-type properties, then calls _Save, and Cancel calls _Cancel. _PestanyaDefectoObserv
 * picks the starting tab and focus, and setting _ReadOnly reruns the locking.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using gardenix.gestdoc.Negocio.Interfices;
using brinoria.objetos;
using brinoria.formul.Forms;
using gardenix.gestdoc.Negocio.Clases;
using brinoria.@global;
using brinoria.objetos.UserControls;



using gardenix.gestdoc.Visual.UserControls;

namespace gardenix.gestdoc.Visual.Forms
{
    public partial class frmPropDocumento : FormDialog
    {

        /// <summary>
        /// Setting this property also hands the document to the four grids through ConfigurarGrids.
        /// Assigning _oObjetoDocumento directly would leave the grids pointing at the old object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDocumento _ObjetoDocumento
        {
            set
            {
                _oObjetoDocumento = value;
                ConfigurarGrids(value);
            }

            get { return _oObjetoDocumento; }
        }
        private gestdoc _oGestDoc;        
        IDocumento _oObjetoDocumento;
        /// <summary>
        /// This flag is read in OnLoad and OnShown. It must be set before the form is shown to
        /// change which tab opens and which box gets focus.
        /// </summary>
        bool _lPestanyaDefectoObserv = false;
        public bool _PestanyaDefectoObserv
        {
            get
            {
                return _lPestanyaDefectoObserv; ;
            }
            set
            {
                _lPestanyaDefectoObserv = value;
            }
        }
        #region CONSTRUCTORES


        /// <summary>
        /// Filled from the global "wc_usuario" in ajustesVarios. bloquearControles compares its
        /// trimmed value with "SUPERVISOR".
        /// </summary>
        private string _cUsuarioActivo = "";
        /// <summary>
        /// This constructor only builds the controls. It sets no document, bindings, event handler
        /// or locking.
        /// </summary>
        public frmPropDocumento()
        {
            this.ConstructorPrivado();
        }



        /// <summary>
        /// Order matters here: ajustesVarios sets _oObjetoDocumento, _cUsuarioActivo and _oGestDoc,
        /// and both bloquearControles and Bindings read those fields.
        /// </summary>
        public frmPropDocumento(IDocumento toDocumento)            
        {

            this.ConstructorPrivado();

            if (!this.DesignMode)
            {

                this.ajustesVarios(toDocumento);
                eventos();
                //----- Mirar si el documento esta en edicion
                this.bloquearControles();
                //----- Declaracion de variables enlazadas
                this.Bindings();

            }

        }


        #endregion


        private void eventos()
        {
            ewlblNombre.MouseDoubleClick += new MouseEventHandler(ewlblNombre_MouseDoubleClick);
        }
        /// <summary>
        /// Only a right-button double click reacts, showing the document's _Id in a message box.
        /// </summary>
        private void ewlblNombre_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MessageBox.Show("Id documento: " + _ObjetoDocumento._Id.ToString(), "Gestión documental");
            }
        }
        /// <summary>
        /// Both MaxLength values come from the widths of the NOM_DOC and TITULO columns of
        /// DOCUMENT_C. Assigning _ObjetoDocumento also configures the grids.
        /// </summary>
        private void ajustesVarios(IDocumento toDocumento)
        {
            this.ewtxtNombre.MaxLength = brinoria.db.DB.SQLAnchuraCampo("GESTDOC", "DOCUMENT_C", "NOM_DOC");
            this.ewtxtTitulo.MaxLength = brinoria.db.DB.SQLAnchuraCampo("GESTDOC", "DOCUMENT_C", "TITULO");

            this.Text = "Propiedades del documento " + toDocumento._Nombre.Trim();
            this._ObjetoDocumento = toDocumento;
            _cUsuarioActivo = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            _oGestDoc = GESTDOC._Get_Objeto_GestDoc(false);
        }

        private void bloquearControles()
        {
            // A document counts as being edited when _UsuarioEdicion is not blank. The red label
            // further down checks _NombreUsuarioEdicion instead.
            bool lDocumentoEdicion = (!string.IsNullOrWhiteSpace(_oObjetoDocumento._UsuarioEdicion));
            // Controls are locked if someone holds the document for editing, the user's access is
            // anything other than Completo, the subscription is cancelled, or the form is
            // read-only.
            eTipoAcceso e = _ObjetoDocumento._AccesoUsuario(_cUsuarioActivo);
            // Editing is locked if someone holds the document for editing, the user's access is
            // anything other than Completo, the subscription is cancelled, or the form is read-only.
            bool lBloquearControles = lDocumentoEdicion || e != eTipoAcceso.Completo || _oGestDoc._BajaSuscripcion || this._ReadOnly;

            this.ewtxtNombre.ReadOnly = lBloquearControles;
            this.ewtxtTitulo.ReadOnly = lBloquearControles;
            this.gridPropiedades._Mantegrid._ReadOnly = lBloquearControles;
            this.gridEtiquetas._Mantegrid._ReadOnly = lBloquearControles;
            // The users grid also needs the active user to be exactly "SUPERVISOR" after trimming.
            // Any other user sees it read-only even when nothing else is locked.
            this.gridUsuarios._Mantegrid._ReadOnly = lBloquearControles || _cUsuarioActivo.Trim() != "SUPERVISOR";
            this.gridVersionesDoc._Mantegrid._ReadOnly = lBloquearControles;
            this.ewtxtObservaciones.ReadOnly = lBloquearControles;
            this.ewlblDocEnEdicion.Visible = !string.IsNullOrEmpty(this._ObjetoDocumento._NombreUsuarioEdicion); ;
            this.ewdateFechaCreacion.Enabled = false;
            this.ewtxtUsuarioCreacion.ReadOnly = true;
            this.ewtxtUsuarioEdicion.ReadOnly = true;
            this.ewtxtRutaEdicion.ReadOnly = true; ;
            this.ewchEncriptado.Enabled = true;
            // The later assignment wins, so the checkbox ends up disabled and only displays the
            // bound _Encripta value.
            this.ewchEncriptado.Enabled = false;
            this.ewtxtExtension.ReadOnly = true;
            this.ewtxtRutaDoc.ReadOnly = true;
            this.ewtxtTamanyo.ReadOnly = true;
        }

        /// <summary>
        /// Three grids take the document through _ObjetoGestDoc, while the versions grid uses
        /// _ObjetoDocumento.
        /// </summary>
        private void ConfigurarGrids(IDocumento toDocumento)
        {
            this.gridPropiedades._ObjetoGestDoc = toDocumento;
            this.gridEtiquetas._ObjetoGestDoc = toDocumento;
            this.gridUsuarios._ObjetoGestDoc = toDocumento;
            this.gridVersionesDoc._ObjetoDocumento = toDocumento;

        }
        /// <summary>
        /// InitializeComponent must run first, because the four base-form options that follow are
        /// switched off on an already built form.
        /// </summary>
        private void ConstructorPrivado()
        {

            InitializeComponent();

            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;




        }

        private void Bindings()
        {

            // The cast needs the object to be a concrete Documento, since _IconLarge is read from
            // that class. A null icon leaves the picture empty.
            System.Drawing.Icon toImagen = ((Documento)_oObjetoDocumento)._IconLarge;
            if (toImagen != null)
            {
                this.ewImagenLarge.Image = toImagen.ToBitmap();
            }

            // Each binding removes the control's first existing binding before adding its own.
            // This lets Bindings run again without adding a second "Text" binding, and it assumes
            // at most one binding per control.
            if (this.ewtxtNombre.DataBindings.Count > 0)
                this.ewtxtNombre.DataBindings.RemoveAt(0);
            this.ewtxtNombre.DataBindings.Add("Text", _oObjetoDocumento, "_Nombre",true);


            if (this.ewtxtTitulo.DataBindings.Count > 0)
                this.ewtxtTitulo.DataBindings.RemoveAt(0);
            this.ewtxtTitulo.DataBindings.Add("Text", _oObjetoDocumento, "_Titulo", true);

            if (this.ewtxtRutaEdicion.DataBindings.Count > 0)
                this.ewtxtRutaEdicion.DataBindings.RemoveAt(0);
            this.ewtxtRutaEdicion.DataBindings.Add("Text", this._oObjetoDocumento, "_RutaLocal", true);

            //----------- ENCRIPTAT
            if (this.ewchEncriptado.DataBindings.Count > 0)
                this.ewchEncriptado.DataBindings.RemoveAt(0);
            this.ewchEncriptado.DataBindings.Add("Checked", _oObjetoDocumento, "_Encripta", true);

            if (this.ewdateFechaCreacion.DataBindings.Count > 0)
                this.ewdateFechaCreacion.DataBindings.RemoveAt(0);
            this.ewdateFechaCreacion.DataBindings.Add("Value", _oObjetoDocumento, "_FechaCreacion", true);

            if (this.ewtxtUsuarioCreacion.DataBindings.Count > 0)
                this.ewtxtUsuarioCreacion.DataBindings.RemoveAt(0);
            this.ewtxtUsuarioCreacion.DataBindings.Add("Text", _oObjetoDocumento, "_NombreUsuarioCreacion", true);

            if (this.ewtxtUsuarioEdicion.DataBindings.Count > 0)
                this.ewtxtUsuarioEdicion.DataBindings.RemoveAt(0);
            this.ewtxtUsuarioEdicion.DataBindings.Add("Text", _oObjetoDocumento, "_NombreUsuarioEdicion", true); ;


            if (this.ewtxtObservaciones.DataBindings.Count > 0)
                this.ewtxtObservaciones.DataBindings.RemoveAt(0);
            this.ewtxtObservaciones.DataBindings.Add("Text", _oObjetoDocumento, "_Observacion", true); ;

            if (this.ewtxtExtension.DataBindings.Count > 0)
                this.ewtxtExtension.DataBindings.RemoveAt(0);
            this.ewtxtExtension.DataBindings.Add("Text", this._oObjetoDocumento, "_Extension", true);

            if (this.ewtxtRutaDoc.DataBindings.Count > 0)
                this.ewtxtRutaDoc.DataBindings.RemoveAt(0);
            this.ewtxtRutaDoc.DataBindings.Add("Text", this._oObjetoDocumento, "_FullPath", true);
            // The size text is set once and is not bound. For 2048 bytes it is the helper's
            // formatted size, two spaces, and "(2,048 bytes)"; the separator follows the current
            // culture. Below 1024 bytes only the helper text and the two spaces appear.
            this.ewtxtTamanyo.Text = FunctionsGestDoc._TamanyoDocumentoFormateado(this._ObjetoDocumento._Bytes)
                                                     + "  " + (_oObjetoDocumento._Bytes >= 1024 ? "(" + string.Format("{0:n0}", _ObjetoDocumento._Bytes) + " bytes)" : "");

        }



        #region ACCIONES

        /// <summary>
        /// Every rejection path sets DialogResult to None and returns, so the dialog stays open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {

            if (String.IsNullOrWhiteSpace(this.ewtxtTitulo.Text))
            {
                _MessageBox("No puede dejar el título del documento en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Evitar que se modifique una propiedad de tipo lista que no tiene una definicion de valor aun
            bool lOk = true;
            string cPropiedad = "";
            // Rows with a blank _Propiedad are skipped. The loop stops at the first list-type
            // property with a blank value and names it in the error.
            foreach (var variable in gridPropiedades._Mantegrid._Grid.Rows)
            {
                Propiedad oPropiedad = ((Propiedad)((DataGridViewRow)variable).DataBoundItem);
                if (!string.IsNullOrWhiteSpace(oPropiedad._Propiedad))
                {
                    // _Tipo is converted to short so it can be compared with the
                    // eTipoPropiedad.Lista value.
                    if (Convert.ToInt16(oPropiedad._oPropiedad._Tipo) == (short)eTipoPropiedad.Lista && string.IsNullOrWhiteSpace(oPropiedad._Valor))
                    {
                        cPropiedad = oPropiedad._Propiedad;
                        lOk = false;
                        break;
                    }
                }
            }

            if (!lOk)
            {
                _MessageBox("Debe declarar valor en el registro de la propiedad de tipo lista '" + cPropiedad + "'."
                            , "Gestión documental"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Error
                            , MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.None;
                return;
            }


            // The progress label appears when the document is encrypted or is larger than
            // 10,000,000 bytes. Refresh forces it to paint before the blocking _Save call starts.
            if(_ObjetoDocumento._Encripta || _ObjetoDocumento._Bytes > 10000000)
            {
                Cursor = Cursors.WaitCursor;
                this.ewlblEncriptando.Text = _ObjetoDocumento._Encripta ? "Encriptando y guardando documento ..." : "Guardando documento ...";
                this.ewlblEncriptando.Visible = true;
                this.ewlblEncriptando.Refresh();
            }


            // On failure the label is hidden, any _Error_message is shown and the cursor is
            // restored. On success only the cursor is reset, and DialogResult OK closes the form.
            if (!_oObjetoDocumento._Save())
            {
                this.ewlblEncriptando.Visible = false;
                if (!string.IsNullOrWhiteSpace(_oObjetoDocumento._Error_message))
                {
                    _MessageBox(_oObjetoDocumento._Error_message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                this.DialogResult = DialogResult.None;
                Cursor = Cursors.Default;
                return;

            }

            Cursor = Cursors.Default;
            this.DialogResult = DialogResult.OK;

        }


        /// <summary>
        /// Cancel does not change DialogResult. When _Cancel fails, the error text is shown only if
        /// it is not blank.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {


            if (!_oObjetoDocumento._Cancel())
            {
                if (!string.IsNullOrWhiteSpace(_oObjetoDocumento._Error_message))
                {
                    _MessageBox(_oObjetoDocumento._Error_message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                }
            }

        }

        /// <summary>
        /// Every change to read-only reapplies bloquearControles, so the locked state follows the
        /// property.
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
                this.bloquearControles();
            }
        }

        /// <summary>
        /// The tab is chosen in OnLoad, but focus is set in OnShown, once the controls are visible
        /// and can take focus.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this._lPestanyaDefectoObserv)
            {
                this.ewtabcontrol1.SelectTab(this.tabPageObservaciones);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this._lPestanyaDefectoObserv)
            {
                this.ewtxtObservaciones.Focus();
            }
            else
            {
                this.ewtxtTitulo.Focus();

            }
        }
        #endregion

    }


}
