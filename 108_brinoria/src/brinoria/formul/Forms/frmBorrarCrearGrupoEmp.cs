/*
 * Collects either the way to delete a company group or the settings for creating a new one,
 * depending on the mode given to the constructor. The constructor stores the mode and sets the
 * title. OnLoad hides the section that mode does not use, shrinks the form by that height and
 * moves it down by half of it. Event handlers keep the year spinner, the split-year date pickers,
 * the radio buttons and two mutually exclusive checkboxes consistent. On accept, the input is
 * validated: any failure shows a message and resets DialogResult so the dialog stays open, and in
 * create mode the control values are then copied into the public _CfgCrearGrupo_* fields for the
 * caller, while delete mode leaves its answer in _TipoBorrado.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public partial class frmBorrarCrearGrupoEmp : FormDialog
    {
        /// <summary>
        /// Values line up with the combo indices built in OnLoad: index 0 (blank) is NoDeclarado, 1
        /// is Desvincular and 2 is Eliminar, which is the mapping the SelectionChangeCommitted
        /// handler applies.
        /// </summary>
        public enum TipoBorradoGrupoEmpresa
        {
            NoDeclarado,
            Desvincular,
            Eliminar
        }
        /// <summary>
        /// Chosen by the caller through the constructor; Nodeclarada, being the first member, is
        /// also the field's default, so an unhandled value gets the delete layout in OnLoad and no
        /// validation on accept.
        /// </summary>
        public enum OperativaPantalla
        {
            Nodeclarada,
            BorrarGrupo,
            CrearGrupo
        }
        /// <summary>
        /// These results are written by the accept handler only after every check passes; FInicial
        /// and FFinal are also updated by the year and date handlers, and their defaults cover the
        /// whole current calendar year.
        /// </summary>
        public bool _CfgCrearGrupo_EjerPartido   = false;
        public bool _CfgCrearGrupo_ConservarClientes = false;
        public bool _CfgCrearGrupo_ConservarUsuarios = false;
        public bool _CfgCrearGrupo_LongitudesEstandar = false;
        public string _CfgCrearGrupo_NombreEmpresa  = "";
        public string _CfgCrearGrupo_CifEmpresa     = "";
        public string _CfgCrearGrupo_Ejercicio      = "";
        public DateTime _CfgCrearGrupo_FInicial     = new DateTime(DateTime.Now.Year, 1 , 1);
        public DateTime _CfgCrearGrupo_FFinal       = new DateTime(DateTime.Now.Year, 12, 31);

        private frmBorrarCrearGrupoEmp.OperativaPantalla  _Operativa;
        /// <summary>
        /// Holds the delete mode chosen in the combo; it stays NoDeclarado until a non-blank entry
        /// is picked, and accept rejects that case in delete mode.
        /// </summary>
        public frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa _TipoBorrado = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.NoDeclarado;
        public string _GrupoCrearBorrar = ""; 

        #region Initialize

        public frmBorrarCrearGrupoEmp(frmBorrarCrearGrupoEmp.OperativaPantalla toOperativa) 
        {
            InitializeComponent();

            // Only BorrarGrupo and CrearGrupo are stored; any other value leaves _Operativa at its
            // default and keeps the designer title.
            switch (toOperativa)
            {
                case frmBorrarCrearGrupoEmp.OperativaPantalla.BorrarGrupo:
                    _Operativa = toOperativa;
                    this.Text  = "Borrar grupo de empresa";
                    break;
                case frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo:
                    _Operativa = toOperativa;
                    this.Text  = "Crear grupo de empresa";
                    ewchkConservarUsuarios.Checked = true;
                    break;
            }

            if (!this.DesignMode)
            {
                // The designer's fixed limit of 15 characters is replaced with the field length
                // the global dictionary reports for the CIF, so the box matches the stored column
                // size; this call is skipped in the designer.
                ewtxtCifEmpresa.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            switch (_Operativa)
            {
                case frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo:
                    // Ocultamos la zona de selección del tipo de borrado.
                    this.ewnumericupdown1.Value        = DateTime.Today.Year;
                    this.ewdatetimeFIniEjerParti.Value = new DateTime(DateTime.Now.Year,  1, 1);
                    this.ewdatetimeFFinEjerParti.Value = new DateTime(DateTime.Now.Year, 12, 31);
                    
                    // At the designed sizes this is 31 + 112 = 143 pixels, so the form loses 143
                    // pixels of height and moves down 71, keeping its centre where it was.
                    int liSubTracVal2 = this.ewPanelTituloTipoBorrado.Height + this.ewpanelAsocTipoBorrado.Height;

                    this.ewPanelTituloTipoBorrado.Visible = false;
                    this.ewpanelAsocTipoBorrado.Visible   = false;

                    this.ewFlowLayoutPanel1.Height -= liSubTracVal2;
                    this.Height                    -= liSubTracVal2;
                    this.Top                       += Convert.ToInt32(liSubTracVal2 / 2);

                    this.ewtxtNombreEmpresa.Focus();
                    break;
                default:
                    // Ocultamos la zona de configuración de creación de grupo.
                    int liSubTracVal = this.ewPanelTituloConfigCreaGrupo.Height + this.ewPanelAsocConfigCreaCampo.Height;

                    this.ewPanelTituloConfigCreaGrupo.Visible = false;
                    this.ewPanelAsocConfigCreaCampo.Visible   = false;

                    this.ewFlowLayoutPanel1.Height -= this.ewPanelTituloConfigCreaGrupo.Height + this.ewPanelAsocConfigCreaCampo.Height;
                    this.Height                    -= this.ewPanelTituloConfigCreaGrupo.Height + this.ewPanelAsocConfigCreaCampo.Height;
                    this.Top                       += Convert.ToInt32(liSubTracVal / 2);

                    // Preparamos el combo.
                    this.ewcomboboxTipoBorrado.Items.Add("");
                    this.ewcomboboxTipoBorrado.Items.Add("Desvincular grupo de empresas");
                    this.ewcomboboxTipoBorrado.Items.Add("Eliminar grupo de empresas");
                    break;
            }
        }

        #endregion

        #region Funcionalidad Objetos Usuario

        private void ewcomboboxTipoBorrado_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedIndex drives both the explanatory text and _TipoBorrado; the first entry is
            // an empty string so the user must actively pick a mode.
            switch ((sender as ewcombobox).SelectedIndex)
            {
                case 0:
                    this.ewlblComentario.Text = "";
                    _TipoBorrado              = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.NoDeclarado;
                    break;
                case 1:
                    this.ewlblComentario.Text = "Desvincula de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " las bases de datos del grupo de empresa pero no elimina físicamente los datos permaneciendo éstos en el servidor SQL.";
                    _TipoBorrado              = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Desvincular;
                    break;
                case 2:
                    this.ewlblComentario.Text = "Elimina físicamente todas las bases de datos del grupo de empresa del servidor SQL.";
                    _TipoBorrado              = frmBorrarCrearGrupoEmp.TipoBorradoGrupoEmpresa.Eliminar;
                    break;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_Operativa == frmBorrarCrearGrupoEmp.OperativaPantalla.BorrarGrupo)
            {
                // A value of 0 or less covers both the blank first entry and no selection at all
                // (-1).
                if (this.ewcomboboxTipoBorrado.SelectedIndex <= 0)
                {
                    _MessageBox("Antes de proceder debe seleccionar el tipo de borrado del grupo de empresa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            else if (_Operativa == frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo)
            {
                // Checks run in a fixed order (name, CIF, then split-year dates) and stop at the
                // first failure, moving focus to the offending field.
                if( String.IsNullOrWhiteSpace(this.ewtxtNombreEmpresa.Text))
                {
                   _MessageBox("No ha declarado el nombre correspondiente a la empresa del nuevo grupo a crear.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                   this.DialogResult = DialogResult.None;
                   this.ewtxtNombreEmpresa.Focus();
                   return;
                }

                if (String.IsNullOrWhiteSpace(this.ewtxtCifEmpresa.Text))
                {
                    _MessageBox("No ha declarado el CIF correspondiente a la empresa del nuevo grupo a crear.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    this.ewtxtCifEmpresa.Focus();
                    return;
                }

                // Validación ejercicio partido.
                if (!ValidaFechasEjercicioPartido())
                    return;
            }

            // The dates are copied whether or not split year is selected, so consumers should read
            // _CfgCrearGrupo_EjerPartido before using them; the year is stored as the spinner's
            // decimal value turned into text.
            if (_Operativa == frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo)
            {
                this._CfgCrearGrupo_NombreEmpresa = this.ewtxtNombreEmpresa.Text;
                this._CfgCrearGrupo_CifEmpresa    = this.ewtxtCifEmpresa.Text;
                this._CfgCrearGrupo_ConservarClientes = this.ewchkConservarClientes.Checked;
                this._CfgCrearGrupo_ConservarUsuarios = this.ewchkConservarUsuarios.Checked;
                this._CfgCrearGrupo_Ejercicio     = Convert.ToString(this.ewnumericupdown1.Value);
                this._CfgCrearGrupo_EjerPartido   = this.ewradiobuttonEjerPartido.Checked;
                this._CfgCrearGrupo_FInicial      = this.ewdatetimeFIniEjerParti.Value;
                this._CfgCrearGrupo_FFinal        = this.ewdatetimeFFinEjerParti.Value;
                this._CfgCrearGrupo_LongitudesEstandar = this.ewchkLongitudesEstandar.Checked;
            }
        }

        /// <summary>
        /// Returns true at once for the natural-year option; otherwise it applies three checks in
        /// order, keeps only the first failing message, shows it, resets DialogResult and focuses
        /// the start picker.
        /// </summary>
        private bool ValidaFechasEjercicioPartido()
        {
            if (!this.ewradiobuttonEjerPartido.Checked)
                return true;

            string psError = string.Empty;

            DateTime dtFIni = this.ewdatetimeFIniEjerParti.Value;
            DateTime dtFFin = this.ewdatetimeFFinEjerParti.Value;

            if (dtFFin < dtFIni)
                psError = "El periodo de inicio del ejercicio no puede ser inferior al periodo final del ejercicio.";

            if (string.IsNullOrWhiteSpace(psError))
            {
                // Example: a start on the 15th of a month fails here even when the end is exactly
                // a year later.
                if (dtFIni.Date.Day != 1)
                    psError = "El día de inicio de la fecha debe de ser 1.";
            }

            if (string.IsNullOrWhiteSpace(psError))
            {
                // The end must be the day before the same date one year after the start, so with
                // start day 1 a range like 1 April to 31 March of the next year passes.
                if (dtFIni.Date.AddYears(1).AddDays(-1) != dtFFin.Date)
                    psError = "El periodo debe tener 12 meses.";
            }

            // For example, 1 April to 30 March of the next year passes the first two checks but
            // fails the twelve-month rule.
            if (!string.IsNullOrWhiteSpace(psError))
            {
                _MessageBox(psError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.DialogResult = DialogResult.None;

                this.ewdatetimeFIniEjerParti.Focus();
            }

            return string.IsNullOrWhiteSpace(psError);
        }

        /// <summary>
        /// Moves the split-year period into the spinner's year while keeping its start month and
        /// day. Example: a start of 1 April moved to a year two later becomes 1 April of that year,
        /// and the end becomes 31 March of the year after.
        /// </summary>
        private void Ewnumericupdown1_ValueChanged(object sender, EventArgs e)
        {
            DateTime dtFInicial   = ewdatetimeFIniEjerParti.Value;

            int     liNuevoEjerAnt    = Convert.ToInt32(dtFInicial.Year);
            int     liNuevoEjer       = Convert.ToInt32((sender as ewnumericupdown).Value);
            
            if (liNuevoEjer != liNuevoEjerAnt)
            {
                DateTime dtNueveFecha = this.ewdatetimeFIniEjerParti.Value;

                // AddYears clamps 29 February to 28 February when the target year is not a leap
                // year.
                dtNueveFecha = ChangeYear(dtNueveFecha, liNuevoEjer);

                this.ewdatetimeFIniEjerParti.Value = dtNueveFecha;
                this.ewdatetimeFFinEjerParti.Value = dtNueveFecha.AddDays(-1).AddYears(1);

                this._CfgCrearGrupo_FInicial = ewdatetimeFIniEjerParti.Value;
                this._CfgCrearGrupo_FFinal   = ewdatetimeFFinEjerParti.Value;
            }
        }

        /// <summary>
        /// Shifts by the year difference rather than rebuilding the date, so the month and day are
        /// kept.
        /// </summary>
        private DateTime ChangeYear(DateTime dt, int newYear)
        {
            return dt.AddYears(newYear - dt.Year);
        }

        /// <summary>
        /// Each LostFocus handler runs only while the other handler's flag is clear; a flag is set
        /// when its handler starts and cleared when that handler finishes its normal path.
        /// </summary>
        bool _lModificandoIni = false;
        bool _lModificandoFin = false;

        private void EwdatetimeFIniEjerParti_LostFocus(object sender, EventArgs e)
        {
            if ( ! _lModificandoFin )
            {
                _lModificandoIni = true;

                ewdatetime loElement = sender as ewdatetime;

                // Only a start date inside the spinner's year recalculates the end; otherwise
                // neither the end picker nor the flag is touched.
                if ( ewnumericupdown1.Value == loElement.Value.Year )
                {

                  // For 29 February of a leap year, stepping back a day first gives 28 February of
                  // the next year, whereas adding the year first would give 27 February.
                  if ( loElement.Value.Day == 29 && loElement.Value.Month == 2 )
                    ewdatetimeFFinEjerParti.Value = loElement.Value.AddDays(-1).AddYears(1);
                  else
                    ewdatetimeFFinEjerParti.Value = loElement.Value.AddYears(1).AddDays(-1);

                  _CfgCrearGrupo_FFinal = ewdatetimeFFinEjerParti.Value;

                  _lModificandoIni = false;
                }
            }
        }

        private void EwdatetimeFFinEjerParti_LostFocus(object sender, EventArgs e)
        {
            if ( ! _lModificandoIni )
            {

                _lModificandoFin = true;

                ewdatetime loElement = sender as ewdatetime;

                DateTime ldtTmpFIni = _CfgCrearGrupo_FInicial;

                // Derives the start from the end; for example, an end of 31 March gives a start of
                // 1 April of the previous year.
                ewdatetimeFIniEjerParti.Value = loElement.Value.AddYears(-1).AddDays(1);

                // A start that falls outside the spinner's year is undone by restoring the last
                // accepted start held in _CfgCrearGrupo_FInicial.
                if ( ewnumericupdown1.Value != ewdatetimeFIniEjerParti.Value.Year )
                {
                  ewdatetimeFIniEjerParti.Value = ldtTmpFIni;
                  return;
                }

                _CfgCrearGrupo_FInicial = ewdatetimeFIniEjerParti.Value;

                _lModificandoFin = false;
            }
        }

        private void ewradiobuttonEjerNatural_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button acts, so the unchecked partner's own CheckedChanged
            // event does nothing; the natural year disables both date pickers.
            if ((sender as ewradiobutton).Checked)
            {
                ewradiobuttonEjerPartido.Checked    = false;

                ewdatetimeFIniEjerParti.Enabled = false;
                ewdatetimeFFinEjerParti.Enabled = false;
            }
        }

        private void ewradiobuttonEjerPartido_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as ewradiobutton).Checked)
            {
                ewradiobuttonEjerNatural.Checked = false;

                ewdatetimeFIniEjerParti.Enabled = true;
                ewdatetimeFFinEjerParti.Enabled = true;
            }
        }

        /// <summary>
        /// Standard field lengths and keeping customers exclude each other: checking one unchecks
        /// and disables the other, and unchecking it re-enables the other.
        /// </summary>
        private void ewchkLongitudesEstandar_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ewchkLongitudesEstandar.Checked)
            {
                this.ewchkConservarClientes.Checked = false;
                this.ewchkConservarClientes.Enabled = false;
            }
            else
                this.ewchkConservarClientes.Enabled = true;
        }

        private void ewchkConservarClientes_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ewchkConservarClientes.Checked)
            { 
                this.ewchkLongitudesEstandar.Checked = false;
                this.ewchkLongitudesEstandar.Enabled = false;
            }
            else
                this.ewchkLongitudesEstandar.Enabled = true;
        }


        #endregion
    }
}
