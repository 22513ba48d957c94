/*
 * Runs one page of a wizard where the user picks a tax type, whether it is deductible, a
 * percentage code or custom percentage, and an equivalence surcharge, keeping these in a DatosIva
 * object through WinForms data binding. Setting _DatosIva attaches the bindings, and
 * _ValidaSiguiente removes them once the entries pass its checks, so the setter must run again
 * before the controls edit that object. Choosing a tax type goes through _TipoImpuesto, which
 * rewrites the question labels and reloads the percentage list with _CargaTipos. Each change of
 * percentage code then updates which numeric fields and rows are shown and writes the code back at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.articulo.UserControls
{
    public class TipoIvaAsistenteTipoImpuesto : brinoria.articulo.Clases.DatosAsiententeIvaBase, brinoria.articulo.Clases.IDatosAsiententeIva
    {
        /// <summary>
        /// While true, a percentage-code change coming from binding setup keeps the stored
        /// percentage and surcharge rather than zeroing them.
        /// </summary>
        private bool _NoVaciarValores;

        private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewlabel ewLabelTitulo;

        private brinoria.objetos.ewlabel ewLabelConf;

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;

        private brinoria.objetos.ewpanel ewpanel1;

        private brinoria.objetos.ewpanel ewpanel2;

        private brinoria.objetos.ewpanel ewpanel3;

        private brinoria.objetos.ewpanel ewPanelOperaciones;

        private brinoria.objetos.ewpanel ewPanelRecargo;

        private brinoria.objetos.ewpanel ewPanelIntra;

        private brinoria.objetos.ewpanel ewPanelRelaciones;

        private brinoria.objetos.ewlabel ewlabel1;

        private brinoria.objetos.ewlabel ewLabelDeducible;

        private brinoria.objetos.ewlabel ewlabel3;

        private brinoria.objetos.ewlabel ewlabel4;

        private brinoria.objetos.ewlabel ewlabel5;

        private brinoria.objetos.ewlabel ewLabelIntra;

        private brinoria.objetos.ewlabel ewLabelRelacionado;

        private brinoria.objetos.ewcombobox ewComboPorcentaje;

        private brinoria.objetos.ewnumericupdown ewPorcentaje;

        private brinoria.objetos.ewcombobox ewcombobox1;

        private brinoria.objetos.ewnumericupdown ewRecargo;

        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup4;

        private brinoria.objetos.ewradiobutton ewradiobutton1;

        private brinoria.objetos.ewradiobutton ewradiobutton2;

        private brinoria.objetos.ewcombobox ewcombobox2;

        private brinoria.objetos.ewradiobuttonGroup ewradiobuttonGroup5;

        private brinoria.objetos.ewradiobutton ewradiobutton3;

        private brinoria.objetos.ewradiobutton ewradiobutton4;

        private brinoria.objetos.ewcombobox ewComboTipoImpuesto;

        private brinoria.objetos.ewcombobox ewComboDeducible;

        private brinoria.objetos.ewcombobox ewComboAplicaRecargo;

        /// <summary>
        ///		Datos del IVA que se trabaja
        /// </summary>
        public override brinoria.articulo.Clases.DatosIva _DatosIva
        {
            get
            {
                return this._oDatos;
            }
            set
            {
                // Bindings are cleared first because WinForms throws when a second binding targets
                // the same control property.
                this._oDatos = value;
                this._RemoveBindings();
                this.ewComboTipoImpuesto.DataBindings.Add("SelectedValue", this._oDatos, "_Tipo");
                this.ewComboDeducible.DataBindings.Add("SelectedIndex", this, "_Deducible");
                this.ewRecargo.DataBindings.Add("Value", this._oDatos, "_Recargo");
                this.ewPorcentaje.DataBindings.Add("Value", this._oDatos, "_Porcentaje");
                // An empty stored code takes the combo's current code, so binding does not
                // overwrite the selection with an empty value.
                if (string.IsNullOrEmpty(this._oDatos._CodigoTipoImp))
                {
                    this._oDatos._CodigoTipoImp = System.Convert.ToString(this.ewComboPorcentaje.SelectedValue);
                }
                // The flag is raised only around this binding, so any SelectedValueChanged it
                // raises keeps the stored custom values.
                this._NoVaciarValores = true;
                this.ewComboPorcentaje.DataBindings.Add("SelectedValue", this._oDatos, "_CodigoTipoImp");
                this._NoVaciarValores = false;
                // Example: IVA at 0% hides the surcharge row, IVA at 21% shows it, and IPSI shows
                // it at any percentage.
                this.ewPanelRecargo.Visible = (this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA && this._oDatos._Porcentaje > 0m || this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI);
                this.ewComboAplicaRecargo.DataBindings.Add("SelectedIndex", this, "_AplicaRecargo");
            }
        }

        /// <summary>
        /// Maps the Sí/No combo index to the flag: index 0 ("Sí") gives true, and index 1 ("No") or
        /// any other index gives false; reading returns 0 for true and 1 for false.
        /// </summary>
        public int _AplicaRecargo
        {
            get
            {
                return (!this._oDatos._AplicaRecargo) ? 1 : 0;
            }
            set
            {
                this._oDatos._AplicaRecargo = (value == 0);
            }
        }

        /// <summary>
        /// Same index mapping as _AplicaRecargo, applied to the deductible flag.
        /// </summary>
        public int _Deducible
        {
            get
            {
                return (!this._oDatos._Deducible) ? 1 : 0;
            }
            set
            {
                this._oDatos._Deducible = (value == 0);
            }
        }

        private brinoria.articulo.Clases.DatosIva.TipoImpuesto _oTipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.NO_SELECCIONADO;

        /// <summary>
        /// Runs its body only when the value changes, so reselecting the same type keeps the loaded
        /// percentage list and current selection.
        /// </summary>
        private brinoria.articulo.Clases.DatosIva.TipoImpuesto _TipoImpuesto
        {
            get
            {
                return this._oTipoImpuesto;
            }
            set
            {
                if (this._oTipoImpuesto != value)
                {
                    this._oTipoImpuesto = value;
                    // The enum name fills each {0} placeholder, for example "¿Será un IGIC
                    // deducible?".
                    this.ewLabelDeducible.Text = string.Format("¿Será un {0} deducible?", new object[]
					{
						this._oTipoImpuesto
					});
                    this.ewLabelIntra.Text = string.Format("¿Quiere crear un tipo de {0} para operaciones intracomunitarias/ISP y relacionarlo con el que está creando actualmente?", new object[]
					{
						this._oTipoImpuesto
					});
                    this.ewLabelRelacionado.Text = string.Format("¿Quiere relacionar el tipo de {0} que está creando con un tipo de {0} de operaciones nacionales en régimen general?", new object[]
					{
						this._oTipoImpuesto
					});
                    this._CargaTipos(this._oTipoImpuesto);
                    this.ewPanelRecargo.Visible = (this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA || this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI);
                }
            }
        }

        protected System.ComponentModel.ComponentResourceManager _Resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.articulo.UserControls.TipoIvaAsistenteTipoImpuesto));




        public TipoIvaAsistenteTipoImpuesto()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The three optional rows are hidden, the tax combo is filled with one entry per enum
        /// value, and the deductible combo defaults to "Sí" and the surcharge combo to "No".
        /// </summary>
        private void TipoIvaAsistenteTipoImpuesto_Load(object sender, System.EventArgs e)
        {
            this.ewPanelOperaciones.Visible = false;
            this.ewPanelRelaciones.Visible = false;
            this.ewPanelIntra.Visible = false;
            Dictionary<string, TipoIVA.TipoImpuesto> dictionary = new Dictionary<string, TipoIVA.TipoImpuesto>();
            TipoIVA.TipoImpuesto[] array = (TipoIVA.TipoImpuesto[])System.Enum.GetValues(typeof(TipoIVA.TipoImpuesto));
            for (int i = 0; i < array.Length; i++)
            {
                TipoIVA.TipoImpuesto value = array[i];
                // Enum names must be distinct, since Dictionary.Add throws on a repeated key.
                dictionary.Add(value.ToString(), value);
            }
            this.ewComboTipoImpuesto.DisplayMember = "Key";
            this.ewComboTipoImpuesto.ValueMember = "Value";
            // ToList is needed because a ComboBox DataSource must be an IList, which Dictionary is
            // not.
            this.ewComboTipoImpuesto.DataSource = dictionary.ToList<KeyValuePair<string, TipoIVA.TipoImpuesto>>();
            this.ewComboDeducible.Items.Add("Sí");
            this.ewComboDeducible.Items.Add("No");
            this.ewComboDeducible.SelectedIndex = 0;
            this.ewComboAplicaRecargo.Items.Add("Sí");
            this.ewComboAplicaRecargo.Items.Add("No");
            this.ewComboAplicaRecargo.SelectedIndex = 1;
            this.ewComboTipoImpuesto.Focus();
        }

        /// <summary>
        /// Expects a table with TITULO, CODIGO and PORC_IMP columns, and selects the first row so a
        /// code is always chosen when the list has rows.
        /// </summary>
        private void _CargaTipos(brinoria.articulo.Clases.DatosIva.TipoImpuesto toTipoImpuesto)
        {
            System.Data.DataTable dataTable = brinoria.articulo.Clases.DatosIva._ObtenerTipos(toTipoImpuesto);
            this.ewComboPorcentaje.DisplayMember = "TITULO";
            this.ewComboPorcentaje.ValueMember = "CODIGO";
            this.ewComboPorcentaje.DataSource = dataTable;
            if (dataTable.Rows.Count > 0)
            {
                this.ewComboPorcentaje.SelectedValue = System.Convert.ToInt32(dataTable.Rows[0]["CODIGO"]);
                if (this._oDatos != null)
                {
                    // The first code is stored only when a DatosIva is attached; before that, the
                    // _DatosIva setter copies it from the combo.
                    this._oDatos._CodigoTipoImp = System.Convert.ToString(dataTable.Rows[0]["CODIGO"]);
                }
            }
        }

        /// <summary>
        /// A code of 0 means a custom percentage: the numeric field appears and, outside binding
        /// setup, both the percentage and the surcharge are reset to 0.
        /// </summary>
        private void ewComboPorcentaje_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.ewComboPorcentaje.SelectedValue != null)
            {
                bool esPersonalizado = System.Convert.ToInt32(this.ewComboPorcentaje.SelectedValue) == 0;
                this.ewPorcentaje.Visible = esPersonalizado;
                if (!this._NoVaciarValores && esPersonalizado)
                {
                    this.ewRecargo.Value = (this.ewPorcentaje.Value = 0m);
                }
                // The surcharge field shows only for a custom code with surcharge set to "Sí"
                // (index 0).
                this.ewRecargo.Visible = (this.ewPorcentaje.Visible && this.ewComboAplicaRecargo.SelectedIndex == 0);
                this.ewPanelRecargo.Visible = (this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA || this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI);
                // A fixed IVA or IPSI row whose PORC_IMP is 0 hides the surcharge row and forces
                // the answer to "No".
                if (!esPersonalizado && this.ewComboPorcentaje.SelectedItem is System.Data.DataRowView && (this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA || this._oTipoImpuesto == brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI) && System.Convert.ToDecimal(((System.Data.DataRowView)this.ewComboPorcentaje.SelectedItem).Row["PORC_IMP"]) == 0m)
                {
                    this.ewPanelRecargo.Visible = false;
                    if (this.ewComboAplicaRecargo.Items.Count > 0)
                    {
                        this.ewComboAplicaRecargo.SelectedIndex = 1;
                    }
                }
                if (this.ewComboPorcentaje.DataBindings.Count > 0)
                {
                    // Writes the code to DatosIva at once instead of waiting for the control to
                    // lose focus.
                    this.ewComboPorcentaje.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// The check applies only to custom percentages. Example: custom, percentage 0, surcharge
        /// on with 0 gives the combined message; IPSI with percentage 0 and surcharge off passes.
        /// On success the bindings are removed.
        /// </summary>
        public override bool _ValidaSiguiente()
        {
            this._cErrorMessage = "";
            if (this._oDatos._IsPersonalizado && ((this._oDatos._AplicaRecargo && this._oDatos._Recargo == 0m) || (this._oDatos._Porcentaje == 0m && this._oDatos._Tipo != TipoIVA.TipoImpuesto.IPSI)))
            {
                if (this._oDatos._Porcentaje == 0m && this._oDatos._AplicaRecargo && this._oDatos._Recargo == 0m)
                {
                    this._cErrorMessage = "Debe indicar el porcentaje y el recargo.";
                }
                else if (this._oDatos._Porcentaje == 0m)
                {
                    this._cErrorMessage = "Debe indicar el porcentaje.";
                }
                else
                {
                    this._cErrorMessage = "Debe indicar el recargo.";
                }
            }
            if (string.IsNullOrEmpty(this._cErrorMessage))
            {
                this._RemoveBindings();
            }
            return string.IsNullOrEmpty(this._cErrorMessage);
        }

        private void _RemoveBindings()
        {
            this.ewComboTipoImpuesto.DataBindings.Clear();
            this.ewComboDeducible.DataBindings.Clear();
            this.ewRecargo.DataBindings.Clear();
            this.ewPorcentaje.DataBindings.Clear();
            this.ewComboPorcentaje.DataBindings.Clear();
            this.ewComboAplicaRecargo.DataBindings.Clear();
        }

        /// <summary>
        /// Anything other than a TipoIVA.TipoImpuesto value, null included, is ignored.
        /// </summary>
        private void ewComboTipoImpuesto_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.ewComboTipoImpuesto.SelectedValue is TipoIVA.TipoImpuesto)
            {
                if (this._oDatos != null)
                {
                    // The type is stored before mapping, so DatosIva already holds it when
                    // _TipoImpuesto reloads the percentage list.
                    this._oDatos._Tipo = (TipoIVA.TipoImpuesto)this.ewComboTipoImpuesto.SelectedValue;
                }
                switch ((TipoIVA.TipoImpuesto)this.ewComboTipoImpuesto.SelectedValue)
                {
                    case TipoIVA.TipoImpuesto.IVA:
                        this._TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IVA;
                        return;
                    case TipoIVA.TipoImpuesto.IGIC:
                        this._TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IGIC;
                        return;
                    case TipoIVA.TipoImpuesto.IPSI:
                        this._TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.IPSI;
                        return;
                }
                // Enum values without a case map to NO_SELECCIONADO.
                this._TipoImpuesto = brinoria.articulo.Clases.DatosIva.TipoImpuesto.NO_SELECCIONADO;
            }
        }

        private void ewComboAplicaRecargo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Convert.ToInt32 turns a null selection into 0, so with no code selected the field
            // depends only on the "Sí" answer.
            this.ewRecargo.Visible = (System.Convert.ToInt32(this.ewComboPorcentaje.SelectedValue) == 0 && this.ewComboAplicaRecargo.SelectedIndex == 0);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal and only when one was
            // created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks seven 740-pixel row panels top-down inside the flow panel, limits both numeric
        /// fields to 0–99 with two decimals, and connects the Load handler and the three selection
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewComboTipoImpuesto = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewComboDeducible = new brinoria.objetos.ewcombobox();
            this.ewLabelDeducible = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewPorcentaje = new brinoria.objetos.ewnumericupdown();
            this.ewComboPorcentaje = new brinoria.objetos.ewcombobox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelOperaciones = new brinoria.objetos.ewpanel();
            this.ewcombobox1 = new brinoria.objetos.ewcombobox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewPanelRecargo = new brinoria.objetos.ewpanel();
            this.ewComboAplicaRecargo = new brinoria.objetos.ewcombobox();
            this.ewRecargo = new brinoria.objetos.ewnumericupdown();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewPanelIntra = new brinoria.objetos.ewpanel();
            this.ewradiobuttonGroup4 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobutton1 = new brinoria.objetos.ewradiobutton();
            this.ewradiobutton2 = new brinoria.objetos.ewradiobutton();
            this.ewLabelIntra = new brinoria.objetos.ewlabel();
            this.ewPanelRelaciones = new brinoria.objetos.ewpanel();
            this.ewcombobox2 = new brinoria.objetos.ewcombobox();
            this.ewradiobuttonGroup5 = new brinoria.objetos.ewradiobuttonGroup();
            this.ewradiobutton3 = new brinoria.objetos.ewradiobutton();
            this.ewradiobutton4 = new brinoria.objetos.ewradiobutton();
            this.ewLabelRelacionado = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ewPorcentaje).BeginInit();
            this.ewPanelOperaciones.SuspendLayout();
            this.ewPanelRecargo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.ewRecargo).BeginInit();
            this.ewPanelIntra.SuspendLayout();
            this.ewradiobuttonGroup4.SuspendLayout();
            this.ewPanelRelaciones.SuspendLayout();
            this.ewradiobuttonGroup5.SuspendLayout();
            base.SuspendLayout();
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(514, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Indique las características del tipo de impuesto";
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelOperaciones);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelRecargo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelIntra);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelRelaciones);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(18, 70);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(740, 470);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            this.ewpanel1.Controls.Add(this.ewComboTipoImpuesto);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(740, 50);
            this.ewpanel1.TabIndex = 2;
            this.ewComboTipoImpuesto._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoImpuesto._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoImpuesto.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoImpuesto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoImpuesto.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewComboTipoImpuesto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoImpuesto.FormattingEnabled = true;
            this.ewComboTipoImpuesto.Location = new System.Drawing.Point(332, 13);
            this.ewComboTipoImpuesto.Name = "ewComboTipoImpuesto";
            this.ewComboTipoImpuesto.Size = new System.Drawing.Size(238, 24);
            this.ewComboTipoImpuesto.TabIndex = 3;
            this.ewComboTipoImpuesto.SelectedValueChanged += new System.EventHandler(this.ewComboTipoImpuesto_SelectedValueChanged);
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlabel1.Location = new System.Drawing.Point(28, 17);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(114, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo de impuesto:";
            this.ewpanel2.Controls.Add(this.ewComboDeducible);
            this.ewpanel2.Controls.Add(this.ewLabelDeducible);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel2.Location = new System.Drawing.Point(0, 50);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(740, 50);
            this.ewpanel2.TabIndex = 3;
            this.ewComboDeducible._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboDeducible._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboDeducible.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboDeducible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewComboDeducible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboDeducible.FormattingEnabled = true;
            this.ewComboDeducible.Location = new System.Drawing.Point(332, 13);
            this.ewComboDeducible.Name = "ewComboDeducible";
            this.ewComboDeducible.Size = new System.Drawing.Size(238, 24);
            this.ewComboDeducible.TabIndex = 4;
            this.ewLabelDeducible.AutoSize = true;
            this.ewLabelDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewLabelDeducible.Location = new System.Drawing.Point(28, 17);
            this.ewLabelDeducible.Name = "ewLabelDeducible";
            this.ewLabelDeducible.Size = new System.Drawing.Size(144, 17);
            this.ewLabelDeducible.TabIndex = 1;
            this.ewLabelDeducible.Text = "¿Será un {0} deducible?";
            this.ewpanel3.Controls.Add(this.ewPorcentaje);
            this.ewpanel3.Controls.Add(this.ewComboPorcentaje);
            this.ewpanel3.Controls.Add(this.ewlabel3);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel3.Location = new System.Drawing.Point(0, 100);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(740, 50);
            this.ewpanel3.TabIndex = 4;
            this.ewPorcentaje._ErrorValidation = false;
            this.ewPorcentaje._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewPorcentaje._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewPorcentaje._ReadOnly = false;
            this.ewPorcentaje._SelectOnEntry = false;
            this.ewPorcentaje._Tooltip = "";
            this.ewPorcentaje.DecimalPlaces = 2;
            this.ewPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewPorcentaje.Location = new System.Drawing.Point(579, 14);
            this.ewPorcentaje.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
            this.ewPorcentaje.Name = "ewPorcentaje";
            this.ewPorcentaje.Size = new System.Drawing.Size(60, 24);
            this.ewPorcentaje.TabIndex = 3;
            this.ewPorcentaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewPorcentaje.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
            this.ewComboPorcentaje._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboPorcentaje._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboPorcentaje.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboPorcentaje.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewComboPorcentaje.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboPorcentaje.FormattingEnabled = true;
            this.ewComboPorcentaje.Location = new System.Drawing.Point(332, 14);
            this.ewComboPorcentaje.Name = "ewComboPorcentaje";
            this.ewComboPorcentaje.Size = new System.Drawing.Size(238, 24);
            this.ewComboPorcentaje.TabIndex = 2;
            this.ewComboPorcentaje.SelectedValueChanged += new System.EventHandler(this.ewComboPorcentaje_SelectedValueChanged);
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlabel3.Location = new System.Drawing.Point(28, 17);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(177, 17);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "¿Qué porcentaje se aplicará?";
            this.ewPanelOperaciones.Controls.Add(this.ewcombobox1);
            this.ewPanelOperaciones.Controls.Add(this.ewlabel4);
            this.ewPanelOperaciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewPanelOperaciones.Location = new System.Drawing.Point(0, 150);
            this.ewPanelOperaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOperaciones.Name = "ewPanelOperaciones";
            this.ewPanelOperaciones.Size = new System.Drawing.Size(740, 50);
            this.ewPanelOperaciones.TabIndex = 4;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewcombobox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new System.Drawing.Point(332, 14);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new System.Drawing.Size(363, 24);
            this.ewcombobox1.TabIndex = 3;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlabel4.Location = new System.Drawing.Point(28, 17);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(234, 17);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "¿Para que tipo de operación se usará?";
            this.ewPanelRecargo.Controls.Add(this.ewComboAplicaRecargo);
            this.ewPanelRecargo.Controls.Add(this.ewRecargo);
            this.ewPanelRecargo.Controls.Add(this.ewlabel5);
            this.ewPanelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewPanelRecargo.Location = new System.Drawing.Point(0, 200);
            this.ewPanelRecargo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelRecargo.Name = "ewPanelRecargo";
            this.ewPanelRecargo.Size = new System.Drawing.Size(740, 50);
            this.ewPanelRecargo.TabIndex = 4;
            this.ewComboAplicaRecargo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboAplicaRecargo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboAplicaRecargo.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboAplicaRecargo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboAplicaRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewComboAplicaRecargo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboAplicaRecargo.FormattingEnabled = true;
            this.ewComboAplicaRecargo.Location = new System.Drawing.Point(332, 13);
            this.ewComboAplicaRecargo.Name = "ewComboAplicaRecargo";
            this.ewComboAplicaRecargo.Size = new System.Drawing.Size(238, 24);
            this.ewComboAplicaRecargo.TabIndex = 6;
            this.ewComboAplicaRecargo.SelectedIndexChanged += new System.EventHandler(this.ewComboAplicaRecargo_SelectedIndexChanged);
            this.ewRecargo._ErrorValidation = false;
            this.ewRecargo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewRecargo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewRecargo._ReadOnly = false;
            this.ewRecargo._SelectOnEntry = false;
            this.ewRecargo._Tooltip = "";
            this.ewRecargo.DecimalPlaces = 2;
            this.ewRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewRecargo.Location = new System.Drawing.Point(579, 13);
            this.ewRecargo.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
            this.ewRecargo.Name = "ewRecargo";
            this.ewRecargo.Size = new System.Drawing.Size(60, 24);
            this.ewRecargo.TabIndex = 5;
            this.ewRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewRecargo.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewlabel5.Location = new System.Drawing.Point(28, 17);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(228, 17);
            this.ewlabel5.TabIndex = 3;
            this.ewlabel5.Text = "¿Se aplicará recargo de equivalencia?";
            this.ewPanelIntra.Controls.Add(this.ewradiobuttonGroup4);
            this.ewPanelIntra.Controls.Add(this.ewLabelIntra);
            this.ewPanelIntra.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewPanelIntra.Location = new System.Drawing.Point(0, 250);
            this.ewPanelIntra.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIntra.Name = "ewPanelIntra";
            this.ewPanelIntra.Size = new System.Drawing.Size(740, 80);
            this.ewPanelIntra.TabIndex = 4;
            this.ewradiobuttonGroup4._SelectedItemIndex = -1;
            this.ewradiobuttonGroup4._Tooltip = "";
            this.ewradiobuttonGroup4.Controls.Add(this.ewradiobutton1);
            this.ewradiobuttonGroup4.Controls.Add(this.ewradiobutton2);
            this.ewradiobuttonGroup4.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobuttonGroup4.Location = new System.Drawing.Point(332, 20);
            this.ewradiobuttonGroup4.Name = "ewradiobuttonGroup4";
            this.ewradiobuttonGroup4.Size = new System.Drawing.Size(116, 40);
            this.ewradiobuttonGroup4.TabIndex = 5;
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton1.AutoSize = true;
            this.ewradiobutton1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton1.Location = new System.Drawing.Point(65, 9);
            this.ewradiobutton1.Name = "ewradiobutton1";
            this.ewradiobutton1.Size = new System.Drawing.Size(44, 21);
            this.ewradiobutton1.TabIndex = 1;
            this.ewradiobutton1.Text = "No";
            this.ewradiobutton1.UseVisualStyleBackColor = true;
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton2.AutoSize = true;
            this.ewradiobutton2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton2.Location = new System.Drawing.Point(16, 9);
            this.ewradiobutton2.Name = "ewradiobutton2";
            this.ewradiobutton2.Size = new System.Drawing.Size(36, 21);
            this.ewradiobutton2.TabIndex = 0;
            this.ewradiobutton2.Text = "Sí";
            this.ewradiobutton2.UseVisualStyleBackColor = true;
            this.ewLabelIntra.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewLabelIntra.Location = new System.Drawing.Point(28, 17);
            this.ewLabelIntra.Name = "ewLabelIntra";
            this.ewLabelIntra.Size = new System.Drawing.Size(289, 51);
            this.ewLabelIntra.TabIndex = 4;
            this.ewLabelIntra.Text = "¿Quiere crear un tipo de {0} para operaciones intracomunitarias/ISP y relacionarlo con el que está creando actualmente?";
            this.ewPanelRelaciones.Controls.Add(this.ewcombobox2);
            this.ewPanelRelaciones.Controls.Add(this.ewradiobuttonGroup5);
            this.ewPanelRelaciones.Controls.Add(this.ewLabelRelacionado);
            this.ewPanelRelaciones.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewPanelRelaciones.Location = new System.Drawing.Point(0, 330);
            this.ewPanelRelaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelRelaciones.Name = "ewPanelRelaciones";
            this.ewPanelRelaciones.Size = new System.Drawing.Size(740, 80);
            this.ewPanelRelaciones.TabIndex = 4;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewcombobox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2.FormattingEnabled = true;
            this.ewcombobox2.Location = new System.Drawing.Point(496, 28);
            this.ewcombobox2.Name = "ewcombobox2";
            this.ewcombobox2.Size = new System.Drawing.Size(199, 24);
            this.ewcombobox2.TabIndex = 7;
            this.ewradiobuttonGroup5._SelectedItemIndex = -1;
            this.ewradiobuttonGroup5._Tooltip = "";
            this.ewradiobuttonGroup5.Controls.Add(this.ewradiobutton3);
            this.ewradiobuttonGroup5.Controls.Add(this.ewradiobutton4);
            this.ewradiobuttonGroup5.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobuttonGroup5.Location = new System.Drawing.Point(332, 20);
            this.ewradiobuttonGroup5.Name = "ewradiobuttonGroup5";
            this.ewradiobuttonGroup5.Size = new System.Drawing.Size(116, 40);
            this.ewradiobuttonGroup5.TabIndex = 6;
            this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton3.AutoSize = true;
            this.ewradiobutton3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton3.Location = new System.Drawing.Point(65, 9);
            this.ewradiobutton3.Name = "ewradiobutton3";
            this.ewradiobutton3.Size = new System.Drawing.Size(44, 21);
            this.ewradiobutton3.TabIndex = 1;
            this.ewradiobutton3.Text = "No";
            this.ewradiobutton3.UseVisualStyleBackColor = true;
            this.ewradiobutton4._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewradiobutton4._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewradiobutton4.AutoSize = true;
            this.ewradiobutton4.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton4.Location = new System.Drawing.Point(16, 9);
            this.ewradiobutton4.Name = "ewradiobutton4";
            this.ewradiobutton4.Size = new System.Drawing.Size(36, 21);
            this.ewradiobutton4.TabIndex = 0;
            this.ewradiobutton4.Text = "Sí";
            this.ewradiobutton4.UseVisualStyleBackColor = true;
            this.ewLabelRelacionado.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewLabelRelacionado.Location = new System.Drawing.Point(28, 17);
            this.ewLabelRelacionado.Name = "ewLabelRelacionado";
            this.ewLabelRelacionado.Size = new System.Drawing.Size(286, 54);
            this.ewLabelRelacionado.TabIndex = 5;
            this.ewLabelRelacionado.Text = "¿Quiere relacionar el tipo de {0} que está creando con un tipo de {0} de operaciones nacionales en régimen general?";
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            this.BackColor = System.Drawing.Color.White;
            base.Controls.Add(this.ewLabelConf);
            base.Controls.Add(this.ewFlowLayoutPanel1);
            base.Name = "TipoIvaAsistenteTipoImpuesto";
            base.Size = new System.Drawing.Size(773, 553);
            base.Load += new System.EventHandler(this.TipoIvaAsistenteTipoImpuesto_Load);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ewPorcentaje).EndInit();
            this.ewPanelOperaciones.ResumeLayout(false);
            this.ewPanelOperaciones.PerformLayout();
            this.ewPanelRecargo.ResumeLayout(false);
            this.ewPanelRecargo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.ewRecargo).EndInit();
            this.ewPanelIntra.ResumeLayout(false);
            this.ewradiobuttonGroup4.ResumeLayout(false);
            this.ewradiobuttonGroup4.PerformLayout();
            this.ewPanelRelaciones.ResumeLayout(false);
            this.ewradiobuttonGroup5.ResumeLayout(false);
            this.ewradiobuttonGroup5.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
