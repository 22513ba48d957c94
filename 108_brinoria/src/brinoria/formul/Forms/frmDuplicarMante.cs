/*
 * Runs a dialog that duplicates a maintenance record. At runtime it builds the origin and
 * destination code inputs from the control types passed to the constructor. It re-raises their
 * browser click hooks as its own events. On accept it calls _Duplicar on an ewMante with the
 * destination code. If the user edited the origin code, a fresh ewMante of the same type is
 * created first, and subscribers may adjust the code before it is assigned. Results are left in
 * DialogResult, lcNewCodigo and lcMsgError for the caller to read after the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmDuplicarMante : FormDialog
    {
        /// <summary>
        /// Declared dynamic because the concrete control type arrives as a Type argument, so
        /// members such as _Codigo are bound only at runtime.
        /// </summary>
        private dynamic txtOrigen;
        private dynamic txtDestino;
        /// <summary>
        /// Performs the duplication; it is replaced by a new instance of the same type when the
        /// origin code differs at accept time.
        /// </summary>
        private ewMante _ewMante;
        private bool _mostrarBrowserDestino = false;
        /// <summary>
        /// The origin code given at construction, compared in btDocAceptar1_Click to detect whether
        /// the user changed it.
        /// </summary>
        private string _codigoOrigen = string.Empty;

        public delegate void BrowserOrigen_ClickBefore_Handler(object sender, ref bool tlOk);
        public delegate void BrowserOrigen_ClickAfter_Handler(object sender, bool tlAceptar);
        public delegate void BrowserDestino_ClickBefore_Handler(object sender, ref bool tlOk);
        public delegate void BrowserDestino_ClickAfter_Handler(object sender, bool tlAceptar);
        /// <summary>
        /// Subscribers receive the newly created ewMante and may rewrite the code by ref before it
        /// is assigned to that instance.
        /// </summary>
        public delegate void Aceptar_CambioCodigoOrigenBefore_Handler(object sender, ref string codigo);

        public event BrowserOrigen_ClickBefore_Handler BrowserOrigen_ClickBefore;
        public event BrowserOrigen_ClickAfter_Handler BrowserOrigen_ClickAfter;
        public event BrowserDestino_ClickBefore_Handler BrowserDestino_ClickBefore;
        public event BrowserDestino_ClickAfter_Handler BrowserDestino_ClickAfter;
        public event Aceptar_CambioCodigoOrigenBefore_Handler Aceptar_CambioCodigoOrigenBefore;
        /// <summary>
        /// Filled only on successful duplication with the code returned by _Duplicar.
        /// </summary>
        public string lcNewCodigo = "";
        public string lcMsgError = "";

        /// <summary>
        /// Muestra u oculta el browser del código destino
        /// </summary>
        public Boolean MostrarBrowserDestino
        {
            get { return _mostrarBrowserDestino; }
            // Besides storing the flag, the setter pushes it to the destination control when one
            // exists.
            set
            {
                _mostrarBrowserDestino = value;
                MostrarOcultarBrowserDestino(value);
            }
        }

        /// <summary>
        /// Builds only the designer layout; txtOrigen, txtDestino and _ewMante stay null with this
        /// constructor.
        /// </summary>
        public frmDuplicarMante(bool lGeneraCodigoSiEsBlanco = true)
        {
            InitializeComponent();
            ewlabelCodigoBlanco.Visible = lGeneraCodigoSiEsBlanco;
        }

        //--------------------------------
        // Constructor para un solo tipo de mantenimiento standard
        //--------------------------------
        public frmDuplicarMante(ewMante ewMante, string tituloMante, Type txtcodlabel, string lcCodigo, bool lGeneraCodigoSiEsBlanco = true) : this(ewMante, tituloMante, txtcodlabel, lcCodigo, txtcodlabel, lGeneraCodigoSiEsBlanco)
        {
            ewlabelCodigoBlanco.Visible = lGeneraCodigoSiEsBlanco;
        }

        //--------------------------------
        // Constructor por poder realizar Dupicar con mantenimientos diferentes
        //--------------------------------
        public frmDuplicarMante(ewMante ewMante, string tituloMante, Type txtcodlabel, string lcCodigo, Type txtcodlabelDestino, bool lGeneraCodigoSiEsBlanco = true)
        {
            InitializeComponent();

            _ewMante = ewMante;
            // The screen key is derived by appending "DUPLICAR"; for example a _Pantalla of "ART"
            // gives "ARTDUPLICAR".
            _Pantalla = _ewMante._Pantalla + "DUPLICAR";
            this.Text = ("Duplicar " + tituloMante);
            ewlabelTitulo.Text = "Este proceso creará un nuevo código de " + tituloMante.ToLower() + " en la empresa actual, con las mismas características que el código origen.";

            ewPanelOrigen._Titulo = ("Código " + tituloMante.ToLower() + " origen");
            ewPanelDestino._Titulo = ("Código " + tituloMante.ToLower() + " destino");

            // Activator.CreateInstance needs a public parameterless constructor on the given type;
            // the instance is added to the panel and then configured through dynamic calls.
            txtOrigen = Activator.CreateInstance(txtcodlabel);
            ewPanelOrigen._Panel.Controls.Add(txtOrigen);
            txtOrigen.Location = new Point(100, 40);
            txtOrigen.Size = new Size(574, 25);
            txtOrigen.Name = "txtOrigen";
            txtOrigen._CrearManteSiCodigoNoExiste = false;
            txtOrigen.TabIndex = 0;
            txtOrigen._Codigo = lcCodigo;
            _codigoOrigen = lcCodigo;
            // Browser hooks are wired only for ewtxtcodlabel controls; other types still work as
            // plain inputs.
            if (txtOrigen is ewtxtcodlabel)
            {
                (txtOrigen as ewtxtcodlabel)._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtOrigen_Browser_Click_Before);
                (txtOrigen as ewtxtcodlabel)._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(TxtOrigen_Browser_Click_After);
            }


            txtDestino = Activator.CreateInstance(txtcodlabelDestino);
            ewPanelDestino._Panel.Controls.Add(txtDestino);
            txtDestino.Location = new Point(100, 40);
            txtDestino.Size = new Size(574, 25);
            txtDestino.Name = "txtDestino";
            txtDestino._CrearManteSiCodigoNoExiste = false;
            // The destination holds a new code, so existence validation, the maintenance form, the
            // browser and the description label are turned off; MostrarBrowserDestino can
            // re-enable the browser later.
            txtDestino._Validar_Codigo = false;
            txtDestino._Mostrar_Mante = false;
            txtDestino._Mostrar_Browser = false;
            txtDestino._Esconder_Label = true;
            txtDestino.TabIndex = 1;

            (txtDestino as Control).Validating += new CancelEventHandler(txtDestino_Validating);
            if (txtDestino is ewtxtcodlabel)
            {
                (txtDestino as ewtxtcodlabel)._Browser_Click_Before += new ewtxtcodlabel.Delegar_Browser_Before(TxtDestino_Browser_Click_Before);
                (txtDestino as ewtxtcodlabel)._Browser_Click_After += new ewtxtcodlabel.Delegar_Browser_After(TxtDestino_Browser_Click_After);
            }

            ewlabelCodigoBlanco.Visible = lGeneraCodigoSiEsBlanco;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The code is read before RedibujarControl and written back after it, so the origin
            // code is still shown once the control has been redrawn.
            if (txtOrigen is ewtxtcodlabel)
            {
                string lcCodigo = txtOrigen._Codigo;
                txtOrigen.RedibujarControl();
                txtOrigen._Codigo = lcCodigo;
            }

            // Focus goes to the destination because that is the field the user is expected to fill
            // in.
            txtDestino.Focus();
        }

        private void MostrarOcultarBrowserDestino(Boolean mostrar)
        {
            // The null check covers forms built with the first constructor, where no destination
            // control is created.
            if (txtDestino != null)
                txtDestino._Mostrar_Browser = mostrar;
        }

        #region EventosTxtOrigen


        private void TxtOrigen_Browser_Click_After(bool tlAceptar)
        {
            BrowserOrigen_ClickAfter?.Invoke(txtOrigen, tlAceptar);
        }

        private void TxtOrigen_Browser_Click_Before(ref bool tlOk)
        {
            BrowserOrigen_ClickBefore?.Invoke(txtOrigen, ref tlOk);
        }

        #endregion

        #region EventosTxtDestino

        private void TxtDestino_Browser_Click_After(bool tlAceptar)
        {
            BrowserDestino_ClickAfter?.Invoke(txtOrigen, tlAceptar);
        }

        private void TxtDestino_Browser_Click_Before(ref bool tlOk)
        {
            BrowserDestino_ClickBefore?.Invoke(txtOrigen, ref tlOk);
        }

        #endregion

        #region FuncionesFormulario

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The cast requires the origin control to be an ewtxtcodlabel; the value is compared
            // with the code the dialog was opened with.
            var codigoOrigen = ((ewtxtcodlabel)txtOrigen)._Codigo;
            if (!codigoOrigen.Equals(_codigoOrigen))
            {
                var tipo = _ewMante.GetType();
                // A fresh instance is made with the parameterless constructor of the same runtime
                // type, so none of the previous instance's state carries over to the new origin.
                _ewMante = Activator.CreateInstance(tipo) as ewMante;
                Aceptar_CambioCodigoOrigenBefore?.Invoke(_ewMante, ref codigoOrigen);
                _ewMante._Codigo = codigoOrigen;
            }
            // The code actually used for the copy comes back in CodigoDestino, which can differ
            // from what was typed.
            IResultadoDuplicacion resDuplicacion = _ewMante._Duplicar(txtDestino._Codigo);
            if (!resDuplicacion.EjecucionCorrecta)
            {
                // On failure the error is kept in lcMsgError and the form still closes below, so
                // the caller must check DialogResult and lcMsgError.
                DialogResult = DialogResult.None;
                lcMsgError = resDuplicacion.Error;
            }
            else
            {
                DialogResult = DialogResult.Yes;
                // The returned code is written both to the destination field and to lcNewCodigo.
                this.lcNewCodigo = txtDestino._Codigo = resDuplicacion.CodigoDestino;
            }

            Close();
        }

        #endregion

        #region EventosFormulario

        private void frmDuplicarMante_Load(object sender, EventArgs e)
        {
        }

        private void txtDestino_Validating(object sender, CancelEventArgs e)
        {
            // Applies only when the sender's runtime type is named txtArticulo. For example, " A1"
            // trims to "A1", which is not empty, and its first character is a space, so the
            // message is shown, the field is cleared and Cancel keeps focus in it. "   " trims to
            // empty and passes.
            if (sender.GetType().Name == "txtArticulo" && !string.IsNullOrEmpty(txtDestino._Codigo.Trim())
                && txtDestino._Codigo.Substring(0, 1) == " ")
            {
                _MessageBox("No está permitido dar de alta nuevos artículos con espacios en el inicio del código '" + txtDestino._Codigo + "'.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtDestino._Codigo = "";
                e.Cancel = true;
            }
        }

        #endregion

    }
}
