/*
 * Shows a balance model's warning and observations texts in two multiline boxes. The boxes are
 * either bound two-way to a DisenoBalances_Observaciones object for editing, or filled read-only
 * from two plain strings. The constructor used fixes which path runs, and the Load handler reads
 * that choice.
 */
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Mantenimiento de los datos de los avisos y/o las observaciones de los modelos de balance
/// </summary>

namespace brinoria.contabilidad
{
    public partial class frmDisenoBalancesObservaciones : FormSalir
    {
        /// <summary>
        /// When the parameterless constructor is used, the caller must set this before the form
        /// loads, because Load binds both text boxes to it.
        /// </summary>
        internal DisenoBalances_Observaciones disenoBalancesObservaciones;
        internal DisenoBalances _CodigoDisenoBalance;

        /// <summary>
        /// True only when the string constructor is used, and Load then skips data binding.
        /// </summary>
        private bool _bFromListado = false;

        private string _Aviso       = string.Empty;
        private string _Observa     = string.Empty;

        public frmDisenoBalancesObservaciones()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Listing mode: the two strings are only displayed and never written back.
        /// </summary>
        public frmDisenoBalancesObservaciones(string tcAviso, string tcObserva)
        {
            InitializeComponent();
            this._bFromListado = true;

            this._Aviso = tcAviso;
            this._Observa = tcObserva;

        }

