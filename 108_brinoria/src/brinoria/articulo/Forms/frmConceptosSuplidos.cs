/*
 * Maintenance form for supplied-expense concepts, adding an account-code field bound to the
 * record's _Cuenta property. On construction it loads the forbidden three-character account
 * prefixes. It uses them twice: to filter the account browser and to reject typed codes that start
 * with one. The binding and locking overrides extend the base form's steps for this extra field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.articulo.Forms
{
    public class frmConceptosSuplidos : FormMante
    {
        #region Declaración de variables privadas y Constructor
        private IContainer components;
        private txtCuentaContable txtCuenta;
        private ewlabel ewlabel1;
        private List<string> _oListCuentasNoPermitidas = new List<string>();

        public frmConceptosSuplidos()
        {
            this.InitializeComponent();
            base._Pantalla = "SUPLIDOS";

            _oListCuentasNoPermitidas = ConceptoSuplido._GetCuentasNoPermitidas();
            // Only a non-empty list adds a filter. For example, prefixes 100 and 200 give "
            // SUBSTRING(CODIGO, 1, 3) NOT IN('100', '200') ".
            if (_oListCuentasNoPermitidas.Count > 0)
                this.txtCuenta._Browser_Condicion = String.Format(" SUBSTRING(CODIGO, 1, 3) NOT IN({0}) ",
                    _oListCuentasNoPermitidas.Aggregate("", (a, b) => string.IsNullOrEmpty(a) ? $"'{b}'" : $"{a}, '{b}'"));
        }
        #endregion

        #region Métodos protegidos 

        protected override void _Binding()
        {
            base._Binding();
            // On rebinding, the existing binding is re-read rather than added again, since
            // WinForms rejects a second binding to the same property.
            if (this.txtCuenta.DataBindings["_Codigo"] != null)
                this.txtCuenta.DataBindings[0].ReadValue();
            else
                this.txtCuenta.DataBindings.Add("_Codigo", this._ewMante, "_Cuenta", true);
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // The account field locks and unlocks together with the name box.
            txtCuenta._ReadOnly = ewtextboxNombre.ReadOnly;
        }

        #endregion

        #region Métodos privados

        private void txtCuenta__Codigo_Cambiado_Before_Extended(object sender, String tcValorCandidato, ref bool tlOk)
        {
            // Only codes longer than three characters are checked. "1005" is blocked by prefix
            // "100", while "100" itself passes. Setting tlOk false rejects the candidate.
            if (tcValorCandidato.Length > 3 && _oListCuentasNoPermitidas.Contains(tcValorCandidato.Substring(0, 3)))
            {
                this._MessageBox($"Esta cuenta ({tcValorCandidato}) no puede ser  asignada como suplido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Besides layout, this wires the before-change handler that enforces the prefix rule.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConceptosSuplidos));
            this.txtCuenta = new brinoria.txtbox.UserControls.txtCuentaContable();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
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
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(593, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(585, 91);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(561, 135);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Controls.Add(this.txtCuenta);
            this.tpGeneral.Size = new System.Drawing.Size(553, 106);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(593, 263);
            this._oToolStripContainer.Size = new System.Drawing.Size(593, 288);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(579, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 69);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(579, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(0, 1);
            // 
            // txtCuenta
            // 
            this.txtCuenta._Alto_Despleg_Combo = 106;
            this.txtCuenta._Ancho_Despleg_Combo = 197;
            this.txtCuenta._Autoload_Mante_FirstValue = false;
            this.txtCuenta._CaracterAncho = ' ';
            this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
            this.txtCuenta._Mostrar_Mensaje = true;
            this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(99, 23);
            this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(449, 25);
            this.txtCuenta.TabIndex = 0;
            this.txtCuenta._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtCuenta__Codigo_Cambiado_Before_Extended);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(37, 27);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(51, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Cuenta:";
            // 
            // frmConceptosSuplidos
            // 
            this._TituloCabecera = "Nivel 1";
            this._TituloMenu = "Nivel 1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 321);
            this.Name = "frmConceptosSuplidos";
            this.Text = "Concepto de suplidos";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
