using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.db;
using brinoria.empresa;
using brinoria.empresa.Forms;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using System;
using System.Windows.Forms;
namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
	partial class EmpresaPaginaModulosFabricacion
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.ewPanelGeneralContadores = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlabelTransforma = new brinoria.objetos.ewlabel();
			this.spTrans = new brinoria.objetos.ewnumericupdown();
			this.ewlabelProduc = new brinoria.objetos.ewlabel();
			this.spProd = new brinoria.objetos.ewnumericupdown();
			this.spCostes = new brinoria.objetos.ewnumericupdown();
			this.ewlblCostes = new brinoria.objetos.ewlabel();
			this.ewPanelGeneralPlantillas = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlblPlantillaProd = new brinoria.objetos.ewlabel();
			this.ewlblPlantillaCostes = new brinoria.objetos.ewlabel();
			this.ewPanelGeneralOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewlblestructrans = new brinoria.objetos.ewlabel();
			this.spCosteEstruProd = new brinoria.objetos.ewnumericupdown();
			this.ewtabcontrolFabricacion = new brinoria.objetos.ewtabcontrol();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.ewlblPlantillaTransPartes = new brinoria.objetos.ewlabel();
			this.txtReportSelectorAlbaTransPartes = new brinoria.ewbase.UserControls.txtReportSelector();
			this.txtReportSelectorAlbaTrans = new brinoria.ewbase.UserControls.txtReportSelector();
			this.ewpanelActualizarCoste = new brinoria.objetos.ewpanel();
			this.ewchkActualizarCosteT = new brinoria.objetos.ewcheckbox();
			this.ewlblestrucprod = new brinoria.objetos.ewlabel();
			this.spCosteEstruTrans = new brinoria.objetos.ewnumericupdown();
			this.ewchkActualizarCosteP = new brinoria.objetos.ewcheckbox();
			this.txtReportSelectorAlbaProdPartes = new brinoria.ewbase.UserControls.txtReportSelector();
			this.ewlblPlantillaProdPartes = new brinoria.objetos.ewlabel();
			this.ewpanelActivacionPrevistas = new brinoria.objetos.ewpanel();
			this.ewchkActivacionPrevistas = new brinoria.objetos.ewcheckbox();
			this.txtReportSelectorAlbaProd = new brinoria.ewbase.UserControls.txtReportSelector();
			this.ewlblPlantillaTrans = new brinoria.objetos.ewlabel();
			this.tpPartesCoste = new System.Windows.Forms.TabPage();
			this.ewchPCostes = new brinoria.objetos.ewcheckbox();
			this.ewPanelCostesConfiguracion = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelCostesContadores = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelCostesPlantillas = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.txtReportSelectorPartesCostes = new brinoria.ewbase.UserControls.txtReportSelector();
			this.ewPanelGeneralContadores.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spTrans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spProd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spCostes)).BeginInit();
			this.ewPanelGeneralPlantillas.SuspendLayout();
			this.ewPanelGeneralOpciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spCosteEstruProd)).BeginInit();
			this.ewtabcontrolFabricacion.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.ewpanelActualizarCoste.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spCosteEstruTrans)).BeginInit();
			this.ewpanelActivacionPrevistas.SuspendLayout();
			this.tpPartesCoste.SuspendLayout();
			this.ewPanelCostesConfiguracion.SuspendLayout();
			this.ewPanelCostesContadores.SuspendLayout();
			this.ewPanelCostesPlantillas.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewPanelGeneralContadores
			// 
			this.ewPanelGeneralContadores._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelGeneralContadores._Panel.Name = "_Panel";
			this.ewPanelGeneralContadores._Panel.Size = new System.Drawing.Size(200, 521);
			this.ewPanelGeneralContadores._Panel.TabIndex = 1;
			this.ewPanelGeneralContadores._Titulo = "Contadores empresa";
			this.ewPanelGeneralContadores.AllowDrop = true;
			this.ewPanelGeneralContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelGeneralContadores.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelGeneralContadores.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelGeneralContadores.Location = new System.Drawing.Point(20, 2);
			this.ewPanelGeneralContadores.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelGeneralContadores.Name = "ewPanelGeneralContadores";
			this.ewPanelGeneralContadores.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelGeneralContadores.TabIndex = 0;
			this.ewPanelGeneralContadores.TabStop = false;
			// 
			// ewlabelTransforma
			// 
			this.ewlabelTransforma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelTransforma.AutoSize = true;
			this.ewlabelTransforma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelTransforma.Location = new System.Drawing.Point(517, 42);
			this.ewlabelTransforma.Name = "ewlabelTransforma";
			this.ewlabelTransforma.Size = new System.Drawing.Size(101, 17);
			this.ewlabelTransforma.TabIndex = 3;
			this.ewlabelTransforma.Text = "Transformación:";
			// 
			// spTrans
			// 
			this.spTrans._DescripcionError = "";
			this.spTrans._DescripcionOpcional = null;
			this.spTrans._EditMode = false;
			this.spTrans._ErrorValidation = false;
			this.spTrans._EsOpcionalConfigUser = false;
			this.spTrans._PermitirConfigUser = true;
			this.spTrans._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.spTrans._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.spTrans._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.spTrans._ReadOnly = false;
			this.spTrans._SelectOnEntry = false;
			this.spTrans._Tooltip = "";
			this.spTrans._UsuarioPermiteConfigUser = false;
			this.spTrans.BackColor = System.Drawing.SystemColors.Window;
			this.spTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.spTrans.ForeColor = System.Drawing.SystemColors.ControlText;
			this.spTrans.Location = new System.Drawing.Point(628, 39);
			this.spTrans.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.spTrans.Name = "spTrans";
			this.spTrans.Size = new System.Drawing.Size(121, 24);
			this.spTrans.TabIndex = 4;
			this.spTrans.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spTrans.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewlabelProduc
			// 
			this.ewlabelProduc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlabelProduc.AutoSize = true;
			this.ewlabelProduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelProduc.Location = new System.Drawing.Point(36, 43);
			this.ewlabelProduc.Name = "ewlabelProduc";
			this.ewlabelProduc.Size = new System.Drawing.Size(76, 17);
			this.ewlabelProduc.TabIndex = 1;
			this.ewlabelProduc.Text = "Producción:";
			// 
			// spProd
			// 
			this.spProd._DescripcionError = "";
			this.spProd._DescripcionOpcional = null;
			this.spProd._EditMode = false;
			this.spProd._ErrorValidation = false;
			this.spProd._EsOpcionalConfigUser = false;
			this.spProd._PermitirConfigUser = true;
			this.spProd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.spProd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.spProd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.spProd._ReadOnly = false;
			this.spProd._SelectOnEntry = false;
			this.spProd._Tooltip = "";
			this.spProd._UsuarioPermiteConfigUser = false;
			this.spProd.BackColor = System.Drawing.SystemColors.Window;
			this.spProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.spProd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.spProd.Location = new System.Drawing.Point(127, 40);
			this.spProd.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.spProd.Name = "spProd";
			this.spProd.Size = new System.Drawing.Size(121, 24);
			this.spProd.TabIndex = 2;
			this.spProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spProd.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// spCostes
			// 
			this.spCostes._DescripcionError = "";
			this.spCostes._DescripcionOpcional = null;
			this.spCostes._EditMode = false;
			this.spCostes._ErrorValidation = false;
			this.spCostes._EsOpcionalConfigUser = false;
			this.spCostes._PermitirConfigUser = true;
			this.spCostes._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.spCostes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.spCostes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.spCostes._ReadOnly = false;
			this.spCostes._SelectOnEntry = false;
			this.spCostes._Tooltip = "";
			this.spCostes._UsuarioPermiteConfigUser = false;
			this.spCostes.BackColor = System.Drawing.SystemColors.Window;
			this.spCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.spCostes.ForeColor = System.Drawing.SystemColors.ControlText;
			this.spCostes.Location = new System.Drawing.Point(182, 121);
			this.spCostes.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.spCostes.Name = "spCostes";
			this.spCostes.Size = new System.Drawing.Size(121, 24);
			this.spCostes.TabIndex = 10;
			this.spCostes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spCostes.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewlblCostes
			// 
			this.ewlblCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblCostes.AutoSize = true;
			this.ewlblCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblCostes.Location = new System.Drawing.Point(45, 124);
			this.ewlblCostes.Name = "ewlblCostes";
			this.ewlblCostes.Size = new System.Drawing.Size(107, 17);
			this.ewlblCostes.TabIndex = 40;
			this.ewlblCostes.Text = "Partes de costes:";
			// 
			// ewPanelGeneralPlantillas
			// 
			this.ewPanelGeneralPlantillas._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelGeneralPlantillas._Panel.Name = "_Panel";
			this.ewPanelGeneralPlantillas._Panel.Size = new System.Drawing.Size(200, 554);
			this.ewPanelGeneralPlantillas._Panel.TabIndex = 1;
			this.ewPanelGeneralPlantillas._Titulo = "Plantillas";
			this.ewPanelGeneralPlantillas.AllowDrop = true;
			this.ewPanelGeneralPlantillas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelGeneralPlantillas.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelGeneralPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelGeneralPlantillas.Location = new System.Drawing.Point(20, 76);
			this.ewPanelGeneralPlantillas.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelGeneralPlantillas.Name = "ewPanelGeneralPlantillas";
			this.ewPanelGeneralPlantillas.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelGeneralPlantillas.TabIndex = 5;
			this.ewPanelGeneralPlantillas.TabStop = false;
			// 
			// ewlblPlantillaProd
			// 
			this.ewlblPlantillaProd._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblPlantillaProd.AutoSize = true;
			this.ewlblPlantillaProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblPlantillaProd.Location = new System.Drawing.Point(37, 113);
			this.ewlblPlantillaProd.Name = "ewlblPlantillaProd";
			this.ewlblPlantillaProd.Size = new System.Drawing.Size(76, 17);
			this.ewlblPlantillaProd.TabIndex = 6;
			this.ewlblPlantillaProd.Text = "Producción:";
			// 
			// ewlblPlantillaCostes
			// 
			this.ewlblPlantillaCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblPlantillaCostes.AutoSize = true;
			this.ewlblPlantillaCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblPlantillaCostes.Location = new System.Drawing.Point(45, 199);
			this.ewlblPlantillaCostes.Name = "ewlblPlantillaCostes";
			this.ewlblPlantillaCostes.Size = new System.Drawing.Size(107, 17);
			this.ewlblPlantillaCostes.TabIndex = 50;
			this.ewlblPlantillaCostes.Text = "Partes de costes:";
			// 
			// ewPanelGeneralOpciones
			// 
			this.ewPanelGeneralOpciones._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelGeneralOpciones._Panel.Name = "_Panel";
			this.ewPanelGeneralOpciones._Panel.Size = new System.Drawing.Size(200, 589);
			this.ewPanelGeneralOpciones._Panel.TabIndex = 1;
			this.ewPanelGeneralOpciones._Titulo = "Opciones generales";
			this.ewPanelGeneralOpciones.AllowDrop = true;
			this.ewPanelGeneralOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelGeneralOpciones.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelGeneralOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelGeneralOpciones.Location = new System.Drawing.Point(20, 179);
			this.ewPanelGeneralOpciones.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelGeneralOpciones.Name = "ewPanelGeneralOpciones";
			this.ewPanelGeneralOpciones.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelGeneralOpciones.TabIndex = 14;
			this.ewPanelGeneralOpciones.TabStop = false;
			// 
			// ewlblestructrans
			// 
			this.ewlblestructrans._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblestructrans.AutoSize = true;
			this.ewlblestructrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblestructrans.Location = new System.Drawing.Point(507, 34);
			this.ewlblestructrans.Name = "ewlblestructrans";
			this.ewlblestructrans.Size = new System.Drawing.Size(213, 17);
			this.ewlblestructrans.TabIndex = 4;
			this.ewlblestructrans.Text = "% Coste estructura transformación:";
			// 
			// spCosteEstruProd
			// 
			this.spCosteEstruProd._DescripcionError = "";
			this.spCosteEstruProd._DescripcionOpcional = null;
			this.spCosteEstruProd._EditMode = false;
			this.spCosteEstruProd._ErrorValidation = false;
			this.spCosteEstruProd._EsOpcionalConfigUser = false;
			this.spCosteEstruProd._PermitirConfigUser = true;
			this.spCosteEstruProd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.spCosteEstruProd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.spCosteEstruProd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.spCosteEstruProd._ReadOnly = false;
			this.spCosteEstruProd._SelectOnEntry = false;
			this.spCosteEstruProd._Tooltip = "";
			this.spCosteEstruProd._UsuarioPermiteConfigUser = false;
			this.spCosteEstruProd.BackColor = System.Drawing.SystemColors.Window;
			this.spCosteEstruProd.DecimalPlaces = 2;
			this.spCosteEstruProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.spCosteEstruProd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.spCosteEstruProd.Location = new System.Drawing.Point(229, 31);
			this.spCosteEstruProd.Name = "spCosteEstruProd";
			this.spCosteEstruProd.Size = new System.Drawing.Size(121, 24);
			this.spCosteEstruProd.TabIndex = 3;
			this.spCosteEstruProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spCosteEstruProd.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewtabcontrolFabricacion
			// 
			this.ewtabcontrolFabricacion._NavegacionTeclasEspeciales = false;
			this.ewtabcontrolFabricacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtabcontrolFabricacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtabcontrolFabricacion.Controls.Add(this.tpGeneral);
			this.ewtabcontrolFabricacion.Controls.Add(this.tpPartesCoste);
			this.ewtabcontrolFabricacion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtabcontrolFabricacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtabcontrolFabricacion.Location = new System.Drawing.Point(0, 0);
			this.ewtabcontrolFabricacion.Name = "ewtabcontrolFabricacion";
			this.ewtabcontrolFabricacion.SelectedIndex = 0;
			this.ewtabcontrolFabricacion.Size = new System.Drawing.Size(1125, 376);
			this.ewtabcontrolFabricacion.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.BackColor = System.Drawing.SystemColors.Control;
			this.tpGeneral.Controls.Add(this.ewlblPlantillaTransPartes);
			this.tpGeneral.Controls.Add(this.txtReportSelectorAlbaTransPartes);
			this.tpGeneral.Controls.Add(this.txtReportSelectorAlbaTrans);
			this.tpGeneral.Controls.Add(this.ewpanelActualizarCoste);
			this.tpGeneral.Controls.Add(this.txtReportSelectorAlbaProdPartes);
			this.tpGeneral.Controls.Add(this.ewlblPlantillaProdPartes);
			this.tpGeneral.Controls.Add(this.ewpanelActivacionPrevistas);
			this.tpGeneral.Controls.Add(this.ewPanelGeneralContadores);
			this.tpGeneral.Controls.Add(this.spProd);
			this.tpGeneral.Controls.Add(this.ewlabelProduc);
			this.tpGeneral.Controls.Add(this.ewPanelGeneralOpciones);
			this.tpGeneral.Controls.Add(this.spTrans);
			this.tpGeneral.Controls.Add(this.ewlabelTransforma);
			this.tpGeneral.Controls.Add(this.txtReportSelectorAlbaProd);
			this.tpGeneral.Controls.Add(this.ewPanelGeneralPlantillas);
			this.tpGeneral.Controls.Add(this.ewlblPlantillaTrans);
			this.tpGeneral.Controls.Add(this.ewlblPlantillaProd);
			this.tpGeneral.Location = new System.Drawing.Point(4, 25);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
			this.tpGeneral.Size = new System.Drawing.Size(1117, 347);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			// 
			// ewlblPlantillaTransPartes
			// 
			this.ewlblPlantillaTransPartes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblPlantillaTransPartes.AutoSize = true;
			this.ewlblPlantillaTransPartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblPlantillaTransPartes.Location = new System.Drawing.Point(517, 145);
			this.ewlblPlantillaTransPartes.Name = "ewlblPlantillaTransPartes";
			this.ewlblPlantillaTransPartes.Size = new System.Drawing.Size(87, 17);
			this.ewlblPlantillaTransPartes.TabIndex = 12;
			this.ewlblPlantillaTransPartes.Text = "T. con partes:";
			// 
			// txtReportSelectorAlbaTransPartes
			// 
			this.txtReportSelectorAlbaTransPartes._Codigo = "";
			this.txtReportSelectorAlbaTransPartes._MostrarMante = true;
			this.txtReportSelectorAlbaTransPartes._ReportTemplates = null;
			this.txtReportSelectorAlbaTransPartes._TipoReport = 18;
			this.txtReportSelectorAlbaTransPartes._ValorVacio = false;
			this.txtReportSelectorAlbaTransPartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReportSelectorAlbaTransPartes.Location = new System.Drawing.Point(625, 142);
			this.txtReportSelectorAlbaTransPartes.Margin = new System.Windows.Forms.Padding(0);
			this.txtReportSelectorAlbaTransPartes.Name = "txtReportSelectorAlbaTransPartes";
			this.txtReportSelectorAlbaTransPartes.Size = new System.Drawing.Size(350, 29);
			this.txtReportSelectorAlbaTransPartes.TabIndex = 13;
			// 
			// txtReportSelectorAlbaTrans
			// 
			this.txtReportSelectorAlbaTrans._Codigo = "";
			this.txtReportSelectorAlbaTrans._MostrarMante = true;
			this.txtReportSelectorAlbaTrans._ReportTemplates = null;
			this.txtReportSelectorAlbaTrans._TipoReport = 17;
			this.txtReportSelectorAlbaTrans._ValorVacio = false;
			this.txtReportSelectorAlbaTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReportSelectorAlbaTrans.Location = new System.Drawing.Point(625, 110);
			this.txtReportSelectorAlbaTrans.Margin = new System.Windows.Forms.Padding(0);
			this.txtReportSelectorAlbaTrans.Name = "txtReportSelectorAlbaTrans";
			this.txtReportSelectorAlbaTrans.Size = new System.Drawing.Size(350, 29);
			this.txtReportSelectorAlbaTrans.TabIndex = 9;
			// 
			// ewpanelActualizarCoste
			// 
			this.ewpanelActualizarCoste.AutoSize = true;
			this.ewpanelActualizarCoste.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelActualizarCoste.Controls.Add(this.spCosteEstruProd);
			this.ewpanelActualizarCoste.Controls.Add(this.ewlblestructrans);
			this.ewpanelActualizarCoste.Controls.Add(this.ewchkActualizarCosteT);
			this.ewpanelActualizarCoste.Controls.Add(this.ewlblestrucprod);
			this.ewpanelActualizarCoste.Controls.Add(this.spCosteEstruTrans);
			this.ewpanelActualizarCoste.Controls.Add(this.ewchkActualizarCosteP);
			this.ewpanelActualizarCoste.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanelActualizarCoste.Location = new System.Drawing.Point(29, 246);
			this.ewpanelActualizarCoste.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.ewpanelActualizarCoste.Name = "ewpanelActualizarCoste";
			this.ewpanelActualizarCoste.Size = new System.Drawing.Size(903, 59);
			this.ewpanelActualizarCoste.TabIndex = 16;
			// 
			// ewchkActualizarCosteT
			// 
			this.ewchkActualizarCosteT._DescripcionError = "";
			this.ewchkActualizarCosteT._DescripcionOpcional = null;
			this.ewchkActualizarCosteT._EditMode = false;
			this.ewchkActualizarCosteT._EsOpcionalConfigUser = false;
			this.ewchkActualizarCosteT._GuardarEnSettings = false;
			this.ewchkActualizarCosteT._OpcionConfiguracion = "";
			this.ewchkActualizarCosteT._PermitirConfigUser = true;
			this.ewchkActualizarCosteT._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkActualizarCosteT._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkActualizarCosteT._UsuarioPermiteConfigUser = false;
			this.ewchkActualizarCosteT.AutoSize = true;
			this.ewchkActualizarCosteT.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkActualizarCosteT.Location = new System.Drawing.Point(491, 4);
			this.ewchkActualizarCosteT.Name = "ewchkActualizarCosteT";
			this.ewchkActualizarCosteT.Size = new System.Drawing.Size(409, 21);
			this.ewchkActualizarCosteT.TabIndex = 1;
			this.ewchkActualizarCosteT.Text = "Actualizar coste artículos componentes en albaranes de transformación";
			this.ewchkActualizarCosteT.UseVisualStyleBackColor = true;
			// 
			// ewlblestrucprod
			// 
			this.ewlblestrucprod._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblestrucprod.AutoSize = true;
			this.ewlblestrucprod.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblestrucprod.Location = new System.Drawing.Point(32, 34);
			this.ewlblestrucprod.Name = "ewlblestrucprod";
			this.ewlblestrucprod.Size = new System.Drawing.Size(191, 17);
			this.ewlblestrucprod.TabIndex = 2;
			this.ewlblestrucprod.Text = "% Coste estructura producción:";
			// 
			// spCosteEstruTrans
			// 
			this.spCosteEstruTrans._DescripcionError = "";
			this.spCosteEstruTrans._DescripcionOpcional = null;
			this.spCosteEstruTrans._EditMode = false;
			this.spCosteEstruTrans._ErrorValidation = false;
			this.spCosteEstruTrans._EsOpcionalConfigUser = false;
			this.spCosteEstruTrans._PermitirConfigUser = true;
			this.spCosteEstruTrans._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
			this.spCosteEstruTrans._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.spCosteEstruTrans._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
			this.spCosteEstruTrans._ReadOnly = false;
			this.spCosteEstruTrans._SelectOnEntry = false;
			this.spCosteEstruTrans._Tooltip = "";
			this.spCosteEstruTrans._UsuarioPermiteConfigUser = false;
			this.spCosteEstruTrans.BackColor = System.Drawing.SystemColors.Window;
			this.spCosteEstruTrans.DecimalPlaces = 2;
			this.spCosteEstruTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.spCosteEstruTrans.ForeColor = System.Drawing.SystemColors.ControlText;
			this.spCosteEstruTrans.Location = new System.Drawing.Point(726, 32);
			this.spCosteEstruTrans.Name = "spCosteEstruTrans";
			this.spCosteEstruTrans.Size = new System.Drawing.Size(121, 24);
			this.spCosteEstruTrans.TabIndex = 5;
			this.spCosteEstruTrans.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.spCosteEstruTrans.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			// 
			// ewchkActualizarCosteP
			// 
			this.ewchkActualizarCosteP._DescripcionError = "";
			this.ewchkActualizarCosteP._DescripcionOpcional = null;
			this.ewchkActualizarCosteP._EditMode = false;
			this.ewchkActualizarCosteP._EsOpcionalConfigUser = false;
			this.ewchkActualizarCosteP._GuardarEnSettings = false;
			this.ewchkActualizarCosteP._OpcionConfiguracion = "";
			this.ewchkActualizarCosteP._PermitirConfigUser = true;
			this.ewchkActualizarCosteP._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkActualizarCosteP._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkActualizarCosteP._UsuarioPermiteConfigUser = false;
			this.ewchkActualizarCosteP.AutoSize = true;
			this.ewchkActualizarCosteP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkActualizarCosteP.Location = new System.Drawing.Point(13, 4);
			this.ewchkActualizarCosteP.Name = "ewchkActualizarCosteP";
			this.ewchkActualizarCosteP.Size = new System.Drawing.Size(387, 21);
			this.ewchkActualizarCosteP.TabIndex = 0;
			this.ewchkActualizarCosteP.Text = "Actualizar coste artículo principal en albaranes de producción";
			this.ewchkActualizarCosteP.UseVisualStyleBackColor = true;
			// 
			// txtReportSelectorAlbaProdPartes
			// 
			this.txtReportSelectorAlbaProdPartes._Codigo = "";
			this.txtReportSelectorAlbaProdPartes._MostrarMante = true;
			this.txtReportSelectorAlbaProdPartes._ReportTemplates = null;
			this.txtReportSelectorAlbaProdPartes._TipoReport = 14;
			this.txtReportSelectorAlbaProdPartes._ValorVacio = false;
			this.txtReportSelectorAlbaProdPartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReportSelectorAlbaProdPartes.Location = new System.Drawing.Point(129, 142);
			this.txtReportSelectorAlbaProdPartes.Margin = new System.Windows.Forms.Padding(0);
			this.txtReportSelectorAlbaProdPartes.Name = "txtReportSelectorAlbaProdPartes";
			this.txtReportSelectorAlbaProdPartes.Size = new System.Drawing.Size(350, 29);
			this.txtReportSelectorAlbaProdPartes.TabIndex = 11;
			// 
			// ewlblPlantillaProdPartes
			// 
			this.ewlblPlantillaProdPartes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblPlantillaProdPartes.AutoSize = true;
			this.ewlblPlantillaProdPartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblPlantillaProdPartes.Location = new System.Drawing.Point(36, 145);
			this.ewlblPlantillaProdPartes.Name = "ewlblPlantillaProdPartes";
			this.ewlblPlantillaProdPartes.Size = new System.Drawing.Size(87, 17);
			this.ewlblPlantillaProdPartes.TabIndex = 10;
			this.ewlblPlantillaProdPartes.Text = "P. con partes:";
			// 
			// ewpanelActivacionPrevistas
			// 
			this.ewpanelActivacionPrevistas.AutoSize = true;
			this.ewpanelActivacionPrevistas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanelActivacionPrevistas.Controls.Add(this.ewchkActivacionPrevistas);
			this.ewpanelActivacionPrevistas.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanelActivacionPrevistas.Location = new System.Drawing.Point(29, 210);
			this.ewpanelActivacionPrevistas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.ewpanelActivacionPrevistas.Name = "ewpanelActivacionPrevistas";
			this.ewpanelActivacionPrevistas.Size = new System.Drawing.Size(575, 28);
			this.ewpanelActivacionPrevistas.TabIndex = 15;
			// 
			// ewchkActivacionPrevistas
			// 
			this.ewchkActivacionPrevistas._DescripcionError = "";
			this.ewchkActivacionPrevistas._DescripcionOpcional = null;
			this.ewchkActivacionPrevistas._EditMode = false;
			this.ewchkActivacionPrevistas._EsOpcionalConfigUser = false;
			this.ewchkActivacionPrevistas._GuardarEnSettings = false;
			this.ewchkActivacionPrevistas._OpcionConfiguracion = "";
			this.ewchkActivacionPrevistas._PermitirConfigUser = true;
			this.ewchkActivacionPrevistas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchkActivacionPrevistas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchkActivacionPrevistas._UsuarioPermiteConfigUser = false;
			this.ewchkActivacionPrevistas.AutoSize = true;
			this.ewchkActivacionPrevistas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchkActivacionPrevistas.Location = new System.Drawing.Point(13, 4);
			this.ewchkActivacionPrevistas.Name = "ewchkActivacionPrevistas";
			this.ewchkActivacionPrevistas.Size = new System.Drawing.Size(559, 21);
			this.ewchkActivacionPrevistas.TabIndex = 0;
			this.ewchkActivacionPrevistas.Text = "Mostrar unidades previstas en componentes de albaranes de producción y transformac" +
    "ión";
			this.ewchkActivacionPrevistas.UseVisualStyleBackColor = true;
			// 
			// txtReportSelectorAlbaProd
			// 
			this.txtReportSelectorAlbaProd._Codigo = "";
			this.txtReportSelectorAlbaProd._MostrarMante = true;
			this.txtReportSelectorAlbaProd._ReportTemplates = null;
			this.txtReportSelectorAlbaProd._TipoReport = 12;
			this.txtReportSelectorAlbaProd._ValorVacio = false;
			this.txtReportSelectorAlbaProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReportSelectorAlbaProd.Location = new System.Drawing.Point(129, 110);
			this.txtReportSelectorAlbaProd.Margin = new System.Windows.Forms.Padding(0);
			this.txtReportSelectorAlbaProd.Name = "txtReportSelectorAlbaProd";
			this.txtReportSelectorAlbaProd.Size = new System.Drawing.Size(350, 29);
			this.txtReportSelectorAlbaProd.TabIndex = 7;
			// 
			// ewlblPlantillaTrans
			// 
			this.ewlblPlantillaTrans._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.ewlblPlantillaTrans.AutoSize = true;
			this.ewlblPlantillaTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblPlantillaTrans.Location = new System.Drawing.Point(517, 113);
			this.ewlblPlantillaTrans.Name = "ewlblPlantillaTrans";
			this.ewlblPlantillaTrans.Size = new System.Drawing.Size(101, 17);
			this.ewlblPlantillaTrans.TabIndex = 8;
			this.ewlblPlantillaTrans.Text = "Transformación:";
			// 
			// tpPartesCoste
			// 
			this.tpPartesCoste.BackColor = System.Drawing.SystemColors.Control;
			this.tpPartesCoste.Controls.Add(this.ewchPCostes);
			this.tpPartesCoste.Controls.Add(this.ewPanelCostesConfiguracion);
			this.tpPartesCoste.Controls.Add(this.ewPanelCostesContadores);
			this.tpPartesCoste.Controls.Add(this.ewPanelCostesPlantillas);
			this.tpPartesCoste.Controls.Add(this.spCostes);
			this.tpPartesCoste.Controls.Add(this.ewlblCostes);
			this.tpPartesCoste.Controls.Add(this.ewlblPlantillaCostes);
			this.tpPartesCoste.Controls.Add(this.txtReportSelectorPartesCostes);
			this.tpPartesCoste.Location = new System.Drawing.Point(4, 25);
			this.tpPartesCoste.Name = "tpPartesCoste";
			this.tpPartesCoste.Padding = new System.Windows.Forms.Padding(3);
			this.tpPartesCoste.Size = new System.Drawing.Size(1117, 347);
			this.tpPartesCoste.TabIndex = 1;
			this.tpPartesCoste.Text = "Partes de costes";
			// 
			// ewchPCostes
			// 
			this.ewchPCostes._DescripcionError = "";
			this.ewchPCostes._DescripcionOpcional = null;
			this.ewchPCostes._EditMode = false;
			this.ewchPCostes._EsOpcionalConfigUser = false;
			this.ewchPCostes._GuardarEnSettings = false;
			this.ewchPCostes._OpcionConfiguracion = "";
			this.ewchPCostes._PermitirConfigUser = true;
			this.ewchPCostes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewchPCostes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewchPCostes._UsuarioPermiteConfigUser = false;
			this.ewchPCostes.AutoSize = true;
			this.ewchPCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewchPCostes.Location = new System.Drawing.Point(46, 40);
			this.ewchPCostes.Name = "ewchPCostes";
			this.ewchPCostes.Size = new System.Drawing.Size(205, 21);
			this.ewchPCostes.TabIndex = 51;
			this.ewchPCostes.Text = "Trabajar con partes de costes ";
			this.ewchPCostes.UseVisualStyleBackColor = true;
			this.ewchPCostes.CheckedChanged += new System.EventHandler(this.ewchPCostes_CheckedChanged);
			// 
			// ewPanelCostesConfiguracion
			// 
			this.ewPanelCostesConfiguracion._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelCostesConfiguracion._Panel.Name = "_Panel";
			this.ewPanelCostesConfiguracion._Panel.Size = new System.Drawing.Size(200, 340);
			this.ewPanelCostesConfiguracion._Panel.TabIndex = 1;
			this.ewPanelCostesConfiguracion._Titulo = "Configuración";
			this.ewPanelCostesConfiguracion.AllowDrop = true;
			this.ewPanelCostesConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelCostesConfiguracion.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelCostesConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelCostesConfiguracion.Location = new System.Drawing.Point(20, 2);
			this.ewPanelCostesConfiguracion.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelCostesConfiguracion.Name = "ewPanelCostesConfiguracion";
			this.ewPanelCostesConfiguracion.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelCostesConfiguracion.TabIndex = 2;
			this.ewPanelCostesConfiguracion.TabStop = false;
			// 
			// ewPanelCostesContadores
			// 
			this.ewPanelCostesContadores._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelCostesContadores._Panel.Name = "_Panel";
			this.ewPanelCostesContadores._Panel.Size = new System.Drawing.Size(200, 340);
			this.ewPanelCostesContadores._Panel.TabIndex = 1;
			this.ewPanelCostesContadores._Titulo = "Contadores empresa";
			this.ewPanelCostesContadores.AllowDrop = true;
			this.ewPanelCostesContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelCostesContadores.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelCostesContadores.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelCostesContadores.Location = new System.Drawing.Point(20, 79);
			this.ewPanelCostesContadores.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelCostesContadores.Name = "ewPanelCostesContadores";
			this.ewPanelCostesContadores.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelCostesContadores.TabIndex = 2;
			this.ewPanelCostesContadores.TabStop = false;
			// 
			// ewPanelCostesPlantillas
			// 
			this.ewPanelCostesPlantillas._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelCostesPlantillas._Panel.Name = "_Panel";
			this.ewPanelCostesPlantillas._Panel.Size = new System.Drawing.Size(200, 589);
			this.ewPanelCostesPlantillas._Panel.TabIndex = 1;
			this.ewPanelCostesPlantillas._Titulo = "Plantillas";
			this.ewPanelCostesPlantillas.AllowDrop = true;
			this.ewPanelCostesPlantillas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelCostesPlantillas.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelCostesPlantillas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelCostesPlantillas.Location = new System.Drawing.Point(20, 157);
			this.ewPanelCostesPlantillas.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelCostesPlantillas.Name = "ewPanelCostesPlantillas";
			this.ewPanelCostesPlantillas.Size = new System.Drawing.Size(1284, 25);
			this.ewPanelCostesPlantillas.TabIndex = 3;
			this.ewPanelCostesPlantillas.TabStop = false;
			// 
			// txtReportSelectorPartesCostes
			// 
			this.txtReportSelectorPartesCostes._Codigo = "";
			this.txtReportSelectorPartesCostes._MostrarMante = true;
			this.txtReportSelectorPartesCostes._ReportTemplates = null;
			this.txtReportSelectorPartesCostes._TipoReport = 13;
			this.txtReportSelectorPartesCostes._ValorVacio = false;
			this.txtReportSelectorPartesCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtReportSelectorPartesCostes.Location = new System.Drawing.Point(182, 196);
			this.txtReportSelectorPartesCostes.Margin = new System.Windows.Forms.Padding(0);
			this.txtReportSelectorPartesCostes.Name = "txtReportSelectorPartesCostes";
			this.txtReportSelectorPartesCostes.Size = new System.Drawing.Size(194, 29);
			this.txtReportSelectorPartesCostes.TabIndex = 20;
			// 
			// EmpresaPaginaModulosFabricacion
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewtabcontrolFabricacion);
			this.Name = "EmpresaPaginaModulosFabricacion";
			this.Size = new System.Drawing.Size(1125, 376);
			this.ewPanelGeneralContadores.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spTrans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spProd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spCostes)).EndInit();
			this.ewPanelGeneralPlantillas.ResumeLayout(false);
			this.ewPanelGeneralOpciones.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spCosteEstruProd)).EndInit();
			this.ewtabcontrolFabricacion.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.tpGeneral.PerformLayout();
			this.ewpanelActualizarCoste.ResumeLayout(false);
			this.ewpanelActualizarCoste.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spCosteEstruTrans)).EndInit();
			this.ewpanelActivacionPrevistas.ResumeLayout(false);
			this.ewpanelActivacionPrevistas.PerformLayout();
			this.tpPartesCoste.ResumeLayout(false);
			this.tpPartesCoste.PerformLayout();
			this.ewPanelCostesConfiguracion.ResumeLayout(false);
			this.ewPanelCostesContadores.ResumeLayout(false);
			this.ewPanelCostesPlantillas.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralContadores;
        private brinoria.objetos.ewlabel ewlabelTransforma;
        private brinoria.objetos.ewnumericupdown spTrans;
        private brinoria.objetos.ewlabel ewlabelProduc;
        private brinoria.objetos.ewnumericupdown spProd;
        private brinoria.objetos.ewnumericupdown spCostes;
        private brinoria.objetos.ewlabel ewlblCostes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralPlantillas;
        private brinoria.objetos.ewlabel ewlblPlantillaProd;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaProd;
        private brinoria.objetos.ewlabel ewlblPlantillaCostes;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorPartesCostes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneralOpciones;
        private brinoria.objetos.ewlabel ewlblestructrans;
        private brinoria.objetos.ewnumericupdown spCosteEstruProd;
        private brinoria.objetos.ewtabcontrol ewtabcontrolFabricacion;
        private TabPage tpGeneral;
        private brinoria.objetos.ewlabel ewlblPlantillaTrans;
        private TabPage tpPartesCoste;
        private brinoria.objetos.ewcheckbox ewchPCostes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelCostesConfiguracion;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelCostesContadores;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelCostesPlantillas;
        private brinoria.objetos.ewpanel ewpanelActivacionPrevistas;
        private brinoria.objetos.ewcheckbox ewchkActivacionPrevistas;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaProdPartes;
        private brinoria.objetos.ewlabel ewlblPlantillaProdPartes;
        private brinoria.objetos.ewpanel ewpanelActualizarCoste;
        private brinoria.objetos.ewcheckbox ewchkActualizarCosteP;
        private brinoria.objetos.ewlabel ewlblPlantillaTransPartes;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaTransPartes;
        private brinoria.ewbase.UserControls.txtReportSelector txtReportSelectorAlbaTrans;
        private brinoria.objetos.ewcheckbox ewchkActualizarCosteT;
        private brinoria.objetos.ewlabel ewlblestrucprod;
        private brinoria.objetos.ewnumericupdown spCosteEstruTrans;
	}
}
