/*
 * Sets the form's last designer properties, then resumes suspended layouts and ends component
 * initialization.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {
        /// <summary>
        /// Must run last, since it resumes layouts and ends initializations begun earlier.
        /// </summary>
        private void InitializeComponentPart5()
        {
            ewpanel22.Location = new System.Drawing.Point(0, 0);
            ewpanel22.Margin = new System.Windows.Forms.Padding(0);
            ewpanel22.Name = "ewpanel22";
            ewpanel22.Size = new System.Drawing.Size(380, 40);
            ewpanel22.TabIndex = 32;
            // 
            // ewTxtCIF19
            // 
            this.ewTxtCIF19._CanChangeStyle = false;
            this.ewTxtCIF19._DescripcionError = "";
            this.ewTxtCIF19._DescripcionOpcional = null;
            this.ewTxtCIF19._EditMode = false;
            this.ewTxtCIF19._ErrorValidation = false;
            this.ewTxtCIF19._EsOpcionalConfigUser = false;
            this.ewTxtCIF19._NoMostrarTecladoTactil = false;
            this.ewTxtCIF19._PasswordChar = '\0';
            this.ewTxtCIF19._PermitirConfigUser = true;
            this.ewTxtCIF19._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtCIF19._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtCIF19._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtCIF19._SoloNumeros = false;
            this.ewTxtCIF19._Tactil_Teclat_Numeric = false;
            this.ewTxtCIF19._Tooltip = "";
            this.ewTxtCIF19._UsuarioPermiteConfigUser = false;
            this.ewTxtCIF19._Validacion = true;
            this.ewTxtCIF19.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtCIF19.Location = new System.Drawing.Point(105, 8);
            this.ewTxtCIF19.Name = "ewTxtCIF19";
            this.ewTxtCIF19.Size = new System.Drawing.Size(251, 24);
            this.ewTxtCIF19.TabIndex = 34;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(13, 12);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(28, 17);
            this.ewlabel8.TabIndex = 33;
            this.ewlabel8.Text = "CIF:";
            this.ewlabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewpanel23
            // 
            this.ewpanel23.Controls.Add(this.ewTxtNombre19);
            this.ewpanel23.Controls.Add(this.ewlabel9);
            this.ewpanel23.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel23.Location = new System.Drawing.Point(0, 40);
            this.ewpanel23.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel23.Name = "ewpanel23";
            this.ewpanel23.Size = new System.Drawing.Size(395, 40);
            this.ewpanel23.TabIndex = 33;
            // 
            // ewTxtNombre19
            // 
            this.ewTxtNombre19._CanChangeStyle = false;
            this.ewTxtNombre19._DescripcionError = "";
            this.ewTxtNombre19._DescripcionOpcional = null;
            this.ewTxtNombre19._EditMode = false;
            this.ewTxtNombre19._ErrorValidation = false;
            this.ewTxtNombre19._EsOpcionalConfigUser = false;
            this.ewTxtNombre19._NoMostrarTecladoTactil = false;
            this.ewTxtNombre19._PasswordChar = '\0';
            this.ewTxtNombre19._PermitirConfigUser = true;
            this.ewTxtNombre19._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtNombre19._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtNombre19._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtNombre19._SoloNumeros = false;
            this.ewTxtNombre19._Tactil_Teclat_Numeric = false;
            this.ewTxtNombre19._Tooltip = "";
            this.ewTxtNombre19._UsuarioPermiteConfigUser = false;
            this.ewTxtNombre19.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtNombre19.Location = new System.Drawing.Point(105, 9);
            this.ewTxtNombre19.Name = "ewTxtNombre19";
            this.ewTxtNombre19.Size = new System.Drawing.Size(275, 22);
            this.ewTxtNombre19.TabIndex = 36;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(13, 12);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(60, 17);
            this.ewlabel9.TabIndex = 35;
            this.ewlabel9.Text = "Nombre:";
            this.ewlabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewPanelTitulo12
            // 
            this.ewPanelTitulo12._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo12._Panel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewPanelTitulo12._Panel.Name = "_Panel";
            this.ewPanelTitulo12._Panel.Size = new System.Drawing.Size(199, 65535);
            this.ewPanelTitulo12._Panel.TabIndex = 1;
            this.ewPanelTitulo12._Titulo = "Datos Ordenante";
            this.ewPanelTitulo12.AllowDrop = true;
            this.ewPanelTitulo12.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo12.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo12.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo12.Name = "ewPanelTitulo12";
            this.ewPanelTitulo12.Size = new System.Drawing.Size(621, 28);
            this.ewPanelTitulo12.TabIndex = 0;
            // 
            // ewPanelTitulo8
            // 
            this.ewPanelTitulo8._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo8._Panel.Name = "_Panel";
            this.ewPanelTitulo8._Panel.Size = new System.Drawing.Size(200, 73983);
            this.ewPanelTitulo8._Panel.TabIndex = 1;
            this.ewPanelTitulo8._Titulo = "Características ";
            this.ewPanelTitulo8.AllowDrop = true;
            this.ewPanelTitulo8.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo8.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo8.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo8.Name = "ewPanelTitulo8";
            this.ewPanelTitulo8.Size = new System.Drawing.Size(829, 28);
            this.ewPanelTitulo8.TabIndex = 0;
            // 
            // tpSageNetwork
            // 
            this.tpSageNetwork.BackColor = System.Drawing.SystemColors.Control;
            this.tpSageNetwork.Location = new System.Drawing.Point(4, 28);
            this.tpSageNetwork.Name = "tpSageNetwork";
            this.tpSageNetwork.Size = new System.Drawing.Size(629, 197);
            this.tpSageNetwork.TabIndex = 5;
            this.tpSageNetwork.Text = "Automatizar cobros";
            // 
            // _Expandir
            // 
            this._Expandir = true;
            // 
            // frmCuentasContables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1014, 791);
            this.Name = "frmCuentasContables";
            this.Load += new System.EventHandler(this.FrmCuentasContables_Load);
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
            this.tpObservaciones.ResumeLayout(false);
            this.tpObservaciones.PerformLayout();
            this.tpSecundarias.ResumeLayout(false);
            this.tpArbol.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanelNiveles.ResumeLayout(false);
            this.ewpanelNiveles.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewTabGeneral.ResumeLayout(false);
            this.ewTabGeneralDatosFiscales.ResumeLayout(false);
            this.ewtablelayoutpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel4.PerformLayout();
            this.ewPanelTitulo4.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewPanelTitulo15.ResumeLayout(false);
            this.ewpanel72.ResumeLayout(false);
            this.ewpanel72.PerformLayout();
            this.ewFlowLayoutPanel7.ResumeLayout(false);
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnyoNacimiento)).EndInit();
            this.ewpanel10.ResumeLayout(false);
            this.ewpanel10.PerformLayout();
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel12.PerformLayout();
            this.ewpanel24.ResumeLayout(false);
            this.ewpanel24.PerformLayout();
            this.ewPanelDivisaCuenta.ResumeLayout(false);
            this.ewPanelDivisaCuenta.PerformLayout();
            this.ewpanelCtaAnticipRem.ResumeLayout(false);
            this.ewpanelCtaAnticipRem.PerformLayout();
            this.ewPanelTitulo14.ResumeLayout(false);
            this.ewpanel71.ResumeLayout(false);
            this.ewpanel71.PerformLayout();
            this.ewTabGeneralDatosContacto.ResumeLayout(false);
            this.ewtablelayoutpanel5.ResumeLayout(false);
            this.ewpanel11.ResumeLayout(false);
            this.ewpanel11.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewPanelDireccion.ResumeLayout(false);
            this.ewPanelDireccion.PerformLayout();
            this.ewPanelPobProv.ResumeLayout(false);
            this.ewPanelPobProv.PerformLayout();
            this.ewPanelPais.ResumeLayout(false);
            this.ewPanelPais.PerformLayout();
            this.ewPanelTelFax.ResumeLayout(false);
            this.ewPanelTelFax.PerformLayout();
            this.ewPanelEmails.ResumeLayout(false);
            this.ewPanelEmails.PerformLayout();
            this.ewPanelTitulo6.ResumeLayout(false);
            this.ewPanelTitulo5.ResumeLayout(false);
            this.ewpanel26.ResumeLayout(false);
            this.ewFlowFlowPanelDatosContactoDatosBancarios.ResumeLayout(false);
            this.ewpanelCuentaBanco.ResumeLayout(false);
            this.ewpanelCuentaBanco.PerformLayout();
            this.panelDatosBanco.ResumeLayout(false);
            this.panelDatosBanco.PerformLayout();
            this.panelDatosDireccion.ResumeLayout(false);
            this.panelDatosDireccion.PerformLayout();
            this.panelDatosPostal.ResumeLayout(false);
            this.panelDatosPostal.PerformLayout();
            this.ewTabGeneralClasificacion.ResumeLayout(false);
            this.ewtablelayoutpanel6.ResumeLayout(false);
            this.ewPanelTitulo7.ResumeLayout(false);
            this.ewpanel13.ResumeLayout(false);
            this.ewpanel13.PerformLayout();
            this.ewpanelCliContado.ResumeLayout(false);
            this.ewpanelCliContado.PerformLayout();
            this.ewTabGeneralVariacionExistencias.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewPanelTitulo3.ResumeLayout(false);
            this.tpCondiciones.ResumeLayout(false);
            this.ewTabCondiciones.ResumeLayout(false);
            this.ewTabCondicionesFacturacion.ResumeLayout(false);
            this.ewtablelayoutpanel7.ResumeLayout(false);
            this.ewpanel14.ResumeLayout(false);
            this.ewtablelayoutpanel8.ResumeLayout(false);
            this.ewtablelayoutpanel10.ResumeLayout(false);
            this.ewPanelTitulo10.ResumeLayout(false);
            this.ewpanel16.ResumeLayout(false);
            this.ewFlowLayoutPanel3.ResumeLayout(false);
            this.ewpanelContrapar.ResumeLayout(false);
            this.ewpanelContrapar.PerformLayout();
            this.ewpanelEmailFactura.ResumeLayout(false);
            this.ewpanelEmailFactura.PerformLayout();
            this.ewPanelDivisaClienteProv.ResumeLayout(false);
            this.ewPanelDivisaClienteProv.PerformLayout();
            this.ewpanelCambio.ResumeLayout(false);
            this.ewpanelCambio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).EndInit();
            this.ewPanelTitulo9.ResumeLayout(false);
            this.ewpanel15.ResumeLayout(false);
            this.ewFlowLayoutPanelFacturacionIVA.ResumeLayout(false);
            this.ewpanelTipoIVA.ResumeLayout(false);
            this.ewpanelTipoIVA.PerformLayout();
            this.ewFlowPanelTipoIva.ResumeLayout(false);
            this.ewFlowPanelTipoIva.PerformLayout();
            this.ewpanelRetFiscal.ResumeLayout(false);
            this.ewpanelRetFiscal.PerformLayout();
            this.ewpanelRetNofiscal.ResumeLayout(false);
            this.ewpanelRetNofiscal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRetNoFiscalPrc)).EndInit();
            this.ewpanelRetencionTrabajador.ResumeLayout(false);
            this.ewpanelRetencionTrabajador.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupPorcenRetTrabajador)).EndInit();
            this.ewpanelRecc.ResumeLayout(false);
            this.ewpanelRecc.PerformLayout();
            this.ewTabCondicionesFormasPago.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel13.ResumeLayout(false);
            this.ewtablelayoutpanel15.ResumeLayout(false);
            this.ewPanelTitulo17.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewFlowLayoutPanel4.ResumeLayout(false);
            this.ewpanelFpag.ResumeLayout(false);
            this.ewpanelFpag.PerformLayout();
            this.ewpanelDiasPago.ResumeLayout(false);
            this.ewpanelDiasPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).EndInit();
            this.ewpanel28.ResumeLayout(false);
            this.ewpanel28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRecargoFinan)).EndInit();
            this.ewPanelTitulo18.ResumeLayout(false);
            this.ewpanel32.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewpanel19.ResumeLayout(false);
            this.ewTabCondicionesCaracteristicas.ResumeLayout(false);
            this.ewtablelayoutpanel12.ResumeLayout(false);
            this.ewtablelayoutpanel12.PerformLayout();
            this.ewFlowPanelArrendLocales.ResumeLayout(false);
            this.ewFlowPanelArrendLocales.PerformLayout();
            this.ewPanelTituloArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.ResumeLayout(false);
            this.ewpanelArrendamLocales.PerformLayout();
            this.ewTabCondicionesOrdenante.ResumeLayout(false);
            this.ewtablelayoutpanel11.ResumeLayout(false);
            this.ewpanel18.ResumeLayout(false);
            this.ewFlowLayoutPanel6.ResumeLayout(false);
            this.ewpanel22.ResumeLayout(false);
            this.ewpanel22.PerformLayout();
            this.ewpanel23.ResumeLayout(false);
            this.ewpanel23.PerformLayout();
            this.ewPanelTitulo12.ResumeLayout(false);
            this.ewPanelTitulo8.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
