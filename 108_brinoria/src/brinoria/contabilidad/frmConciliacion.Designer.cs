using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.botones;
using brinoria.botones.UserControls;

namespace brinoria.contabilidad
{
    partial class frmConciliacion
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConciliacion));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.scDatos = new System.Windows.Forms.SplitContainer();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.chkRepetidos = new brinoria.objetos.ewcheckbox();
            this.ewpanelAsignacion = new System.Windows.Forms.Panel();
            this.lblleyenda = new brinoria.objetos.ewlabel();
            this.ewPanelAsignacionRegla = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlbltotalextracto = new brinoria.objetos.ewlabel();
            this.ewtxttotalextracto = new brinoria.objetos.ewtextbox();
            this.ewchkGenerarAsientosAutom = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloExtractoBancario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btComunicacionBancaria = new brinoria.objetos.ewbutton();
            this.btCSB43 = new brinoria.objetos.ewbutton();
            this.ewgridExtractoBancario = new brinoria.objetos.UserControls.Mantegrid();
            this.btnReferenciaExtractoInfo = new brinoria.botones.UserControls.btInfo();
            this.chkUtilizarReferencia = new brinoria.objetos.ewcheckbox();
            this.ewchkMensaje = new brinoria.objetos.ewcheckbox();
            this.ewlbltotalapuntes = new brinoria.objetos.ewlabel();
            this.ewtxttotalapuntes = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloApuntesContables = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridApuntesContables = new brinoria.objetos.UserControls.Mantegrid();
            this.toolTipEW = new System.Windows.Forms.ToolTip(this.components);
            this.txtSelFicheroCSB = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btRefrescarEstadoBankingCloud = new brinoria.objetos.ewbutton();
            this.btManteCuentaBancaria = new brinoria.botones.btMante();
            this.btReautenticarBankingCloud = new brinoria.objetos.ewbutton();
            this.txtEstadoBc = new brinoria.objetos.ewtextbox();
            this.txtIban = new brinoria.objetos.ewtextbox();
            this.ewlblEstadoBc = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtHasta = new brinoria.objetos.ewdate();
            this.txtDesde = new brinoria.objetos.ewdate();
            this.ewLblNumTransPendi = new brinoria.objetos.ewlabel();
            this.ewchkFiltrarImporte = new brinoria.objetos.ewcheckbox();
            this.ewchkFiltrarAsientos = new brinoria.objetos.ewcheckbox();
            this.ewnumDiasMargen = new brinoria.objetos.ewnumericupdown();
            this.ewCmbMostrar = new brinoria.objetos.ewcombobox();
            this.txtCuentaTesoreria = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblCuentaTesoreria = new brinoria.objetos.ewlabel();
            this.lblDesde = new brinoria.objetos.ewlabel();
            this.lblHasta = new brinoria.objetos.ewlabel();
            this.lblMostrar = new brinoria.objetos.ewlabel();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.btVerExtracto = new brinoria.objetos.ewbutton();
            this.btVerAsiento = new brinoria.objetos.ewbutton();
            this.lbDocumentos = new brinoria.objetos.ewlabel();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.lblExtracto = new brinoria.objetos.ewlabel();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.btConciliarAutomatico = new brinoria.objetos.ewbutton();
            this.ewbutton1 = new brinoria.objetos.ewbutton();
            this._oStatusBar = new brinoria.objetos.ewstatusstrip();
            this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._oOperationLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.btVerRegla = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).BeginInit();
            this.scDatos.Panel1.SuspendLayout();
            this.scDatos.Panel2.SuspendLayout();
            this.scDatos.SuspendLayout();
            this.ewpanelAsignacion.SuspendLayout();
            this.ewPanelTituloExtractoBancario.SuspendLayout();
            this.ewPanelTituloApuntesContables.SuspendLayout();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDiasMargen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this._oStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1032, 670);
            this.btSalir1.TabIndex = 6;
            // 
            // scDatos
            // 
            this.scDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.scDatos.Location = new System.Drawing.Point(0, 136);
            this.scDatos.Name = "scDatos";
            this.scDatos.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDatos.Panel1
            // 
            this.scDatos.Panel1.Controls.Add(this.ewlabel1);
            this.scDatos.Panel1.Controls.Add(this.chkRepetidos);
            this.scDatos.Panel1.Controls.Add(this.ewpanelAsignacion);
            this.scDatos.Panel1.Controls.Add(this.ewlbltotalextracto);
            this.scDatos.Panel1.Controls.Add(this.ewtxttotalextracto);
            this.scDatos.Panel1.Controls.Add(this.ewchkGenerarAsientosAutom);
            this.scDatos.Panel1.Controls.Add(this.ewPanelTituloExtractoBancario);
            this.scDatos.Panel1.Controls.Add(this.btComunicacionBancaria);
            this.scDatos.Panel1.Controls.Add(this.btCSB43);
            this.scDatos.Panel1.Controls.Add(this.ewgridExtractoBancario);
            this.scDatos.Panel1MinSize = 100;
            // 
            // scDatos.Panel2
            // 
            this.scDatos.Panel2.Controls.Add(this.btnReferenciaExtractoInfo);
            this.scDatos.Panel2.Controls.Add(this.chkUtilizarReferencia);
            this.scDatos.Panel2.Controls.Add(this.ewchkMensaje);
            this.scDatos.Panel2.Controls.Add(this.ewlbltotalapuntes);
            this.scDatos.Panel2.Controls.Add(this.ewtxttotalapuntes);
            this.scDatos.Panel2.Controls.Add(this.ewPanelTituloApuntesContables);
            this.scDatos.Panel2.Controls.Add(this.ewgridApuntesContables);
            this.scDatos.Panel2MinSize = 100;
            this.scDatos.Size = new System.Drawing.Size(1134, 527);
            this.scDatos.SplitterDistance = 261;
            this.scDatos.SplitterWidth = 5;
            this.scDatos.TabIndex = 1;
            this.scDatos.Paint += new System.Windows.Forms.PaintEventHandler(this.scDatos_Paint);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(772, 34);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(197, 16);
            this.ewlabel1.TabIndex = 102;
            this.ewlabel1.Text = "Capturar registros ya importados";
            // 
            // chkRepetidos
            // 
            this.chkRepetidos._DescripcionError = "";
            this.chkRepetidos._DescripcionOpcional = null;
            this.chkRepetidos._EditMode = false;
            this.chkRepetidos._EsOpcionalConfigUser = false;
            this.chkRepetidos._GuardarEnSettings = false;
            this.chkRepetidos._OpcionConfiguracion = "";
            this.chkRepetidos._PermitirConfigUser = true;
            this.chkRepetidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkRepetidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkRepetidos._UsuarioPermiteConfigUser = false;
            this.chkRepetidos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRepetidos.AutoSize = true;
            this.chkRepetidos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkRepetidos.Location = new System.Drawing.Point(977, 37);
            this.chkRepetidos.Name = "chkRepetidos";
            this.chkRepetidos.Size = new System.Drawing.Size(15, 14);
            this.chkRepetidos.TabIndex = 4;
            this.chkRepetidos.UseVisualStyleBackColor = true;
            // 
            // ewpanelAsignacion
            // 
            this.ewpanelAsignacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAsignacion.Controls.Add(this.lblleyenda);
            this.ewpanelAsignacion.Controls.Add(this.ewPanelAsignacionRegla);
            this.ewpanelAsignacion.Location = new System.Drawing.Point(267, 234);
            this.ewpanelAsignacion.Name = "ewpanelAsignacion";
            this.ewpanelAsignacion.Size = new System.Drawing.Size(213, 22);
            this.ewpanelAsignacion.TabIndex = 63;
            // 
            // lblleyenda
            // 
            this.lblleyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblleyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblleyenda.AutoSize = true;
            this.lblleyenda.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblleyenda.Location = new System.Drawing.Point(22, 3);
            this.lblleyenda.Name = "lblleyenda";
            this.lblleyenda.Size = new System.Drawing.Size(190, 16);
            this.lblleyenda.TabIndex = 44;
            this.lblleyenda.Text = "Asignación automática de regla";
            // 
            // ewPanelAsignacionRegla
            // 
            this.ewPanelAsignacionRegla._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            // 
            // ewPanelAsignacionRegla.Panel
            // 
            this.ewPanelAsignacionRegla._Panel.AllowDrop = true;
            this.ewPanelAsignacionRegla._Panel.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ewPanelAsignacionRegla._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAsignacionRegla._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelAsignacionRegla._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelAsignacionRegla._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsignacionRegla._Panel.Name = "_Panel";
            this.ewPanelAsignacionRegla._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelAsignacionRegla._Panel.TabIndex = 0;
            this.ewPanelAsignacionRegla.AllowDrop = true;
            this.ewPanelAsignacionRegla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelAsignacionRegla.Location = new System.Drawing.Point(3, 3);
            this.ewPanelAsignacionRegla.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelAsignacionRegla.Name = "ewPanelAsignacionRegla";
            this.ewPanelAsignacionRegla.Size = new System.Drawing.Size(17, 17);
            this.ewPanelAsignacionRegla.TabIndex = 43;
            // 
            // ewlbltotalextracto
            // 
            this.ewlbltotalextracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbltotalextracto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlbltotalextracto.AutoSize = true;
            this.ewlbltotalextracto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlbltotalextracto.Location = new System.Drawing.Point(877, 240);
            this.ewlbltotalextracto.Name = "ewlbltotalextracto";
            this.ewlbltotalextracto.Size = new System.Drawing.Size(102, 16);
            this.ewlbltotalextracto.TabIndex = 61;
            this.ewlbltotalextracto.Text = "Total a conciliar:";
            // 
            // ewtxttotalextracto
            // 
            this.ewtxttotalextracto._CanChangeStyle = false;
            this.ewtxttotalextracto._DescripcionError = "";
            this.ewtxttotalextracto._DescripcionOpcional = null;
            this.ewtxttotalextracto._EditMode = false;
            this.ewtxttotalextracto._ErrorValidation = false;
            this.ewtxttotalextracto._EsOpcionalConfigUser = false;
            this.ewtxttotalextracto._NoMostrarTecladoTactil = false;
            this.ewtxttotalextracto._PasswordChar = '\0';
            this.ewtxttotalextracto._PermitirConfigUser = true;
            this.ewtxttotalextracto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxttotalextracto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxttotalextracto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxttotalextracto._SoloNumeros = true;
            this.ewtxttotalextracto._Tactil_Teclat_Numeric = false;
            this.ewtxttotalextracto._Tooltip = "";
            this.ewtxttotalextracto._UsuarioPermiteConfigUser = false;
            this.ewtxttotalextracto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxttotalextracto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxttotalextracto.Location = new System.Drawing.Point(981, 237);
            this.ewtxttotalextracto.Name = "ewtxttotalextracto";
            this.ewtxttotalextracto.ReadOnly = true;
            this.ewtxttotalextracto.Size = new System.Drawing.Size(136, 22);
            this.ewtxttotalextracto.TabIndex = 62;
            this.ewtxttotalextracto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewchkGenerarAsientosAutom
            // 
            this.ewchkGenerarAsientosAutom._DescripcionError = "";
            this.ewchkGenerarAsientosAutom._DescripcionOpcional = null;
            this.ewchkGenerarAsientosAutom._EditMode = false;
            this.ewchkGenerarAsientosAutom._EsOpcionalConfigUser = false;
            this.ewchkGenerarAsientosAutom._GuardarEnSettings = false;
            this.ewchkGenerarAsientosAutom._OpcionConfiguracion = "";
            this.ewchkGenerarAsientosAutom._PermitirConfigUser = true;
            this.ewchkGenerarAsientosAutom._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkGenerarAsientosAutom._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkGenerarAsientosAutom._UsuarioPermiteConfigUser = false;
            this.ewchkGenerarAsientosAutom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkGenerarAsientosAutom.AutoSize = true;
            this.ewchkGenerarAsientosAutom.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkGenerarAsientosAutom.Location = new System.Drawing.Point(17, 238);
            this.ewchkGenerarAsientosAutom.Name = "ewchkGenerarAsientosAutom";
            this.ewchkGenerarAsientosAutom.Size = new System.Drawing.Size(240, 20);
            this.ewchkGenerarAsientosAutom.TabIndex = 12;
            this.ewchkGenerarAsientosAutom.Text = "Generar asientos/asociar previsiones";
            this.ewchkGenerarAsientosAutom.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloExtractoBancario
            // 
            // 
            // ewPanelTituloExtractoBancario.Panel
            // 
            this.ewPanelTituloExtractoBancario._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloExtractoBancario._Panel.Name = "_Panel";
            this.ewPanelTituloExtractoBancario._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloExtractoBancario._Panel.TabIndex = 1;
            this.ewPanelTituloExtractoBancario._Titulo = "Extracto bancario";
            this.ewPanelTituloExtractoBancario.AllowDrop = true;
            this.ewPanelTituloExtractoBancario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloExtractoBancario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloExtractoBancario.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloExtractoBancario.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloExtractoBancario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloExtractoBancario.Name = "ewPanelTituloExtractoBancario";
            this.ewPanelTituloExtractoBancario.Size = new System.Drawing.Size(1134, 24);
            this.ewPanelTituloExtractoBancario.TabIndex = 11;
            // 
            // btComunicacionBancaria
            // 
            this.btComunicacionBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btComunicacionBancaria._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btComunicacionBancaria._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btComunicacionBancaria._Tooltip = "";
            this.btComunicacionBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btComunicacionBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btComunicacionBancaria.Location = new System.Drawing.Point(601, 31);
            this.btComunicacionBancaria.Name = "btComunicacionBancaria";
            this.btComunicacionBancaria.Size = new System.Drawing.Size(152, 25);
            this.btComunicacionBancaria.TabIndex = 6;
            this.btComunicacionBancaria.Text = "Comunicación bancaria";
            this.btComunicacionBancaria.UseVisualStyleBackColor = true;
            this.btComunicacionBancaria.Click += new System.EventHandler(this.btComunicacionBancaria_click);
            // 
            // btCSB43
            // 
            this.btCSB43._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCSB43._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCSB43._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCSB43._Tooltip = "";
            this.btCSB43.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCSB43.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCSB43.Location = new System.Drawing.Point(1001, 31);
            this.btCSB43.Name = "btCSB43";
            this.btCSB43.Size = new System.Drawing.Size(117, 25);
            this.btCSB43.TabIndex = 5;
            this.btCSB43.Text = "Capturar CSB43";
            this.btCSB43.UseVisualStyleBackColor = true;
            // 
            // ewgridExtractoBancario
            // 
            this.ewgridExtractoBancario._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridExtractoBancario._Anadir_Text = "&Añadir";
            this.ewgridExtractoBancario._Anadir_Tooltip = "";
            this.ewgridExtractoBancario._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridExtractoBancario._Borrar_Text = "&Borrar";
            this.ewgridExtractoBancario._Borrar_Tooltip = "";
            this.ewgridExtractoBancario._CurrentCel = null;
            this.ewgridExtractoBancario._Insertar_Text = "Insertar";
            this.ewgridExtractoBancario._Insertar_Tooltip = "";
            this.ewgridExtractoBancario._InsertarConIntro = true;
            this.ewgridExtractoBancario._ManteTRel = null;
            this.ewgridExtractoBancario._MostrarBrowMante = false;
            this.ewgridExtractoBancario._PrintTitle = null;
            this.ewgridExtractoBancario._ReadOnly = true;
            this.ewgridExtractoBancario._RecuadroVisible = false;
            this.ewgridExtractoBancario._Tactil = false;
            this.ewgridExtractoBancario._Texto_Borrar_Registro = "";
            this.ewgridExtractoBancario.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridExtractoBancario.Location = new System.Drawing.Point(13, 27);
            this.ewgridExtractoBancario.Name = "ewgridExtractoBancario";
            this.ewgridExtractoBancario.Size = new System.Drawing.Size(1111, 209);
            this.ewgridExtractoBancario.TabIndex = 1;
            // 
            // btnReferenciaExtractoInfo
            // 
            this.btnReferenciaExtractoInfo._NavegadorExterno = false;
            this.btnReferenciaExtractoInfo._UrlMasInformacion = null;
            this.btnReferenciaExtractoInfo._UrlWeb = null;
            this.btnReferenciaExtractoInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReferenciaExtractoInfo.Location = new System.Drawing.Point(692, 193);
            this.btnReferenciaExtractoInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnReferenciaExtractoInfo.Name = "btnReferenciaExtractoInfo";
            this.btnReferenciaExtractoInfo.Size = new System.Drawing.Size(27, 27);
            this.btnReferenciaExtractoInfo.TabIndex = 70;
            // 
            // chkUtilizarReferencia
            // 
            this.chkUtilizarReferencia._DescripcionError = "";
            this.chkUtilizarReferencia._DescripcionOpcional = null;
            this.chkUtilizarReferencia._EditMode = false;
            this.chkUtilizarReferencia._EsOpcionalConfigUser = false;
            this.chkUtilizarReferencia._GuardarEnSettings = false;
            this.chkUtilizarReferencia._OpcionConfiguracion = "";
            this.chkUtilizarReferencia._PermitirConfigUser = true;
            this.chkUtilizarReferencia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkUtilizarReferencia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkUtilizarReferencia._UsuarioPermiteConfigUser = false;
            this.chkUtilizarReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUtilizarReferencia.AutoSize = true;
            this.chkUtilizarReferencia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkUtilizarReferencia.Location = new System.Drawing.Point(271, 195);
            this.chkUtilizarReferencia.Name = "chkUtilizarReferencia";
            this.chkUtilizarReferencia.Size = new System.Drawing.Size(416, 20);
            this.chkUtilizarReferencia.TabIndex = 104;
            this.chkUtilizarReferencia.Text = "Utilizar campo referencia del extracto como referencia en el asiento";
            this.chkUtilizarReferencia.UseVisualStyleBackColor = true;
            // 
            // ewchkMensaje
            // 
            this.ewchkMensaje._DescripcionError = "";
            this.ewchkMensaje._DescripcionOpcional = null;
            this.ewchkMensaje._EditMode = false;
            this.ewchkMensaje._EsOpcionalConfigUser = false;
            this.ewchkMensaje._GuardarEnSettings = false;
            this.ewchkMensaje._OpcionConfiguracion = "";
            this.ewchkMensaje._PermitirConfigUser = true;
            this.ewchkMensaje._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkMensaje._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkMensaje._UsuarioPermiteConfigUser = false;
            this.ewchkMensaje.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkMensaje.AutoSize = true;
            this.ewchkMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkMensaje.Location = new System.Drawing.Point(17, 195);
            this.ewchkMensaje.Name = "ewchkMensaje";
            this.ewchkMensaje.Size = new System.Drawing.Size(234, 20);
            this.ewchkMensaje.TabIndex = 67;
            this.ewchkMensaje.Text = " Confirmar al conciliar manualmente";
            this.ewchkMensaje.UseVisualStyleBackColor = true;
            // 
            // ewlbltotalapuntes
            // 
            this.ewlbltotalapuntes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbltotalapuntes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlbltotalapuntes.AutoSize = true;
            this.ewlbltotalapuntes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlbltotalapuntes.Location = new System.Drawing.Point(877, 197);
            this.ewlbltotalapuntes.Name = "ewlbltotalapuntes";
            this.ewlbltotalapuntes.Size = new System.Drawing.Size(102, 16);
            this.ewlbltotalapuntes.TabIndex = 64;
            this.ewlbltotalapuntes.Text = "Total a conciliar:";
            // 
            // ewtxttotalapuntes
            // 
            this.ewtxttotalapuntes._CanChangeStyle = false;
            this.ewtxttotalapuntes._DescripcionError = "";
            this.ewtxttotalapuntes._DescripcionOpcional = null;
            this.ewtxttotalapuntes._EditMode = false;
            this.ewtxttotalapuntes._ErrorValidation = false;
            this.ewtxttotalapuntes._EsOpcionalConfigUser = false;
            this.ewtxttotalapuntes._NoMostrarTecladoTactil = false;
            this.ewtxttotalapuntes._PasswordChar = '\0';
            this.ewtxttotalapuntes._PermitirConfigUser = true;
            this.ewtxttotalapuntes._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxttotalapuntes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxttotalapuntes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxttotalapuntes._SoloNumeros = true;
            this.ewtxttotalapuntes._Tactil_Teclat_Numeric = false;
            this.ewtxttotalapuntes._Tooltip = "";
            this.ewtxttotalapuntes._UsuarioPermiteConfigUser = false;
            this.ewtxttotalapuntes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxttotalapuntes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxttotalapuntes.Location = new System.Drawing.Point(981, 194);
            this.ewtxttotalapuntes.Name = "ewtxttotalapuntes";
            this.ewtxttotalapuntes.ReadOnly = true;
            this.ewtxttotalapuntes.Size = new System.Drawing.Size(136, 22);
            this.ewtxttotalapuntes.TabIndex = 65;
            this.ewtxttotalapuntes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewPanelTituloApuntesContables
            // 
            // 
            // ewPanelTituloApuntesContables.Panel
            // 
            this.ewPanelTituloApuntesContables._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloApuntesContables._Panel.Name = "_Panel";
            this.ewPanelTituloApuntesContables._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloApuntesContables._Panel.TabIndex = 1;
            this.ewPanelTituloApuntesContables._Titulo = "Apuntes contables";
            this.ewPanelTituloApuntesContables.AllowDrop = true;
            this.ewPanelTituloApuntesContables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloApuntesContables.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloApuntesContables.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTituloApuntesContables.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTituloApuntesContables.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloApuntesContables.Name = "ewPanelTituloApuntesContables";
            this.ewPanelTituloApuntesContables.Size = new System.Drawing.Size(1134, 24);
            this.ewPanelTituloApuntesContables.TabIndex = 12;
            // 
            // ewgridApuntesContables
            // 
            this.ewgridApuntesContables._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewgridApuntesContables._Anadir_Text = "Añadir";
            this.ewgridApuntesContables._Anadir_Tooltip = "";
            this.ewgridApuntesContables._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridApuntesContables._Borrar_Text = "Borrar";
            this.ewgridApuntesContables._Borrar_Tooltip = "";
            this.ewgridApuntesContables._CurrentCel = null;
            this.ewgridApuntesContables._Insertar_Text = "Insertar";
            this.ewgridApuntesContables._Insertar_Tooltip = "";
            this.ewgridApuntesContables._InsertarConIntro = true;
            this.ewgridApuntesContables._ManteTRel = null;
            this.ewgridApuntesContables._MostrarBrowMante = false;
            this.ewgridApuntesContables._PrintTitle = null;
            this.ewgridApuntesContables._ReadOnly = false;
            this.ewgridApuntesContables._RecuadroVisible = false;
            this.ewgridApuntesContables._Tactil = false;
            this.ewgridApuntesContables._Texto_Borrar_Registro = "";
            this.ewgridApuntesContables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridApuntesContables.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridApuntesContables.Location = new System.Drawing.Point(13, 27);
            this.ewgridApuntesContables.Name = "ewgridApuntesContables";
            this.ewgridApuntesContables.Size = new System.Drawing.Size(1111, 166);
            this.ewgridApuntesContables.TabIndex = 1;
            // 
            // txtSelFicheroCSB
            // 
            this.txtSelFicheroCSB._EsconderBotonBorrar = false;
            this.txtSelFicheroCSB._FromDialog = false;
            this.txtSelFicheroCSB._PathDestino = null;
            this.txtSelFicheroCSB._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFicheroCSB._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFicheroCSB.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFicheroCSB.Location = new System.Drawing.Point(491, 690);
            this.txtSelFicheroCSB.Name = "txtSelFicheroCSB";
            this.txtSelFicheroCSB.Size = new System.Drawing.Size(170, 24);
            this.txtSelFicheroCSB.TabIndex = 14;
            this.txtSelFicheroCSB.Visible = false;
            // 
            // ewPanelGeneral
            // 
            // 
            // ewPanelGeneral.Panel
            // 
            this.ewPanelGeneral._Panel.AllowDrop = true;
            this.ewPanelGeneral._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGeneral._Panel.Controls.Add(this.btRefrescarEstadoBankingCloud);
            this.ewPanelGeneral._Panel.Controls.Add(this.btManteCuentaBancaria);
            this.ewPanelGeneral._Panel.Controls.Add(this.btReautenticarBankingCloud);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtEstadoBc);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtIban);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlblEstadoBc);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtHasta);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtDesde);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewLblNumTransPendi);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewchkFiltrarImporte);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewchkFiltrarAsientos);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewnumDiasMargen);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewCmbMostrar);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtCuentaTesoreria);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblCuentaTesoreria);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblDesde);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblHasta);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblMostrar);
            this.ewPanelGeneral._Panel.Controls.Add(this.btRefrescar);
            this.ewPanelGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(1132, 129);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Selección de extracto bancario";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(1134, 131);
            this.ewPanelGeneral.TabIndex = 0;
            // 
            // btRefrescarEstadoBankingCloud
            // 
            this.btRefrescarEstadoBankingCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescarEstadoBankingCloud._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescarEstadoBankingCloud._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescarEstadoBankingCloud._Tooltip = "Refrescar estado de la cuenta bancaria en \'Comunicación Bancaria\'";
            this.btRefrescarEstadoBankingCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescarEstadoBankingCloud.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btRefrescarEstadoBankingCloud.Location = new System.Drawing.Point(916, 64);
            this.btRefrescarEstadoBankingCloud.Name = "btRefrescarEstadoBankingCloud";
            this.btRefrescarEstadoBankingCloud.Size = new System.Drawing.Size(27, 24);
            this.btRefrescarEstadoBankingCloud.TabIndex = 101;
            this.btRefrescarEstadoBankingCloud.UseVisualStyleBackColor = true;
            this.btRefrescarEstadoBankingCloud.Visible = false;
            // 
            // btManteCuentaBancaria
            // 
            this.btManteCuentaBancaria._Codigo = null;
            this.btManteCuentaBancaria._CrearNuevoCodigo = false;
            this.btManteCuentaBancaria._Form = null;
            this.btManteCuentaBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteCuentaBancaria._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteCuentaBancaria._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteCuentaBancaria._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteCuentaBancaria._ShowDialog = false;
            this.btManteCuentaBancaria._Tooltip = "Acceso al mantenimiento de la cuenta bancaria";
            this.btManteCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btManteCuentaBancaria.FlatAppearance.BorderSize = 0;
            this.btManteCuentaBancaria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteCuentaBancaria.Image = ((System.Drawing.Image)(resources.GetObject("btManteCuentaBancaria.Image")));
            this.btManteCuentaBancaria.Location = new System.Drawing.Point(1059, 28);
            this.btManteCuentaBancaria.Name = "btManteCuentaBancaria";
            this.btManteCuentaBancaria.Size = new System.Drawing.Size(19, 23);
            this.btManteCuentaBancaria.TabIndex = 25;
            this.btManteCuentaBancaria.UseVisualStyleBackColor = true;
            // 
            // btReautenticarBankingCloud
            // 
            this.btReautenticarBankingCloud._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btReautenticarBankingCloud._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btReautenticarBankingCloud._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btReautenticarBankingCloud._Tooltip = "Reintroducir las credenciales del usuario en la web del banco y forzar una descarg" +
    "a directa desde el banco de transacciones pendientes";
            this.btReautenticarBankingCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btReautenticarBankingCloud.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btReautenticarBankingCloud.Location = new System.Drawing.Point(942, 64);
            this.btReautenticarBankingCloud.Name = "btReautenticarBankingCloud";
            this.btReautenticarBankingCloud.Size = new System.Drawing.Size(27, 24);
            this.btReautenticarBankingCloud.TabIndex = 24;
            this.btReautenticarBankingCloud.UseVisualStyleBackColor = true;
            this.btReautenticarBankingCloud.Visible = false;
            // 
            // txtEstadoBc
            // 
            this.txtEstadoBc._CanChangeStyle = false;
            this.txtEstadoBc._DescripcionError = "";
            this.txtEstadoBc._DescripcionOpcional = null;
            this.txtEstadoBc._EditMode = false;
            this.txtEstadoBc._ErrorValidation = false;
            this.txtEstadoBc._EsOpcionalConfigUser = false;
            this.txtEstadoBc._NoMostrarTecladoTactil = false;
            this.txtEstadoBc._PasswordChar = '\0';
            this.txtEstadoBc._PermitirConfigUser = true;
            this.txtEstadoBc._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEstadoBc._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEstadoBc._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEstadoBc._SoloNumeros = false;
            this.txtEstadoBc._Tactil_Teclat_Numeric = false;
            this.txtEstadoBc._Tooltip = "";
            this.txtEstadoBc._UsuarioPermiteConfigUser = false;
            this.txtEstadoBc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEstadoBc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEstadoBc.Location = new System.Drawing.Point(829, 65);
            this.txtEstadoBc.Name = "txtEstadoBc";
            this.txtEstadoBc.ReadOnly = true;
            this.txtEstadoBc.Size = new System.Drawing.Size(86, 24);
            this.txtEstadoBc.TabIndex = 23;
            this.txtEstadoBc.Visible = false;
            // 
            // txtIban
            // 
            this.txtIban._CanChangeStyle = false;
            this.txtIban._DescripcionError = "";
            this.txtIban._DescripcionOpcional = null;
            this.txtIban._EditMode = false;
            this.txtIban._ErrorValidation = false;
            this.txtIban._EsOpcionalConfigUser = false;
            this.txtIban._NoMostrarTecladoTactil = false;
            this.txtIban._PasswordChar = '\0';
            this.txtIban._PermitirConfigUser = true;
            this.txtIban._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtIban._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtIban._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtIban._SoloNumeros = false;
            this.txtIban._Tactil_Teclat_Numeric = false;
            this.txtIban._Tooltip = "";
            this.txtIban._UsuarioPermiteConfigUser = false;
            this.txtIban.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIban.Location = new System.Drawing.Point(829, 28);
            this.txtIban.Name = "txtIban";
            this.txtIban.ReadOnly = true;
            this.txtIban.Size = new System.Drawing.Size(227, 24);
            this.txtIban.TabIndex = 22;
            // 
            // ewlblEstadoBc
            // 
            this.ewlblEstadoBc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEstadoBc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblEstadoBc.AutoSize = true;
            this.ewlblEstadoBc.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlblEstadoBc.Location = new System.Drawing.Point(776, 69);
            this.ewlblEstadoBc.Name = "ewlblEstadoBc";
            this.ewlblEstadoBc.Size = new System.Drawing.Size(51, 17);
            this.ewlblEstadoBc.TabIndex = 21;
            this.ewlblEstadoBc.Text = "Estado:";
            this.ewlblEstadoBc.Visible = false;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel4.Location = new System.Drawing.Point(776, 32);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(39, 17);
            this.ewlabel4.TabIndex = 20;
            this.ewlabel4.Text = "IBAN:";
            // 
            // txtHasta
            // 
            this.txtHasta._ErrorValidation = false;
            this.txtHasta._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtHasta._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtHasta._Intervalo_Ejercicio = false;
            this.txtHasta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtHasta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtHasta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtHasta.Location = new System.Drawing.Point(382, 65);
            this.txtHasta.Name = "txtHasta";
            this.txtHasta.Size = new System.Drawing.Size(120, 24);
            this.txtHasta.TabIndex = 5;
            // 
            // txtDesde
            // 
            this.txtDesde._ErrorValidation = false;
            this.txtDesde._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtDesde._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtDesde._Intervalo_Ejercicio = false;
            this.txtDesde.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtDesde.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDesde.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDesde.Location = new System.Drawing.Point(141, 65);
            this.txtDesde.Name = "txtDesde";
            this.txtDesde.Size = new System.Drawing.Size(120, 24);
            this.txtDesde.TabIndex = 3;
            // 
            // ewLblNumTransPendi
            // 
            this.ewLblNumTransPendi._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumTransPendi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblNumTransPendi.AutoSize = true;
            this.ewLblNumTransPendi.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewLblNumTransPendi.Location = new System.Drawing.Point(971, 67);
            this.ewLblNumTransPendi.Name = "ewLblNumTransPendi";
            this.ewLblNumTransPendi.Size = new System.Drawing.Size(155, 17);
            this.ewLblNumTransPendi.TabIndex = 26;
            this.ewLblNumTransPendi.Text = "transacciones pendientes";
            this.ewLblNumTransPendi.Visible = false;
            this.ewLblNumTransPendi.Click += new System.EventHandler(this.ewLblNumTransPendi_Click);
            // 
            // ewchkFiltrarImporte
            // 
            this.ewchkFiltrarImporte._DescripcionError = "";
            this.ewchkFiltrarImporte._DescripcionOpcional = null;
            this.ewchkFiltrarImporte._EditMode = false;
            this.ewchkFiltrarImporte._EsOpcionalConfigUser = false;
            this.ewchkFiltrarImporte._GuardarEnSettings = false;
            this.ewchkFiltrarImporte._OpcionConfiguracion = "";
            this.ewchkFiltrarImporte._PermitirConfigUser = true;
            this.ewchkFiltrarImporte._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkFiltrarImporte._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkFiltrarImporte._UsuarioPermiteConfigUser = false;
            this.ewchkFiltrarImporte.AutoSize = true;
            this.ewchkFiltrarImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkFiltrarImporte.Location = new System.Drawing.Point(612, 101);
            this.ewchkFiltrarImporte.Name = "ewchkFiltrarImporte";
            this.ewchkFiltrarImporte.Size = new System.Drawing.Size(182, 20);
            this.ewchkFiltrarImporte.TabIndex = 10;
            this.ewchkFiltrarImporte.Text = "Filtrar asientos por importe";
            this.ewchkFiltrarImporte.UseVisualStyleBackColor = true;
            // 
            // ewchkFiltrarAsientos
            // 
            this.ewchkFiltrarAsientos._DescripcionError = "";
            this.ewchkFiltrarAsientos._DescripcionOpcional = null;
            this.ewchkFiltrarAsientos._EditMode = false;
            this.ewchkFiltrarAsientos._EsOpcionalConfigUser = false;
            this.ewchkFiltrarAsientos._GuardarEnSettings = false;
            this.ewchkFiltrarAsientos._OpcionConfiguracion = "";
            this.ewchkFiltrarAsientos._PermitirConfigUser = true;
            this.ewchkFiltrarAsientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkFiltrarAsientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkFiltrarAsientos._UsuarioPermiteConfigUser = false;
            this.ewchkFiltrarAsientos.AutoSize = true;
            this.ewchkFiltrarAsientos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkFiltrarAsientos.Location = new System.Drawing.Point(141, 100);
            this.ewchkFiltrarAsientos.Name = "ewchkFiltrarAsientos";
            this.ewchkFiltrarAsientos.Size = new System.Drawing.Size(275, 20);
            this.ewchkFiltrarAsientos.TabIndex = 8;
            this.ewchkFiltrarAsientos.Text = "Filtrar asientos por fecha + días de margen";
            this.ewchkFiltrarAsientos.UseVisualStyleBackColor = true;
            // 
            // ewnumDiasMargen
            // 
            this.ewnumDiasMargen._DescripcionError = "";
            this.ewnumDiasMargen._DescripcionOpcional = null;
            this.ewnumDiasMargen._EditMode = false;
            this.ewnumDiasMargen._ErrorValidation = false;
            this.ewnumDiasMargen._EsOpcionalConfigUser = false;
            this.ewnumDiasMargen._PermitirConfigUser = true;
            this.ewnumDiasMargen._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumDiasMargen._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumDiasMargen._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumDiasMargen._ReadOnly = false;
            this.ewnumDiasMargen._SelectOnEntry = true;
            this.ewnumDiasMargen._Tooltip = "";
            this.ewnumDiasMargen._UsuarioPermiteConfigUser = false;
            this.ewnumDiasMargen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumDiasMargen.Location = new System.Drawing.Point(451, 98);
            this.ewnumDiasMargen.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.ewnumDiasMargen.Name = "ewnumDiasMargen";
            this.ewnumDiasMargen.Size = new System.Drawing.Size(51, 24);
            this.ewnumDiasMargen.TabIndex = 9;
            this.ewnumDiasMargen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumDiasMargen.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewCmbMostrar
            // 
            this.ewCmbMostrar._DescripcionError = "";
            this.ewCmbMostrar._DescripcionOpcional = null;
            this.ewCmbMostrar._EditMode = false;
            this.ewCmbMostrar._ErrorValidation = false;
            this.ewCmbMostrar._EsOpcionalConfigUser = false;
            this.ewCmbMostrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbMostrar._PermitirConfigUser = true;
            this.ewCmbMostrar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbMostrar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbMostrar._UsuarioPermiteConfigUser = false;
            this.ewCmbMostrar.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbMostrar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbMostrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewCmbMostrar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbMostrar.FormattingEnabled = true;
            this.ewCmbMostrar.Location = new System.Drawing.Point(612, 65);
            this.ewCmbMostrar.Name = "ewCmbMostrar";
            this.ewCmbMostrar.Size = new System.Drawing.Size(129, 28);
            this.ewCmbMostrar.TabIndex = 7;
            // 
            // txtCuentaTesoreria
            // 
            this.txtCuentaTesoreria._Alto_Despleg_Combo = 106;
            this.txtCuentaTesoreria._Ancho_Despleg_Combo = 197;
            this.txtCuentaTesoreria._AnchoCombo = 0;
            this.txtCuentaTesoreria._Autoload_Mante_FirstValue = false;
            this.txtCuentaTesoreria._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuentaTesoreria._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuentaTesoreria._CaracterAncho = ' ';
            this.txtCuentaTesoreria._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaTesoreria._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaTesoreria._DescripcionError = "";
            this.txtCuentaTesoreria._DescripcionOpcional = null;
            this.txtCuentaTesoreria._EditMode = false;
            this.txtCuentaTesoreria._EsOpcionalConfigUser = false;
            this.txtCuentaTesoreria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaTesoreria._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaTesoreria._ListaTodosCodigos")));
            this.txtCuentaTesoreria._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaTesoreria._Mostrar_Mensaje = true;
            this.txtCuentaTesoreria._MostrarCif = false;
            this.txtCuentaTesoreria._PermitirConfigUser = true;
            this.txtCuentaTesoreria._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaTesoreria._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaTesoreria._UsuarioPermiteConfigUser = false;
            this.txtCuentaTesoreria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaTesoreria.Location = new System.Drawing.Point(141, 31);
            this.txtCuentaTesoreria.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaTesoreria.Name = "txtCuentaTesoreria";
            this.txtCuentaTesoreria.Size = new System.Drawing.Size(647, 25);
            this.txtCuentaTesoreria.TabIndex = 1;
            // 
            // lblCuentaTesoreria
            // 
            this.lblCuentaTesoreria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaTesoreria.AutoSize = true;
            this.lblCuentaTesoreria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaTesoreria.Location = new System.Drawing.Point(16, 35);
            this.lblCuentaTesoreria.Name = "lblCuentaTesoreria";
            this.lblCuentaTesoreria.Size = new System.Drawing.Size(107, 17);
            this.lblCuentaTesoreria.TabIndex = 0;
            this.lblCuentaTesoreria.Text = "Cuenta tesorería:";
            // 
            // lblDesde
            // 
            this.lblDesde._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDesde.AutoSize = true;
            this.lblDesde.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblDesde.Location = new System.Drawing.Point(16, 69);
            this.lblDesde.Name = "lblDesde";
            this.lblDesde.Size = new System.Drawing.Size(49, 16);
            this.lblDesde.TabIndex = 2;
            this.lblDesde.Text = "Desde:";
            // 
            // lblHasta
            // 
            this.lblHasta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHasta.AutoSize = true;
            this.lblHasta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblHasta.Location = new System.Drawing.Point(326, 69);
            this.lblHasta.Name = "lblHasta";
            this.lblHasta.Size = new System.Drawing.Size(46, 16);
            this.lblHasta.TabIndex = 4;
            this.lblHasta.Text = "Hasta:";
            // 
            // lblMostrar
            // 
            this.lblMostrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMostrar.AutoSize = true;
            this.lblMostrar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblMostrar.Location = new System.Drawing.Point(556, 69);
            this.lblMostrar.Name = "lblMostrar";
            this.lblMostrar.Size = new System.Drawing.Size(56, 16);
            this.lblMostrar.TabIndex = 6;
            this.lblMostrar.Text = "Mostrar:";
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRefrescar.Location = new System.Drawing.Point(1014, 96);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(4);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(105, 26);
            this.btRefrescar.TabIndex = 11;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // btVerExtracto
            // 
            this.btVerExtracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerExtracto._Tooltip = "";
            this.btVerExtracto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerExtracto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerExtracto.Location = new System.Drawing.Point(139, 670);
            this.btVerExtracto.Name = "btVerExtracto";
            this.btVerExtracto.Size = new System.Drawing.Size(120, 44);
            this.btVerExtracto.TabIndex = 3;
            this.btVerExtracto.Text = "Ver &extracto";
            this.btVerExtracto.UseVisualStyleBackColor = true;
            this.btVerExtracto.Click += new System.EventHandler(this.btVerExtracto_Click);
            // 
            // btVerAsiento
            // 
            this.btVerAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerAsiento._Tooltip = "";
            this.btVerAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerAsiento.Location = new System.Drawing.Point(13, 670);
            this.btVerAsiento.Name = "btVerAsiento";
            this.btVerAsiento.Size = new System.Drawing.Size(120, 44);
            this.btVerAsiento.TabIndex = 2;
            this.btVerAsiento.Text = "&Ver asiento";
            this.btVerAsiento.UseVisualStyleBackColor = true;
            this.btVerAsiento.Click += new System.EventHandler(this.btVerAsiento_Click);
            // 
            // lbDocumentos
            // 
            this.lbDocumentos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbDocumentos.AutoSize = true;
            this.lbDocumentos.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lbDocumentos.Location = new System.Drawing.Point(3, 0);
            this.lbDocumentos.Name = "lbDocumentos";
            this.lbDocumentos.Size = new System.Drawing.Size(93, 20);
            this.lbDocumentos.TabIndex = 25;
            this.lbDocumentos.Text = "Apuntes contables";
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDatos._DescripcionOpcional = null;
            this.ewgridDatos._EditMode = false;
            this.ewgridDatos._EsOpcionalConfigUser = false;
            this.ewgridDatos._PermitirConfigUser = false;
            this.ewgridDatos._UsuarioPermiteConfigUser = false;
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle5;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(3, 27);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.Size = new System.Drawing.Size(985, 198);
            this.ewgridDatos.TabIndex = 26;
            // 
            // lblExtracto
            // 
            this.lblExtracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExtracto.AutoSize = true;
            this.lblExtracto.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.lblExtracto.Location = new System.Drawing.Point(3, 4);
            this.lblExtracto.Name = "lblExtracto";
            this.lblExtracto.Size = new System.Drawing.Size(57, 20);
            this.lblExtracto.TabIndex = 26;
            this.lblExtracto.Text = "Extracto bancario";
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9.5F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle6;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(0, 24);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(985, 198);
            this.ewgridDetalle.TabIndex = 4;
            // 
            // btConciliarAutomatico
            // 
            this.btConciliarAutomatico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConciliarAutomatico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btConciliarAutomatico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btConciliarAutomatico._Tooltip = "";
            this.btConciliarAutomatico.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btConciliarAutomatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConciliarAutomatico.Location = new System.Drawing.Point(933, 670);
            this.btConciliarAutomatico.Name = "btConciliarAutomatico";
            this.btConciliarAutomatico.Size = new System.Drawing.Size(96, 44);
            this.btConciliarAutomatico.TabIndex = 15;
            this.btConciliarAutomatico.Text = "Conciliación A&utomática";
            this.btConciliarAutomatico.UseVisualStyleBackColor = true;
            this.btConciliarAutomatico.Click += new System.EventHandler(this.btConciliarAutomatico_Click);
            // 
            // ewbutton1
            // 
            this.ewbutton1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbutton1._Tooltip = "";
            this.ewbutton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbutton1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton1.Image = ((System.Drawing.Image)(resources.GetObject("ewbutton1.Image")));
            this.ewbutton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbutton1.Location = new System.Drawing.Point(834, 670);
            this.ewbutton1.Name = "ewbutton1";
            this.ewbutton1.Size = new System.Drawing.Size(96, 44);
            this.ewbutton1.TabIndex = 15;
            this.ewbutton1.Text = "Imprimir";
            this.ewbutton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbutton1.UseVisualStyleBackColor = true;
            this.ewbutton1.Click += new System.EventHandler(this.btImprimir_Click);
            // 
            // _oStatusBar
            // 
            this._oStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._oStatusBar.AutoSize = false;
            this._oStatusBar.Dock = System.Windows.Forms.DockStyle.None;
            this._oStatusBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oStatusBar.GripMargin = new System.Windows.Forms.Padding(0);
            this._oStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar,
            this._oOperationLabel});
            this._oStatusBar.Location = new System.Drawing.Point(557, 688);
            this._oStatusBar.Name = "_oStatusBar";
            this._oStatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this._oStatusBar.Size = new System.Drawing.Size(241, 22);
            this._oStatusBar.SizingGrip = false;
            this._oStatusBar.Stretch = false;
            this._oStatusBar.TabIndex = 17;
            this._oStatusBar.Text = "ewstatusstrip1";
            // 
            // _oStatusLabel
            // 
            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Size = new System.Drawing.Size(24, 17);
            this._oStatusLabel.Text = "    ";
            // 
            // _oProgressBar
            // 
            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // _oOperationLabel
            // 
            this._oOperationLabel.Name = "_oOperationLabel";
            this._oOperationLabel.Size = new System.Drawing.Size(20, 17);
            this._oOperationLabel.Text = "   ";
            // 
            // btVerRegla
            // 
            this.btVerRegla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerRegla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerRegla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerRegla._Tooltip = "";
            this.btVerRegla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerRegla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerRegla.Location = new System.Drawing.Point(265, 670);
            this.btVerRegla.Name = "btVerRegla";
            this.btVerRegla.Size = new System.Drawing.Size(120, 44);
            this.btVerRegla.TabIndex = 18;
            this.btVerRegla.Text = "Reglas";
            this.btVerRegla.UseVisualStyleBackColor = true;
            this.btVerRegla.Click += new System.EventHandler(this.btVerRegla_Click);
            // 
            // frmConciliacion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1134, 726);
            this.Controls.Add(this.btVerRegla);
            this.Controls.Add(this._oStatusBar);
            this.Controls.Add(this.ewbutton1);
            this.Controls.Add(this.btConciliarAutomatico);
            this.Controls.Add(this.ewPanelGeneral);
            this.Controls.Add(this.scDatos);
            this.Controls.Add(this.btVerExtracto);
            this.Controls.Add(this.btVerAsiento);
            this.Controls.Add(this.txtSelFicheroCSB);
            this.Load += new System.EventHandler(this.frmConciliacionBancaria_Load);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1116, 705);
            this.Name = "frmConciliacion";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Conciliación bancaria";
            this.Controls.SetChildIndex(this.txtSelFicheroCSB, 0);
            this.Controls.SetChildIndex(this.btVerAsiento, 0);
            this.Controls.SetChildIndex(this.btVerExtracto, 0);
            this.Controls.SetChildIndex(this.scDatos, 0);
            this.Controls.SetChildIndex(this.ewPanelGeneral, 0);
            this.Controls.SetChildIndex(this.btConciliarAutomatico, 0);
            this.Controls.SetChildIndex(this.ewbutton1, 0);
            this.Controls.SetChildIndex(this._oStatusBar, 0);
            this.Controls.SetChildIndex(this.btVerRegla, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.scDatos.Panel1.ResumeLayout(false);
            this.scDatos.Panel1.PerformLayout();
            this.scDatos.Panel2.ResumeLayout(false);
            this.scDatos.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scDatos)).EndInit();
            this.scDatos.ResumeLayout(false);
            this.ewpanelAsignacion.ResumeLayout(false);
            this.ewpanelAsignacion.PerformLayout();
            this.ewPanelTituloExtractoBancario.ResumeLayout(false);
            this.ewPanelTituloApuntesContables.ResumeLayout(false);
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral._Panel.PerformLayout();
            this.ewPanelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumDiasMargen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this._oStatusBar.ResumeLayout(false);
            this._oStatusBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewPanelTitulo ewPanelGeneral;
        private ewlabel lblCuentaTesoreria;
        private ewlabel lblDesde;
        private ewlabel lblHasta;
        private ewlabel lblMostrar;
        private ewbutton btRefrescar;
        private SplitContainer scDatos;
        private Mantegrid ewgridApuntesContables;
        private ewlabel lbDocumentos;
        private ewgrid ewgridDatos;
        private ewlabel lblExtracto;
        private ewgrid ewgridDetalle;
        private ewcombobox ewCmbMostrar;
        private ewcheckbox ewchkFiltrarAsientos;
        private ewnumericupdown ewnumDiasMargen;
        private txtCuenta txtCuentaTesoreria;
        private ToolTip toolTipEW;
        private ewbutton btVerAsiento;
        private ewbutton btVerExtracto;
        private ewbutton btCSB43;
        private ewbutton btConciliarAutomatico;
        private ewbutton ewbutton1;
        private ewPanelTitulo ewPanelTituloExtractoBancario;
        private Mantegrid ewgridExtractoBancario;
        private txtSelFichero txtSelFicheroCSB;
        private ewcheckbox ewchkFiltrarImporte;
        private ewcheckbox ewchkGenerarAsientosAutom;
        private ewtextbox ewtxttotalapuntes;
        private ewlabel ewlbltotalapuntes;
        private ewdate txtDesde;
        private ewlabel ewlbltotalextracto;
        private ewtextbox ewtxttotalextracto;
        private ewdate txtHasta;
        ewbutton btComunicacionBancaria;
        private ewPanelTitulo ewPanelTituloApuntesContables;
        private ewcheckbox ewchkMensaje;
        private ewstatusstrip _oStatusBar;
        private ToolStripStatusLabel _oStatusLabel;
        private ToolStripProgressBar _oProgressBar;
        private ToolStripStatusLabel _oOperationLabel;
        private ewbutton btVerRegla;
        private ewPanelBorder ewPanelAsignacionRegla;
        private Panel ewpanelAsignacion;
        private ewlabel lblleyenda;
        private btMante btManteCuentaBancaria;
        private ewbutton btReautenticarBankingCloud;
        private ewtextbox txtEstadoBc;
        private ewtextbox txtIban;
        private ewlabel ewlblEstadoBc;
        private ewlabel ewlabel4;
        private ewlabel ewLblNumTransPendi;
        private ewbutton btRefrescarEstadoBankingCloud;
        private ewlabel ewlabel1;
        private ewcheckbox chkRepetidos;
        private ewcheckbox chkUtilizarReferencia;
        private btInfo btnReferenciaExtractoInfo;
    }
}
