/*
 * Dialog that records the end (baja) of the company's certified-invoicing system. It shows the
 * VERI*FACTU or NO VERI*FACTU explanation panel, asks for an end date and the system to move to,
 * and on confirmation writes both into the ConfigFactuCert given to the constructor. The
 * parameterless constructor wires the events; the config constructor then seeds the date, lays out
 * the panels, fills the system combo and hides the reason fields, in that order. An empty custom
 * format on the date picker stands for "no date chosen" until ValueChanged gives it a date format.
 * btSi_Click runs its checks in sequence and stops at the first failure; only when all of them
 * pass does it update the config and return OK.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Clase de formulario para la baja en facturación certificada
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class frmOpcionesEmpresaBaja : FormBase
    {
        #region VARIABLES

        /// <summary>
        /// Configuration being ended. It is read to choose texts, combo rows and rules, and it is
        /// written by btSi_Click on success. It is null when only the parameterless constructor has
        /// run, so the methods that read it need the other constructor.
        /// </summary>
        private ConfigFactuCert _FactuCerConfig;

        /// <summary>
        /// Label "VERI*FACTU" or "NO VERI*FACTU". MostrarTexto overwrites it, and the error
        /// messages in btSi_Click show it.
        /// </summary>
        private string _TituloVeriFactu = FACTUCERT._TituloVeriFactu;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public frmOpcionesEmpresaBaja()
        {
            this.InitializeComponent();
            this.IconMensaje.Image = brinoria.images.Properties.Resources.message_question_64;
            this._MenuOpcionesBoton = false;

            // Event wiring runs only at run time, so the designer surface does not fire the
            // handlers while the form is edited.
            if (!this.DesignMode)
            {
                this.btSi.Click += new System.EventHandler(this.btSi_Click);
                this.btNo.Click += new System.EventHandler(this.btNo_Click);
                // Picking a date goes through ewdateFechaBaja_ValueChanged, which replaces the
                // empty custom format that btSi_Click treats as "no date chosen".
                this.ewdateFechaBaja.ValueChanged += new System.EventHandler(this.ewdateFechaBaja_ValueChanged);
                this.ewdateFechaBaja.Format = DateTimePickerFormat.Custom;
                this.ewcmbNuevoSistema.SelectedValueChanged += EwcmbNuevoSistema_SelectedValueChanged;
            }
        }

        /// <summary>
        /// CONSTRUCTOR PARA EL FORMULARIO
        /// </summary>
        public frmOpcionesEmpresaBaja(ConfigFactuCert oFactuCerConfig)
            : this()
        {
            // Everything after this line reads the config, so it must be stored first.
            _FactuCerConfig = oFactuCerConfig;

            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                // ValueChanged is already attached by this(), so when this assignment changes the
                // value the handler also sets a visible date format. The default is 31 December of
                // the current year, which meets the "31/12 from 2027" rule in btSi_Click.
                this.ewdateFechaBaja.Value = new DateTime(DateTime.Today.Year, 12, 31);
            }
            else //No Verifactu
            {
                ewdateFechaBaja.Format = DateTimePickerFormat.Custom;
                // Leaves the picker blank, so the user must pick a date or btSi_Click rejects the
                // form.
                ewdateFechaBaja.SetCustomFormatEmpty();
            }

            this.MostrarTexto();
            this.PopulateNuevoSistema();
            // Runs after PopulateNuevoSistema, so the reason fields start hidden even if binding
            // the combo raised SelectedValueChanged and showed them.
            this.MostrarNoObligada();
        }

        #endregion

        #region METHODS

        private void EwcmbNuevoSistema_SelectedValueChanged(object sender, System.EventArgs e)//Ocultar motivo no obligada si nuevo sistema no es no obligada.
        {
            // SelectedValue is the int "id" column of the DataTable built in PopulateNuevoSistema,
            // so both sides are compared as the decimal text of the enum value.
            if (this.ewcmbNuevoSistema.SelectedValue.ToString() == Convert.ToString((int)NuevoSistema_Baja.NoObligado))
            {
                //Mostramos motivo no obligada
                this.lblMotivoNoObligada.Visible = true;
                this.txtMotivoNoObligada.Visible = true;
            }
            else
            {
                //Ocultamos motivo no obligada
                this.lblMotivoNoObligada.Visible = false;
                this.txtMotivoNoObligada.Visible = false;
            }
        }

        /// <summary>
        /// METODO GENERICO PARA MOSTRAR LOS TEXTOS DEL FORMULARIO
        /// </summary>
        private void MostrarTexto()
        {
            // Any system other than VeriFactu gets the NO VERI*FACTU wording, here and in
            // _TituloVeriFactu.
            this.Text = "Baja en  " + Convert.ToString(_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu ? "VERI*FACTU" : "NO VERI*FACTU");
            this._TituloVeriFactu = _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu ? "VERI*FACTU" : "NO VERI*FACTU";//Esto sale tambien en los mensajes al final.

            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            { 
                panelVerifactu.Visible = true;
                panelNoVerifactu.Visible = false;
                // The VERI*FACTU layout shrinks the notice panel and moves the fields up. With the
                // designer sizes, panelCampos goes from Top 187, Height 229 to Top 147, Height
                // 239, and the confirmation label lands at 147 + 239 + 10 = 396.
                panelVerifactu.Height = panelVerifactu.Height - 20;
                panelCampos.Top = panelCampos.Top - 40;
                panelCampos.Height = panelCampos.Height + 10;
                // The anchor is cleared while the form height shrinks by 25, so the Bottom|Right
                // anchor does not carry the label upward. It is restored afterwards for later
                // resizes.
                ewlabelConfirmar.Anchor = AnchorStyles.None;
                ewlabelConfirmar.Top = panelCampos.Top + panelCampos.Height + 10;
                this.Height = this.Height - 25;
                ewlabelConfirmar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            }
            else
            {
                panelVerifactu.Visible = false;
                panelNoVerifactu.Visible = true;
                // Puts the fields directly under the NO VERI*FACTU panel. With the designer values
                // this gives 18 + 163 = 181.
                panelCampos.Top = panelNoVerifactu.Top + panelNoVerifactu.Height;
            }
            this.ewlabelConfirmar.Text = "¿Desea confirmar la baja en " + this._TituloVeriFactu + "?";
        }

        /// <summary>
        /// METODO PARA MOSTRAR EL MOTIVO NO OBLIGADA POR PANTALLA
        /// </summary>
        private void MostrarNoObligada()
        {
            this.lblMotivoNoObligada.Visible = false;
            this.txtMotivoNoObligada.Visible = false;
        }

        /// <summary>
        /// CUANDO HAY CAMBIOS EN EL DATE
        /// </summary>
        private void ewdateFechaBaja_ValueChanged(object sender, EventArgs e)
        {
            (sender as brinoria.objetos.ewdatetime).SetCustomFormat(brinoria.objetos.ewdatetimebase.TypeFormat.DATE);
            (sender as brinoria.objetos.ewdatetime).Width = 105;
        }

        /// <summary>
        /// CARGAR LOS DATOS DEL NUEVO SISTEMA
        /// </summary>
        private void PopulateNuevoSistema(object selectedvalue = null)
        {
            // The DataTable assigned below replaces whatever source this call sets.
            this.ewcmbNuevoSistema.__SetEnumSource(typeof(NuevoSistema_Baja), null);

            object selectedvalueConvert = null;
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(string));
            foreach (NuevoSistema_Baja value in Enum.GetValues(typeof(NuevoSistema_Baja)))
            {
                // TicketBai is never offered. It is matched by its description text, not by its
                // value.
                if (value._GetEnumDescription() != NuevoSistema_Baja.TicketBai._GetEnumDescription())
                {
                    //No se ofrece como nuevo sistema el mismo del que se da de baja
                    if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido && value == NuevoSistema_Baja.Requerido)
                    {
                        continue;
                    }
                    if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu && value == NuevoSistema_Baja.VeriFactu)
                    {
                        continue;
                    }
                    // Rows keep enum order. btSi_Click treats index 0 as "nothing selected", so
                    // the first enum value kept here acts as the placeholder row.
                    dt.Rows.Add(new object[] { (int)value, value._GetEnumDescription() });
                    // The optional selectedvalue only reselects an entry that survived the
                    // filters. The constructor passes none, so the first row stays selected.
                    if (selectedvalue != null && (int)value == (int)selectedvalue)
                    {
                        selectedvalueConvert = (int)value;
                    }
                }
            }

            // Setting DataSource before ValueMember and DisplayMember matches the order WinForms
            // binding expects. SelectedValue becomes the int id.
            this.ewcmbNuevoSistema.DataSource = dt;
            this.ewcmbNuevoSistema.ValueMember = "id";
            this.ewcmbNuevoSistema.DisplayMember = "nombre";
            if (selectedvalueConvert != null)
            {
                this.ewcmbNuevoSistema.SelectedValue = selectedvalueConvert;
            }
        }

        /// <summary>
        /// Metodo para el click en el boton de si
        /// </summary>
        private void btSi_Click(object sender, EventArgs e)
        {
            //SI NO HEMOS IDENTIFICADO LA FECHA INDICAMOS EL MENSAJE DE ERROR
            if (string.IsNullOrWhiteSpace(this.ewdateFechaBaja.CustomFormat))
            {
                // Each failed check shows a message and sets DialogResult None, which keeps a
                // modal dialog open so the user can correct the entry.
                FUNCTIONS._MessageBox("Ha de indicar una fecha de baja del sistema de facturación y esta ha de ser posterior a la fecha de activación.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            //FECHA BAJA < FECHA SISTEMA
            if (this.ewdateFechaBaja.Value.Date < DateTime.Today.Date)
            {
                FUNCTIONS._MessageBox("La fecha de baja indicada es anterior a la fecha de sistema. " + Environment.NewLine + Environment.NewLine + "Ha de informar una fecha de baja posterior o igual a la fecha de sistema.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            //FECHA BAJA < FECHA ALTA
            if (this.ewdateFechaBaja.Value < this._FactuCerConfig._Fec_Alta.Date)
            {
                FUNCTIONS._MessageBox("La fecha de baja indicada es anterior a la fecha de activación de la facturación certificada. " + Environment.NewLine + "Ha de informar una fecha posterior o igual a la fecha de activación.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                // This runs only for VeriFactu, before the year rule below.
                FunctionsExtraidasAddons._ObtenerFechaObligadoEnvioAPROenVerifactu(FunctionsExtraidasAddons._ObtenerTipoEmpresaPorCif(FunctionsExtraidasAddons._ObtenerCifEmpresa()));//Establece fecha obligacion en la config.

                //Solo puede indicarse 31/12/YYYY
                if (this.ewdateFechaBaja.Value.Year >= 2027)
                {
                    if (Convert.ToDateTime(this.ewdateFechaBaja.Value).Day != 31 || Convert.ToDateTime(this.ewdateFechaBaja.Value).Month != 12)
                    {
                        FUNCTIONS._MessageBox("La fecha de baja indicada no es correcta." + Environment.NewLine + Environment.NewLine + "Desde el año 2027 la fecha de baja sólo puede ser 31/12 del año correspondiente.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        return;
                    }
                }
            }
            //NUEVO SISTEMA NO_SELECCIONAR
            if (ewcmbNuevoSistema.SelectedIndex == 0 ||
                ewcmbNuevoSistema.SelectedValue == null)
            {
                FUNCTIONS._MessageBox("Ha de indicar el nuevo sistema tras la baja.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            //NUEVO SISTEMA NOT OBLIGADA, INFORMAR MOTIVO EL CUAL NO ESTÁ OBLIGADA
            if (ewcmbNuevoSistema.SelectedValue.ToString() == Convert.ToString((int)NuevoSistema_Baja.NoObligado) && String.IsNullOrEmpty(this.txtMotivoNoObligada.Text))
            {
                FUNCTIONS._MessageBox("Imposible marcar la baja en " + _TituloVeriFactu + Environment.NewLine + "El nuevo sistema seleccionado es No obligada y no ha informado el motivo por el cual no está obligada.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            //BAJA < ULTIMO DOCUMENTO
            string _Filtro = "fecha_fac >= " + DB.SQLString(Convert.ToDateTime(ewdateFechaBaja.Value));
            // Any certified invoice or ticket with fecha_fac on or after the chosen date blocks
            // the end date.
            if (FACTUCERT._GetFacturasCertificadas(true, true, "", "", _Filtro) > 0)
            {
                FUNCTIONS._MessageBox("Imposible activar la baja en " + _TituloVeriFactu + Environment.NewLine + "Tiene facturas o tickets certificados con fecha igual o posterior a la fecha de baja indicada." + Environment.NewLine + "Tendrá que indicar una fecha de baja posterior a la fecha de dichos documentos.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            // Drafts are checked only when moving to NoObligado or SII. The quoted date is passed
            // as the filter argument.
            if (((NuevoSistema_Baja)this.ewcmbNuevoSistema.SelectedValue == NuevoSistema_Baja.NoObligado || (NuevoSistema_Baja)this.ewcmbNuevoSistema.SelectedValue == NuevoSistema_Baja.SII) &&
                FACTUCERT._GetFacturasBorrador(true, true, "", "", DB.SQLString(Convert.ToDateTime(ewdateFechaBaja.Value))) > 0)
            {
                FUNCTIONS._MessageBox("Imposible activar la baja en " + _TituloVeriFactu + Environment.NewLine + "Tiene facturas o tickets tipo borrador con fecha igual o posterior a la fecha de baja indicada." + Environment.NewLine + "Tendrá que borrar dichos documentos si quiere darse de baja en " + _TituloVeriFactu, "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // This check sets Cancel, unlike the others. On a modal dialog that closes the
                // form instead of keeping it open.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            // Requerido and VeriFactu each record the date and flag in their own config fields.
            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                this._FactuCerConfig._Fec_Baja_NV = this.ewdateFechaBaja.Value.Date;
                _FactuCerConfig._BajaNV = true;
            }
            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                this._FactuCerConfig._Fec_Baja_Verifactu = this.ewdateFechaBaja.Value.Date;
                _FactuCerConfig._Baja = true;
            }
            // The new system and the reason text are stored for every system. The reason is stored
            // even when its fields are hidden.
            _FactuCerConfig._NSistema = (int)this.ewcmbNuevoSistema.SelectedValue;
            _FactuCerConfig._MotivoNoFu = this.txtMotivoNoObligada.Text;
            // OK tells the caller that _FactuCerConfig now holds the end date and the new system.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Metodo para el click en el boton no
        /// </summary>
        private void btNo_Click(object sender, EventArgs e)
        {
            // Nothing in the config is changed. A modal dialog closed this way reports Cancel.
            this.Close();
        }

        /// <summary>
        /// Evento on shown del formulario
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Centering happens at show time, so it uses the height that MostrarTexto may have
            // reduced.
            this.CenterToScreen();
        }

        #endregion
    }
}
