/*
 * Creates a new communication template (a PLTCOMU record) by copying recipients type, recipient
 * group, send type, template type, body, config and subject from the Comunicados object given to
 * the constructor. The constructor builds the controls and sets the screen identifier. Load fills
 * the name and sizes the code box from the database column width. Accept checks the name, takes
 * the typed code or generates one when it is blank, rejects a code that already exists, then saves
 * the template and offers to show it.
 */
using brinoria.objetos;
using CallaBex.S50.Comunicados.Negocio.Clases;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;
using static brinoria.ewbase.ewMante;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public partial class frmCrearPlantilla : brinoria.formul.Forms.FormDialog
    {
        #region Atributos
        /// <summary>
        /// Source communication: Load reads its name and accept copies its fields into the new
        /// template.
        /// </summary>
        private Negocio.Clases.Comunicados _oComunicado;
        /// <summary>
        /// Replaced by a fresh PlantillasComunicados on each accept that gets past the name check.
        /// </summary>
        private PlantillasComunicados _oPlantillaDestino;
        #endregion

        #region Propiedades

        public string _CodigoNuevo
        {
            get
            {
                return _cCodigoNuevo;
            }
            set
            {
                _cCodigoNuevo = value;
            }
        }
        private string _cCodigoNuevo = string.Empty;
        #endregion

        #region Constructores

        public frmCrearPlantilla(Negocio.Clases.Comunicados oComunicado)
        {
            this._oComunicado = oComunicado;

            this.InitializeComponent();
            this.Inicializar();
        }
        #endregion

        #region Eventos

        private void frmCrearPlantilla_Load(Object sender, EventArgs e)
        {
            this.txtNombre.Text = this._oComunicado._Nombre;
            this.txtPlantillaDestino.TextChanged += this.txtPlantillaDestino_TextChanged;

            this.txtPlantillaDestino.Focus();
            // The code box's maximum length comes from the width of the codigo column in
            // gestion.pltcomu.
            this.txtPlantillaDestino.MaxLength = DB.SQLAnchuraCampo("gestion", "pltcomu", "codigo");
            // _Ancho_TextBox may overwrite the MaxLength just set with the origin control's _Len;
            // if MaxLength reads 0 the box is made 20 pixels wide.
            this.txtPlantillaDestino.Width = this._Ancho_TextBox();
        }

        private void txtPlantillaDestino_TextChanged(Object sender, EventArgs e)
        {
        }

        private void btDocAceptar1_Click(Object sender, EventArgs e)
        {
            if (this._Comprobar_txtPlantillaDestino() == false)
            {
                // None plus the early return skips the Close below, so the dialog stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            else if (string.IsNullOrWhiteSpace(this.txtNombre.Text))
            {
                string cErrorMensaje = "No se ha podido ejecutar la creación. El nombre es obligatorio.";
                this.DialogResult = base._MessageBox(cErrorMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                // The message box result is replaced by Abort, and the Close at the end of the
                // method still runs, so a missing name ends the dialog with Abort instead of
                // returning to the form.
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            else
            {
                string cCodigo = this.txtPlantillaDestino.Text;
                this._oPlantillaDestino = new PlantillasComunicados();

                if (string.IsNullOrWhiteSpace(cCodigo))
                {
                    // A blank code is replaced by one from _ObtenerCodigoNuevo, called with an
                    // empty argument.
                    cCodigo = this._oPlantillaDestino._ObtenerCodigoNuevo("");
                }
                if (this._oPlantillaDestino._ExisteCodigo(cCodigo))
                {
                    // A duplicate code takes the same path as a missing name: a message, then the
                    // dialog closes with Abort.
                    string cErrorMensaje = "No se ha podido ejecutar la creación. El código plantilla ya existe.";
                    this.DialogResult = base._MessageBox(cErrorMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
                else
                {
                    // The record is opened with _New and put in EntrandoNuevo state before the
                    // copied fields are assigned and _Save is called.
                    this._oPlantillaDestino._New(cCodigo);
                    this._oPlantillaDestino._Codigo = cCodigo;
                    this._oPlantillaDestino._Estado = _EstadosMantenimiento.EntrandoNuevo;
                    
                    this._oPlantillaDestino._Nombre = this.txtNombre.Text;
                    this._oPlantillaDestino._nTipoDestinatarios = this._oComunicado._nTipoDestinatarios;
                    this._oPlantillaDestino._GrupoDest = this._oComunicado._GrupoDest;
                    this._oPlantillaDestino._nTipoEnvio = this._oComunicado._nTipoEnvio;
                    this._oPlantillaDestino._TipoPlantilla = this._oComunicado._TipoPlantilla;
                    this._oPlantillaDestino._Cuerpo = this._oComunicado._Cuerpo;
                    this._oPlantillaDestino._Config = this._oComunicado._Config;
                    this._oPlantillaDestino._Asunto = this._oComunicado._Asunto;

                    this._oPlantillaDestino._Save();
                    // After saving, the object is switched to MostrandoRegistro so it can be
                    // displayed as an existing record.
                    this._oPlantillaDestino._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;

                    // Yes is the default answer. On Yes the dialog closes before the template is
                    // shown, and either way the result is set to OK.
                    if (this._MessageBox("Se ha creado la plantilla " + this._oPlantillaDestino._Codigo + Environment.NewLine + "¿Desea ver la plantilla generada?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes) == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.Close();
                        this._oPlantillaDestino._Show();
                    }

                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            this.Close();
        }

        /// <summary>
        ///Tanca el formulari
        /// </summary>
        /// <remarks></remarks>
        private void btCancelar1_Click(Object sender, EventArgs e)
        {
            // Both the cancel and exit buttons use this handler and return OK, so the caller
            // cannot tell a cancel from a creation by DialogResult alone.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void txtPlantillaDestino_Leave(Object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtPlantillaDestino.Text))
            {
                int nlongitud = DB.SQLAnchuraCampo("gestion", "pltcomu", "codigo");
                if (this.txtPlantillaDestino.Text.Trim().Length < nlongitud)
                {
                    // Left-pads the trimmed code with zeros to the column width; with a width of
                    // 6, " 42 " becomes "000042". Codes at or above that length are left as typed.
                    this.txtPlantillaDestino.Text = this.txtPlantillaDestino.Text.Trim().PadLeft(nlongitud, '0');
                }
            }
        }

        private void frmCrearPlantilla_FormClosing(object sender, FormClosingEventArgs e)
        {
            System.Windows.Forms.DialogResult oResultado = this.DialogResult;
        }

        #endregion

        #region Metodos

        private void Inicializar()
        {
            // Screen identifier handed to the FormDialog base.
            base._Pantalla = "PLTCOMUCREAR";
        }

        public bool _Comprobar_txtPlantillaDestino()
        {
            return true;
        }

        public void _PanelOrigen_Visible(bool visible)
        {
            this.panelOrigen.Visible = visible;
            // Moves the destination panel into the origin panel's place and shrinks the form by
            // the origin panel's height, which is 61 pixels in the designer.
            this.panelDestino.Location = this.panelOrigen.Location;
            this.Size = new System.Drawing.Size(this.Width, this.Height - this.panelOrigen.Height);
        }

        public void _Texto_lblInfo(string texto)
        {
            this.lblInfo.Text = texto;
        }

        protected virtual int _Ancho_TextBox()
        {
            if (this.txtPlantillaDestino.MaxLength == 0)
            {
                return 20;
            }

            // The width is sized for _Len characters of the origin code control rather than the
            // database column width.
            this.txtPlantillaDestino.MaxLength = this.txtPlantillaOrigen._Len;
            char c = 'M';
            // Measures a string of MaxLength 'M' characters, a wide glyph, in the box's font; for
            // MaxLength 6 it measures "MMMMMM".
            return System.Windows.Forms.TextRenderer.MeasureText(String.Empty.PadRight(this.txtPlantillaDestino.MaxLength, c), this.txtPlantillaDestino.Font).Width;
        }

        #endregion
    }
}
