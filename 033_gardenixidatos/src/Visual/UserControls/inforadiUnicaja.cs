/*
 * Lets the user choose a price type from a fixed list for field 834, storing the choice code under
 * key 857 in lisElementos with "2" as the default. On Load it builds a four-row table of codes "1"
 * to "4" with their labels, binds it to the combo, then calls recargarValores to select the stored
 * code. Picking an entry writes its code to key 857 and into each loaded line whose _IdCampo is
 * 857. _bIsBinding keeps the handler idle while the table is being bound.
 */
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public class inforadiUnicaja : inforadiBase
    {
        /// <summary>
        /// True only inside inicializarValores while the table is attached and the initial "2" is
        /// selected.
        /// </summary>
        private bool _bIsBinding;
        private IContainer components;
        private ewlabel ewlblTipoPrecio;
        private ewcombobox ewcmbTipoPrecio;

        public inforadiUnicaja()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 834;
            lisElementos.Add(857, "2");
        }

        private void inicializarValores()
        {
            // unicaja
            DataTable dtUnicaja = new DataTable();
            // Column names must match the DisplayMember and ValueMember set below. String values
            // let SelectedValue match the string codes held in lisElementos.
            dtUnicaja.Columns.Add("codigo", typeof(string));
            dtUnicaja.Columns.Add("nombre", typeof(string));

            DataRow oRow = dtUnicaja.NewRow();
            oRow["codigo"] = "1";
            oRow["nombre"] = "Por unidades";
            dtUnicaja.Rows.Add(oRow);

            oRow = dtUnicaja.NewRow();
            oRow["codigo"] = "2";
            oRow["nombre"] = "Por caja";
            dtUnicaja.Rows.Add(oRow);

            oRow = dtUnicaja.NewRow();
            oRow["codigo"] = "3";
            oRow["nombre"] = "Comprar por caja/Vender por unidades";
            dtUnicaja.Rows.Add(oRow);

            oRow = dtUnicaja.NewRow();
            oRow["codigo"] = "4";
            oRow["nombre"] = "Por miles";
            dtUnicaja.Rows.Add(oRow);

            _bIsBinding = true;
            ewcmbTipoPrecio.DataSource = dtUnicaja;
            ewcmbTipoPrecio.DisplayMember = "nombre";
            ewcmbTipoPrecio.ValueMember = "codigo";
            // Preselects "2" under the guard. recargarValores then replaces it with whatever key
            // 857 holds, which is "2" unless it changed before Load.
            ewcmbTipoPrecio.SelectedValue = "2";
            _bIsBinding = false;

            recargarValores();
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(857))
            {
                ewcmbTipoPrecio.SelectedValue = Convert.ToString(lisElementos[857]);
            }
            this.Refresh();
        }

        /// <summary>
        /// Listens on SelectedIndexChanged. While binding, or with no lines loaded, nothing is
        /// written. Otherwise the store changes only when the first line's _ValDef is already among
        /// its values.
        /// </summary>
        private void ewcmbTipoPrecio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    lisElementos[857] = Convert.ToString(ewcmbTipoPrecio.SelectedValue);
                }

                foreach (Negocio.Interficies.ILineaPlinterD2 lin in _Plinter_d2)
                {
                    if (lin._IdCampo == 857)
                    {
                        lin._ValDef = lisElementos[857];
                    }
                }
            }
        }

        /// <summary>
        /// Skipped in the designer, so the combo is filled only at run time.
        /// </summary>
        private void inforadiUnicaja_Load(object sender, EventArgs e)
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
            this.ewlblTipoPrecio = new brinoria.objetos.ewlabel();
            this.ewcmbTipoPrecio = new brinoria.objetos.ewcombobox();
            this.SuspendLayout();
            // 
            // ewlblTipoPrecio
            // 
            this.ewlblTipoPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.ewlblTipoPrecio.AutoSize = true;
            this.ewlblTipoPrecio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoPrecio.Location = new System.Drawing.Point(25, 15);
            this.ewlblTipoPrecio.Name = "ewlblTipoPrecio";
            this.ewlblTipoPrecio.Size = new System.Drawing.Size(305, 17);
            this.ewlblTipoPrecio.TabIndex = 5;
            this.ewlblTipoPrecio.Text = "Tipo de precio de artículos que trabajan con cajas:";
            // 
            // ewcmbTipoPrecio
            // 
            this.ewcmbTipoPrecio._DescripcionError = "";
            this.ewcmbTipoPrecio._DescripcionOpcional = null;
            this.ewcmbTipoPrecio._EditMode = false;
            this.ewcmbTipoPrecio._ErrorValidation = false;
            this.ewcmbTipoPrecio._EsOpcionalConfigUser = false;
            this.ewcmbTipoPrecio._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.ewcmbTipoPrecio._PermitirConfigUser = true;
            this.ewcmbTipoPrecio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoPrecio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoPrecio._UsuarioPermiteConfigUser = false;
            this.ewcmbTipoPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoPrecio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoPrecio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbTipoPrecio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoPrecio.FormattingEnabled = true;
            this.ewcmbTipoPrecio.Location = new System.Drawing.Point(349, 12);
            this.ewcmbTipoPrecio.Name = "ewcmbTipoPrecio";
            this.ewcmbTipoPrecio.Size = new System.Drawing.Size(313, 24);
            this.ewcmbTipoPrecio.TabIndex = 9;
            this.ewcmbTipoPrecio.SelectedIndexChanged += new System.EventHandler(this.ewcmbTipoPrecio_SelectedIndexChanged);
            // 
            // inforadiUnicaja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewcmbTipoPrecio);
            this.Controls.Add(this.ewlblTipoPrecio);
            this.Name = "inforadiUnicaja";
            this.Size = new System.Drawing.Size(720, 90);
            this.Load += new System.EventHandler(this.inforadiUnicaja_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
