namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaGeneralClasificacion
    {
        #region Código generado por el Diseñador de componentes

        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelClasif;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloClasif;

        private brinoria.objetos.ewpanel ewpanelActividadERP;
        private brinoria.objetos.ewlabel ewlblActividad;
        private brinoria.txtbox.UserControls.txtActividad txtActividadERP;

        private brinoria.objetos.ewpanel ewpanelRuta;
        private brinoria.objetos.ewlabel ewlblRuta;
        private brinoria.txtbox.UserControls.txtRuta txtRuta;
        private brinoria.objetos.ewpanel ewpanelZona;
        private brinoria.objetos.ewlabel ewlblZona;
        private brinoria.txtbox.UserControls.txtZonasTorbetro txtZona;

        private brinoria.objetos.ewpanel ewpanelOrden;
        private brinoria.objetos.ewnumericupdown ewsporden;
        private brinoria.objetos.ewlabel ewlblOrden;

        private brinoria.objetos.ewpanel ewpanelCanal;
        private brinoria.objetos.ewlabel ewlblCanal;
        private brinoria.txtbox.UserControls.txtCanal txtCanal;

        private brinoria.objetos.ewpanel ewpanelTipoCli3005;
        private brinoria.objetos.ewlabel ewlblTipoCli3005;
        private brinoria.objetos.ewcombobox ewcomboTipoCliente3005;

        private brinoria.objetos.ewpanel ewpanelCondicionesEntrega;
        private brinoria.objetos.ewtextbox ewtxtCondicionesEntrega;
        private brinoria.objetos.ewlabel ewlblCondicionesEntrega;

        private brinoria.objetos.ewpanel ewpanelCliContado;
        private brinoria.objetos.ewcheckbox ewchContado;

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloActividades;
        private brinoria.objetos.ewpanel ewpanelActividades;
        private brinoria.objetos.UserControls.Mantegrid mtgActividades;

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelDiasVisita;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDiasVisita;

        private brinoria.objetos.ewpanel ewpanelLunes;
        private brinoria.objetos.ewcheckbox ewcheckboxLunes;
        private brinoria.objetos.ewpanel ewpanelMartes;
        private brinoria.objetos.ewcheckbox ewcheckboxMartes;
        private brinoria.objetos.ewpanel ewpanelMiercoles;
        private brinoria.objetos.ewcheckbox ewcheckboxMiercoles;
        private brinoria.objetos.ewpanel ewpanelJueves;
        private brinoria.objetos.ewcheckbox ewcheckboxJueves;
        private brinoria.objetos.ewpanel ewpanelViernes;
        private brinoria.objetos.ewcheckbox ewcheckboxViernes;
        private brinoria.objetos.ewpanel ewpanelSabado;
        private brinoria.objetos.ewcheckbox ewcheckboxSabado;
        private brinoria.objetos.ewpanel ewpanelDomingo;
        private brinoria.objetos.ewcheckbox ewcheckboxDomingo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaGeneralClasificacion));
            this.ewFlowPanelClasif = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloClasif = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelActividadERP = new brinoria.objetos.ewpanel();
            this.ewlblActividad = new brinoria.objetos.ewlabel();
            this.txtActividadERP = new brinoria.txtbox.UserControls.txtActividad();
            this.ewpanelRuta = new brinoria.objetos.ewpanel();
            this.ewlblRuta = new brinoria.objetos.ewlabel();
            this.txtRuta = new brinoria.txtbox.UserControls.txtRuta();
            this.ewpanelZona = new brinoria.objetos.ewpanel();
            this.ewlblZona = new brinoria.objetos.ewlabel();
            this.txtZona = new brinoria.txtbox.UserControls.txtZonasTorbetro();
            this.ewpanelOrden = new brinoria.objetos.ewpanel();
            this.ewsporden = new brinoria.objetos.ewnumericupdown();
            this.ewlblOrden = new brinoria.objetos.ewlabel();
            this.ewpanelCanal = new brinoria.objetos.ewpanel();
            this.ewlblCanal = new brinoria.objetos.ewlabel();
            this.txtCanal = new brinoria.txtbox.UserControls.txtCanal();
            this.ewpanelTipoCli3005 = new brinoria.objetos.ewpanel();
            this.ewlblTipoCli3005 = new brinoria.objetos.ewlabel();
            this.ewcomboTipoCliente3005 = new brinoria.objetos.ewcombobox();
            this.ewpanelCondicionesEntrega = new brinoria.objetos.ewpanel();
            this.ewtxtCondicionesEntrega = new brinoria.objetos.ewtextbox();
            this.ewlblCondicionesEntrega = new brinoria.objetos.ewlabel();
            this.ewpanelCliContado = new brinoria.objetos.ewpanel();
            this.ewchContado = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloActividades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelActividades = new brinoria.objetos.ewpanel();
            this.mtgActividades = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowLayoutPanelDiasVisita = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloDiasVisita = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelLunes = new brinoria.objetos.ewpanel();
            this.ewcheckboxLunes = new brinoria.objetos.ewcheckbox();
            this.ewpanelMartes = new brinoria.objetos.ewpanel();
            this.ewcheckboxMartes = new brinoria.objetos.ewcheckbox();
            this.ewpanelMiercoles = new brinoria.objetos.ewpanel();
            this.ewcheckboxMiercoles = new brinoria.objetos.ewcheckbox();
            this.ewpanelJueves = new brinoria.objetos.ewpanel();
            this.ewcheckboxJueves = new brinoria.objetos.ewcheckbox();
            this.ewpanelViernes = new brinoria.objetos.ewpanel();
            this.ewcheckboxViernes = new brinoria.objetos.ewcheckbox();
            this.ewpanelSabado = new brinoria.objetos.ewpanel();
            this.ewcheckboxSabado = new brinoria.objetos.ewcheckbox();
            this.ewpanelDomingo = new brinoria.objetos.ewpanel();
            this.ewcheckboxDomingo = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelClasif.SuspendLayout();
            this.ewPanelTituloClasif.SuspendLayout();
            this.ewpanelActividadERP.SuspendLayout();
            this.ewpanelRuta.SuspendLayout();
            this.ewpanelZona.SuspendLayout();
            this.ewpanelOrden.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsporden)).BeginInit();
            this.ewpanelCanal.SuspendLayout();
            this.ewpanelTipoCli3005.SuspendLayout();
            this.ewpanelCondicionesEntrega.SuspendLayout();
            this.ewpanelCliContado.SuspendLayout();
            this.ewPanelTituloActividades.SuspendLayout();
            this.ewpanelActividades.SuspendLayout();
            this.ewFlowLayoutPanelDiasVisita.SuspendLayout();
            this.ewPanelTituloDiasVisita.SuspendLayout();
            this.ewpanelLunes.SuspendLayout();
            this.ewpanelMartes.SuspendLayout();
            this.ewpanelMiercoles.SuspendLayout();
            this.ewpanelJueves.SuspendLayout();
            this.ewpanelViernes.SuspendLayout();
            this.ewpanelSabado.SuspendLayout();
            this.ewpanelDomingo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowPanelClasif
            // 
            this.ewFlowPanelClasif.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelClasif.Controls.Add(this.ewPanelTituloClasif);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelActividadERP);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelRuta);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelZona);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelOrden);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelCanal);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelTipoCli3005);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelCondicionesEntrega);
            this.ewFlowPanelClasif.Controls.Add(this.ewpanelCliContado);
            this.ewFlowPanelClasif.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelClasif.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelClasif.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelClasif.Name = "ewFlowPanelClasif";
            this.ewFlowPanelClasif.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowPanelClasif.Size = new System.Drawing.Size(580, 329);
            this.ewFlowPanelClasif.TabIndex = 25;
            // 
            // ewPanelTituloClasif
            // 
            this.ewPanelTituloClasif._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloClasif._Panel.Name = "_Panel";
            this.ewPanelTituloClasif._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloClasif._Panel.TabIndex = 1;
            this.ewPanelTituloClasif._Titulo = "Clasificación";
            this.ewPanelTituloClasif.AllowDrop = true;
            this.ewPanelTituloClasif.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloClasif.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloClasif.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloClasif.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloClasif.Name = "ewPanelTituloClasif";
            this.ewPanelTituloClasif.Size = new System.Drawing.Size(563, 26);
            this.ewPanelTituloClasif.TabIndex = 0;
            this.ewPanelTituloClasif.TabStop = false;
            // 
            // ewpanelActividadERP
            // 
            this.ewpanelActividadERP.AutoSize = true;
            this.ewpanelActividadERP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelActividadERP.Controls.Add(this.ewlblActividad);
            this.ewpanelActividadERP.Controls.Add(this.txtActividadERP);
            this.ewpanelActividadERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividadERP.Location = new System.Drawing.Point(3, 39);
            this.ewpanelActividadERP.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ewpanelActividadERP.Name = "ewpanelActividadERP";
            this.ewpanelActividadERP.Size = new System.Drawing.Size(563, 30);
            this.ewpanelActividadERP.TabIndex = 1;
            // 
            // ewlblActividad
            // 
            this.ewlblActividad.AutoSize = true;
            this.ewlblActividad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblActividad.Location = new System.Drawing.Point(10, 8);
            this.ewlblActividad.Name = "ewlblActividad";
            this.ewlblActividad.Size = new System.Drawing.Size(64, 17);
            this.ewlblActividad.TabIndex = 0;
            this.ewlblActividad.Text = "Actividad:";
            // 
            // txtActividadERP
            // 
            this.txtActividadERP._Alto_Despleg_Combo = 106;
            this.txtActividadERP._Ancho_Despleg_Combo = 197;
            this.txtActividadERP._AnchoCombo = 0;
            this.txtActividadERP._Autoload_Mante_FirstValue = false;
            this.txtActividadERP._CaracterAncho = ' ';
            this.txtActividadERP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtActividadERP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtActividadERP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtActividadERP._ListaTodosCodigos")));
            this.txtActividadERP._Mostrar_Mante = false;
            this.txtActividadERP._Mostrar_Mensaje = true;
            this.txtActividadERP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtActividadERP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtActividadERP.Location = new System.Drawing.Point(163, 3);
            this.txtActividadERP.Margin = new System.Windows.Forms.Padding(2);
            this.txtActividadERP.Name = "txtActividadERP";
            this.txtActividadERP.Size = new System.Drawing.Size(398, 25);
            this.txtActividadERP.TabIndex = 1;
            // 
            // ewpanelRuta
            // 
            this.ewpanelRuta.AutoSize = true;
            this.ewpanelRuta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRuta.Controls.Add(this.ewlblRuta);
            this.ewpanelRuta.Controls.Add(this.txtRuta);
            this.ewpanelRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRuta.Location = new System.Drawing.Point(3, 75);
            this.ewpanelRuta.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelRuta.Name = "ewpanelRuta";
            this.ewpanelRuta.Size = new System.Drawing.Size(563, 31);
            this.ewpanelRuta.TabIndex = 2;
            // 
            // ewlblRuta
            // 
            this.ewlblRuta.AutoSize = true;
            this.ewlblRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRuta.Location = new System.Drawing.Point(10, 8);
            this.ewlblRuta.Name = "ewlblRuta";
            this.ewlblRuta.Size = new System.Drawing.Size(37, 17);
            this.ewlblRuta.TabIndex = 0;
            this.ewlblRuta.Text = "Ruta:";
            // 
            // txtRuta
            // 
            this.txtRuta._Alto_Despleg_Combo = 106;
            this.txtRuta._Ancho_Despleg_Combo = 197;
            this.txtRuta._AnchoCombo = 0;
            this.txtRuta._Autoload_Mante_FirstValue = false;
            this.txtRuta._CaracterAncho = ' ';
            this.txtRuta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtRuta._Documento = null;
            this.txtRuta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRuta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtRuta._ListaTodosCodigos")));
            this.txtRuta._Mostrar_Mensaje = true;
            this.txtRuta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRuta.Location = new System.Drawing.Point(163, 4);
            this.txtRuta.Margin = new System.Windows.Forms.Padding(2);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.Size = new System.Drawing.Size(398, 25);
            this.txtRuta.TabIndex = 1;
            // 
            // ewpanelZona
            // 
            this.ewpanelZona.AutoSize = true;
            this.ewpanelZona.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelZona.Controls.Add(this.ewlblZona);
            this.ewpanelZona.Controls.Add(this.txtZona);
            this.ewpanelZona.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelZona.Location = new System.Drawing.Point(3, 112);
            this.ewpanelZona.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelZona.Name = "ewpanelZona";
            this.ewpanelZona.Size = new System.Drawing.Size(563, 30);
            this.ewpanelZona.TabIndex = 3;
            // 
            // ewlblZona
            // 
            this.ewlblZona.AutoSize = true;
            this.ewlblZona.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblZona.Location = new System.Drawing.Point(10, 8);
            this.ewlblZona.Name = "ewlblZona";
            this.ewlblZona.Size = new System.Drawing.Size(40, 17);
            this.ewlblZona.TabIndex = 0;
            this.ewlblZona.Text = "Zona:";
            // 
            // txtZona
            // 
            this.txtZona._Alto_Despleg_Combo = 106;
            this.txtZona._Ancho_Despleg_Combo = 197;
            this.txtZona._AnchoCombo = 0;
            this.txtZona._Autoload_Mante_FirstValue = false;
            this.txtZona._CaracterAncho = ' ';
            this.txtZona._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtZona._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtZona._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtZona._ListaTodosCodigos")));
            this.txtZona._Mostrar_Mante = false;
            this.txtZona._Mostrar_Mensaje = true;
            this.txtZona._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtZona.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtZona.Location = new System.Drawing.Point(163, 3);
            this.txtZona.Margin = new System.Windows.Forms.Padding(2);
            this.txtZona.Name = "txtZona";
            this.txtZona.Size = new System.Drawing.Size(398, 25);
            this.txtZona.TabIndex = 1;
            // 
            // ewpanelOrden
            // 
            this.ewpanelOrden.AutoSize = true;
            this.ewpanelOrden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOrden.Controls.Add(this.ewsporden);
            this.ewpanelOrden.Controls.Add(this.ewlblOrden);
            this.ewpanelOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOrden.Location = new System.Drawing.Point(3, 148);
            this.ewpanelOrden.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelOrden.Name = "ewpanelOrden";
            this.ewpanelOrden.Size = new System.Drawing.Size(236, 31);
            this.ewpanelOrden.TabIndex = 4;
            // 
            // ewsporden
            // 
            this.ewsporden._ErrorValidation = false;
            this.ewsporden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewsporden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewsporden._ReadOnly = false;
            this.ewsporden._SelectOnEntry = true;
            this.ewsporden._Tooltip = "";
            this.ewsporden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewsporden.Location = new System.Drawing.Point(163, 4);
            this.ewsporden.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.ewsporden.Name = "ewsporden";
            this.ewsporden.Size = new System.Drawing.Size(70, 24);
            this.ewsporden.TabIndex = 2;
            this.ewsporden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewsporden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblOrden
            // 
            this.ewlblOrden.AutoSize = true;
            this.ewlblOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblOrden.Location = new System.Drawing.Point(10, 8);
            this.ewlblOrden.Name = "ewlblOrden";
            this.ewlblOrden.Size = new System.Drawing.Size(48, 17);
            this.ewlblOrden.TabIndex = 0;
            this.ewlblOrden.Text = "Orden:";
            // 
            // ewpanelCanal
            // 
            this.ewpanelCanal.AutoSize = true;
            this.ewpanelCanal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCanal.Controls.Add(this.ewlblCanal);
            this.ewpanelCanal.Controls.Add(this.txtCanal);
            this.ewpanelCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCanal.Location = new System.Drawing.Point(3, 185);
            this.ewpanelCanal.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCanal.Name = "ewpanelCanal";
            this.ewpanelCanal.Size = new System.Drawing.Size(563, 32);
            this.ewpanelCanal.TabIndex = 5;
            // 
            // ewlblCanal
            // 
            this.ewlblCanal.AutoSize = true;
            this.ewlblCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCanal.Location = new System.Drawing.Point(10, 8);
            this.ewlblCanal.Name = "ewlblCanal";
            this.ewlblCanal.Size = new System.Drawing.Size(43, 17);
            this.ewlblCanal.TabIndex = 0;
            this.ewlblCanal.Text = "Canal:";
            // 
            // txtCanal
            // 
            this.txtCanal._Alto_Despleg_Combo = 106;
            this.txtCanal._Ancho_Despleg_Combo = 197;
            this.txtCanal._AnchoCombo = 0;
            this.txtCanal._Autoload_Mante_FirstValue = false;
            this.txtCanal._CaracterAncho = ' ';
            this.txtCanal._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCanal._Documento = null;
            this.txtCanal._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCanal._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCanal._ListaTodosCodigos")));
            this.txtCanal._Mostrar_Mensaje = true;
            this.txtCanal._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCanal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCanal.Location = new System.Drawing.Point(163, 5);
            this.txtCanal.Margin = new System.Windows.Forms.Padding(2);
            this.txtCanal.Name = "txtCanal";
            this.txtCanal.Size = new System.Drawing.Size(398, 25);
            this.txtCanal.TabIndex = 1;
            // 
            // ewpanelTipoCli3005
            // 
            this.ewpanelTipoCli3005.AutoSize = true;
            this.ewpanelTipoCli3005.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipoCli3005.Controls.Add(this.ewlblTipoCli3005);
            this.ewpanelTipoCli3005.Controls.Add(this.ewcomboTipoCliente3005);
            this.ewpanelTipoCli3005.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoCli3005.Location = new System.Drawing.Point(3, 223);
            this.ewpanelTipoCli3005.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelTipoCli3005.Name = "ewpanelTipoCli3005";
            this.ewpanelTipoCli3005.Size = new System.Drawing.Size(421, 30);
            this.ewpanelTipoCli3005.TabIndex = 6;
            // 
            // ewlblTipoCli3005
            // 
            this.ewlblTipoCli3005.AutoSize = true;
            this.ewlblTipoCli3005.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoCli3005.Location = new System.Drawing.Point(10, 8);
            this.ewlblTipoCli3005.Name = "ewlblTipoCli3005";
            this.ewlblTipoCli3005.Size = new System.Drawing.Size(78, 17);
            this.ewlblTipoCli3005.TabIndex = 0;
            this.ewlblTipoCli3005.Text = "Tipo cliente:";
            // 
            // ewcomboTipoCliente3005
            // 
            this.ewcomboTipoCliente3005._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoCliente3005._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoCliente3005.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoCliente3005.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoCliente3005.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoCliente3005.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoCliente3005.Location = new System.Drawing.Point(163, 3);
            this.ewcomboTipoCliente3005.Name = "ewcomboTipoCliente3005";
            this.ewcomboTipoCliente3005.Size = new System.Drawing.Size(255, 24);
            this.ewcomboTipoCliente3005.TabIndex = 1;
            // 
            // ewpanelCondicionesEntrega
            // 
            this.ewpanelCondicionesEntrega.AutoSize = true;
            this.ewpanelCondicionesEntrega.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCondicionesEntrega.Controls.Add(this.ewtxtCondicionesEntrega);
            this.ewpanelCondicionesEntrega.Controls.Add(this.ewlblCondicionesEntrega);
            this.ewpanelCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCondicionesEntrega.Location = new System.Drawing.Point(3, 259);
            this.ewpanelCondicionesEntrega.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCondicionesEntrega.Name = "ewpanelCondicionesEntrega";
            this.ewpanelCondicionesEntrega.Size = new System.Drawing.Size(233, 30);
            this.ewpanelCondicionesEntrega.TabIndex = 7;
            // 
            // ewtxtCondicionesEntrega
            // 
            this.ewtxtCondicionesEntrega._CanChangeStyle = false;
            this.ewtxtCondicionesEntrega._ErrorValidation = false;
            this.ewtxtCondicionesEntrega._NoMostrarTecladoTactil = false;
            this.ewtxtCondicionesEntrega._PasswordChar = '\0';
            this.ewtxtCondicionesEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCondicionesEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCondicionesEntrega._SoloNumeros = false;
            this.ewtxtCondicionesEntrega._Tactil_Teclat_Numeric = false;
            this.ewtxtCondicionesEntrega._Tooltip = "";
            this.ewtxtCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCondicionesEntrega.Location = new System.Drawing.Point(163, 3);
            this.ewtxtCondicionesEntrega.MaxLength = 3;
            this.ewtxtCondicionesEntrega.Name = "ewtxtCondicionesEntrega";
            this.ewtxtCondicionesEntrega.Size = new System.Drawing.Size(67, 24);
            this.ewtxtCondicionesEntrega.TabIndex = 1;
            // 
            // ewlblCondicionesEntrega
            // 
            this.ewlblCondicionesEntrega.AutoSize = true;
            this.ewlblCondicionesEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCondicionesEntrega.Location = new System.Drawing.Point(10, 8);
            this.ewlblCondicionesEntrega.Name = "ewlblCondicionesEntrega";
            this.ewlblCondicionesEntrega.Size = new System.Drawing.Size(150, 17);
            this.ewlblCondicionesEntrega.TabIndex = 0;
            this.ewlblCondicionesEntrega.Text = "Condiciones de entrega:";
            // 
            // ewpanelCliContado
            // 
            this.ewpanelCliContado.AutoSize = true;
            this.ewpanelCliContado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCliContado.Controls.Add(this.ewchContado);
            this.ewpanelCliContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCliContado.Location = new System.Drawing.Point(3, 295);
            this.ewpanelCliContado.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelCliContado.Name = "ewpanelCliContado";
            this.ewpanelCliContado.Size = new System.Drawing.Size(272, 28);
            this.ewpanelCliContado.TabIndex = 8;
            // 
            // ewchContado
            // 
            this.ewchContado._GuardarEnSettings = false;
            this.ewchContado._OpcionConfiguracion = "";
            this.ewchContado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchContado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchContado.AutoSize = true;
            this.ewchContado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchContado.Location = new System.Drawing.Point(10, 4);
            this.ewchContado.Name = "ewchContado";
            this.ewchContado.Size = new System.Drawing.Size(259, 21);
            this.ewchContado.TabIndex = 0;
            this.ewchContado.Text = "Cliente de solicitud de datos al contado";
            this.ewchContado.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloActividades
            // 
            this.ewPanelTituloActividades._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloActividades._Panel.Name = "_Panel";
            this.ewPanelTituloActividades._Panel.Size = new System.Drawing.Size(200, 120);
            this.ewPanelTituloActividades._Panel.TabIndex = 1;
            this.ewPanelTituloActividades._Titulo = "Actividades";
            this.ewPanelTituloActividades.AllowDrop = true;
            this.ewPanelTituloActividades.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloActividades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloActividades.Location = new System.Drawing.Point(3, 334);
            this.ewPanelTituloActividades.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloActividades.Name = "ewPanelTituloActividades";
            this.ewPanelTituloActividades.Size = new System.Drawing.Size(893, 30);
            this.ewPanelTituloActividades.TabIndex = 9;
            this.ewPanelTituloActividades.TabStop = false;
            // 
            // ewpanelActividades
            // 
            this.ewpanelActividades.Controls.Add(this.mtgActividades);
            this.ewpanelActividades.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividades.Location = new System.Drawing.Point(3, 369);
            this.ewpanelActividades.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelActividades.Name = "ewpanelActividades";
            this.ewpanelActividades.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ewpanelActividades.Size = new System.Drawing.Size(893, 196);
            this.ewpanelActividades.TabIndex = 10;
            // 
            // mtgActividades
            // 
            this.mtgActividades._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgActividades._Anadir_Text = "&Añadir";
            this.mtgActividades._Anadir_Tooltip = "";
            this.mtgActividades._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgActividades._Borrar_Text = "&Borrar";
            this.mtgActividades._Borrar_Tooltip = "";
            this.mtgActividades._CurrentCel = null;
            this.mtgActividades._Insertar_Text = "Insertar";
            this.mtgActividades._Insertar_Tooltip = "";
            this.mtgActividades._InsertarConIntro = true;
            this.mtgActividades._ManteTRel = null;
            this.mtgActividades._MostrarBrowMante = false;
            this.mtgActividades._ReadOnly = false;
            this.mtgActividades._RecuadroVisible = true;
            this.mtgActividades._Tactil = false;
            this.mtgActividades._Texto_Borrar_Registro = "¿ Desea borrar el registro de actividad ?";
            this.mtgActividades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgActividades.Location = new System.Drawing.Point(10, 0);
            this.mtgActividades.Name = "mtgActividades";
            this.mtgActividades.Size = new System.Drawing.Size(883, 196);
            this.mtgActividades.TabIndex = 0;
            // 
            // ewFlowLayoutPanelDiasVisita
            // 
            this.ewFlowLayoutPanelDiasVisita.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewPanelTituloDiasVisita);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelLunes);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelMartes);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelMiercoles);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelJueves);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelViernes);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelSabado);
            this.ewFlowLayoutPanelDiasVisita.Controls.Add(this.ewpanelDomingo);
            this.ewFlowLayoutPanelDiasVisita.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelDiasVisita.Location = new System.Drawing.Point(580, 0);
            this.ewFlowLayoutPanelDiasVisita.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelDiasVisita.Name = "ewFlowLayoutPanelDiasVisita";
            this.ewFlowLayoutPanelDiasVisita.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowLayoutPanelDiasVisita.Size = new System.Drawing.Size(316, 329);
            this.ewFlowLayoutPanelDiasVisita.TabIndex = 26;
            // 
            // ewPanelTituloDiasVisita
            // 
            this.ewPanelTituloDiasVisita._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDiasVisita._Panel.Name = "_Panel";
            this.ewPanelTituloDiasVisita._Panel.Size = new System.Drawing.Size(200, 128);
            this.ewPanelTituloDiasVisita._Panel.TabIndex = 1;
            this.ewPanelTituloDiasVisita._Titulo = "Días de visita";
            this.ewPanelTituloDiasVisita.AllowDrop = true;
            this.ewPanelTituloDiasVisita.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDiasVisita.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDiasVisita.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTituloDiasVisita.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloDiasVisita.Name = "ewPanelTituloDiasVisita";
            this.ewPanelTituloDiasVisita.Size = new System.Drawing.Size(301, 26);
            this.ewPanelTituloDiasVisita.TabIndex = 0;
            this.ewPanelTituloDiasVisita.TabStop = false;
            // 
            // ewpanelLunes
            // 
            this.ewpanelLunes.AutoSize = true;
            this.ewpanelLunes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelLunes.Controls.Add(this.ewcheckboxLunes);
            this.ewpanelLunes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLunes.Location = new System.Drawing.Point(3, 42);
            this.ewpanelLunes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelLunes.Name = "ewpanelLunes";
            this.ewpanelLunes.Size = new System.Drawing.Size(73, 28);
            this.ewpanelLunes.TabIndex = 1;
            // 
            // ewcheckboxLunes
            // 
            this.ewcheckboxLunes._GuardarEnSettings = false;
            this.ewcheckboxLunes._OpcionConfiguracion = "";
            this.ewcheckboxLunes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxLunes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxLunes.AutoSize = true;
            this.ewcheckboxLunes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxLunes.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxLunes.Name = "ewcheckboxLunes";
            this.ewcheckboxLunes.Size = new System.Drawing.Size(60, 21);
            this.ewcheckboxLunes.TabIndex = 0;
            this.ewcheckboxLunes.Text = "Lunes";
            this.ewcheckboxLunes.UseVisualStyleBackColor = true;
            // 
            // ewpanelMartes
            // 
            this.ewpanelMartes.AutoSize = true;
            this.ewpanelMartes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMartes.Controls.Add(this.ewcheckboxMartes);
            this.ewpanelMartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMartes.Location = new System.Drawing.Point(3, 76);
            this.ewpanelMartes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelMartes.Name = "ewpanelMartes";
            this.ewpanelMartes.Size = new System.Drawing.Size(81, 28);
            this.ewpanelMartes.TabIndex = 2;
            // 
            // ewcheckboxMartes
            // 
            this.ewcheckboxMartes._GuardarEnSettings = false;
            this.ewcheckboxMartes._OpcionConfiguracion = "";
            this.ewcheckboxMartes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxMartes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxMartes.AutoSize = true;
            this.ewcheckboxMartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxMartes.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxMartes.Name = "ewcheckboxMartes";
            this.ewcheckboxMartes.Size = new System.Drawing.Size(68, 21);
            this.ewcheckboxMartes.TabIndex = 0;
            this.ewcheckboxMartes.Text = "Martes";
            this.ewcheckboxMartes.UseVisualStyleBackColor = true;
            // 
            // ewpanelMiercoles
            // 
            this.ewpanelMiercoles.AutoSize = true;
            this.ewpanelMiercoles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMiercoles.Controls.Add(this.ewcheckboxMiercoles);
            this.ewpanelMiercoles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMiercoles.Location = new System.Drawing.Point(3, 110);
            this.ewpanelMiercoles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelMiercoles.Name = "ewpanelMiercoles";
            this.ewpanelMiercoles.Size = new System.Drawing.Size(97, 28);
            this.ewpanelMiercoles.TabIndex = 3;
            // 
            // ewcheckboxMiercoles
            // 
            this.ewcheckboxMiercoles._GuardarEnSettings = false;
            this.ewcheckboxMiercoles._OpcionConfiguracion = "";
            this.ewcheckboxMiercoles._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxMiercoles._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxMiercoles.AutoSize = true;
            this.ewcheckboxMiercoles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxMiercoles.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxMiercoles.Name = "ewcheckboxMiercoles";
            this.ewcheckboxMiercoles.Size = new System.Drawing.Size(84, 21);
            this.ewcheckboxMiercoles.TabIndex = 0;
            this.ewcheckboxMiercoles.Text = "Miércoles";
            this.ewcheckboxMiercoles.UseVisualStyleBackColor = true;
            // 
            // ewpanelJueves
            // 
            this.ewpanelJueves.AutoSize = true;
            this.ewpanelJueves.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelJueves.Controls.Add(this.ewcheckboxJueves);
            this.ewpanelJueves.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelJueves.Location = new System.Drawing.Point(3, 144);
            this.ewpanelJueves.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelJueves.Name = "ewpanelJueves";
            this.ewpanelJueves.Size = new System.Drawing.Size(78, 28);
            this.ewpanelJueves.TabIndex = 4;
            // 
            // ewcheckboxJueves
            // 
            this.ewcheckboxJueves._GuardarEnSettings = false;
            this.ewcheckboxJueves._OpcionConfiguracion = "";
            this.ewcheckboxJueves._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxJueves._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxJueves.AutoSize = true;
            this.ewcheckboxJueves.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxJueves.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxJueves.Name = "ewcheckboxJueves";
            this.ewcheckboxJueves.Size = new System.Drawing.Size(65, 21);
            this.ewcheckboxJueves.TabIndex = 0;
            this.ewcheckboxJueves.Text = "Jueves";
            this.ewcheckboxJueves.UseVisualStyleBackColor = true;
            // 
            // ewpanelViernes
            // 
            this.ewpanelViernes.AutoSize = true;
            this.ewpanelViernes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelViernes.Controls.Add(this.ewcheckboxViernes);
            this.ewpanelViernes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelViernes.Location = new System.Drawing.Point(3, 178);
            this.ewpanelViernes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelViernes.Name = "ewpanelViernes";
            this.ewpanelViernes.Size = new System.Drawing.Size(83, 28);
            this.ewpanelViernes.TabIndex = 5;
            // 
            // ewcheckboxViernes
            // 
            this.ewcheckboxViernes._GuardarEnSettings = false;
            this.ewcheckboxViernes._OpcionConfiguracion = "";
            this.ewcheckboxViernes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxViernes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxViernes.AutoSize = true;
            this.ewcheckboxViernes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxViernes.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxViernes.Name = "ewcheckboxViernes";
            this.ewcheckboxViernes.Size = new System.Drawing.Size(70, 21);
            this.ewcheckboxViernes.TabIndex = 0;
            this.ewcheckboxViernes.Text = "Viernes";
            this.ewcheckboxViernes.UseVisualStyleBackColor = true;
            // 
            // ewpanelSabado
            // 
            this.ewpanelSabado.AutoSize = true;
            this.ewpanelSabado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSabado.Controls.Add(this.ewcheckboxSabado);
            this.ewpanelSabado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSabado.Location = new System.Drawing.Point(3, 212);
            this.ewpanelSabado.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelSabado.Name = "ewpanelSabado";
            this.ewpanelSabado.Size = new System.Drawing.Size(85, 28);
            this.ewpanelSabado.TabIndex = 6;
            // 
            // ewcheckboxSabado
            // 
            this.ewcheckboxSabado._GuardarEnSettings = false;
            this.ewcheckboxSabado._OpcionConfiguracion = "";
            this.ewcheckboxSabado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxSabado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxSabado.AutoSize = true;
            this.ewcheckboxSabado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxSabado.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxSabado.Name = "ewcheckboxSabado";
            this.ewcheckboxSabado.Size = new System.Drawing.Size(72, 21);
            this.ewcheckboxSabado.TabIndex = 0;
            this.ewcheckboxSabado.Text = "Sábado";
            this.ewcheckboxSabado.UseVisualStyleBackColor = true;
            // 
            // ewpanelDomingo
            // 
            this.ewpanelDomingo.AutoSize = true;
            this.ewpanelDomingo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDomingo.Controls.Add(this.ewcheckboxDomingo);
            this.ewpanelDomingo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDomingo.Location = new System.Drawing.Point(3, 246);
            this.ewpanelDomingo.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewpanelDomingo.Name = "ewpanelDomingo";
            this.ewpanelDomingo.Size = new System.Drawing.Size(94, 28);
            this.ewpanelDomingo.TabIndex = 7;
            // 
            // ewcheckboxDomingo
            // 
            this.ewcheckboxDomingo._GuardarEnSettings = false;
            this.ewcheckboxDomingo._OpcionConfiguracion = "";
            this.ewcheckboxDomingo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxDomingo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxDomingo.AutoSize = true;
            this.ewcheckboxDomingo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxDomingo.Location = new System.Drawing.Point(10, 4);
            this.ewcheckboxDomingo.Name = "ewcheckboxDomingo";
            this.ewcheckboxDomingo.Size = new System.Drawing.Size(81, 21);
            this.ewcheckboxDomingo.TabIndex = 0;
            this.ewcheckboxDomingo.Text = "Domingo";
            this.ewcheckboxDomingo.UseVisualStyleBackColor = true;
            // 
            // ClientesPaginaGeneralClasificacion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanelDiasVisita);
            this.Controls.Add(this.ewFlowPanelClasif);
            this.Controls.Add(this.ewPanelTituloActividades);
            this.Controls.Add(this.ewpanelActividades);
            this.Name = "ClientesPaginaGeneralClasificacion";
            this.Size = new System.Drawing.Size(900, 565);
            this.ewFlowPanelClasif.ResumeLayout(false);
            this.ewFlowPanelClasif.PerformLayout();
            this.ewPanelTituloClasif.ResumeLayout(false);
            this.ewpanelActividadERP.ResumeLayout(false);
            this.ewpanelActividadERP.PerformLayout();
            this.ewpanelRuta.ResumeLayout(false);
            this.ewpanelRuta.PerformLayout();
            this.ewpanelZona.ResumeLayout(false);
            this.ewpanelZona.PerformLayout();
            this.ewpanelOrden.ResumeLayout(false);
            this.ewpanelOrden.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsporden)).EndInit();
            this.ewpanelCanal.ResumeLayout(false);
            this.ewpanelCanal.PerformLayout();
            this.ewpanelTipoCli3005.ResumeLayout(false);
            this.ewpanelTipoCli3005.PerformLayout();
            this.ewpanelCondicionesEntrega.ResumeLayout(false);
            this.ewpanelCondicionesEntrega.PerformLayout();
            this.ewpanelCliContado.ResumeLayout(false);
            this.ewpanelCliContado.PerformLayout();
            this.ewPanelTituloActividades.ResumeLayout(false);
            this.ewpanelActividades.ResumeLayout(false);
            this.ewFlowLayoutPanelDiasVisita.ResumeLayout(false);
            this.ewFlowLayoutPanelDiasVisita.PerformLayout();
            this.ewPanelTituloDiasVisita.ResumeLayout(false);
            this.ewpanelLunes.ResumeLayout(false);
            this.ewpanelLunes.PerformLayout();
            this.ewpanelMartes.ResumeLayout(false);
            this.ewpanelMartes.PerformLayout();
            this.ewpanelMiercoles.ResumeLayout(false);
            this.ewpanelMiercoles.PerformLayout();
            this.ewpanelJueves.ResumeLayout(false);
            this.ewpanelJueves.PerformLayout();
            this.ewpanelViernes.ResumeLayout(false);
            this.ewpanelViernes.PerformLayout();
            this.ewpanelSabado.ResumeLayout(false);
            this.ewpanelSabado.PerformLayout();
            this.ewpanelDomingo.ResumeLayout(false);
            this.ewpanelDomingo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
