#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using brinoria.formul.UserControls;
using brinoria.objetos;
#endregion

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class PaginaEntidadComunicados
    {
        #region variables
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtabcontrol TabControlComunicados;
        private System.Windows.Forms.TabPage tabComunicadosGrupos;
        private System.Windows.Forms.TabPage tabBloqueos;
        private brinoria.objetos.ewpanel ewpanelGrupos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloGrupos;
        private brinoria.objetos.UserControls.Mantegrid mtgGrupos;
        private brinoria.objetos.ewpanel ewpanelHistorico;
        private brinoria.objetos.ewbutton btVerComunicado;
        private brinoria.objetos.ewgrid gridHistorico;
        private brinoria.objetos.ewpanel ewpanelEtiqueta;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEtiqueta;
        private brinoria.objetos.ewtextbox txtEtiqueta;
        private brinoria.objetos.ewlabel lblEtiqueta;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloBloqComu;
        private brinoria.objetos.ewpanel ewpanelNoComuEma;
        private brinoria.objetos.ewcheckbox ewchNoComuEma;
        private brinoria.objetos.ewlabel ewlblFechaBloqComuEma;
        private brinoria.objetos.ewdate txtFechaBloqNoComuEma;
        private brinoria.objetos.ewpanel ewpanelNoComuCarta;
        private brinoria.objetos.ewcheckbox ewchNoComuCarta;
        private brinoria.objetos.ewlabel ewlblFechaBloqComuCarta;
        private brinoria.objetos.ewdate txtFechaBloqNoComuCarta;
        private brinoria.objetos.ewpanel ewpanelObservaNoComu;
        private brinoria.objetos.ewlabel ewlblObserNoComu;
        private brinoria.objetos.ewtextbox ewtxtObserNoComu;
        private brinoria.objetos.ewsplitcontainer splitComunicados;
        private brinoria.objetos.ewlabel lblGrupoComunicados;
        private brinoria.objetos.ewlabel lblGrupoBloqueo;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.TabControlComunicados = new brinoria.objetos.ewtabcontrol();
            this.tabComunicadosGrupos = new System.Windows.Forms.TabPage();
            this.splitComunicados = new brinoria.objetos.ewsplitcontainer();
            this.ewpanelHistorico = new brinoria.objetos.ewpanel();
            this.lblGrupoComunicados = new brinoria.objetos.ewlabel();
            this.btVerComunicado = new brinoria.objetos.ewbutton();
            this.gridHistorico = new brinoria.objetos.ewgrid();
            this.ewpanelGrupos = new brinoria.objetos.ewpanel();
            this.ewPanelTituloGrupos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgGrupos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelEtiqueta = new brinoria.objetos.ewpanel();
            this.lblEtiqueta = new brinoria.objetos.ewlabel();
            this.txtEtiqueta = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloEtiqueta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tabBloqueos = new System.Windows.Forms.TabPage();
            this.lblGrupoBloqueo = new brinoria.objetos.ewlabel();
            this.ewPanelTituloBloqComu = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelNoComuEma = new brinoria.objetos.ewpanel();
            this.ewchNoComuEma = new brinoria.objetos.ewcheckbox();
            this.ewlblFechaBloqComuEma = new brinoria.objetos.ewlabel();
            this.txtFechaBloqNoComuEma = new brinoria.objetos.ewdate();
            this.ewpanelNoComuCarta = new brinoria.objetos.ewpanel();
            this.ewchNoComuCarta = new brinoria.objetos.ewcheckbox();
            this.ewlblFechaBloqComuCarta = new brinoria.objetos.ewlabel();
            this.txtFechaBloqNoComuCarta = new brinoria.objetos.ewdate();
            this.ewpanelObservaNoComu = new brinoria.objetos.ewpanel();
            this.ewlblObserNoComu = new brinoria.objetos.ewlabel();
            this.ewtxtObserNoComu = new brinoria.objetos.ewtextbox();
            this.TabControlComunicados.SuspendLayout();
            this.tabComunicadosGrupos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitComunicados)).BeginInit();
            this.splitComunicados.Panel1.SuspendLayout();
            this.splitComunicados.Panel2.SuspendLayout();
            this.splitComunicados.SuspendLayout();
            this.ewpanelHistorico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistorico)).BeginInit();
            this.ewpanelGrupos.SuspendLayout();
            this.ewPanelTituloGrupos.SuspendLayout();
            this.ewpanelEtiqueta.SuspendLayout();
            this.ewPanelTituloEtiqueta.SuspendLayout();
            this.tabBloqueos.SuspendLayout();
            this.ewPanelTituloBloqComu.SuspendLayout();
            this.ewpanelNoComuEma.SuspendLayout();
            this.ewpanelNoComuCarta.SuspendLayout();
            this.ewpanelObservaNoComu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControlComunicados
            // 
            this.TabControlComunicados._NavegacionTeclasEspeciales = false;
            this.TabControlComunicados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.TabControlComunicados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.TabControlComunicados.Controls.Add(this.tabComunicadosGrupos);
            this.TabControlComunicados.Controls.Add(this.tabBloqueos);
            this.TabControlComunicados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControlComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TabControlComunicados.Location = new System.Drawing.Point(0, 0);
            this.TabControlComunicados.Name = "TabControlComunicados";
            this.TabControlComunicados.SelectedIndex = 0;
            this.TabControlComunicados.Size = new System.Drawing.Size(747, 477);
            this.TabControlComunicados.TabIndex = 0;
            // 
            // tabComunicadosGrupos
            // 
            this.tabComunicadosGrupos.BackColor = System.Drawing.SystemColors.Control;
            this.tabComunicadosGrupos.Controls.Add(this.splitComunicados);
            this.tabComunicadosGrupos.Location = new System.Drawing.Point(4, 25);
            this.tabComunicadosGrupos.Name = "tabComunicadosGrupos";
            this.tabComunicadosGrupos.Padding = new System.Windows.Forms.Padding(3);
            this.tabComunicadosGrupos.Size = new System.Drawing.Size(739, 448);
            this.tabComunicadosGrupos.TabIndex = 0;
            this.tabComunicadosGrupos.Text = "Comunicaciones y grupos";
            // 
            // splitComunicados
            // 
            this.splitComunicados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitComunicados.Location = new System.Drawing.Point(3, 3);
            this.splitComunicados.Name = "splitComunicados";
            this.splitComunicados.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitComunicados.Panel1
            // 
            this.splitComunicados.Panel1.Controls.Add(this.ewpanelHistorico);
            // 
            // splitComunicados.Panel2
            // 
            this.splitComunicados.Panel2.Controls.Add(this.ewpanelGrupos);
            this.splitComunicados.Panel2.Controls.Add(this.ewpanelEtiqueta);
            this.splitComunicados.Size = new System.Drawing.Size(733, 442);
            this.splitComunicados.SplitterDistance = 235;
            this.splitComunicados.TabIndex = 27;
            // 
            // ewpanelHistorico
            // 
            this.ewpanelHistorico.Controls.Add(this.lblGrupoComunicados);
            this.ewpanelHistorico.Controls.Add(this.btVerComunicado);
            this.ewpanelHistorico.Controls.Add(this.gridHistorico);
            this.ewpanelHistorico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelHistorico.Location = new System.Drawing.Point(0, 0);
            this.ewpanelHistorico.Name = "ewpanelHistorico";
            this.ewpanelHistorico.Size = new System.Drawing.Size(733, 235);
            this.ewpanelHistorico.TabIndex = 25;
            // 
            // lblGrupoComunicados
            // 
            this.lblGrupoComunicados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblGrupoComunicados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGrupoComunicados.Location = new System.Drawing.Point(202, 8);
            this.lblGrupoComunicados.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrupoComunicados.Name = "lblGrupoComunicados";
            this.lblGrupoComunicados.Size = new System.Drawing.Size(525, 17);
            this.lblGrupoComunicados.TabIndex = 26;
            this.lblGrupoComunicados.Text = "Configuración de comunicados del grupo: ";
            this.lblGrupoComunicados.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblGrupoComunicados.Visible = false;
            // 
            // btVerComunicado
            // 
            this.btVerComunicado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerComunicado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerComunicado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerComunicado._Tooltip = "";
            this.btVerComunicado.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btVerComunicado.Location = new System.Drawing.Point(3, 3);
            this.btVerComunicado.Name = "btVerComunicado";
            this.btVerComunicado.Size = new System.Drawing.Size(156, 28);
            this.btVerComunicado.TabIndex = 1;
            this.btVerComunicado.Text = "Ver Comunicado";
            this.btVerComunicado.UseVisualStyleBackColor = true;
            this.btVerComunicado.Click += new System.EventHandler(this.btVerComunicado_Click);
            // 
            // gridHistorico
            // 
            this.gridHistorico._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridHistorico._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridHistorico._DescripcionOpcional = null;
            this.gridHistorico._EditMode = false;
            this.gridHistorico._EsOpcionalConfigUser = false;
            this.gridHistorico._PermitirConfigUser = false;
            this.gridHistorico._UsuarioPermiteConfigUser = false;
            this.gridHistorico.AllowUserToAddRows = false;
            this.gridHistorico.AllowUserToDeleteRows = false;
            this.gridHistorico.AllowUserToResizeRows = false;
            this.gridHistorico.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridHistorico.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridHistorico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridHistorico.DefaultCellStyle = dataGridViewCellStyle5;
            this.gridHistorico.EnableHeadersVisualStyles = false;
            this.gridHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridHistorico.Location = new System.Drawing.Point(4, 36);
            this.gridHistorico.Name = "gridHistorico";
            this.gridHistorico.RowHeadersVisible = false;
            this.gridHistorico.Size = new System.Drawing.Size(726, 196);
            this.gridHistorico.TabIndex = 0;
            this.gridHistorico.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridHistorico_DataError);
            // 
            // ewpanelGrupos
            // 
            this.ewpanelGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelGrupos.Controls.Add(this.ewPanelTituloGrupos);
            this.ewpanelGrupos.Controls.Add(this.mtgGrupos);
            this.ewpanelGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrupos.Location = new System.Drawing.Point(4, 4);
            this.ewpanelGrupos.Name = "ewpanelGrupos";
            this.ewpanelGrupos.Size = new System.Drawing.Size(416, 195);
            this.ewpanelGrupos.TabIndex = 24;
            // 
            // ewPanelTituloGrupos
            // 
            this.ewPanelTituloGrupos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGrupos._Panel.Name = "_Panel";
            this.ewPanelTituloGrupos._Panel.Size = new System.Drawing.Size(200, 250);
            this.ewPanelTituloGrupos._Panel.TabIndex = 1;
            this.ewPanelTituloGrupos._Titulo = "Grupos de destinatarios en los que está incluido";
            this.ewPanelTituloGrupos.AllowDrop = true;
            this.ewPanelTituloGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloGrupos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloGrupos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloGrupos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloGrupos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloGrupos.Name = "ewPanelTituloGrupos";
            this.ewPanelTituloGrupos.Size = new System.Drawing.Size(410, 35);
            this.ewPanelTituloGrupos.TabIndex = 22;
            this.ewPanelTituloGrupos.TabStop = false;
            // 
            // mtgGrupos
            // 
            this.mtgGrupos._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgGrupos._Anadir_Text = "&Añadir";
            this.mtgGrupos._Anadir_Tooltip = "";
            this.mtgGrupos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgGrupos._Borrar_Text = "&Borrar";
            this.mtgGrupos._Borrar_Tooltip = "";
            this.mtgGrupos._CurrentCel = null;
            this.mtgGrupos._Insertar_Text = "Insertar";
            this.mtgGrupos._Insertar_Tooltip = "";
            this.mtgGrupos._InsertarConIntro = true;
            this.mtgGrupos._ManteTRel = null;
            this.mtgGrupos._MostrarBrowMante = false;
            this.mtgGrupos._PrintTitle = null;
            this.mtgGrupos._ReadOnly = false;
            this.mtgGrupos._RecuadroVisible = false;
            this.mtgGrupos._Tactil = false;
            this.mtgGrupos._Texto_Borrar_Registro = "";
            this.mtgGrupos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgGrupos.Location = new System.Drawing.Point(-4, 32);
            this.mtgGrupos.Name = "mtgGrupos";
            this.mtgGrupos.Size = new System.Drawing.Size(413, 162);
            this.mtgGrupos.TabIndex = 23;
            // 
            // ewpanelEtiqueta
            // 
            this.ewpanelEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelEtiqueta.Controls.Add(this.lblEtiqueta);
            this.ewpanelEtiqueta.Controls.Add(this.txtEtiqueta);
            this.ewpanelEtiqueta.Controls.Add(this.ewPanelTituloEtiqueta);
            this.ewpanelEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEtiqueta.Location = new System.Drawing.Point(422, 5);
            this.ewpanelEtiqueta.Name = "ewpanelEtiqueta";
            this.ewpanelEtiqueta.Size = new System.Drawing.Size(307, 196);
            this.ewpanelEtiqueta.TabIndex = 26;
            // 
            // lblEtiqueta
            // 
            this.lblEtiqueta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEtiqueta.AutoSize = true;
            this.lblEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEtiqueta.Location = new System.Drawing.Point(1, 35);
            this.lblEtiqueta.Margin = new System.Windows.Forms.Padding(0);
            this.lblEtiqueta.Name = "lblEtiqueta";
            this.lblEtiqueta.Size = new System.Drawing.Size(58, 17);
            this.lblEtiqueta.TabIndex = 25;
            this.lblEtiqueta.Text = "Etiqueta:";
            // 
            // txtEtiqueta
            // 
            this.txtEtiqueta._CanChangeStyle = false;
            this.txtEtiqueta._DescripcionError = "";
            this.txtEtiqueta._DescripcionOpcional = null;
            this.txtEtiqueta._EditMode = false;
            this.txtEtiqueta._ErrorValidation = false;
            this.txtEtiqueta._EsOpcionalConfigUser = false;
            this.txtEtiqueta._NoMostrarTecladoTactil = false;
            this.txtEtiqueta._PasswordChar = '\0';
            this.txtEtiqueta._PermitirConfigUser = true;
            this.txtEtiqueta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEtiqueta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEtiqueta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEtiqueta._SoloNumeros = false;
            this.txtEtiqueta._Tactil_Teclat_Numeric = false;
            this.txtEtiqueta._Tooltip = "";
            this.txtEtiqueta._UsuarioPermiteConfigUser = false;
            this.txtEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEtiqueta.Location = new System.Drawing.Point(1, 63);
            this.txtEtiqueta.Margin = new System.Windows.Forms.Padding(12, 90, 12, 90);
            this.txtEtiqueta.Multiline = true;
            this.txtEtiqueta.Name = "txtEtiqueta";
            this.txtEtiqueta.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEtiqueta.Size = new System.Drawing.Size(302, 128);
            this.txtEtiqueta.TabIndex = 24;
            // 
            // ewPanelTituloEtiqueta
            // 
            this.ewPanelTituloEtiqueta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEtiqueta._Panel.Name = "_Panel";
            this.ewPanelTituloEtiqueta._Panel.Size = new System.Drawing.Size(200, 266);
            this.ewPanelTituloEtiqueta._Panel.TabIndex = 1;
            this.ewPanelTituloEtiqueta._Titulo = "Etiqueta";
            this.ewPanelTituloEtiqueta.AllowDrop = true;
            this.ewPanelTituloEtiqueta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloEtiqueta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEtiqueta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEtiqueta.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEtiqueta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEtiqueta.Name = "ewPanelTituloEtiqueta";
            this.ewPanelTituloEtiqueta.Size = new System.Drawing.Size(303, 35);
            this.ewPanelTituloEtiqueta.TabIndex = 23;
            this.ewPanelTituloEtiqueta.TabStop = false;
            // 
            // tabBloqueos
            // 
            this.tabBloqueos.BackColor = System.Drawing.SystemColors.Control;
            this.tabBloqueos.Controls.Add(this.lblGrupoBloqueo);
            this.tabBloqueos.Controls.Add(this.ewPanelTituloBloqComu);
            this.tabBloqueos.Controls.Add(this.ewpanelNoComuEma);
            this.tabBloqueos.Controls.Add(this.ewpanelNoComuCarta);
            this.tabBloqueos.Controls.Add(this.ewpanelObservaNoComu);
            this.tabBloqueos.Location = new System.Drawing.Point(4, 25);
            this.tabBloqueos.Name = "tabBloqueos";
            this.tabBloqueos.Padding = new System.Windows.Forms.Padding(3);
            this.tabBloqueos.Size = new System.Drawing.Size(739, 448);
            this.tabBloqueos.TabIndex = 1;
            this.tabBloqueos.Text = "Bloqueo de comunicados";
            // 
            // lblGrupoBloqueo
            // 
            this.lblGrupoBloqueo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblGrupoBloqueo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGrupoBloqueo.Location = new System.Drawing.Point(205, 11);
            this.lblGrupoBloqueo.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrupoBloqueo.Name = "lblGrupoBloqueo";
            this.lblGrupoBloqueo.Size = new System.Drawing.Size(525, 17);
            this.lblGrupoBloqueo.TabIndex = 27;
            this.lblGrupoBloqueo.Text = "Configuración de comunicados del grupo:";
            this.lblGrupoBloqueo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblGrupoBloqueo.Visible = false;
            // 
            // ewPanelTituloBloqComu
            // 
            this.ewPanelTituloBloqComu._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloBloqComu._Panel.Name = "_Panel";
            this.ewPanelTituloBloqComu._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloBloqComu._Panel.TabIndex = 1;
            this.ewPanelTituloBloqComu._Titulo = "Bloqueo de envío de comunicados";
            this.ewPanelTituloBloqComu.AllowDrop = true;
            this.ewPanelTituloBloqComu.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloBloqComu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloBloqComu.Location = new System.Drawing.Point(3, 38);
            this.ewPanelTituloBloqComu.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.ewPanelTituloBloqComu.Name = "ewPanelTituloBloqComu";
            this.ewPanelTituloBloqComu.Size = new System.Drawing.Size(732, 29);
            this.ewPanelTituloBloqComu.TabIndex = 4;
            this.ewPanelTituloBloqComu.TabStop = false;
            // 
            // ewpanelNoComuEma
            // 
            this.ewpanelNoComuEma.AutoSize = true;
            this.ewpanelNoComuEma.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNoComuEma.Controls.Add(this.ewchNoComuEma);
            this.ewpanelNoComuEma.Controls.Add(this.ewlblFechaBloqComuEma);
            this.ewpanelNoComuEma.Controls.Add(this.txtFechaBloqNoComuEma);
            this.ewpanelNoComuEma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNoComuEma.Location = new System.Drawing.Point(6, 70);
            this.ewpanelNoComuEma.Name = "ewpanelNoComuEma";
            this.ewpanelNoComuEma.Size = new System.Drawing.Size(595, 32);
            this.ewpanelNoComuEma.TabIndex = 5;
            // 
            // ewchNoComuEma
            // 
            this.ewchNoComuEma._DescripcionError = "";
            this.ewchNoComuEma._DescripcionOpcional = null;
            this.ewchNoComuEma._EditMode = false;
            this.ewchNoComuEma._EsOpcionalConfigUser = false;
            this.ewchNoComuEma._GuardarEnSettings = false;
            this.ewchNoComuEma._OpcionConfiguracion = "";
            this.ewchNoComuEma._PermitirConfigUser = true;
            this.ewchNoComuEma._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchNoComuEma._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchNoComuEma._UsuarioPermiteConfigUser = false;
            this.ewchNoComuEma.AutoSize = true;
            this.ewchNoComuEma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchNoComuEma.Location = new System.Drawing.Point(13, 3);
            this.ewchNoComuEma.Name = "ewchNoComuEma";
            this.ewchNoComuEma.Size = new System.Drawing.Size(225, 21);
            this.ewchNoComuEma.TabIndex = 0;
            this.ewchNoComuEma.Text = "No enviar comunicados por Email";
            this.ewchNoComuEma.UseVisualStyleBackColor = true;
            this.ewchNoComuEma.CheckedChanged += new System.EventHandler(this.ewchNoComuEma_CheckedChanged);
            // 
            // ewlblFechaBloqComuEma
            // 
            this.ewlblFechaBloqComuEma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaBloqComuEma.AutoSize = true;
            this.ewlblFechaBloqComuEma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaBloqComuEma.Location = new System.Drawing.Point(342, 6);
            this.ewlblFechaBloqComuEma.Name = "ewlblFechaBloqComuEma";
            this.ewlblFechaBloqComuEma.Size = new System.Drawing.Size(97, 17);
            this.ewlblFechaBloqComuEma.TabIndex = 24;
            this.ewlblFechaBloqComuEma.Text = "Fecha bloqueo:";
            // 
            // txtFechaBloqNoComuEma
            // 
            this.txtFechaBloqNoComuEma._ErrorValidation = false;
            this.txtFechaBloqNoComuEma._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBloqNoComuEma._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBloqNoComuEma._Intervalo_Ejercicio = false;
            this.txtFechaBloqNoComuEma.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaBloqNoComuEma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaBloqNoComuEma.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaBloqNoComuEma.Location = new System.Drawing.Point(463, 5);
            this.txtFechaBloqNoComuEma.Name = "txtFechaBloqNoComuEma";
            this.txtFechaBloqNoComuEma.Size = new System.Drawing.Size(129, 24);
            this.txtFechaBloqNoComuEma.TabIndex = 2;
            // 
            // ewpanelNoComuCarta
            // 
            this.ewpanelNoComuCarta.AutoSize = true;
            this.ewpanelNoComuCarta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNoComuCarta.Controls.Add(this.ewchNoComuCarta);
            this.ewpanelNoComuCarta.Controls.Add(this.ewlblFechaBloqComuCarta);
            this.ewpanelNoComuCarta.Controls.Add(this.txtFechaBloqNoComuCarta);
            this.ewpanelNoComuCarta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelNoComuCarta.Location = new System.Drawing.Point(6, 108);
            this.ewpanelNoComuCarta.Name = "ewpanelNoComuCarta";
            this.ewpanelNoComuCarta.Size = new System.Drawing.Size(595, 30);
            this.ewpanelNoComuCarta.TabIndex = 6;
            // 
            // ewchNoComuCarta
            // 
            this.ewchNoComuCarta._DescripcionError = "";
            this.ewchNoComuCarta._DescripcionOpcional = null;
            this.ewchNoComuCarta._EditMode = false;
            this.ewchNoComuCarta._EsOpcionalConfigUser = false;
            this.ewchNoComuCarta._GuardarEnSettings = false;
            this.ewchNoComuCarta._OpcionConfiguracion = "";
            this.ewchNoComuCarta._PermitirConfigUser = true;
            this.ewchNoComuCarta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchNoComuCarta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchNoComuCarta._UsuarioPermiteConfigUser = false;
            this.ewchNoComuCarta.AutoSize = true;
            this.ewchNoComuCarta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchNoComuCarta.Location = new System.Drawing.Point(13, 3);
            this.ewchNoComuCarta.Name = "ewchNoComuCarta";
            this.ewchNoComuCarta.Size = new System.Drawing.Size(223, 21);
            this.ewchNoComuCarta.TabIndex = 0;
            this.ewchNoComuCarta.Text = "No enviar comunicados impresos";
            this.ewchNoComuCarta.UseVisualStyleBackColor = true;
            this.ewchNoComuCarta.CheckedChanged += new System.EventHandler(this.ewchNoComuCarta_CheckedChanged);
            // 
            // ewlblFechaBloqComuCarta
            // 
            this.ewlblFechaBloqComuCarta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaBloqComuCarta.AutoSize = true;
            this.ewlblFechaBloqComuCarta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaBloqComuCarta.Location = new System.Drawing.Point(342, 6);
            this.ewlblFechaBloqComuCarta.Name = "ewlblFechaBloqComuCarta";
            this.ewlblFechaBloqComuCarta.Size = new System.Drawing.Size(97, 17);
            this.ewlblFechaBloqComuCarta.TabIndex = 1;
            this.ewlblFechaBloqComuCarta.Text = "Fecha bloqueo:";
            // 
            // txtFechaBloqNoComuCarta
            // 
            this.txtFechaBloqNoComuCarta._ErrorValidation = false;
            this.txtFechaBloqNoComuCarta._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBloqNoComuCarta._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaBloqNoComuCarta._Intervalo_Ejercicio = false;
            this.txtFechaBloqNoComuCarta.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaBloqNoComuCarta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaBloqNoComuCarta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaBloqNoComuCarta.Location = new System.Drawing.Point(463, 3);
            this.txtFechaBloqNoComuCarta.Name = "txtFechaBloqNoComuCarta";
            this.txtFechaBloqNoComuCarta.Size = new System.Drawing.Size(129, 24);
            this.txtFechaBloqNoComuCarta.TabIndex = 2;
            // 
            // ewpanelObservaNoComu
            // 
            this.ewpanelObservaNoComu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelObservaNoComu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelObservaNoComu.Controls.Add(this.ewlblObserNoComu);
            this.ewpanelObservaNoComu.Controls.Add(this.ewtxtObserNoComu);
            this.ewpanelObservaNoComu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelObservaNoComu.Location = new System.Drawing.Point(3, 144);
            this.ewpanelObservaNoComu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelObservaNoComu.Name = "ewpanelObservaNoComu";
            this.ewpanelObservaNoComu.Size = new System.Drawing.Size(733, 300);
            this.ewpanelObservaNoComu.TabIndex = 7;
            // 
            // ewlblObserNoComu
            // 
            this.ewlblObserNoComu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblObserNoComu.AutoSize = true;
            this.ewlblObserNoComu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblObserNoComu.Location = new System.Drawing.Point(12, 7);
            this.ewlblObserNoComu.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblObserNoComu.Name = "ewlblObserNoComu";
            this.ewlblObserNoComu.Size = new System.Drawing.Size(97, 17);
            this.ewlblObserNoComu.TabIndex = 0;
            this.ewlblObserNoComu.Text = "Observaciones:";
            // 
            // ewtxtObserNoComu
            // 
            this.ewtxtObserNoComu._CanChangeStyle = false;
            this.ewtxtObserNoComu._DescripcionError = "";
            this.ewtxtObserNoComu._DescripcionOpcional = null;
            this.ewtxtObserNoComu._EditMode = false;
            this.ewtxtObserNoComu._ErrorValidation = false;
            this.ewtxtObserNoComu._EsOpcionalConfigUser = false;
            this.ewtxtObserNoComu._NoMostrarTecladoTactil = false;
            this.ewtxtObserNoComu._PasswordChar = '\0';
            this.ewtxtObserNoComu._PermitirConfigUser = true;
            this.ewtxtObserNoComu._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtObserNoComu._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtObserNoComu._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtObserNoComu._SoloNumeros = false;
            this.ewtxtObserNoComu._Tactil_Teclat_Numeric = false;
            this.ewtxtObserNoComu._Tooltip = "";
            this.ewtxtObserNoComu._UsuarioPermiteConfigUser = false;
            this.ewtxtObserNoComu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtObserNoComu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObserNoComu.Location = new System.Drawing.Point(16, 36);
            this.ewtxtObserNoComu.Multiline = true;
            this.ewtxtObserNoComu.Name = "ewtxtObserNoComu";
            this.ewtxtObserNoComu.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtObserNoComu.Size = new System.Drawing.Size(705, 253);
            this.ewtxtObserNoComu.TabIndex = 1;
            // 
            // PaginaEntidadComunicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControlComunicados);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PaginaEntidadComunicados";
            this.Size = new System.Drawing.Size(747, 477);
            this.TabControlComunicados.ResumeLayout(false);
            this.tabComunicadosGrupos.ResumeLayout(false);
            this.splitComunicados.Panel1.ResumeLayout(false);
            this.splitComunicados.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitComunicados)).EndInit();
            this.splitComunicados.ResumeLayout(false);
            this.ewpanelHistorico.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHistorico)).EndInit();
            this.ewpanelGrupos.ResumeLayout(false);
            this.ewPanelTituloGrupos.ResumeLayout(false);
            this.ewpanelEtiqueta.ResumeLayout(false);
            this.ewpanelEtiqueta.PerformLayout();
            this.ewPanelTituloEtiqueta.ResumeLayout(false);
            this.tabBloqueos.ResumeLayout(false);
            this.tabBloqueos.PerformLayout();
            this.ewPanelTituloBloqComu.ResumeLayout(false);
            this.ewpanelNoComuEma.ResumeLayout(false);
            this.ewpanelNoComuEma.PerformLayout();
            this.ewpanelNoComuCarta.ResumeLayout(false);
            this.ewpanelNoComuCarta.PerformLayout();
            this.ewpanelObservaNoComu.ResumeLayout(false);
            this.ewpanelObservaNoComu.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
