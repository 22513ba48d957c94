using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.sepa.Forms
{
    using System.Drawing;

    partial class frmPlantillasSEPA
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ewlabel ewlabel1;
        private ewComboFacturae ewComboTipoSEPA;
        private ewbase.UserControls.TreeViewBase TreeViewSEPA;
        
        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
            var loE = new ComponentResourceManager(typeof(frmPlantillasSEPA));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewComboTipoSEPA = new brinoria.objetos.ewComboFacturae();
            this.TreeViewSEPA = new brinoria.ewbase.UserControls.TreeViewBase();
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
            this.tabPageCodigoNombre.Controls.Add(this.ewComboTipoSEPA);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel1);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1000, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewComboTipoSEPA, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(1008, 524);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.TreeViewSEPA);
            this.tpGeneral.Size = new System.Drawing.Size(1000, 492);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1008, 696);
            this._oToolStripContainer.Size = new System.Drawing.Size(1008, 696);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(7991, 21);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(7991, 21);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(8004, 1);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(232, 13);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Tipo:";
            // 
            // ewComboTipoSEPA
            // 
            this.ewComboTipoSEPA._DescripcionError = "";
            this.ewComboTipoSEPA._DescripcionOpcional = null;
            this.ewComboTipoSEPA._EditMode = false;
            this.ewComboTipoSEPA._ErrorValidation = false;
            this.ewComboTipoSEPA._EsOpcionalConfigUser = false;
            this.ewComboTipoSEPA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoSEPA._PermitirConfigUser = true;
            this.ewComboTipoSEPA._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoSEPA._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoSEPA._UsuarioPermiteConfigUser = false;
            this.ewComboTipoSEPA.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoSEPA.DisplayMember = "nombre";
            this.ewComboTipoSEPA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoSEPA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboTipoSEPA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoSEPA.FormattingEnabled = true;
            this.ewComboTipoSEPA.Location = new System.Drawing.Point(275, 10);
            this.ewComboTipoSEPA.Name = "ewComboTipoSEPA";
            this.ewComboTipoSEPA.Size = new System.Drawing.Size(200, 24);
            this.ewComboTipoSEPA.TabIndex = 1;
            this.ewComboTipoSEPA.ValueMember = "id";
            // 
            // TreeViewSEPA
            // 
            this.TreeViewSEPA._ewMante = null;
            this.TreeViewSEPA._ListaNodos = null;
            this.TreeViewSEPA._VisibleGrupo = true;
            this.TreeViewSEPA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeViewSEPA.Location = new System.Drawing.Point(3, 3);
            this.TreeViewSEPA.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.TreeViewSEPA.Name = "TreeViewSEPA";
            this.TreeViewSEPA.Size = new System.Drawing.Size(994, 486);
            this.TreeViewSEPA.TabIndex = 0;
            // 
            // frmPlantillasSEPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmPlantillasSEPA";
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

        #endregion
    }
}