       private void frmDisenoBalancesObservaciones_Load(object sender, EventArgs e)
        {
            // In edit mode, bindings are cleared before they are added so the "text" property is
            // not bound twice if Load runs again. ReadOnly follows the inherited _ReadOnly flag.
            if (!this._bFromListado)
            {
                ewtextboxAviso.ReadOnly = this._ReadOnly;
                ewtextboxAviso.DataBindings.Clear();
                ewtextboxAviso.DataBindings.Add("text", disenoBalancesObservaciones, "_Aviso");

                ewtextboxObservaciones.ReadOnly = this._ReadOnly;
                ewtextboxObservaciones.DataBindings.Clear();
                ewtextboxObservaciones.DataBindings.Add("text", disenoBalancesObservaciones, "_Observaciones");
            }
            else
            {
                // Listing mode forces read-only whatever _ReadOnly holds.
                ewtextboxAviso.ReadOnly = true;
                ewtextboxAviso.DataBindings.Clear();
                ewtextboxAviso.Text = _Aviso;

                ewtextboxObservaciones.ReadOnly = true;
                ewtextboxObservaciones.DataBindings.Clear();
                ewtextboxObservaciones.Text = _Observa;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;

        private ewtextbox ewtextboxAviso;
        private ewtextbox ewtextboxObservaciones;
        private ewFlowLayoutPanel ewFlowPanelPrincipal;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelAviso;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelObservaciones;

        /// <summary>
        /// Designer layout: stacks each title panel above its text box inside a top-down flow
        /// panel, above the inherited exit button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisenoBalancesObservaciones));
            this.ewtextboxAviso = new brinoria.objetos.ewtextbox();
            this.ewtextboxObservaciones = new brinoria.objetos.ewtextbox();
            this.ewFlowPanelPrincipal = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelAviso = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewFlowPanelPrincipal.SuspendLayout();
            this.ewPanelAviso.SuspendLayout();
            this.ewPanelObservaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(682, 375);
            this.btSalir1.TabIndex = 1;
            // 
            // ewtextboxAviso
            // 
            this.ewtextboxAviso._CanChangeStyle = false;
            this.ewtextboxAviso._ErrorValidation = false;
            this.ewtextboxAviso._NoMostrarTecladoTactil = false;
            this.ewtextboxAviso._PasswordChar = '\0';
            this.ewtextboxAviso._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxAviso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxAviso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxAviso._SoloNumeros = false;
            this.ewtextboxAviso._Tactil_Teclat_Numeric = false;
            this.ewtextboxAviso._Tooltip = "";
            this.ewtextboxAviso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxAviso.Location = new System.Drawing.Point(3, 31);
            this.ewtextboxAviso.Multiline = true;
            this.ewtextboxAviso.Name = "ewtextboxAviso";
            this.ewtextboxAviso.Size = new System.Drawing.Size(770, 150);
            this.ewtextboxAviso.TabIndex = 1;
            // 
            // ewtextboxObservaciones
            // 
            this.ewtextboxObservaciones._CanChangeStyle = false;
            this.ewtextboxObservaciones._ErrorValidation = false;
            this.ewtextboxObservaciones._NoMostrarTecladoTactil = false;
            this.ewtextboxObservaciones._PasswordChar = '\0';
            this.ewtextboxObservaciones._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.ewtextboxObservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxObservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxObservaciones._SoloNumeros = false;
            this.ewtextboxObservaciones._Tactil_Teclat_Numeric = false;
            this.ewtextboxObservaciones._Tooltip = "";
            this.ewtextboxObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxObservaciones.Location = new System.Drawing.Point(3, 215);
            this.ewtextboxObservaciones.Multiline = true;
            this.ewtextboxObservaciones.Name = "ewtextboxObservaciones";
            this.ewtextboxObservaciones.Size = new System.Drawing.Size(770, 150);
            this.ewtextboxObservaciones.TabIndex = 3;
            // 
            // ewFlowPanelPrincipal
            // 
            this.ewFlowPanelPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowPanelPrincipal.AutoSize = true;
            this.ewFlowPanelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelPrincipal.Controls.Add(this.ewPanelAviso);
            this.ewFlowPanelPrincipal.Controls.Add(this.ewtextboxAviso);
            this.ewFlowPanelPrincipal.Controls.Add(this.ewPanelObservaciones);
            this.ewFlowPanelPrincipal.Controls.Add(this.ewtextboxObservaciones);
            this.ewFlowPanelPrincipal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewFlowPanelPrincipal.Location = new System.Drawing.Point(3, 1);
            this.ewFlowPanelPrincipal.Name = "ewFlowPanelPrincipal";
            this.ewFlowPanelPrincipal.Size = new System.Drawing.Size(776, 368);
            this.ewFlowPanelPrincipal.TabIndex = 0;
            // 
            // ewPanelAviso
            // 
            this.ewPanelAviso._Panel.AccessibleDescription = "";
            this.ewPanelAviso._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAviso._Panel.Name = "_Panel";
            this.ewPanelAviso._Panel.Size = new System.Drawing.Size(500, 40);
            this.ewPanelAviso._Panel.TabIndex = 1;
            this.ewPanelAviso._Titulo = "Datos de aviso";
            this.ewPanelAviso.AllowDrop = true;
            this.ewPanelAviso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelAviso.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAviso.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelAviso.Location = new System.Drawing.Point(4, 4);
            this.ewPanelAviso.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAviso.Name = "ewPanelAviso";
            this.ewPanelAviso.Size = new System.Drawing.Size(768, 20);
            this.ewPanelAviso.TabIndex = 0;
            this.ewPanelAviso.TabStop = false;
            // 
            // ewPanelObservaciones
            // 
            this.ewPanelObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelObservaciones._Panel.Name = "_Panel";
            this.ewPanelObservaciones._Panel.Size = new System.Drawing.Size(200, 113);
            this.ewPanelObservaciones._Panel.TabIndex = 1;
            this.ewPanelObservaciones._Titulo = "Datos de observaciones";
            this.ewPanelObservaciones.AllowDrop = true;
            this.ewPanelObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelObservaciones.Location = new System.Drawing.Point(4, 188);
            this.ewPanelObservaciones.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelObservaciones.Name = "ewPanelObservaciones";
            this.ewPanelObservaciones.Size = new System.Drawing.Size(768, 20);
            this.ewPanelObservaciones.TabIndex = 2;
            this.ewPanelObservaciones.TabStop = false;
            // 
            // frmDisenoBalancesObservaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 431);
            this.Controls.Add(this.ewFlowPanelPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDisenoBalancesObservaciones";
            this.Text = "Introducción de avisos y observaciones";
            this.Load += new System.EventHandler(this.frmDisenoBalancesObservaciones_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewFlowPanelPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewFlowPanelPrincipal.ResumeLayout(false);
            this.ewFlowPanelPrincipal.PerformLayout();
            this.ewPanelAviso.ResumeLayout(false);
            this.ewPanelObservaciones.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
