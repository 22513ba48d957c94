/*
 * Lets the user pick an accounting account for field 50008 and keeps the chosen code in
 * lisElementos under key 50028, seeded from the global variable "wc_parpend". On Load, outside the
 * designer, and whenever the base calls recargarValores, the stored code is pushed into
 * txtCuentaContable. When the code changes, txtCuentaContable__Codigo_Cambiado writes it back to
 * lisElementos and copies it into the _ValDef of each loaded line whose _IdCampo is 50028.
 */
using brinoria.db;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public class inforadiSaldo : inforadiBase
    {
        private IContainer components;
        private txtCuentaContable txtCuentaContable;
        private ewlabel ewlblCuenta;
        /// <summary>
        /// Field initialisers run before the constructor body, so this value is ready when the
        /// constructor seeds key 50028 with it.
        /// </summary>
        private string lcParPend = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_parpend"));

        public inforadiSaldo()
        {
            InitializeComponent();
            _Visible = false;
            _Idcampo = 50008;
            lisElementos.Add(50028, lcParPend);
        }

        private void inicializarValores()
        {
            if (lisElementos.ContainsKey(50028))
            {
                txtCuentaContable._Codigo = Convert.ToString(lisElementos[50028]);
            }

            this.Refresh();
        }

        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(50028))
            {
                txtCuentaContable._Codigo = Convert.ToString(lisElementos[50028]);
            }
            this.Refresh();
        }

        /// <summary>
        /// The store is updated only when the first line's current _ValDef equals some value
        /// already in lisElementos. The line loop runs either way, so matching lines receive
        /// whatever key 50028 holds after that check.
        /// </summary>
        private void txtCuentaContable__Codigo_Cambiado()
        {
            // Indexes _Plinter_d2[0] only when at least one line has been loaded.
            if (_Plinter_d2.Count > 0 && lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
            {
                lisElementos[50028] = txtCuentaContable._Codigo;
            }

            foreach (Negocio.Interficies.ILineaPlinterD2 lin in _Plinter_d2)
            {
                if (lin._IdCampo == 50028)
                {
                    lin._ValDef = lisElementos[50028];
                }
            }
        }

        /// <summary>
        /// Skipped in design mode, so the designer never reads lisElementos into the control.
        /// </summary>
        private void inforadiPrecio_Load(object sender, EventArgs e)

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(inforadiSaldo));
            this.txtCuentaContable = new brinoria.txtbox.UserControls.txtCuentaContable();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // txtCuentaContable
            // 
            this.txtCuentaContable._Alto_Despleg_Combo = 106;
            this.txtCuentaContable._Ancho_Despleg_Combo = 197;
            this.txtCuentaContable._AnchoCombo = 0;
            this.txtCuentaContable._Autoload_Mante_FirstValue = false;
            this.txtCuentaContable._CaracterAncho = ' ';
            this.txtCuentaContable._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaContable._ColumnasMultiLine")));
            this.txtCuentaContable._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaContable._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaContable._DescripcionError = "";
            this.txtCuentaContable._DescripcionOpcional = null;
            this.txtCuentaContable._EditMode = false;
            this.txtCuentaContable._EsOpcionalConfigUser = false;
            this.txtCuentaContable._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaContable._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaContable._ListaTodosCodigos")));
            this.txtCuentaContable._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaContable._Mostrar_Mensaje = true;
            this.txtCuentaContable._MostrarCif = false;
            this.txtCuentaContable._PermitirConfigUser = true;
            this.txtCuentaContable._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaContable._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaContable._UsuarioPermiteConfigUser = false;
            this.txtCuentaContable.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaContable.Location = new System.Drawing.Point(95, 14);
            this.txtCuentaContable.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaContable.Name = "txtCuentaContable";
            this.txtCuentaContable.Size = new System.Drawing.Size(600, 25);
            this.txtCuentaContable.TabIndex = 0;
            this.txtCuentaContable._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtCuentaContable__Codigo_Cambiado);
            // 
            // ewlblCuenta
            // 
            this.ewlblCuenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Top;
            this.ewlblCuenta.AutoSize = true;
            this.ewlblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCuenta.Location = new System.Drawing.Point(25, 17);
            this.ewlblCuenta.Name = "ewlblCuenta";
            this.ewlblCuenta.Size = new System.Drawing.Size(51, 17);
            this.ewlblCuenta.TabIndex = 8;
            this.ewlblCuenta.Text = "Cuenta:";
            // 
            // inforadiSaldo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlblCuenta);
            this.Controls.Add(this.txtCuentaContable);
            this.Name = "inforadiSaldo";
            this.Size = new System.Drawing.Size(720, 90);
            this.Load += new System.EventHandler(this.inforadiPrecio_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
