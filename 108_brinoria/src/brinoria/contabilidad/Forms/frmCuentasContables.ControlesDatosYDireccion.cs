/*
 * Lays out and wires the employee-data, bank-reconciliation and contact-address controls of the
 * accounts form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad.Forms
{
	public partial class frmCuentasContables : brinoria.formul.Forms.FormMante
	{
      /// <summary>
      /// Loads lists, column maps and images for the code boxes and buttons from the form's
      /// resources.
      /// </summary>
      private void InitializeComponentPart2() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasContables));
         ewlabel2.Text = "Tipo identificación fiscal:";
         ewlabel2.TextAlign = ContentAlignment.MiddleRight;
         ewpanel6.Controls.Add(this.txtCIF);
         ewpanel6.Controls.Add(this.ewlabelCIF);
         ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         ewpanel6.Location = new Point(0, 40);
         ewpanel6.Margin = new Padding(0);
         ewpanel6.Name = "ewpanel6";
         ewpanel6.Size = new Size(486, 40);
         ewpanel6.TabIndex = 1;
         // 
         // ewPanelTitulo15
         // 
         this.ewPanelTitulo15._Panel.Dock = DockStyle.Fill;
         this.ewPanelTitulo15._Panel.Location = new Point(0, 0);
         this.ewPanelTitulo15._Panel.Name = "_Panel";
         this.ewPanelTitulo15._Panel.Size = new Size(986, 28);
         this.ewPanelTitulo15._Panel.TabIndex = 1;
         this.ewPanelTitulo15._Titulo = "Datos empleado";
         this.ewPanelTitulo15.AllowDrop = true;
         ewPanelTitulo15.BackColor = SystemColors.Control;
         ewPanelTitulo15.Dock = DockStyle.Fill;
         ewPanelTitulo15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         ewPanelTitulo15.Location = new Point(0, 118);
         ewPanelTitulo15.Margin = new Padding(0);
         ewPanelTitulo15.Name = "ewPanelTitulo15";
         ewPanelTitulo15.Size = new Size(986, 28);
         ewPanelTitulo15.TabIndex = 1;
         ewPanelTitulo15.TabStop = false;
         // 
         // ewpanel72
         // 
         this.ewpanel72.AutoSize = true;
         this.ewpanel72.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.ewpanel72.Controls.Add(this.ewFlowLayoutPanel7);
         this.ewpanel72.Dock = DockStyle.Fill;
         this.ewpanel72.Font = new System.Drawing.Font("Arial", 9.5f);
         this.ewpanel72.Location = new Point(0, 146);
         this.ewpanel72.Margin = new Padding(0);
         this.ewpanel72.Name = "ewpanel72";
         this.ewpanel72.Padding = new Padding(0, 0, 0, 5);
         this.ewpanel72.Size = new Size(986, 250);
         this.ewpanel72.TabIndex = 0;
         // 
         // ewFlowLayoutPanel7
         //
         this.ewFlowLayoutPanel7.AutoSize = true;
         this.ewFlowLayoutPanel7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.ewFlowLayoutPanel7.Controls.Add(this.ewpanel9);
         this.ewFlowLayoutPanel7.Controls.Add(this.ewpanel10);
         this.ewFlowLayoutPanel7.Controls.Add(this.ewpanel12);
         this.ewFlowLayoutPanel7.Controls.Add(this.ewpanel24);
         this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelDivisaCuenta);
         this.ewFlowLayoutPanel7.Controls.Add(this.ewpanelCtaAnticipRem);
         this.ewFlowLayoutPanel7.FlowDirection = FlowDirection.TopDown;
         this.ewFlowLayoutPanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewFlowLayoutPanel7.Location = new Point(10, 5);
         this.ewFlowLayoutPanel7.Margin = new Padding(0);
         this.ewFlowLayoutPanel7.Name = "ewFlowLayoutPanel7";
         this.ewFlowLayoutPanel7.Size = new Size(583, 240);
         this.ewFlowLayoutPanel7.TabIndex = 3;
         // 
         // ewpanel9
         //
         this.ewpanel9.Controls.Add(this.txtAnyoNacimiento);
         this.ewpanel9.Controls.Add(this.ewlabel4);
         this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanel9.Location = new Point(0, 0);
         this.ewpanel9.Margin = new Padding(0);
         this.ewpanel9.Name = "ewpanel9";
         this.ewpanel9.Size = new Size(486, 40);
         this.ewpanel9.TabIndex = 2;
         // 
         // txtAnyoNacimiento
         // 
         this.txtAnyoNacimiento._DescripcionError = "";
         this.txtAnyoNacimiento._DescripcionOpcional = null;
         this.txtAnyoNacimiento._EditMode = false;
         this.txtAnyoNacimiento._ErrorValidation = false;
         this.txtAnyoNacimiento._EsOpcionalConfigUser = false;
         this.txtAnyoNacimiento._PermitirConfigUser = true;
         this.txtAnyoNacimiento._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.txtAnyoNacimiento._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.txtAnyoNacimiento._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.txtAnyoNacimiento._ReadOnly = false;
         this.txtAnyoNacimiento._SelectOnEntry = false;
         this.txtAnyoNacimiento._Tooltip = "";
         this.txtAnyoNacimiento._UsuarioPermiteConfigUser = false;
         this.txtAnyoNacimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtAnyoNacimiento.Location = new Point(183, 8);
         this.txtAnyoNacimiento.Name = "txtAnyoNacimiento";
         this.txtAnyoNacimiento.Size = new Size(64, 24);
         this.txtAnyoNacimiento.TabIndex = 1;
         this.txtAnyoNacimiento.TextAlign = HorizontalAlignment.Right;
         this.txtAnyoNacimiento.Value = 0L;
         // 
         // ewlabel4
         //
         this.ewlabel4._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel4.AutoSize = true;
         this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel4.Location = new Point(15, 12);
         this.ewlabel4.Name = "ewlabel4";
         this.ewlabel4.Size = new Size(101, 17);
         this.ewlabel4.TabIndex = 0;
         this.ewlabel4.Text = "Año nacimiento:";
         this.ewlabel4.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewpanel10
         // 
         this.ewpanel10.Controls.Add(this.ewComboTipoSituFamiliar);
         this.ewpanel10.Controls.Add(this.ewlabel5);
         this.ewpanel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanel10.Location = new Point(0, 40);
         this.ewpanel10.Margin = new Padding(0);
         this.ewpanel10.Name = "ewpanel10";
         this.ewpanel10.Size = new Size(486, 40);
         this.ewpanel10.TabIndex = 3;
         // 
         // ewComboTipoSituFamiliar
         //
         this.ewComboTipoSituFamiliar._DescripcionError = "";
         this.ewComboTipoSituFamiliar._DescripcionOpcional = null;
         this.ewComboTipoSituFamiliar._EditMode = false;
         this.ewComboTipoSituFamiliar._ErrorValidation = false;
         this.ewComboTipoSituFamiliar._EsOpcionalConfigUser = false;
         this.ewComboTipoSituFamiliar._Localizacion = LocalizacionOpcion.Bottom;
         this.ewComboTipoSituFamiliar._PermitirConfigUser = true;
         this.ewComboTipoSituFamiliar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
         this.ewComboTipoSituFamiliar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
         this.ewComboTipoSituFamiliar._UsuarioPermiteConfigUser = false;
         this.ewComboTipoSituFamiliar.BackColor = SystemColors.Window;
         this.ewComboTipoSituFamiliar.DropDownStyle = ComboBoxStyle.DropDownList;
         this.ewComboTipoSituFamiliar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewComboTipoSituFamiliar.ForeColor = SystemColors.ControlText;
         this.ewComboTipoSituFamiliar.FormattingEnabled = true;
         this.ewComboTipoSituFamiliar.Location = new Point(183, 8);
         this.ewComboTipoSituFamiliar.Name = "ewComboTipoSituFamiliar";
         this.ewComboTipoSituFamiliar.Size = new Size(274, 24);
         this.ewComboTipoSituFamiliar.TabIndex = 0;
         // 
         // ewlabel5
         //
         this.ewlabel5._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel5.AutoSize = true;
         this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel5.Location = new Point(15, 12);
         this.ewlabel5.Name = "ewlabel5";
         this.ewlabel5.Size = new Size(110, 17);
         this.ewlabel5.TabIndex = 1;
         this.ewlabel5.Text = "Situación familiar:";
         this.ewlabel5.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewpanel12
         // 
         this.ewpanel12.Controls.Add(this.ewTxtCIFConyuge);
         this.ewpanel12.Controls.Add(this.ewlabel6);
         this.ewpanel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanel12.Location = new Point(0, 80);
         this.ewpanel12.Margin = new Padding(0);
         this.ewpanel12.Name = "ewpanel12";
         this.ewpanel12.Size = new Size(486, 40);
         this.ewpanel12.TabIndex = 4;
         // 
         // ewTxtCIFConyuge
         //
         this.ewTxtCIFConyuge._CanChangeStyle = false;
         this.ewTxtCIFConyuge._DescripcionError = "";
         this.ewTxtCIFConyuge._DescripcionOpcional = null;
         this.ewTxtCIFConyuge._EditMode = false;
         this.ewTxtCIFConyuge._ErrorValidation = false;
         this.ewTxtCIFConyuge._EsOpcionalConfigUser = false;
         this.ewTxtCIFConyuge._NoMostrarTecladoTactil = false;
         this.ewTxtCIFConyuge._PasswordChar = '\0';
         this.ewTxtCIFConyuge._PermitirConfigUser = true;
         this.ewTxtCIFConyuge._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewTxtCIFConyuge._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewTxtCIFConyuge._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewTxtCIFConyuge._SoloNumeros = false;
         this.ewTxtCIFConyuge._Tactil_Teclat_Numeric = false;
         this.ewTxtCIFConyuge._Tooltip = "";
         this.ewTxtCIFConyuge._UsuarioPermiteConfigUser = false;
         this.ewTxtCIFConyuge._Validacion = true;
         this.ewTxtCIFConyuge.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewTxtCIFConyuge.Location = new Point(183, 8);
         this.ewTxtCIFConyuge.Name = "ewTxtCIFConyuge";
         this.ewTxtCIFConyuge.Size = new Size(234, 24);
         this.ewTxtCIFConyuge.TabIndex = 1;
         // 
         // ewlabel6
         //
         this.ewlabel6._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel6.AutoSize = true;
         this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel6.Location = new Point(15, 12);
         this.ewlabel6.Name = "ewlabel6";
         this.ewlabel6.Size = new Size(83, 17);
         this.ewlabel6.TabIndex = 0;
         this.ewlabel6.Text = "NIF cónyuge:";
         this.ewlabel6.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewpanel24
         // 
         this.ewpanel24.Controls.Add(this.ewComboTipoContrato);
         this.ewpanel24.Controls.Add(this.ewlabel11);
         this.ewpanel24.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanel24.Location = new Point(0, 120);
         this.ewpanel24.Margin = new Padding(0);
         this.ewpanel24.Name = "ewpanel24";
         this.ewpanel24.Size = new Size(583, 40);
         this.ewpanel24.TabIndex = 5;
         // 
         // ewComboTipoContrato
         // 
         this.ewComboTipoContrato._DescripcionError = "";
         this.ewComboTipoContrato._DescripcionOpcional = null;
         this.ewComboTipoContrato._EditMode = false;
         this.ewComboTipoContrato._ErrorValidation = false;
         this.ewComboTipoContrato._EsOpcionalConfigUser = false;
         this.ewComboTipoContrato._Localizacion = LocalizacionOpcion.Bottom;
         this.ewComboTipoContrato._PermitirConfigUser = true;
         this.ewComboTipoContrato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
         this.ewComboTipoContrato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
         this.ewComboTipoContrato._UsuarioPermiteConfigUser = false;
         this.ewComboTipoContrato.BackColor = SystemColors.Window;
         this.ewComboTipoContrato.DropDownStyle = ComboBoxStyle.DropDownList;
         this.ewComboTipoContrato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewComboTipoContrato.ForeColor = SystemColors.ControlText;
         this.ewComboTipoContrato.FormattingEnabled = true;
         this.ewComboTipoContrato.Location = new Point(183, 8);
         this.ewComboTipoContrato.Name = "ewComboTipoContrato";
         this.ewComboTipoContrato.Size = new Size(391, 24);
         this.ewComboTipoContrato.TabIndex = 1;
         // 
         // ewlabel11
         //
         this.ewlabel11._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel11.AutoSize = true;
         this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel11.Location = new Point(15, 12);
         this.ewlabel11.Name = "ewlabel11";
         this.ewlabel11.Size = new Size(62, 17);
         this.ewlabel11.TabIndex = 0;
         this.ewlabel11.Text = "Contrato:";
         this.ewlabel11.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewPanelDivisaCuenta
         // 
         this.ewPanelDivisaCuenta.Controls.Add(this.cmbDivisa1);
         this.ewPanelDivisaCuenta.Controls.Add(this.ewlabel12);
         this.ewPanelDivisaCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelDivisaCuenta.Location = new Point(0, 160);
         this.ewPanelDivisaCuenta.Margin = new Padding(0);
         this.ewPanelDivisaCuenta.Name = "ewPanelDivisaCuenta";
         this.ewPanelDivisaCuenta.Size = new Size(486, 40);
         this.ewPanelDivisaCuenta.TabIndex = 6;
         // 
         // cmbDivisa1
         // 
         this.cmbDivisa1._Alto_Despleg_Combo = 106;
         this.cmbDivisa1._Ancho_Despleg_Combo = 302;
         this.cmbDivisa1._AnchoCombo = 0;
         this.cmbDivisa1._Autoload_Mante_FirstValue = false;
         this.cmbDivisa1._CaracterAncho = ' ';
         this.cmbDivisa1._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("cmbDivisa1._ColumnasMultiLine");
         this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
         this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
         this.cmbDivisa1._DesactivarRespuestasAutomaticas = false;
         this.cmbDivisa1._DescripcionError = "";
         this.cmbDivisa1._DescripcionOpcional = null;
         this.cmbDivisa1._EditMode = false;
         this.cmbDivisa1._EsOpcionalConfigUser = false;
         this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.cmbDivisa1._ListaTodosCodigos = (List<string>)resources.GetObject("cmbDivisa1._ListaTodosCodigos");
         this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
         this.cmbDivisa1._Mostrar_Mensaje = true;
         this.cmbDivisa1._PermitirConfigUser = true;
         this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
         this.cmbDivisa1._Relleno = '0';
         this.cmbDivisa1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.cmbDivisa1._UsuarioPermiteConfigUser = false;
         this.cmbDivisa1._Valor_Vacio = true;
         this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.cmbDivisa1.Location = new Point(183, 8);
         this.cmbDivisa1.Margin = new Padding(2);
         this.cmbDivisa1.Name = "cmbDivisa1";
         this.cmbDivisa1.Size = new Size(227, 25);
         this.cmbDivisa1.TabIndex = 1;
         // 
         // ewlabel12
         //
         this.ewlabel12._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel12.AutoSize = true;
         this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel12.Location = new Point(15, 12);
         this.ewlabel12.Name = "ewlabel12";
         this.ewlabel12.Size = new Size(45, 17);
         this.ewlabel12.TabIndex = 0;
         this.ewlabel12.Text = "Divisa:";
         this.ewlabel12.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewpanelCtaAnticipRem
         // 
         this.ewpanelCtaAnticipRem.Controls.Add(this.txtCtaAnticipRem);
         this.ewpanelCtaAnticipRem.Controls.Add(this.ewlabel3);
         this.ewpanelCtaAnticipRem.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanelCtaAnticipRem.Location = new Point(0, 200);
         this.ewpanelCtaAnticipRem.Margin = new Padding(0);
         this.ewpanelCtaAnticipRem.Name = "ewpanelCtaAnticipRem";
         this.ewpanelCtaAnticipRem.Size = new Size(583, 40);
         this.ewpanelCtaAnticipRem.TabIndex = 7;
         // 
         // txtCtaAnticipRem
         // 
         this.txtCtaAnticipRem._Alto_Despleg_Combo = 106;
         this.txtCtaAnticipRem._Ancho_Despleg_Combo = 197;
         this.txtCtaAnticipRem._AnchoCombo = 0;
         this.txtCtaAnticipRem._Autoload_Mante_FirstValue = false;
         this.txtCtaAnticipRem._Browser_Campos = "CODIGO, NOMBRE ";
         this.txtCtaAnticipRem._Browser_Titulos_Campos = "Código, Nombre ";
         this.txtCtaAnticipRem._CaracterAncho = ' ';
         this.txtCtaAnticipRem._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtCtaAnticipRem._ColumnasMultiLine");
         this.txtCtaAnticipRem._Consultar_Usuario_Seleccion_Multiple = true;
         this.txtCtaAnticipRem._CrearManteSiCodigoNoExiste = true;
         this.txtCtaAnticipRem._DesactivarRespuestasAutomaticas = false;
         this.txtCtaAnticipRem._DescripcionError = "";
         this.txtCtaAnticipRem._DescripcionOpcional = null;
         this.txtCtaAnticipRem._EditMode = false;
         this.txtCtaAnticipRem._EsOpcionalConfigUser = false;
         this.txtCtaAnticipRem._Expandir = true;
         this.txtCtaAnticipRem._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtCtaAnticipRem._ListaTodosCodigos = (List<string>)resources.GetObject("txtCtaAnticipRem._ListaTodosCodigos");
         this.txtCtaAnticipRem._MensajeNoSePuedeCrear = "El código no es válido.";
         this.txtCtaAnticipRem._Mostrar_Mensaje = true;
         this.txtCtaAnticipRem._MostrarCif = false;
         this.txtCtaAnticipRem._PermitirConfigUser = true;
         this.txtCtaAnticipRem._PermitirFiltradoAutomaticoTextoParcial = true;
         this.txtCtaAnticipRem._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.txtCtaAnticipRem._UsuarioPermiteConfigUser = false;
         this.txtCtaAnticipRem.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtCtaAnticipRem.Location = new Point(183, 7);
         this.txtCtaAnticipRem.Margin = new Padding(2);
         this.txtCtaAnticipRem.Name = "txtCtaAnticipRem";
         this.txtCtaAnticipRem.Size = new Size(391, 25);
         this.txtCtaAnticipRem.TabIndex = 5;
         // 
         // ewlabel3
         //
         this.ewlabel3._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel3.AutoSize = true;
         this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel3.Location = new Point(15, 12);
         this.ewlabel3.Name = "ewlabel3";
         this.ewlabel3.Size = new Size(151, 17);
         this.ewlabel3.TabIndex = 0;
         this.ewlabel3.Text = "Cta.Ant.Remuneraciones:";
         this.ewlabel3.TextAlign = ContentAlignment.MiddleRight;
         // 
         // ewPanelTitulo14
         // 
         this.ewPanelTitulo14._Panel.Dock = DockStyle.Fill;
         this.ewPanelTitulo14._Panel.Location = new Point(0, 0);
         this.ewPanelTitulo14._Panel.Name = "_Panel";
         this.ewPanelTitulo14._Panel.Size = new Size(986, 28);
         this.ewPanelTitulo14._Panel.TabIndex = 1;
         this.ewPanelTitulo14._Titulo = "Conciliación bancaria";
         this.ewPanelTitulo14.AllowDrop = true;
         ewPanelTitulo14.BackColor = SystemColors.Control;
         ewPanelTitulo14.Dock = DockStyle.Fill;
         ewPanelTitulo14.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         ewPanelTitulo14.Location = new Point(0, 396);
         ewPanelTitulo14.Margin = new Padding(0);
         ewPanelTitulo14.Name = "ewPanelTitulo14";
         ewPanelTitulo14.Size = new Size(986, 28);
         ewPanelTitulo14.TabIndex = 1;
         ewPanelTitulo14.TabStop = false;
         ewPanelTitulo14.Visible = false;

         ewpanel71.Controls.Add(this.ewlabel10);
         ewpanel71.Controls.Add(this.txtConceptoConciliacion1);
         ewpanel71.Dock = DockStyle.Fill;
         ewpanel71.Font = new System.Drawing.Font("Arial", 9.5F);
         ewpanel71.Location = new Point(0, 424);
         ewpanel71.Margin = new Padding(0);
         ewpanel71.Name = "ewpanel71";
         ewpanel71.Size = new Size(986, 89);
         ewpanel71.TabIndex = 0;
         // 
         // ewlabel10
         //
         this.ewlabel10._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabel10.AutoSize = true;
         this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel10.Location = new Point(27, 22);
         this.ewlabel10.Name = "ewlabel10";
         this.ewlabel10.Size = new Size(138, 17);
         this.ewlabel10.TabIndex = 1;
         this.ewlabel10.Text = "Concepto conciliación:";
         this.ewlabel10.TextAlign = ContentAlignment.MiddleRight;
         this.ewlabel10.Visible = false;
         // 
         // txtConceptoConciliacion1
         // 
         this.txtConceptoConciliacion1._Alto_Despleg_Combo = 106;
         this.txtConceptoConciliacion1._Ancho_Despleg_Combo = 197;
         this.txtConceptoConciliacion1._AnchoCombo = 0;
         this.txtConceptoConciliacion1._Autoload_Mante_FirstValue = false;
         this.txtConceptoConciliacion1._CaracterAncho = ' ';
         this.txtConceptoConciliacion1._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtConceptoConciliacion1._ColumnasMultiLine");
         this.txtConceptoConciliacion1._Consultar_Usuario_Seleccion_Multiple = true;
         this.txtConceptoConciliacion1._CrearManteSiCodigoNoExiste = true;
         this.txtConceptoConciliacion1._DesactivarRespuestasAutomaticas = false;
         this.txtConceptoConciliacion1._DescripcionError = "";
         this.txtConceptoConciliacion1._DescripcionOpcional = null;
         this.txtConceptoConciliacion1._EditMode = false;
         this.txtConceptoConciliacion1._EsOpcionalConfigUser = false;
         this.txtConceptoConciliacion1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtConceptoConciliacion1._ListaTodosCodigos = (List<string>)resources.GetObject("txtConceptoConciliacion1._ListaTodosCodigos");
         this.txtConceptoConciliacion1._MensajeNoSePuedeCrear = "El código no es válido.";
         this.txtConceptoConciliacion1._Mostrar_Mensaje = true;
         this.txtConceptoConciliacion1._PermitirConfigUser = true;
         this.txtConceptoConciliacion1._PermitirFiltradoAutomaticoTextoParcial = true;
         this.txtConceptoConciliacion1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.txtConceptoConciliacion1._UsuarioPermiteConfigUser = false;
         this.txtConceptoConciliacion1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtConceptoConciliacion1.Location = new Point(193, 18);
         this.txtConceptoConciliacion1.Margin = new Padding(2);
         this.txtConceptoConciliacion1.Name = "txtConceptoConciliacion1";
         this.txtConceptoConciliacion1.Size = new Size(330, 25);
         this.txtConceptoConciliacion1.TabIndex = 0;
         this.txtConceptoConciliacion1.Visible = false;

         ewTabGeneralDatosContacto.BackColor = SystemColors.Control;
         ewTabGeneralDatosContacto.Controls.Add(this.ewtablelayoutpanel5);
         ewTabGeneralDatosContacto.Location = new Point(4, 25);
         ewTabGeneralDatosContacto.Name = "ewTabGeneralDatosContacto";
         ewTabGeneralDatosContacto.Padding = new Padding(3);
         ewTabGeneralDatosContacto.Size = new Size(615, 162);
         ewTabGeneralDatosContacto.TabIndex = 2;
         ewTabGeneralDatosContacto.Text = "Datos de contacto";

         this.ewtablelayoutpanel5.ColumnCount = 1;
         this.ewtablelayoutpanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         this.ewtablelayoutpanel5.Controls.Add(this.ewpanel11, 0, 1);
         this.ewtablelayoutpanel5.Controls.Add(this.ewPanelTitulo6, 0, 0);
         this.ewtablelayoutpanel5.Controls.Add(this.ewPanelTitulo5, 0, 2);
         this.ewtablelayoutpanel5.Controls.Add(this.ewpanel26, 0, 3);
         this.ewtablelayoutpanel5.Dock = DockStyle.Fill;
         this.ewtablelayoutpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewtablelayoutpanel5.Location = new Point(3, 3);
         this.ewtablelayoutpanel5.Name = "ewtablelayoutpanel5";
         this.ewtablelayoutpanel5.RowCount = 4;
         this.ewtablelayoutpanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
         this.ewtablelayoutpanel5.RowStyles.Add(new RowStyle());
         this.ewtablelayoutpanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
         this.ewtablelayoutpanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
         this.ewtablelayoutpanel5.Size = new Size(609, 156);
         this.ewtablelayoutpanel5.TabIndex = 12;
         // 
         // ewpanel11
         //
         this.ewpanel11.Controls.Add(this.chkSyncContact);
         this.ewpanel11.Controls.Add(this.ewFlowLayoutPanel2);
         this.ewpanel11.Dock = DockStyle.Fill;
         this.ewpanel11.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewpanel11.Location = new Point(0, 28);
         this.ewpanel11.Margin = new Padding(0);
         this.ewpanel11.Name = "ewpanel11";
         this.ewpanel11.Size = new Size(609, 230);
         this.ewpanel11.TabIndex = 0;
         // 
         // chkSyncContact
         // 
         this.chkSyncContact._DescripcionError = "";
         this.chkSyncContact._DescripcionOpcional = null;
         this.chkSyncContact._EditMode = false;
         this.chkSyncContact._EsOpcionalConfigUser = false;
         this.chkSyncContact._GuardarEnSettings = false;
         this.chkSyncContact._OpcionConfiguracion = "";
         this.chkSyncContact._PermitirConfigUser = true;
         this.chkSyncContact._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
         this.chkSyncContact._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.chkSyncContact._UsuarioPermiteConfigUser = false;
         this.chkSyncContact.AutoSize = true;
         this.chkSyncContact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.chkSyncContact.Location = new Point(24, 216);
         this.chkSyncContact.Margin = new Padding(10, 3, 3, 3);
         this.chkSyncContact.Name = "chkSyncContact";
         this.chkSyncContact.Size = new Size(158, 21);
         this.chkSyncContact.TabIndex = 9;
         this.chkSyncContact.Text = "Enviar a Microsoft 365";
         this.chkSyncContact.UseVisualStyleBackColor = true;
         this.chkSyncContact.Visible = false;
         // 
         // ewFlowLayoutPanel2
         // 
         this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelDireccion);
         this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelPobProv);
         this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelPais);
         this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelTelFax);
         this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelEmails);
         this.ewFlowLayoutPanel2.Location = new Point(10, 10);
         this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
         this.ewFlowLayoutPanel2.Size = new Size(798, 214);
         this.ewFlowLayoutPanel2.TabIndex = 8;
         // 
         // ewPanelDireccion
         // 
         this.ewPanelDireccion.Controls.Add(this.btDireccionesProveedor);
         this.ewPanelDireccion.Controls.Add(this.txtCodPos);
         this.ewPanelDireccion.Controls.Add(this.ewlblCodPos);
         this.ewPanelDireccion.Controls.Add(this.btDireccionesCliente);
         this.ewPanelDireccion.Controls.Add(this.ewlblDireccion);
         this.ewPanelDireccion.Controls.Add(this.ewtxtDireccion);
         this.ewPanelDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewPanelDireccion.Location = new Point(0, 0);
         this.ewPanelDireccion.Margin = new Padding(0);
         this.ewPanelDireccion.Name = "ewPanelDireccion";
         this.ewPanelDireccion.Size = new Size(795, 40);
         this.ewPanelDireccion.TabIndex = 1;
         // 
         // btDireccionesProveedor
         //
         this.btDireccionesProveedor._Documento = null;
         this.btDireccionesProveedor._Localizacion = LocalizacionOpcion.Bottom;
         this.btDireccionesProveedor._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
         this.btDireccionesProveedor._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.btDireccionesProveedor._TituloBrowser = "";
         this.btDireccionesProveedor._Tooltip = "";
         this.btDireccionesProveedor.Font = new System.Drawing.Font("Arial", 9.5F);
         this.btDireccionesProveedor.Image = (Image)resources.GetObject("btDireccionesProveedor.Image");
         this.btDireccionesProveedor.Location = new Point(501, 8);
         this.btDireccionesProveedor.Name = "btDireccionesProveedor";
         this.btDireccionesProveedor.Size = new Size(24, 24);
         this.btDireccionesProveedor.TabIndex = 2;
         this.btDireccionesProveedor.UseVisualStyleBackColor = true;
         this.btDireccionesProveedor._Click_After += new brinoria.botones.btDireccionesBase._Click_After_Handler(this.BtDireccionesProveedor__Click_After);
         // 
         // txtCodPos
         // 
         this.txtCodPos._Alto_Despleg_Combo = 106;
         this.txtCodPos._Ancho_Despleg_Combo = 197;
         this.txtCodPos._AnchoCombo = 0;
         this.txtCodPos._Autoload_Mante_FirstValue = false;
         this.txtCodPos._Browser_Campo_Predet = "poblacion";
         this.txtCodPos._Browser_Campos = "codigo,poblacion,provincia";
         this.txtCodPos._Browser_Clave = "CODIGO";
         this.txtCodPos._Browser_Tabla = "codpos";
         this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
         this.txtCodPos._Browser_Titulos_Campos = "Código, Población, Provincia";
         this.txtCodPos._CaracterAncho = ' ';
         this.txtCodPos._Clave = "codigo";
         this.txtCodPos._CodigosDiccionarioBrowser = false;
         this.txtCodPos._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtCodPos._ColumnasMultiLine");
         this.txtCodPos._Concepto = "poblacion";
         this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
         this.txtCodPos._CrearManteSiCodigoNoExiste = true;
         this.txtCodPos._Database = "gestion";
         this.txtCodPos._DesactivarRespuestasAutomaticas = false;
         this.txtCodPos._DescripcionError = "";
         this.txtCodPos._DescripcionOpcional = null;
         this.txtCodPos._EditMode = false;
         this.txtCodPos._Esconder_Label = true;
         this.txtCodPos._EsOpcionalConfigUser = false;
         this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtCodPos._Len = 10;
         this.txtCodPos._ListaTodosCodigos = (List<string>)resources.GetObject("txtCodPos._ListaTodosCodigos");
         this.txtCodPos._Mante = "codpos";
         this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
         this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
         this.txtCodPos._Mostrar_Mensaje = true;
         this.txtCodPos._Nombre = "poblacion";
         this.txtCodPos._PermitirConfigUser = true;
         this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
         this.txtCodPos._Tabla = "codpos";
         this.txtCodPos._TextBoxFixedWidth = 0;
         this.txtCodPos._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.txtCodPos._UsuarioPermiteConfigUser = false;
         this.txtCodPos._Valor_Vacio = true;
         this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtCodPos.Location = new Point(594, 8);
         this.txtCodPos.Margin = new Padding(2);
         this.txtCodPos.Name = "txtCodPos";
         this.txtCodPos.Size = new Size(188, 25);
         this.txtCodPos.TabIndex = 4;
         this.txtCodPos._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.TxtCodPos__Browser_Click_After);
         this.txtCodPos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtCodPos__Codigo_Cambiado);
         this.txtCodPos._CodigoDiccionario_Establecido += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(this.TxtCodPos__CodigoDiccionario_Establecido);
         // 
         // ewlblCodPos
         //
         this.ewlblCodPos._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblCodPos.AutoSize = true;
         this.ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblCodPos.Location = new Point(557, 12);
         this.ewlblCodPos.Name = "ewlblCodPos";
         this.ewlblCodPos.Size = new Size(32, 17);
         this.ewlblCodPos.TabIndex = 3;
         this.ewlblCodPos.Text = "C.P.:";
         // 
         // btDireccionesCliente
         //
         this.btDireccionesCliente._Documento = null;
         this.btDireccionesCliente._Localizacion = LocalizacionOpcion.Bottom;
         this.btDireccionesCliente._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
         this.btDireccionesCliente._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.btDireccionesCliente._TituloBrowser = "";
         this.btDireccionesCliente._Tooltip = "Consultar direcciones del cliente";
         this.btDireccionesCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.btDireccionesCliente.Image = (Image)resources.GetObject("btDireccionesCliente.Image");
         this.btDireccionesCliente.Location = new Point(501, 8);
         this.btDireccionesCliente.Name = "btDireccionesCliente";
         this.btDireccionesCliente.Size = new Size(24, 24);
         this.btDireccionesCliente.TabIndex = 2;
         this.btDireccionesCliente.TabStop = false;
         this.btDireccionesCliente.UseVisualStyleBackColor = true;
         this.btDireccionesCliente._Click_After += new brinoria.botones.btDireccionesBase._Click_After_Handler(this.BtDireccionesCliente__Click_After);
         // 
         // ewlblDireccion
         //
         this.ewlblDireccion._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblDireccion.AutoSize = true;
         this.ewlblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblDireccion.Location = new Point(15, 12);
         this.ewlblDireccion.Name = "ewlblDireccion";
         this.ewlblDireccion.Size = new Size(65, 17);
         this.ewlblDireccion.TabIndex = 0;
         this.ewlblDireccion.Text = "Dirección:";
         // 
         // ewtxtDireccion
         //
         this.ewtxtDireccion._CanChangeStyle = false;
         this.ewtxtDireccion._DescripcionError = "";
         this.ewtxtDireccion._DescripcionOpcional = null;
         this.ewtxtDireccion._EditMode = false;
         this.ewtxtDireccion._ErrorValidation = false;
         this.ewtxtDireccion._EsOpcionalConfigUser = false;
         this.ewtxtDireccion._NoMostrarTecladoTactil = false;
         this.ewtxtDireccion._PasswordChar = '\0';
         this.ewtxtDireccion._PermitirConfigUser = true;
         this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewtxtDireccion._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewtxtDireccion._SoloNumeros = false;
         this.ewtxtDireccion._Tactil_Teclat_Numeric = false;
         this.ewtxtDireccion._Tooltip = "";
         this.ewtxtDireccion._UsuarioPermiteConfigUser = false;
         this.ewtxtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtDireccion.Location = new Point(89, 8);
         this.ewtxtDireccion.Name = "ewtxtDireccion";
         this.ewtxtDireccion.Size = new Size(406, 24);
         this.ewtxtDireccion.TabIndex = 1;
         this.ewtxtDireccion.TextChanged += new System.EventHandler(this.AllEwTxtDireccion_Leave);
         // 
         // ewPanelPobProv
         //
         this.ewPanelPobProv.Controls.Add(this.ewlblPoblacion);
         this.ewPanelPobProv.Controls.Add(this.ewtxtPoblacion);
         this.ewPanelPobProv.Controls.Add(this.ewlblProvincia);
         this.ewPanelPobProv.Controls.Add(this.ewtxtProvincia);
         this.ewPanelPobProv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelPobProv.Location = new Point(0, 40);
         this.ewPanelPobProv.Margin = new Padding(0);
         this.ewPanelPobProv.Name = "ewPanelPobProv";
         this.ewPanelPobProv.Size = new Size(795, 40);
         this.ewPanelPobProv.TabIndex = 2;
         // 
         // ewlblPoblacion
         //
         this.ewlblPoblacion._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblPoblacion.AutoSize = true;
         this.ewlblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblPoblacion.Location = new Point(15, 12);
         this.ewlblPoblacion.Name = "ewlblPoblacion";
         this.ewlblPoblacion.Size = new Size(68, 17);
         this.ewlblPoblacion.TabIndex = 0;
         this.ewlblPoblacion.Text = "Población:";
         // 
         // ewtxtPoblacion
         //
         this.ewtxtPoblacion._CanChangeStyle = false;
         this.ewtxtPoblacion._DescripcionError = "";
         this.ewtxtPoblacion._DescripcionOpcional = null;
         this.ewtxtPoblacion._EditMode = false;
         this.ewtxtPoblacion._ErrorValidation = false;
         this.ewtxtPoblacion._EsOpcionalConfigUser = false;
         this.ewtxtPoblacion._NoMostrarTecladoTactil = false;
         this.ewtxtPoblacion._PasswordChar = '\0';
         this.ewtxtPoblacion._PermitirConfigUser = true;
         this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewtxtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewtxtPoblacion._SoloNumeros = false;
         this.ewtxtPoblacion._Tactil_Teclat_Numeric = false;
         this.ewtxtPoblacion._Tooltip = "";
         this.ewtxtPoblacion._UsuarioPermiteConfigUser = false;
         this.ewtxtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtPoblacion.Location = new Point(89, 8);
         this.ewtxtPoblacion.Name = "ewtxtPoblacion";
         this.ewtxtPoblacion.Size = new Size(298, 24);
         this.ewtxtPoblacion.TabIndex = 1;
         // 
         // ewlblProvincia
         //
         this.ewlblProvincia._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblProvincia.AutoSize = true;
         this.ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblProvincia.Location = new Point(413, 12);
         this.ewlblProvincia.Name = "ewlblProvincia";
         this.ewlblProvincia.Size = new Size(63, 17);
         this.ewlblProvincia.TabIndex = 2;
         this.ewlblProvincia.Text = "Provincia:";
         // 
         // ewtxtProvincia
         //
         this.ewtxtProvincia._CanChangeStyle = false;
         this.ewtxtProvincia._DescripcionError = "";
         this.ewtxtProvincia._DescripcionOpcional = null;
         this.ewtxtProvincia._EditMode = false;
         this.ewtxtProvincia._ErrorValidation = false;
         this.ewtxtProvincia._EsOpcionalConfigUser = false;
         this.ewtxtProvincia._NoMostrarTecladoTactil = false;
         this.ewtxtProvincia._PasswordChar = '\0';
         this.ewtxtProvincia._PermitirConfigUser = true;
         this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewtxtProvincia._SoloNumeros = false;
         this.ewtxtProvincia._Tactil_Teclat_Numeric = false;
         this.ewtxtProvincia._Tooltip = "";
         this.ewtxtProvincia._UsuarioPermiteConfigUser = false;
         this.ewtxtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtProvincia.Location = new Point(482, 8);
         this.ewtxtProvincia.Name = "ewtxtProvincia";
         this.ewtxtProvincia.Size = new Size(298, 24);
         this.ewtxtProvincia.TabIndex = 3;
         this.ewtxtProvincia.TextChanged += new System.EventHandler(this.AllEwTxtDireccion_Leave);
         // 
         // ewPanelPais
         //
         this.ewPanelPais.Controls.Add(this.ewbtGoogleMaps);
         this.ewPanelPais.Controls.Add(this.ewlblPais);
         this.ewPanelPais.Controls.Add(this.txtPais);
         this.ewPanelPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelPais.Location = new Point(0, 80);
         this.ewPanelPais.Margin = new Padding(0);
         this.ewPanelPais.Name = "ewPanelPais";
         this.ewPanelPais.Size = new Size(795, 40);
         this.ewPanelPais.TabIndex = 3;
         // 
         // ewbtGoogleMaps
         //
         this.ewbtGoogleMaps._Localizacion = LocalizacionOpcion.Bottom;
         this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
         this.ewbtGoogleMaps._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewbtGoogleMaps._Tooltip = "Mostrar mapa de Google con la localización de la dirección principal del cliente";
         this.ewbtGoogleMaps.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewbtGoogleMaps.Image = (Image)resources.GetObject("ewbtGoogleMaps.Image");
         this.ewbtGoogleMaps.ImageAlign = ContentAlignment.MiddleLeft;
         this.ewbtGoogleMaps.Location = new Point(662, 4);
         this.ewbtGoogleMaps.Margin = new Padding(0);
         this.ewbtGoogleMaps.Name = "ewbtGoogleMaps";
         this.ewbtGoogleMaps.Padding = new Padding(3, 0, 0, 0);
         this.ewbtGoogleMaps.Size = new Size(120, 32);
         this.ewbtGoogleMaps.TabIndex = 2;
         this.ewbtGoogleMaps.TabStop = false;
         this.ewbtGoogleMaps.Text = "Google Maps";
         this.ewbtGoogleMaps.TextAlign = ContentAlignment.MiddleRight;
         this.ewbtGoogleMaps.UseVisualStyleBackColor = true;
         this.ewbtGoogleMaps.Click += new System.EventHandler(this.EwbtGoogleMaps_Click);
         // 
         // ewlblPais
         //
         this.ewlblPais._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblPais.AutoSize = true;
         this.ewlblPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblPais.Location = new Point(15, 12);
         this.ewlblPais.Name = "ewlblPais";
         this.ewlblPais.Size = new Size(34, 17);
         this.ewlblPais.TabIndex = 0;
         this.ewlblPais.Text = "País:";
         // 
         // txtPais
         // 
         this.txtPais._Alto_Despleg_Combo = 106;
         this.txtPais._Ancho_Despleg_Combo = 197;
         this.txtPais._AnchoCombo = 0;
         this.txtPais._Autoload_Mante_FirstValue = false;
         this.txtPais._CaracterAncho = ' ';
         this.txtPais._ColumnasMultiLine = (Dictionary<string, int>)resources.GetObject("txtPais._ColumnasMultiLine");
         this.txtPais._Consultar_Usuario_Seleccion_Multiple = true;
         this.txtPais._CrearManteSiCodigoNoExiste = true;
         this.txtPais._DesactivarRespuestasAutomaticas = false;
         this.txtPais._DescripcionError = "";
         this.txtPais._DescripcionOpcional = null;
         this.txtPais._EditMode = false;
         this.txtPais._EsOpcionalConfigUser = false;
         this.txtPais._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtPais._ListaTodosCodigos = (List<string>)resources.GetObject("txtPais._ListaTodosCodigos");
         this.txtPais._MensajeNoSePuedeCrear = "El código no es válido.";
         this.txtPais._Mostrar_Mensaje = true;
         this.txtPais._PermitirConfigUser = true;
         this.txtPais._PermitirFiltradoAutomaticoTextoParcial = true;
         this.txtPais._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.txtPais._UsuarioPermiteConfigUser = false;
         this.txtPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtPais.Location = new Point(89, 8);
         this.txtPais.Margin = new Padding(2);
         this.txtPais.Name = "txtPais";
         this.txtPais.Size = new Size(368, 25);
         this.txtPais.TabIndex = 1;
         this.txtPais._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtPais__Codigo_Cambiado);
         // 
         // ewPanelTelFax
         //
         this.ewPanelTelFax.Controls.Add(this.ewLblTelefono);
         this.ewPanelTelFax.Controls.Add(this.ewlblFax);
         this.ewPanelTelFax.Controls.Add(this.ewtxtTelefono);
         this.ewPanelTelFax.Controls.Add(this.ewtxtFax);
         this.ewPanelTelFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelTelFax.Location = new Point(0, 120);
         this.ewPanelTelFax.Margin = new Padding(0);
         this.ewPanelTelFax.Name = "ewPanelTelFax";
         this.ewPanelTelFax.Size = new Size(795, 40);
         this.ewPanelTelFax.TabIndex = 4;
         // 
         // ewLblTelefono
         //
         this.ewLblTelefono._Localizacion = LocalizacionOpcion.Bottom;
         this.ewLblTelefono.AutoSize = true;
         this.ewLblTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewLblTelefono.Location = new Point(15, 12);
         this.ewLblTelefono.Name = "ewLblTelefono";
         this.ewLblTelefono.Size = new Size(61, 17);
         this.ewLblTelefono.TabIndex = 1;
         this.ewLblTelefono.Text = "Teléfono:";
         // 
         // ewlblFax
         //
         this.ewlblFax._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblFax.AutoSize = true;
         this.ewlblFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblFax.Location = new Point(413, 12);
         this.ewlblFax.Name = "ewlblFax";
         this.ewlblFax.Size = new Size(30, 17);
         this.ewlblFax.TabIndex = 5;
         this.ewlblFax.Text = "Fax:";
         // 
         // ewtxtTelefono
         //
         this.ewtxtTelefono._CanChangeStyle = false;
         this.ewtxtTelefono._DescripcionError = "";
         this.ewtxtTelefono._DescripcionOpcional = null;
         this.ewtxtTelefono._EditMode = false;
         this.ewtxtTelefono._ErrorValidation = false;
         this.ewtxtTelefono._EsOpcionalConfigUser = false;
         this.ewtxtTelefono._NoMostrarTecladoTactil = false;
         this.ewtxtTelefono._PasswordChar = '\0';
         this.ewtxtTelefono._PermitirConfigUser = true;
         this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewtxtTelefono._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewtxtTelefono._SoloNumeros = false;
         this.ewtxtTelefono._Tactil_Teclat_Numeric = false;
         this.ewtxtTelefono._Tooltip = "";
         this.ewtxtTelefono._UsuarioPermiteConfigUser = false;
         this.ewtxtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtTelefono.Location = new Point(89, 8);
         this.ewtxtTelefono.Name = "ewtxtTelefono";
         this.ewtxtTelefono.Size = new Size(298, 24);
         this.ewtxtTelefono.TabIndex = 2;
         // 
         // ewtxtFax
         //
         this.ewtxtFax._CanChangeStyle = false;
         this.ewtxtFax._DescripcionError = "";
         this.ewtxtFax._DescripcionOpcional = null;
         this.ewtxtFax._EditMode = false;
         this.ewtxtFax._ErrorValidation = false;
         this.ewtxtFax._EsOpcionalConfigUser = false;
         this.ewtxtFax._NoMostrarTecladoTactil = false;
         this.ewtxtFax._PasswordChar = '\0';
         this.ewtxtFax._PermitirConfigUser = true;
         this.ewtxtFax._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
         this.ewtxtFax._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
         this.ewtxtFax._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
         this.ewtxtFax._SoloNumeros = false;
         this.ewtxtFax._Tactil_Teclat_Numeric = false;
         this.ewtxtFax._Tooltip = "";
         this.ewtxtFax._UsuarioPermiteConfigUser = false;
         this.ewtxtFax.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtFax.Location = new Point(482, 8);
         this.ewtxtFax.Name = "ewtxtFax";
         this.ewtxtFax.Size = new Size(298, 24);
         this.ewtxtFax.TabIndex = 6;
         // 
         // ewPanelEmails
         //
         this.ewPanelEmails.Controls.Add(this.ewlblEmail);
         this.ewPanelEmails.Controls.Add(this.ewtxtEmail);
         this.ewPanelEmails.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelEmails.Location = new Point(0, 160);
         this.ewPanelEmails.Margin = new Padding(0);
         this.ewPanelEmails.Name = "ewPanelEmails";
         this.ewPanelEmails.Size = new Size(795, 40);
         this.ewPanelEmails.TabIndex = 5;
         // 
         // ewlblEmail
         //
         this.ewlblEmail._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblEmail.AutoSize = true;
         this.ewlblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlblEmail.Location = new Point(15, 12);
         this.ewlblEmail.Name = "ewlblEmail";
         this.ewlblEmail.Size = new Size(42, 17);
         this.ewlblEmail.TabIndex = 0;
         this.ewlblEmail.Text = "Email:";
         // 
         // ewtxtEmail
         // 
         this.ewtxtEmail._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewtxtEmail._ForzarEnviarActivado = false;
         this.ewtxtEmail._MaxLength = 32767;
         this.ewtxtEmail._Web = "";
         this.ewtxtEmail.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         this.ewtxtEmail.Location = new Point(89, 8);
         this.ewtxtEmail.Margin = new Padding(3, 2, 3, 2);
         this.ewtxtEmail.Name = "ewtxtEmail";
         this.ewtxtEmail.Size = new Size(344, 25);
         this.ewtxtEmail.TabIndex = 1;
         // 
         // ewPanelTitulo6
         // 
         this.ewPanelTitulo6._Panel.Dock = DockStyle.Fill;
         this.ewPanelTitulo6._Panel.Location = new Point(0, 0);
         this.ewPanelTitulo6._Panel.Name = "_Panel";
         this.ewPanelTitulo6._Panel.Size = new Size(609, 28);
         this.ewPanelTitulo6._Panel.TabIndex = 1;
         this.ewPanelTitulo6._Titulo = "Domicilio";
         this.ewPanelTitulo6.AllowDrop = true;
         this.ewPanelTitulo6.BackColor = SystemColors.Control;
         this.ewPanelTitulo6.Dock = DockStyle.Fill;
         this.ewPanelTitulo6.Font = new System.Drawing.Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.ewPanelTitulo6.Location = new Point(0, 0);
         this.ewPanelTitulo6.Margin = new Padding(0);
         this.ewPanelTitulo6.Name = "ewPanelTitulo6";
         this.ewPanelTitulo6.Size = new Size(609, 28);
         this.ewPanelTitulo6.TabIndex = 0;
         this.ewPanelTitulo6.TabStop = false;
         // 
         // ewPanelTitulo5
         // 
         this.ewPanelTitulo5._Panel.AllowDrop = true;
         this.ewPanelTitulo5._Panel.Dock = DockStyle.Fill;
         this.ewPanelTitulo5._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewPanelTitulo5._Panel.Location = new Point(0, 0);
         this.ewPanelTitulo5._Panel.Margin = new Padding(4);
         this.ewPanelTitulo5._Panel.Name = "_Panel";
         this.ewPanelTitulo5._Panel.Size = new Size(609, 28);
         this.ewPanelTitulo5._Panel.TabIndex = 1;
         this.ewPanelTitulo5._Titulo = "Datos bancarios";
         this.ewPanelTitulo5.AllowDrop = true;
         this.ewPanelTitulo5.BackColor = SystemColors.Control;
         this.ewPanelTitulo5.Dock = DockStyle.Fill;
         this.ewPanelTitulo5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewPanelTitulo5.Location = new Point(0, 258);
         this.ewPanelTitulo5.Margin = new Padding(0);
         this.ewPanelTitulo5.Name = "ewPanelTitulo5";
         this.ewPanelTitulo5.Size = new Size(609, 28);
         this.ewPanelTitulo5.TabIndex = 1;
         this.ewPanelTitulo5.TabStop = false;
         // 
         // ewpanel26
         // 
         this.ewpanel26.Controls.Add(this.ewFlowFlowPanelDatosContactoDatosBancarios);
         this.ewpanel26.Dock = DockStyle.Fill;
         this.ewpanel26.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanel26.Location = new Point(0, 286);
         this.ewpanel26.Margin = new Padding(0);
         this.ewpanel26.Name = "ewpanel26";
         this.ewpanel26.Size = new Size(609, 1);
         this.ewpanel26.TabIndex = 2;
         // 
         // ewFlowFlowPanelDatosContactoDatosBancarios
         // 
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.ewpanelCuentaBanco);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.panelDatosBanco);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.panelDatosDireccion);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Controls.Add(this.panelDatosPostal);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.FlowDirection = FlowDirection.TopDown;
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Location = new Point(10, 10);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Margin = new Padding(0);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Name = "ewFlowFlowPanelDatosContactoDatosBancarios";
         this.ewFlowFlowPanelDatosContactoDatosBancarios.Size = new Size(800, 149);
         this.ewFlowFlowPanelDatosContactoDatosBancarios.TabIndex = 20;
         // 
         // ewpanelCuentaBanco
         //
         this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancariaCuentaContable);
         this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancariaBanco);
         this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancariaProveedor);
         this.ewpanelCuentaBanco.Controls.Add(this.ewlblCuenta);
         this.ewpanelCuentaBanco.Controls.Add(this.txtCuentaBancariaCliente);
         this.ewpanelCuentaBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewpanelCuentaBanco.Location = new Point(0, 0);
         this.ewpanelCuentaBanco.Margin = new Padding(0);
         this.ewpanelCuentaBanco.Name = "ewpanelCuentaBanco";
         this.ewpanelCuentaBanco.Size = new Size(700, 35);
         this.ewpanelCuentaBanco.TabIndex = 1;
         // 
         // txtCuentaBancariaCuentaContable
         // 
         this.txtCuentaBancariaCuentaContable._Banco = null;
         this.txtCuentaBancariaCuentaContable._Cuenta = "                                                              ";
         this.txtCuentaBancariaCuentaContable._CuentaContable = null;
         this.txtCuentaBancariaCuentaContable._CuentaIban = null;
         this.txtCuentaBancariaCuentaContable._Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.txtCuentaBancariaCuentaContable._Iban = "";
         this.txtCuentaBancariaCuentaContable._Nom_Banco = null;
         this.txtCuentaBancariaCuentaContable._OfuscarCuenta = false;
         this.txtCuentaBancariaCuentaContable._PermitirEdicion = true;
         this.txtCuentaBancariaCuentaContable._Swift = null;
         this.txtCuentaBancariaCuentaContable._TipoCta = null;
         this.txtCuentaBancariaCuentaContable.Location = new Point(89, 7);
         this.txtCuentaBancariaCuentaContable.Name = "txtCuentaBancariaCuentaContable";
         this.txtCuentaBancariaCuentaContable.Size = new Size(327, 27);
         this.txtCuentaBancariaCuentaContable.TabIndex = 1;
         this.txtCuentaBancariaCuentaContable._btIban_Click_After += new brinoria.txtbox.UserControls.txtCuentaBancaria_Base.Delegar_btIban_After(this.TxtCuentaBancaria__btIban_Click_After);
         // 
         // txtCuentaBancariaBanco
         // 
         this.txtCuentaBancariaBanco._Banco = null;
         this.txtCuentaBancariaBanco._BancoEmpresa = null;
         this.txtCuentaBancariaBanco._Cuenta = "                                                              ";
         this.txtCuentaBancariaBanco._CuentaIban = null;
         this.txtCuentaBancariaBanco._Font = new System.Drawing.Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         this.txtCuentaBancariaBanco._Iban = "";
         this.txtCuentaBancariaBanco._Nom_Banco = null;
         this.txtCuentaBancariaBanco._OfuscarCuenta = false;
      }
	}
}
