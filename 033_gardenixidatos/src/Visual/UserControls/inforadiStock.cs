/*
 * Offers a warehouse choice for field 50003, stored as a code under key 1357 in lisElementos with
 * "NUEVO" as the starting value. On Load it reads codigo and nombre from the GESTION ALMACEN
 * table, puts a "NUEVO" row first, binds the combo, then calls recargarValores to select the
 * stored code. A user selection goes back to key 1357 and into each loaded line whose _IdCampo is
 * 1357. _bIsBinding keeps the handler idle while the data source is attached.
 */
using brinoria.db;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    internal class inforadiStock : inforadiBase
    {
        /// <summary>
        /// True only around the DataSource, DisplayMember and ValueMember assignments, which can
        /// raise SelectedValueChanged before the stored code is selected.
        /// </summary>
        private bool _bIsBinding;
        private IContainer components;
        private ewcombobox ewcmbAlmacen;
        private ewlabel ewlblAlmacen;
        private string lcDivisa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));

        public inforadiStock()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 50003;
            lisElementos.Add(1357, "NUEVO");
        }

        private void inicializarValores()
        {
            DataTable dtAlmacen = new DataTable();
            DB.SQLExec(@"Select codigo, nombre From " + DB.SQLDatabase("GESTION", "ALMACEN"), ref dtAlmacen);
            DataRow oRow = dtAlmacen.NewRow();
            oRow["codigo"] = "NUEVO";
            oRow["nombre"] = "NUEVO";
            // Index 0 puts "NUEVO" at the top, matching the default seeded in the constructor, so
            // a fresh control has an item to select.
            dtAlmacen.Rows.InsertAt(oRow, 0);

            _bIsBinding = true;
            ewcmbAlmacen.DataSource = dtAlmacen;
            ewcmbAlmacen.DisplayMember = "nombre";
            ewcmbAlmacen.ValueMember = "codigo";
            _bIsBinding = false;

            // Runs with the guard already off, so selecting the stored code can fire the handler
            // and copy that code into the lines.
            recargarValores();
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(1357))
            {
                ewcmbAlmacen.SelectedValue = Convert.ToString(lisElementos[1357]);
            }
            this.Refresh();
        }

        private void ewcmbAlmacen_SelectedValueChanged(object sender, EventArgs e)
        {
            // Does nothing while binding or when no lines are loaded; here the line loop also sits
            // inside this check.
            if (!_bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    lisElementos[1357] = Convert.ToString(ewcmbAlmacen.SelectedValue);
                }

                foreach (Negocio.Interficies.ILineaPlinterD2 lin in _Plinter_d2)
                {
                    if (lin._IdCampo == 1357)
                    {
                        lin._ValDef = lisElementos[1357];
                    }
                }
            }
        }

        private void inforadiStock_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                inicializarValores();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewcmbAlmacen = new brinoria.objetos.ewcombobox();
            this.ewlblAlmacen = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewcmbAlmacen
            // 
            this.ewcmbAlmacen._DescripcionError = "";
            this.ewcmbAlmacen._DescripcionOpcional = null;
            this.ewcmbAlmacen._EditMode = false;
            this.ewcmbAlmacen._ErrorValidation = false;
            this.ewcmbAlmacen._EsOpcionalConfigUser = false;
            this.ewcmbAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.ewcmbAlmacen._PermitirConfigUser = true;
            this.ewcmbAlmacen._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbAlmacen._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbAlmacen._UsuarioPermiteConfigUser = false;
            this.ewcmbAlmacen.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbAlmacen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbAlmacen.FormattingEnabled = true;
            this.ewcmbAlmacen.Location = new System.Drawing.Point(95, 13);
            this.ewcmbAlmacen.Name = "ewcmbAlmacen";
            this.ewcmbAlmacen.Size = new System.Drawing.Size(155, 24);
            this.ewcmbAlmacen.TabIndex = 8;
            this.ewcmbAlmacen.SelectedValueChanged += new System.EventHandler(this.ewcmbAlmacen_SelectedValueChanged);
            // 
            // ewlblAlmacen
            // 
            this.ewlblAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.ewlblAlmacen.AutoSize = true;
            this.ewlblAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAlmacen.Location = new System.Drawing.Point(25, 16);
            this.ewlblAlmacen.Name = "ewlblAlmacen";
            this.ewlblAlmacen.Size = new System.Drawing.Size(60, 17);
            this.ewlblAlmacen.TabIndex = 7;
            this.ewlblAlmacen.Text = "Almacén:";
            // 
            // inforadiStock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewcmbAlmacen);
            this.Controls.Add(this.ewlblAlmacen);
            this.Name = "inforadiStock";
            this.Size = new System.Drawing.Size(720, 90);
            this.Load += new System.EventHandler(this.inforadiStock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
