using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    partial class DatosFacturaContabilizacionArt25
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ewtlpArt25 = new ewtablelayoutpanel();
            ewlabel14 = new ewlabel();
            ewPanelTitulo25 = new ewPanelTitulo();
            ewlabel20 = new ewlabel();
            ewComboPagoAnticipado = new ewcombobox();
            ewComboTipoBien = new ewcombobox();
            ewPanelTitulo25Bien01 = new ewPanelTitulo();
            ewlabel19 = new ewlabel();
            ewlabel18 = new ewlabel();
            ewComboTipoDoc = new ewcombobox();
            ewPanelTitulo25Doc01 = new ewPanelTitulo();
            ewlabel15 = new ewlabel();
            txtProtocolo = new ewtextbox();
            txtNotario = new ewtextbox();
            ewtlpArt25.SuspendLayout();
            ewPanelTitulo25.SuspendLayout();
            ewPanelTitulo25Bien01.SuspendLayout();
            ewPanelTitulo25Doc01.SuspendLayout();
            SuspendLayout();
            // 
            // ewtlpArt25
            // 
            ewtlpArt25.ColumnCount = 2;
            ewtlpArt25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27.56052F));
            ewtlpArt25.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 72.43948F));
            ewtlpArt25.Controls.Add(ewlabel14, 0, 7);
            ewtlpArt25.Controls.Add(ewPanelTitulo25, 0, 0);
            ewtlpArt25.Controls.Add(ewlabel20, 0, 1);
            ewtlpArt25.Controls.Add(ewComboPagoAnticipado, 1, 1);
            ewtlpArt25.Controls.Add(ewComboTipoBien, 1, 2);
            ewtlpArt25.Controls.Add(ewPanelTitulo25Bien01, 0, 3);
            ewtlpArt25.Controls.Add(ewlabel19, 0, 2);
            ewtlpArt25.Controls.Add(ewlabel18, 0, 4);
            ewtlpArt25.Controls.Add(ewComboTipoDoc, 1, 4);
            ewtlpArt25.Controls.Add(ewPanelTitulo25Doc01, 0, 5);
            ewtlpArt25.Controls.Add(ewlabel15, 0, 6);
            ewtlpArt25.Controls.Add(txtProtocolo, 1, 6);
            ewtlpArt25.Controls.Add(txtNotario, 1, 7);
            ewtlpArt25.Dock = DockStyle.Fill;
            ewtlpArt25.Font = new Font("Segoe UI", 9.5F);
            ewtlpArt25.Location = new Point(0, 0);
            ewtlpArt25.Name = "ewtlpArt25";
            ewtlpArt25.RowCount = 8;
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.RowStyles.Add(new RowStyle());
            ewtlpArt25.Size = new Size(542, 243);
            ewtlpArt25.TabIndex = 82;
            // 
            // ewlabel14
            // 
            ewlabel14._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel14.AutoSize = true;
            ewlabel14.Font = new Font("Segoe UI", 9.5F);
            ewlabel14.Location = new Point(3, 210);
            ewlabel14.Margin = new Padding(3, 5, 3, 0);
            ewlabel14.Name = "ewlabel14";
            ewlabel14.Size = new Size(125, 17);
            ewlabel14.TabIndex = 92;
            ewlabel14.Text = "Nombre del notario";
            // 
            // ewPanelTitulo25
            // 
            // 
            // ewPanelTitulo25._Panel
            // 
            ewPanelTitulo25._Panel.Location = new Point(0, 0);
            ewPanelTitulo25._Panel.Name = "_Panel";
            ewPanelTitulo25._Panel.Size = new Size(200, 163);
            ewPanelTitulo25._Panel.TabIndex = 1;
            ewPanelTitulo25._Titulo = "Datos artículo 25";
            ewPanelTitulo25.AllowDrop = true;
            ewPanelTitulo25.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTitulo25.BackColor = SystemColors.Control;
            ewtlpArt25.SetColumnSpan(ewPanelTitulo25, 2);
            ewPanelTitulo25.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTitulo25.Location = new Point(0, 0);
            ewPanelTitulo25.Margin = new Padding(0);
            ewPanelTitulo25.Name = "ewPanelTitulo25";
            ewPanelTitulo25.Size = new Size(542, 28);
            ewPanelTitulo25.TabIndex = 81;
            ewPanelTitulo25.TabStop = false;
            // 
            // ewlabel20
            // 
            ewlabel20._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel20.AutoSize = true;
            ewlabel20.Font = new Font("Segoe UI", 9.5F);
            ewlabel20.Location = new Point(3, 33);
            ewlabel20.Margin = new Padding(3, 5, 3, 0);
            ewlabel20.Name = "ewlabel20";
            ewlabel20.Size = new Size(103, 17);
            ewlabel20.TabIndex = 82;
            ewlabel20.Text = "Pago anticipado";
            // 
            // ewComboPagoAnticipado
            // 
            ewComboPagoAnticipado._DescripcionError = "";
            ewComboPagoAnticipado._DescripcionOpcional = null;
            ewComboPagoAnticipado._EditMode = false;
            ewComboPagoAnticipado._ErrorValidation = false;
            ewComboPagoAnticipado._EsOpcionalConfigUser = false;
            ewComboPagoAnticipado._Localizacion = LocalizacionOpcion.Bottom;
            ewComboPagoAnticipado._PermitirConfigUser = true;
            ewComboPagoAnticipado._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            ewComboPagoAnticipado._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            ewComboPagoAnticipado._UsuarioPermiteConfigUser = false;
            ewComboPagoAnticipado.BackColor = SystemColors.Window;
            ewComboPagoAnticipado.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewComboPagoAnticipado.ForeColor = SystemColors.WindowText;
            ewComboPagoAnticipado.FormattingEnabled = true;
            ewComboPagoAnticipado.Location = new Point(152, 31);
            ewComboPagoAnticipado.Name = "ewComboPagoAnticipado";
            ewComboPagoAnticipado.Size = new Size(101, 24);
            ewComboPagoAnticipado.TabIndex = 83;
            // 
            // ewComboTipoBien
            // 
            ewComboTipoBien._DescripcionError = "";
            ewComboTipoBien._DescripcionOpcional = null;
            ewComboTipoBien._EditMode = false;
            ewComboTipoBien._ErrorValidation = false;
            ewComboTipoBien._EsOpcionalConfigUser = false;
            ewComboTipoBien._Localizacion = LocalizacionOpcion.Bottom;
            ewComboTipoBien._PermitirConfigUser = true;
            ewComboTipoBien._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            ewComboTipoBien._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            ewComboTipoBien._UsuarioPermiteConfigUser = false;
            ewComboTipoBien.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewComboTipoBien.BackColor = SystemColors.Window;
            ewComboTipoBien.DropDownWidth = 500;
            ewComboTipoBien.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewComboTipoBien.ForeColor = SystemColors.WindowText;
            ewComboTipoBien.FormattingEnabled = true;
            ewComboTipoBien.Location = new Point(152, 61);
            ewComboTipoBien.Name = "ewComboTipoBien";
            ewComboTipoBien.Size = new Size(387, 24);
            ewComboTipoBien.TabIndex = 85;
            ewComboTipoBien.SelectedIndexChanged += ewComboTipoBien_SelectedIndexChanged;
            // 
            // ewPanelTitulo25Bien01
            // 
            // 
            // ewPanelTitulo25Bien01._Panel
            // 
            ewPanelTitulo25Bien01._Panel.Location = new Point(0, 0);
            ewPanelTitulo25Bien01._Panel.Name = "_Panel";
            ewPanelTitulo25Bien01._Panel.Size = new Size(200, 163);
            ewPanelTitulo25Bien01._Panel.TabIndex = 1;
            ewPanelTitulo25Bien01._Titulo = "A cumplimentar sólo cuando el tipo de bien sea 01";
            ewPanelTitulo25Bien01.AllowDrop = true;
            ewPanelTitulo25Bien01.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTitulo25Bien01.BackColor = SystemColors.Control;
            ewtlpArt25.SetColumnSpan(ewPanelTitulo25Bien01, 2);
            ewPanelTitulo25Bien01.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTitulo25Bien01.Location = new Point(0, 88);
            ewPanelTitulo25Bien01.Margin = new Padding(0);
            ewPanelTitulo25Bien01.Name = "ewPanelTitulo25Bien01";
            ewPanelTitulo25Bien01.Size = new Size(542, 28);
            ewPanelTitulo25Bien01.TabIndex = 86;
            ewPanelTitulo25Bien01.TabStop = false;
            // 
            // ewlabel19
            // 
            ewlabel19._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel19.AutoSize = true;
            ewlabel19.Font = new Font("Segoe UI", 9.5F);
            ewlabel19.Location = new Point(3, 63);
            ewlabel19.Margin = new Padding(3, 5, 3, 0);
            ewlabel19.Name = "ewlabel19";
            ewlabel19.Size = new Size(82, 17);
            ewlabel19.TabIndex = 84;
            ewlabel19.Text = "Tipo de bien";
            // 
            // ewlabel18
            // 
            ewlabel18._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel18.AutoSize = true;
            ewlabel18.Font = new Font("Segoe UI", 9.5F);
            ewlabel18.Location = new Point(3, 121);
            ewlabel18.Margin = new Padding(3, 5, 3, 0);
            ewlabel18.Name = "ewlabel18";
            ewlabel18.Size = new Size(141, 17);
            ewlabel18.TabIndex = 87;
            ewlabel18.Text = "Tipo documento art.25";
            // 
            // ewComboTipoDoc
            // 
            ewComboTipoDoc._DescripcionError = "";
            ewComboTipoDoc._DescripcionOpcional = null;
            ewComboTipoDoc._EditMode = false;
            ewComboTipoDoc._ErrorValidation = false;
            ewComboTipoDoc._EsOpcionalConfigUser = false;
            ewComboTipoDoc._Localizacion = LocalizacionOpcion.Bottom;
            ewComboTipoDoc._PermitirConfigUser = true;
            ewComboTipoDoc._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            ewComboTipoDoc._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            ewComboTipoDoc._UsuarioPermiteConfigUser = false;
            ewComboTipoDoc.BackColor = SystemColors.Window;
            ewComboTipoDoc.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewComboTipoDoc.ForeColor = SystemColors.WindowText;
            ewComboTipoDoc.FormattingEnabled = true;
            ewComboTipoDoc.Location = new Point(152, 119);
            ewComboTipoDoc.Name = "ewComboTipoDoc";
            ewComboTipoDoc.Size = new Size(179, 24);
            ewComboTipoDoc.TabIndex = 88;
            ewComboTipoDoc.SelectedIndexChanged += ewComboTipoDoc_SelectedIndexChanged;
            // 
            // ewPanelTitulo25Doc01
            // 
            // 
            // ewPanelTitulo25Doc01._Panel
            // 
            ewPanelTitulo25Doc01._Panel.Location = new Point(0, 0);
            ewPanelTitulo25Doc01._Panel.Name = "_Panel";
            ewPanelTitulo25Doc01._Panel.Size = new Size(200, 163);
            ewPanelTitulo25Doc01._Panel.TabIndex = 1;
            ewPanelTitulo25Doc01._Titulo = "A cumplimentar sólo cuando el tipo de bien sea 01 y el tipo de documento sea 01";
            ewPanelTitulo25Doc01.AllowDrop = true;
            ewPanelTitulo25Doc01.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTitulo25Doc01.BackColor = SystemColors.Control;
            ewtlpArt25.SetColumnSpan(ewPanelTitulo25Doc01, 2);
            ewPanelTitulo25Doc01.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTitulo25Doc01.Location = new Point(0, 146);
            ewPanelTitulo25Doc01.Margin = new Padding(0);
            ewPanelTitulo25Doc01.Name = "ewPanelTitulo25Doc01";
            ewPanelTitulo25Doc01.Size = new Size(542, 28);
            ewPanelTitulo25Doc01.TabIndex = 89;
            ewPanelTitulo25Doc01.TabStop = false;
            // 
            // ewlabel15
            // 
            ewlabel15._Localizacion = LocalizacionOpcion.Bottom;
            ewlabel15.AutoSize = true;
            ewlabel15.Font = new Font("Segoe UI", 9.5F);
            ewlabel15.Location = new Point(3, 179);
            ewlabel15.Margin = new Padding(3, 5, 3, 0);
            ewlabel15.Name = "ewlabel15";
            ewlabel15.Size = new Size(137, 17);
            ewlabel15.TabIndex = 90;
            ewlabel15.Text = "Número de protocolo";
            // 
            // txtProtocolo
            // 
            txtProtocolo._CanChangeStyle = false;
            txtProtocolo._DescripcionError = "";
            txtProtocolo._DescripcionOpcional = null;
            txtProtocolo._EditMode = false;
            txtProtocolo._ErrorValidation = false;
            txtProtocolo._EsOpcionalConfigUser = false;
            txtProtocolo._NoMostrarTecladoTactil = false;
            txtProtocolo._PasswordChar = '\0';
            txtProtocolo._PermitirConfigUser = true;
            txtProtocolo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtProtocolo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txtProtocolo._SoloNumeros = false;
            txtProtocolo._Tactil_Teclat_Numeric = false;
            txtProtocolo._Tooltip = "";
            txtProtocolo._UsuarioPermiteConfigUser = false;
            txtProtocolo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtProtocolo.Location = new Point(152, 177);
            txtProtocolo.MaxLength = 60;
            txtProtocolo.Name = "txtProtocolo";
            txtProtocolo.Size = new Size(326, 25);
            txtProtocolo.TabIndex = 91;
            // 
            // txtNotario
            // 
            txtNotario._CanChangeStyle = false;
            txtNotario._DescripcionError = "";
            txtNotario._DescripcionOpcional = null;
            txtNotario._EditMode = false;
            txtNotario._ErrorValidation = false;
            txtNotario._EsOpcionalConfigUser = false;
            txtNotario._NoMostrarTecladoTactil = false;
            txtNotario._PasswordChar = '\0';
            txtNotario._PermitirConfigUser = true;
            txtNotario._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            txtNotario._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            txtNotario._SoloNumeros = false;
            txtNotario._Tactil_Teclat_Numeric = false;
            txtNotario._Tooltip = "";
            txtNotario._UsuarioPermiteConfigUser = false;
            txtNotario.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtNotario.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtNotario.Location = new Point(152, 208);
            txtNotario.MaxLength = 60;
            txtNotario.Name = "txtNotario";
            txtNotario.Size = new Size(387, 25);
            txtNotario.TabIndex = 93;
            // 
            // DatosFacturaContabilizacionArt25
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtlpArt25);
            Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "DatosFacturaContabilizacionArt25";
            Size = new Size(542, 243);
            ewtlpArt25.ResumeLayout(false);
            ewtlpArt25.PerformLayout();
            ewPanelTitulo25.ResumeLayout(false);
            ewPanelTitulo25Bien01.ResumeLayout(false);
            ewPanelTitulo25Doc01.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private ewPanelTitulo ewPanelTitulo25;
        private ewtablelayoutpanel ewtlpArt25;
        public ewcombobox ewComboPagoAnticipado;
        private ewlabel ewlabel20;
        private ewlabel ewlabel19;
        public ewcombobox ewComboTipoBien;
        private ewPanelTitulo ewPanelTitulo25Bien01;
        private ewlabel ewlabel18;
        public ewcombobox ewComboTipoDoc;
        private ewPanelTitulo ewPanelTitulo25Doc01;
        private ewlabel ewlabel15;
        public ewtextbox txtProtocolo;
        private ewlabel ewlabel14;
        public ewtextbox txtNotario;



    }
}
