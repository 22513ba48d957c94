using brinoria.objetos;

namespace brinoria.docsven.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.functions;
    using brinoria.formul;
    using brinoria.ewbase.UserControls;

    public partial class frmPlantillasFactElec
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ewlabel ewlabel1;
        private ewComboFacturae ewComboFacturae;
        private ewcheckbox ckFaceB2B;
        private TreeViewBase TreeViewFacturaE;
        private ewcheckbox ckXsig;

        private ToolStripItem toolStripItemDuplicar;
        private ToolStripItem toolStripItemExportar;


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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasFactElec));
            this.ewlabel1 = new ewlabel();
            this.ewComboFacturae = new brinoria.objetos.ewComboFacturae();
            this.ckFaceB2B = new brinoria.objetos.ewcheckbox();
            this.TreeViewFacturaE = new brinoria.ewbase.UserControls.TreeViewBase();
            this.ckXsig = new brinoria.objetos.ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(441, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.TabIndex = 0;
            this.ewtextboxCodigo.Validated += new System.EventHandler(this.ewtextboxCodigo_Validated);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1008, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ckXsig);
            this.tabPageCodigoNombre.Controls.Add(this.ckFaceB2B);
            this.tabPageCodigoNombre.Controls.Add(this.ewComboFacturae);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel1);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewComboFacturae, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ckFaceB2B, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ckXsig, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 524);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.TreeViewFacturaE);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 492);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 696);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 696);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(9475, 21);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(9475, 21);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(9488, 1);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(334, 13);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Formato:";
            // 
            // ewComboFacturae
            // 
            this.ewComboFacturae._DescripcionError = "";
            this.ewComboFacturae._DescripcionOpcional = null;
            this.ewComboFacturae._EditMode = false;
            this.ewComboFacturae._ErrorValidation = false;
            this.ewComboFacturae._EsOpcionalConfigUser = false;
            this.ewComboFacturae._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboFacturae._PermitirConfigUser = true;
            this.ewComboFacturae._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboFacturae._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboFacturae._UsuarioPermiteConfigUser = false;
            this.ewComboFacturae.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboFacturae.DisplayMember = "nombre";
            this.ewComboFacturae.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboFacturae.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboFacturae.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboFacturae.FormattingEnabled = true;
            this.ewComboFacturae.Location = new System.Drawing.Point(397, 10);
            this.ewComboFacturae.Name = "ewComboFacturae";
            this.ewComboFacturae.Size = new System.Drawing.Size(142, 24);
            this.ewComboFacturae.TabIndex = 1;
            this.ewComboFacturae.ValueMember = "id";
            // 
            // ckFaceB2B
            // 
            this.ckFaceB2B._DescripcionError = "";
            this.ckFaceB2B._DescripcionOpcional = null;
            this.ckFaceB2B._EditMode = false;
            this.ckFaceB2B._EsOpcionalConfigUser = false;
            this.ckFaceB2B._GuardarEnSettings = false;
            this.ckFaceB2B._OpcionConfiguracion = "";
            this.ckFaceB2B._PermitirConfigUser = true;
            this.ckFaceB2B._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckFaceB2B._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckFaceB2B._UsuarioPermiteConfigUser = false;
            this.ckFaceB2B.AutoSize = true;
            this.ckFaceB2B.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckFaceB2B.Location = new System.Drawing.Point(568, 42);
            this.ckFaceB2B.Name = "ckFaceB2B";
            this.ckFaceB2B.Size = new System.Drawing.Size(76, 21);
            this.ckFaceB2B.TabIndex = 4;
            this.ckFaceB2B.Text = "FACeB2B";
            this.ckFaceB2B.UseVisualStyleBackColor = true;
            // 
            // TreeViewFacturaE
            // 
            this.TreeViewFacturaE._ewMante = null;
            this.TreeViewFacturaE._ListaNodos = null;
            this.TreeViewFacturaE._VisibleGrupo = true;
            this.TreeViewFacturaE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TreeViewFacturaE.Location = new System.Drawing.Point(3, 3);
            this.TreeViewFacturaE.Margin = new System.Windows.Forms.Padding(3, 27, 3, 27);
            this.TreeViewFacturaE.Name = "TreeViewFacturaE";
            this.TreeViewFacturaE.Size = new System.Drawing.Size(994, 486);
            this.TreeViewFacturaE.TabIndex = 0;
            // 
            // ckXsig
            // 
            this.ckXsig._DescripcionError = "";
            this.ckXsig._DescripcionOpcional = null;
            this.ckXsig._EditMode = false;
            this.ckXsig._EsOpcionalConfigUser = false;
            this.ckXsig._GuardarEnSettings = false;
            this.ckXsig._OpcionConfiguracion = "";
            this.ckXsig._PermitirConfigUser = true;
            this.ckXsig._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckXsig._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckXsig._UsuarioPermiteConfigUser = false;
            this.ckXsig.AutoSize = true;
            this.ckXsig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckXsig.Location = new System.Drawing.Point(568, 13);
            this.ckXsig.Name = "ckXsig";
            this.ckXsig.Size = new System.Drawing.Size(156, 21);
            this.ckXsig.TabIndex = 3;
            this.ckXsig.Text = "Utilizar extensión .xsig";
            this.ckXsig.UseVisualStyleBackColor = true;
            // 
            // frmPlantillasFactElec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmPlantillasFactElec";
            this.Text = "frmPlantillasFactElec";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Código generado por el Diseñador de Windows Forms
    }
}
