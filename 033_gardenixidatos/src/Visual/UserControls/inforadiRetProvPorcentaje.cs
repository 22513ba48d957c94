/*
 * Presents a two-option choice of whether retention is applied on the taxable base or on the
 * invoice, stored under key 1095 of lisElementos and mirrored into the _Plinter_d2 items with
 * _IdCampo 1095. Construction seeds key 1095 with ".F.", binds a fixed code/name table with change
 * handling suppressed, then shows the stored value.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public class inforadiRetProvPorcentaje : inforadiBase
    {
        /// <summary>
        /// Guards the change handler during data binding; without it, assigning DataSource and
        /// SelectedValue would trigger the write-back logic before the stored value is shown.
        /// </summary>
        private bool _bIsBinding = false;

        private System.ComponentModel.IContainer components = null;
        private ewcombobox ewcmbAplicarRetencion;
        private ewlabel ewlblAplicarRetencion;

        public inforadiRetProvPorcentaje()
        {
            InitializeComponent();

            _Visible = false;
            _Idcampo = 50059;
            lisElementos.Add(1095, ".F.");
            inicializarValores();

        }

        private void inicializarValores()
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("codigo", typeof(string));
            tabla.Columns.Add("nombre", typeof(string));
            DataRow fila = tabla.NewRow();
            fila["codigo"] = ".T.";
            fila["nombre"] = "Sobre base";
            tabla.Rows.Add(fila);
            fila = tabla.NewRow();
            fila["codigo"] = ".F.";
            fila["nombre"] = "Sobre factura";
            tabla.Rows.Add(fila);

            _bIsBinding = true;
            ewcmbAplicarRetencion.DataSource = tabla;
            ewcmbAplicarRetencion.DisplayMember = "nombre";
            ewcmbAplicarRetencion.ValueMember = "codigo";
            ewcmbAplicarRetencion.SelectedValue = ".F.";
            _bIsBinding = false;
            recargarValores();
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(1095))
            {
                ewcmbAplicarRetencion.SelectedValue = (Convert.ToString(lisElementos[1095]));
            }
            this.Refresh();
        }

        private void ewcmbAplicarRetencion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding)
            {
                if (_Plinter_d2.Count > 0)
                {
                    // The selection is stored under 1095 only when the first item's _ValDef
                    // already matches a stored value, such as ".F."; picking Sobre base then sets
                    // 1095 to ".T.".
                    if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                    {
                        lisElementos[1095] = Convert.ToString(ewcmbAplicarRetencion.SelectedValue);
                    }
                    // Runs whether or not the store above happened, copying the current key 1095
                    // value into every item with _IdCampo 1095.
                    foreach (var item in _Plinter_d2)
                    {
                        if (item._IdCampo == 1095)
                        {
                            item._ValDef = lisElementos[1095];
                        }
                    }
                }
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
            this.ewcmbAplicarRetencion = new ewcombobox();
            this.ewlblAplicarRetencion = new ewlabel();
            this.SuspendLayout();
            // 
            // ewcmbAplicarRetencion
            // 
            this.ewcmbAplicarRetencion._DescripcionError = "";
            this.ewcmbAplicarRetencion._DescripcionOpcional = null;
            this.ewcmbAplicarRetencion._EditMode = false;
            this.ewcmbAplicarRetencion._ErrorValidation = false;
            this.ewcmbAplicarRetencion._EsOpcionalConfigUser = false;
            this.ewcmbAplicarRetencion._Localizacion = LocalizacionOpcion.Todas;
            this.ewcmbAplicarRetencion._PermitirConfigUser = true;
            this.ewcmbAplicarRetencion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbAplicarRetencion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbAplicarRetencion._UsuarioPermiteConfigUser = false;
            this.ewcmbAplicarRetencion.BackColor = SystemColors.Window;
            this.ewcmbAplicarRetencion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbAplicarRetencion.Font = new Font("Arial", 9.5F);
            this.ewcmbAplicarRetencion.ForeColor = SystemColors.ControlText;
            this.ewcmbAplicarRetencion.FormattingEnabled = true;
            this.ewcmbAplicarRetencion.Location = new Point(349, 12);
            this.ewcmbAplicarRetencion.Name = "ewcmbAplicarRetencion";
            this.ewcmbAplicarRetencion.Size = new Size(313, 24);
            this.ewcmbAplicarRetencion.TabIndex = 15;
            this.ewcmbAplicarRetencion.SelectedIndexChanged += new EventHandler(this.ewcmbAplicarRetencion_SelectedIndexChanged);
            // 
            // ewlblAplicarRetencion
            // 
            this.ewlblAplicarRetencion._Localizacion = LocalizacionOpcion.Todas;
            this.ewlblAplicarRetencion.AutoSize = true;
            this.ewlblAplicarRetencion.Font = new Font("Segoe UI", 9.5F);
            this.ewlblAplicarRetencion.Location = new Point(25, 15);
            this.ewlblAplicarRetencion.Name = "ewlblAplicarRetencion";
            this.ewlblAplicarRetencion.Size = new Size(241, 17);
            this.ewlblAplicarRetencion.TabIndex = 14;
            this.ewlblAplicarRetencion.Text = "Aplicar retención sobre base imponible:";
            // 
            // inforadiRetProvPorcentaje
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewcmbAplicarRetencion);
            this.Controls.Add(this.ewlblAplicarRetencion);
            this.Name = "inforadiRetProvPorcentaje";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
