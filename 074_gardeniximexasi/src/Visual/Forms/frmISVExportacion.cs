/*
 * Shows the export options dialog: a read-only help text, a destination folder box, and two
 * checkboxes. The constructor fills the help text and binds the folder box to RutaExportacion and
 * the adapt checkbox to _Adap_AsiC. Neither property raises a change notification, so each binding
 * is re-read by hand after the property is set. On closing with OK, the folder is checked first;
 * only if it passes is RevisarRutaExportacion called, which writes the folder and the adapt flag
 * to imexasiConfig when either differs from what is saved.
 */
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.Forms
{
    public partial class frmISVExportacion : FormDialog
    {
        #region Variables locales

        /// <summary>
        /// Read once, when the form is constructed. It is used in the text about liquidation and
        /// opening/closing entries, while _PopulateInfo reads its own copy for the first line.
        /// </summary>
        private string _cNameProd = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto"));
        /// <summary>
        /// Stays empty until _PopulateInfo reads it from the global variables.
        /// </summary>
        private string _cIVA = string.Empty;

        private string _RutaExportacion = String.Empty;
        #endregion

        #region Propiedades

        /// <summary>
        /// The getter trims, so the validation in OnClosing and the comparison with the saved
        /// config both see the path without surrounding spaces. The setter raises no change event,
        /// so bound controls only show a new value after ReadValue is called.
        /// </summary>
        public string RutaExportacion
        {
            get { return _RutaExportacion.Trim(); }
            set
            {
                if (_RutaExportacion != value)
                {
                    _RutaExportacion = value;
                }
            }
        }
        private bool _lAdap_AsiC = true;
        /// <summary>
        /// Bound to the Checked state of ewcheckboxAdap_AsiC. Its default of true matches the
        /// checkbox's designer state. RevisarRutaExportacion reads the backing field directly.
        /// </summary>
        public bool _Adap_AsiC
        {
            get { return _lAdap_AsiC; }
            set
            {
                if (_lAdap_AsiC != value)
                {
                    _lAdap_AsiC = value;
                }
            }
        }
        /// <summary>
        /// Has no backing field and reads or writes the checkbox itself. This value is not written
        /// to imexasiConfig in this class.
        /// </summary>
        public bool _BloquearAsientosExportados 
        { 
            get { return ewcheckboxAsientosExportados.Checked; } 
            set { ewcheckboxAsientosExportados.Checked = value; } 
        }
        #endregion

        #region Constructor y OnCreateControl

        public frmISVExportacion()
        {
            this.InitializeComponent();

            // These steps are skipped in the designer, so the resource image and the
            // global-variable lookups run only at runtime.
            if (!base.DesignMode)
            {
                this.buttonFolder.Image = brinoria.images.Properties.Resources.open_folder_review_16;
                this.buttonFolder._PropiedadesDeEstilos._AplicarEstilos = false;
                this.buttonFolder.FlatStyle = FlatStyle.Flat;
                this.buttonFolder.FlatAppearance.BorderSize = 0;

                // Must run after InitializeComponent, because it adds bindings to controls created
                // there.
                _PopulateInfo();
            }
        }

        #region OnCreateControl

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            ewtextboxInformacion.ReadOnly = true;
        }
        #endregion
        #endregion

        #region Métodos

        private void _PopulateInfo()
        {
            _cIVA = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));
            string _cNameProducto = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_nameproducto"));
            // For example, if wc_iva is "IVA", the first check reads "Revisar la configuración en
            // … de los Tipos de IVA y Tipos de retención…".
            string cInformacion = "Comprobaciones:" + Environment.NewLine
                + " - Revisar la configuración en " + _cNameProducto + " de los Tipos de " + _cIVA + " y Tipos de retención y configuración de modelos fiscales."
                + Environment.NewLine + Environment.NewLine + "Adaptación de asientos en el fichero para que sea importable en ContaPlus:" + Environment.NewLine
                + " - Los apuntes de recargo de equivalencia soportado no se traspasan, los importes de dichos apuntes se traspasan sumados al apunte de gasto del asiento." + Environment.NewLine
                + " - Si ha utilizado una misma cuenta para contabilizar " + _cIVA + " e " + _cIVA + " + Recargo, al exportar se exportarán usando dos cuentas diferentes." + Environment.NewLine
                + " - Si se ha utilizado para el recargo de equivalencia repercutido una cuenta 4770, al exportar se cambiará por una cuenta 4750." + Environment.NewLine
                + Environment.NewLine + "Exportación:" + Environment.NewLine
                + " - Sólo se exportan las cuentas contables incluidas en los asientos exportados." + Environment.NewLine
                + " - Si está trabajando con multidivisa revise el código ISO en las divisas con el código ISO 4217 de divisa que corresponda." + Environment.NewLine
                + " - Es necesario configurar en las cuentas de impuestos el Tipo de IVA o Tipo de IRPF." + Environment.NewLine
                + " - Los asientos de liquidación de " + _cIVA + " e IRPF no se exportarán a Contaplus debido al diferente tratamiento a nivel de " + _cIVA + " entre " + _cNameProd + " y Contaplus." + Environment.NewLine
                + "   La liquidación de los mismos periodos se deberá de realizar en Contaplus." + Environment.NewLine
                + " - Revise los asientos de apertura o cierre en los cuales exista algún apunte para cuentas de " + _cIVA + ". "
                + "Debido al diferente tratamiento del " + _cIVA + " entre " + _cNameProd + " y Contaplus, pueden existir diferencias en los saldos de dichas cuentas." + Environment.NewLine + Environment.NewLine;

            ewtextboxInformacion.Text = cInformacion;

            // The binding is created with formatting enabled. ReadValue copies the current
            // property value into the textbox right away, because the property never notifies.
            // Index 0 assumes this is the only binding on the control.
            this.ewtbFileToSave.DataBindings.Add("Text", this, "RutaExportacion", true);
            this.ewtbFileToSave.DataBindings[0].ReadValue();
            this.ewcheckboxAdap_AsiC.DataBindings.Add("Checked", this, "_Adap_AsiC", true);
            this.ewcheckboxAdap_AsiC.DataBindings[0].ReadValue();
        }

        #endregion
        #region Eventos

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // Cancelling the folder dialog leaves the current path untouched.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.RutaExportacion = folderBrowserDialog1.SelectedPath;
                // Needed because the setter raises no notification; without it the textbox would
                // keep showing the old path.
                this.ewtbFileToSave.DataBindings[0].ReadValue();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Only an OK result is validated, so other closes skip both the checks and the config
            // save. A path of only spaces fails the blank check before the existence check.
            // Setting e.Cancel keeps the dialog open so the user can correct the path.
            if (this.DialogResult == DialogResult.OK)
            {
                if (string.IsNullOrWhiteSpace(RutaExportacion))
                {
                    base._MessageBox("No se puede dejar el directorio destino vacío.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                }
                else if (!System.IO.Directory.Exists(RutaExportacion))
                {
                    base._MessageBox("El directorio destino de exportación no existe.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                }

                // Saving happens only after both checks pass, so a rejected path is never stored.
                if (e.Cancel == false)
                {
                    RevisarRutaExportacion();
                }
            }
        }

        private void RevisarRutaExportacion()
        {
            gardenix.imexasi.Negocio.Clases.imexasiConfig oConfigImexasi = new Negocio.Clases.imexasiConfig();
            oConfigImexasi._Load();

            // Both sides of the comparison are trimmed. When neither the path nor the flag has
            // changed, no save is done.
            if (oConfigImexasi._RutaISV.Trim() != RutaExportacion || oConfigImexasi._Adap_AsiC != _lAdap_AsiC)
            {
                oConfigImexasi._RutaISV = RutaExportacion;
                oConfigImexasi._Adap_AsiC = _lAdap_AsiC;
                oConfigImexasi._Save();
            }
        }
        #endregion
    }

}
