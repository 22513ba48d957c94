/*
 * Lets the user pick how retention is calculated and syncs that pick with entry 70 of lisElementos
 * and with the _Plinter_d2 items for the same field; the control sets _Idcampo to 108 and starts
 * hidden. Setup binds a fixed two-row table to the combo with _bIsBinding raised, then calls
 * recargarValores to show the stored value. The change handler carries selections from the combo
 * back to the stored data.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public class inforadiRetCliTipo : inforadiBase
    {
        private bool _bIsBinding = false;

        private System.ComponentModel.IContainer components = null;
        private ewcombobox ewcmbRetencionFiscal;
        private ewlabel ewlblRetencionFiscal;

        public inforadiRetCliTipo()
        {
            InitializeComponent();

            _Visible = false;
            _Idcampo = 108;
            // Entry 70 has to exist before inicializarValores runs, since recargarValores copies
            // it into the combo only when the key is present.
            lisElementos.Add(70, ".F.");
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
            ewcmbRetencionFiscal.DataSource = tabla;
            ewcmbRetencionFiscal.DisplayMember = "nombre";
            ewcmbRetencionFiscal.ValueMember = "codigo";
            ewcmbRetencionFiscal.SelectedValue = ".F.";
            _bIsBinding = false;
            // Called after the flag is cleared so the stored entry 70 overrides the ".F." default;
            // right after construction both are ".F.", so Sobre factura stays selected.
            recargarValores();
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(70))
            {
                ewcmbRetencionFiscal.SelectedValue = (Convert.ToString(lisElementos[70]));
            }
            this.Refresh();
        }

        private void ewcmbRetencionFiscal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_bIsBinding)
            {
                // With an empty _Plinter_d2 the selection is not stored at all.
                if (_Plinter_d2.Count > 0)
                {
                    if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                    {
                        lisElementos[70] = Convert.ToString(ewcmbRetencionFiscal.SelectedValue);
                    }
                    foreach (var item in _Plinter_d2)
                    {
                        if (item._IdCampo == 70)
                        {
                            item._ValDef = lisElementos[70];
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
            this.ewcmbRetencionFiscal = new ewcombobox();
            this.ewlblRetencionFiscal = new ewlabel();
            this.SuspendLayout();
            // 
            // ewcmbRetencionFiscal
            // 
            this.ewcmbRetencionFiscal._DescripcionError = "";
            this.ewcmbRetencionFiscal._DescripcionOpcional = null;
            this.ewcmbRetencionFiscal._EditMode = false;
            this.ewcmbRetencionFiscal._ErrorValidation = false;
            this.ewcmbRetencionFiscal._EsOpcionalConfigUser = false;
            this.ewcmbRetencionFiscal._Localizacion = LocalizacionOpcion.Todas;
            this.ewcmbRetencionFiscal._PermitirConfigUser = true;
            this.ewcmbRetencionFiscal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbRetencionFiscal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbRetencionFiscal._UsuarioPermiteConfigUser = false;
            this.ewcmbRetencionFiscal.BackColor = SystemColors.Window;
            this.ewcmbRetencionFiscal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbRetencionFiscal.Font = new Font("Arial", 9.5F);
            this.ewcmbRetencionFiscal.ForeColor = SystemColors.ControlText;
            this.ewcmbRetencionFiscal.FormattingEnabled = true;
            this.ewcmbRetencionFiscal.Location = new Point(349, 12);
            this.ewcmbRetencionFiscal.Name = "ewcmbRetencionFiscal";
            this.ewcmbRetencionFiscal.Size = new Size(313, 24);
            this.ewcmbRetencionFiscal.TabIndex = 11;
            this.ewcmbRetencionFiscal.SelectedIndexChanged += new EventHandler(this.ewcmbRetencionFiscal_SelectedIndexChanged);
            // 
            // ewlblRetencionFiscal
            // 
            this.ewlblRetencionFiscal._Localizacion = LocalizacionOpcion.Todas;
            this.ewlblRetencionFiscal.AutoSize = true;
            this.ewlblRetencionFiscal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblRetencionFiscal.Location = new Point(25, 15);
            this.ewlblRetencionFiscal.Name = "ewlblRetencionFiscal";
            this.ewlblRetencionFiscal.Size = new Size(201, 17);
            this.ewlblRetencionFiscal.TabIndex = 10;
            this.ewlblRetencionFiscal.Text = "Método del cálculo de retención:";
            // 
            // inforadiRetCliTipo
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewcmbRetencionFiscal);
            this.Controls.Add(this.ewlblRetencionFiscal);
            this.Name = "InforadiRetFiscal";
            this.Size = new Size(720, 90);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
