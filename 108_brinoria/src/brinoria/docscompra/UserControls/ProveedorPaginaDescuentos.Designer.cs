using brinoria.objetos;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.interficies;

namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaDescuentos
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelDescuentos;
        private ewPanelTitulo ewPanelTituloDescuentosGenerales;
        private ewpanel ewpanelDescuentos;
        private ewlabel ewlblProntoPago;
        private brinoria.txtbox.ewTxtDto ewnuDtoPP;
        private ewPanelTitulo ewPanelTituloDescuentos;
        private Mantegrid mtgDescuen;
        private ewlabel ewlblDto1;
        private brinoria.txtbox.ewTxtDto ewnuDto1;
        private ewlabel ewlblDto2;
        private brinoria.txtbox.ewTxtDto ewnuDto2;


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowPanelDescuentos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDescuentosGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDescuentos = new brinoria.objetos.ewpanel();
            this.ewlblDto1 = new brinoria.objetos.ewlabel();
            this.ewnuDto1 = new brinoria.txtbox.ewTxtDto();
            this.ewlblDto2 = new brinoria.objetos.ewlabel();
            this.ewnuDto2 = new brinoria.txtbox.ewTxtDto();
            this.ewlblProntoPago = new brinoria.objetos.ewlabel();
            this.ewnuDtoPP = new brinoria.txtbox.ewTxtDto();
            this.ewPanelTituloDescuentos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDescuen = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelDescuentos.SuspendLayout();
            this.ewPanelTituloDescuentosGenerales.SuspendLayout();
            this.ewpanelDescuentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPP)).BeginInit();
            this.ewPanelTituloDescuentos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelDescuentos
            // 
            this.ewFlowPanelDescuentos.AutoSize = true;
            this.ewFlowPanelDescuentos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelDescuentos.Controls.Add(this.ewPanelTituloDescuentosGenerales);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewpanelDescuentos);
            this.ewFlowPanelDescuentos.Controls.Add(this.ewPanelTituloDescuentos);
            this.ewFlowPanelDescuentos.Controls.Add(this.mtgDescuen);
            this.ewFlowPanelDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelDescuentos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelDescuentos.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelDescuentos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDescuentos.Name = "ewFlowPanelDescuentos";
            this.ewFlowPanelDescuentos.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelDescuentos.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelDescuentos.TabIndex = 24;
            // 
            // ewPanelTituloDescuentosGenerales
            // 
            // 
            // ewPanelTituloDescuentosGenerales._Panel
            // 
            this.ewPanelTituloDescuentosGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentosGenerales._Panel.Name = "_Panel";
            this.ewPanelTituloDescuentosGenerales._Panel.Size = new System.Drawing.Size(910, 34);
            this.ewPanelTituloDescuentosGenerales._Panel.TabIndex = 1;
            this.ewPanelTituloDescuentosGenerales._Panel.TabStop = true;
            this.ewPanelTituloDescuentosGenerales._Titulo = "Descuentos generales";
            this.ewPanelTituloDescuentosGenerales.AllowDrop = true;
            this.ewPanelTituloDescuentosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescuentosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescuentosGenerales.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloDescuentosGenerales.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDescuentosGenerales.Name = "ewPanelTituloDescuentosGenerales";
            this.ewPanelTituloDescuentosGenerales.Size = new System.Drawing.Size(986, 26);
            this.ewPanelTituloDescuentosGenerales.TabIndex = 0;
            // 
            // ewpanelDescuentos
            // 
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDto1);
            this.ewpanelDescuentos.Controls.Add(this.ewlblDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDto2);
            this.ewpanelDescuentos.Controls.Add(this.ewlblProntoPago);
            this.ewpanelDescuentos.Controls.Add(this.ewnuDtoPP);
            this.ewpanelDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDescuentos.Location = new System.Drawing.Point(6, 42);
            this.ewpanelDescuentos.Name = "ewpanelDescuentos";
            this.ewpanelDescuentos.Size = new System.Drawing.Size(966, 31);
            this.ewpanelDescuentos.TabIndex = 3;
            // 
            // ewlblDto1
            // 
            this.ewlblDto1._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblDto1.AutoSize = true;
            this.ewlblDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto1.Location = new System.Drawing.Point(8, 8);
            this.ewlblDto1.Name = "ewlblDto1";
            this.ewlblDto1.Size = new System.Drawing.Size(98, 17);
            this.ewlblDto1.TabIndex = 6;
            this.ewlblDto1.Text = "% Descuento 1:";
            // 
            // ewnuDto1
            // 
            this.ewnuDto1._DescripcionError = "";
            this.ewnuDto1._DescripcionOpcional = null;
            this.ewnuDto1._EditMode = false;
            this.ewnuDto1._ErrorValidation = false;
            this.ewnuDto1._EsOpcionalConfigUser = false;
            this.ewnuDto1._PermitirConfigUser = true;
            this.ewnuDto1._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnuDto1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnuDto1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnuDto1._ReadOnly = false;
            this.ewnuDto1._SelectOnEntry = false;
            this.ewnuDto1._Tooltip = "";
            this.ewnuDto1._UsuarioPermiteConfigUser = false;
            this.ewnuDto1.DecimalPlaces = 2;
            this.ewnuDto1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDto1.Location = new System.Drawing.Point(110, 4);
            this.ewnuDto1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDto1.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDto1.Name = "ewnuDto1";
            this.ewnuDto1.Size = new System.Drawing.Size(92, 24);
            this.ewnuDto1.TabIndex = 0;
            this.ewnuDto1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDto1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblDto2
            // 
            this.ewlblDto2._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblDto2.AutoSize = true;
            this.ewlblDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto2.Location = new System.Drawing.Point(230, 8);
            this.ewlblDto2.Name = "ewlblDto2";
            this.ewlblDto2.Size = new System.Drawing.Size(98, 17);
            this.ewlblDto2.TabIndex = 8;
            this.ewlblDto2.Text = "% Descuento 2:";
            // 
            // ewnuDto2
            // 
            this.ewnuDto2._DescripcionError = "";
            this.ewnuDto2._DescripcionOpcional = null;
            this.ewnuDto2._EditMode = false;
            this.ewnuDto2._ErrorValidation = false;
            this.ewnuDto2._EsOpcionalConfigUser = false;
            this.ewnuDto2._PermitirConfigUser = true;
            this.ewnuDto2._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnuDto2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnuDto2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnuDto2._ReadOnly = false;
            this.ewnuDto2._SelectOnEntry = false;
            this.ewnuDto2._Tooltip = "";
            this.ewnuDto2._UsuarioPermiteConfigUser = false;
            this.ewnuDto2.DecimalPlaces = 2;
            this.ewnuDto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDto2.Location = new System.Drawing.Point(333, 4);
            this.ewnuDto2.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDto2.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDto2.Name = "ewnuDto2";
            this.ewnuDto2.Size = new System.Drawing.Size(92, 24);
            this.ewnuDto2.TabIndex = 1;
            this.ewnuDto2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDto2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblProntoPago
            // 
            this.ewlblProntoPago._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblProntoPago.AutoSize = true;
            this.ewlblProntoPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProntoPago.Location = new System.Drawing.Point(456, 8);
            this.ewlblProntoPago.Name = "ewlblProntoPago";
            this.ewlblProntoPago.Size = new System.Drawing.Size(100, 17);
            this.ewlblProntoPago.TabIndex = 4;
            this.ewlblProntoPago.Text = "% Pronto pago:";
            // 
            // ewnuDtoPP
            // 
            this.ewnuDtoPP._DescripcionError = "";
            this.ewnuDtoPP._DescripcionOpcional = null;
            this.ewnuDtoPP._EditMode = false;
            this.ewnuDtoPP._ErrorValidation = false;
            this.ewnuDtoPP._EsOpcionalConfigUser = false;
            this.ewnuDtoPP._PermitirConfigUser = true;
            this.ewnuDtoPP._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewnuDtoPP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnuDtoPP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewnuDtoPP._ReadOnly = false;
            this.ewnuDtoPP._SelectOnEntry = true;
            this.ewnuDtoPP._Tooltip = "";
            this.ewnuDtoPP._UsuarioPermiteConfigUser = false;
            this.ewnuDtoPP.DecimalPlaces = 2;
            this.ewnuDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnuDtoPP.Location = new System.Drawing.Point(563, 4);
            this.ewnuDtoPP.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnuDtoPP.Minimum = new decimal(new int[] {
            999,
            0,
            0,
            -2147483648});
            this.ewnuDtoPP.Name = "ewnuDtoPP";
            this.ewnuDtoPP.Size = new System.Drawing.Size(92, 24);
            this.ewnuDtoPP.TabIndex = 2;
            this.ewnuDtoPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnuDtoPP.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloDescuentos
            // 
            // 
            // ewPanelTituloDescuentos._Panel
            // 
            this.ewPanelTituloDescuentos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentos._Panel.Name = "_Panel";
            this.ewPanelTituloDescuentos._Panel.Size = new System.Drawing.Size(915, 65535);
            this.ewPanelTituloDescuentos._Panel.TabIndex = 1;
            this.ewPanelTituloDescuentos._Titulo = "Descuentos segmentados";
            this.ewPanelTituloDescuentos.AllowDrop = true;
            this.ewPanelTituloDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescuentos.Location = new System.Drawing.Point(3, 81);
            this.ewPanelTituloDescuentos.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDescuentos.Name = "ewPanelTituloDescuentos";
            this.ewPanelTituloDescuentos.Size = new System.Drawing.Size(986, 30);
            this.ewPanelTituloDescuentos.TabIndex = 4;
            this.ewPanelTituloDescuentos.TabStop = false;
            // 
            // mtgDescuen
            // 
            this.mtgDescuen._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDescuen._Anadir_Text = "&Añadir";
            this.mtgDescuen._Anadir_Tooltip = "";
            this.mtgDescuen._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDescuen._Borrar_Text = "&Borrar";
            this.mtgDescuen._Borrar_Tooltip = "";
            this.mtgDescuen._CurrentCel = null;
            this.mtgDescuen._Insertar_Text = "Insertar";
            this.mtgDescuen._Insertar_Tooltip = "";
            this.mtgDescuen._InsertarConIntro = true;
            this.mtgDescuen._ManteTRel = null;
            this.mtgDescuen._MostrarBrowMante = false;
            this.mtgDescuen._PrintTitle = null;
            this.mtgDescuen._ReadOnly = false;
            this.mtgDescuen._RecuadroVisible = true;
            this.mtgDescuen._Tactil = false;
            this.mtgDescuen._Texto_Borrar_Registro = "¿ Desea borrar el registro de descuento ?";
            this.mtgDescuen.Location = new System.Drawing.Point(13, 119);
            this.mtgDescuen.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.mtgDescuen.Name = "mtgDescuen";
            this.mtgDescuen.Size = new System.Drawing.Size(959, 322);
            this.mtgDescuen.TabIndex = 5;
            // 
            // ProveedorPaginaDescuentos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelDescuentos);
            this.Name = "ProveedorPaginaDescuentos";
            this.Size = new System.Drawing.Size(973, 479);
            this.ewFlowPanelDescuentos.ResumeLayout(false);
            this.ewPanelTituloDescuentosGenerales.ResumeLayout(false);
            this.ewpanelDescuentos.ResumeLayout(false);
            this.ewpanelDescuentos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDtoPP)).EndInit();
            this.ewPanelTituloDescuentos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
