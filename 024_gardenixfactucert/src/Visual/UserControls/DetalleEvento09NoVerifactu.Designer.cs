using brinoria.objetos.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Clase de user control de detalle exportacion evento 09 no verifactu
    /// </summary>
    partial class DetalleEvento09NoVerifactu
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ewPanelTitulo ewPanelTituloDetalleExportacion;
        private brinoria.objetos.ewpanel ewpanelDatosGeneralesEvento;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewlabel ewlblFechaHoraInicio;
        private brinoria.objetos.ewtextbox ewtxtFechaHoraInicio;
        private brinoria.objetos.ewlabel ewLblRegEventoInicial;
        private brinoria.objetos.ewlabel ewLblFechaHoraFin;
        private brinoria.objetos.ewtextbox ewtxtFechaHoraFin;
        private brinoria.objetos.ewlabel ewLblHuellaEventoInicial;
        private brinoria.objetos.ewtextbox ewtxtHuellaEventoInicial;
        private brinoria.objetos.ewlabel ewlblTipoEventoInicial;
        private brinoria.objetos.ewtextbox ewtxtTipoEventoInicial;
        private brinoria.objetos.ewlabel ewlblFechaEventoFinal;
        private brinoria.objetos.ewtextbox ewtxtFechaEventoFinal;
        private brinoria.objetos.ewlabel ewlblTipoEventoFinal;
        private brinoria.objetos.ewtextbox ewtxtTipoEventoFinal;
        private brinoria.objetos.ewlabel ewlblHuellaEventoFinal;
        private brinoria.objetos.ewtextbox ewtxtHuellaEventoFinal;
        private brinoria.objetos.ewlabel ewlblRegistroEventoFinal;
        private brinoria.objetos.ewlabel ewLblFechaEventoInicial;
        private brinoria.objetos.ewtextbox ewtxtFechaEventoInicial;
        private brinoria.objetos.ewlabel ewlblNumEventos;
        private brinoria.objetos.ewtextbox ewtxtNumEventos;
        private brinoria.objetos.ewlabel ewlblRegistrosConservados;
        private brinoria.objetos.ewtextbox ewtxtRegConservados;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewPanelTituloDetalleExportacion = new ewPanelTitulo();
            this.ewpanelDatosGeneralesEvento = new brinoria.objetos.ewpanel();
            this.ewlblNumEventos = new brinoria.objetos.ewlabel();
            this.ewtxtNumEventos = new brinoria.objetos.ewtextbox();
            this.ewlblRegistrosConservados = new brinoria.objetos.ewlabel();
            this.ewtxtRegConservados = new brinoria.objetos.ewtextbox();
            this.ewlblFechaEventoFinal = new brinoria.objetos.ewlabel();
            this.ewtxtFechaEventoFinal = new brinoria.objetos.ewtextbox();
            this.ewlblTipoEventoFinal = new brinoria.objetos.ewlabel();
            this.ewtxtTipoEventoFinal = new brinoria.objetos.ewtextbox();
            this.ewlblHuellaEventoFinal = new brinoria.objetos.ewlabel();
            this.ewtxtHuellaEventoFinal = new brinoria.objetos.ewtextbox();
            this.ewlblRegistroEventoFinal = new brinoria.objetos.ewlabel();
            this.ewLblFechaEventoInicial = new brinoria.objetos.ewlabel();
            this.ewtxtFechaEventoInicial = new brinoria.objetos.ewtextbox();
            this.ewlblTipoEventoInicial = new brinoria.objetos.ewlabel();
            this.ewtxtTipoEventoInicial = new brinoria.objetos.ewtextbox();
            this.ewLblHuellaEventoInicial = new brinoria.objetos.ewlabel();
            this.ewtxtHuellaEventoInicial = new brinoria.objetos.ewtextbox();
            this.ewlblFechaHoraInicio = new brinoria.objetos.ewlabel();
            this.ewtxtFechaHoraInicio = new brinoria.objetos.ewtextbox();
            this.ewLblFechaHoraFin = new brinoria.objetos.ewlabel();
            this.ewtxtFechaHoraFin = new brinoria.objetos.ewtextbox();
            this.ewLblRegEventoInicial = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDetalleExportacion.SuspendLayout();
            this.ewpanelDatosGeneralesEvento.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloDetalleExportacion._Panel
            // 
            this.ewPanelTituloDetalleExportacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDetalleExportacion._Panel.Name = "_Panel";
            this.ewPanelTituloDetalleExportacion._Panel.Size = new System.Drawing.Size(533, 76);
            this.ewPanelTituloDetalleExportacion._Panel.TabIndex = 1;
            this.ewPanelTituloDetalleExportacion._Titulo = "Detalle de exportación del periodo";
            this.ewPanelTituloDetalleExportacion.AllowDrop = true;
            this.ewPanelTituloDetalleExportacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloDetalleExportacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDetalleExportacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDetalleExportacion.Location = new System.Drawing.Point(5, 2);
            this.ewPanelTituloDetalleExportacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDetalleExportacion.Name = "ewPanelTituloDetalleExportacion";
            this.ewPanelTituloDetalleExportacion.Size = new System.Drawing.Size(559, 29);
            this.ewPanelTituloDetalleExportacion.TabIndex = 22;
            this.ewPanelTituloDetalleExportacion.TabStop = false;
            // 
            // ewpanelDatosGeneralesEvento
            // 
            this.ewpanelDatosGeneralesEvento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblFechaHoraInicio);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaHoraInicio);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblFechaHoraFin);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaHoraFin);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblRegEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblTipoEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtTipoEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblFechaEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblHuellaEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtHuellaEventoInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblRegistroEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblTipoEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtTipoEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblFechaEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblHuellaEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtHuellaEventoFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNumEventos);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumEventos);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblRegistrosConservados);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtRegConservados);
            this.ewpanelDatosGeneralesEvento.Font = new System.Drawing.Font("Sage UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelDatosGeneralesEvento.Location = new System.Drawing.Point(5, 26);
            this.ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            this.ewpanelDatosGeneralesEvento.Size = new System.Drawing.Size(558, 479);
            this.ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewlblNumEventos
            // 
            this.ewlblNumEventos._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblNumEventos.AutoSize = true;
            this.ewlblNumEventos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNumEventos.Location = new System.Drawing.Point(23, 411);
            this.ewlblNumEventos.Name = "ewlblNumEventos";
            this.ewlblNumEventos.Size = new System.Drawing.Size(127, 17);
            this.ewlblNumEventos.TabIndex = 53;
            this.ewlblNumEventos.Text = "Número de eventos:";
            // 
            // ewtxtNumEventos
            // 
            this.ewtxtNumEventos._CanChangeStyle = false;
            this.ewtxtNumEventos._DescripcionError = "";
            this.ewtxtNumEventos._DescripcionOpcional = null;
            this.ewtxtNumEventos._EditMode = false;
            this.ewtxtNumEventos._ErrorValidation = false;
            this.ewtxtNumEventos._EsOpcionalConfigUser = false;
            this.ewtxtNumEventos._NoMostrarTecladoTactil = false;
            this.ewtxtNumEventos._PasswordChar = '\0';
            this.ewtxtNumEventos._PermitirConfigUser = true;
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumEventos._SoloNumeros = false;
            this.ewtxtNumEventos._Tactil_Teclat_Numeric = false;
            this.ewtxtNumEventos._Tooltip = "";
            this.ewtxtNumEventos._UsuarioPermiteConfigUser = false;
            this.ewtxtNumEventos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumEventos.Location = new System.Drawing.Point(175, 408);
            this.ewtxtNumEventos.Name = "ewtxtNumEventos";
            this.ewtxtNumEventos.Size = new System.Drawing.Size(129, 23);
            this.ewtxtNumEventos.TabIndex = 54;
            // 
            // ewlblRegistrosConservados
            // 
            this.ewlblRegistrosConservados._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblRegistrosConservados.AutoSize = true;
            this.ewlblRegistrosConservados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRegistrosConservados.Location = new System.Drawing.Point(23, 445);
            this.ewlblRegistrosConservados.Name = "ewlblRegistrosConservados";
            this.ewlblRegistrosConservados.Size = new System.Drawing.Size(144, 17);
            this.ewlblRegistrosConservados.TabIndex = 51;
            this.ewlblRegistrosConservados.Text = "Registros conservados:";
            // 
            // ewtxtRegConservados
            // 
            this.ewtxtRegConservados._CanChangeStyle = false;
            this.ewtxtRegConservados._DescripcionError = "";
            this.ewtxtRegConservados._DescripcionOpcional = null;
            this.ewtxtRegConservados._EditMode = false;
            this.ewtxtRegConservados._ErrorValidation = false;
            this.ewtxtRegConservados._EsOpcionalConfigUser = false;
            this.ewtxtRegConservados._NoMostrarTecladoTactil = false;
            this.ewtxtRegConservados._PasswordChar = '\0';
            this.ewtxtRegConservados._PermitirConfigUser = true;
            this.ewtxtRegConservados._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtRegConservados._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtRegConservados._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtRegConservados._SoloNumeros = false;
            this.ewtxtRegConservados._Tactil_Teclat_Numeric = false;
            this.ewtxtRegConservados._Tooltip = "";
            this.ewtxtRegConservados._UsuarioPermiteConfigUser = false;
            this.ewtxtRegConservados.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtRegConservados.Location = new System.Drawing.Point(175, 442);
            this.ewtxtRegConservados.Name = "ewtxtRegConservados";
            this.ewtxtRegConservados.Size = new System.Drawing.Size(129, 23);
            this.ewtxtRegConservados.TabIndex = 52;
            // 
            // ewlblFechaEventoFinal
            // 
            this.ewlblFechaEventoFinal._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblFechaEventoFinal.AutoSize = true;
            this.ewlblFechaEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaEventoFinal.Location = new System.Drawing.Point(53, 322);
            this.ewlblFechaEventoFinal.Name = "ewlblFechaEventoFinal";
            this.ewlblFechaEventoFinal.Size = new System.Drawing.Size(87, 17);
            this.ewlblFechaEventoFinal.TabIndex = 49;
            this.ewlblFechaEventoFinal.Text = "Fecha evento:";
            // 
            // ewtxtFechaEventoFinal
            // 
            this.ewtxtFechaEventoFinal._CanChangeStyle = false;
            this.ewtxtFechaEventoFinal._DescripcionError = "";
            this.ewtxtFechaEventoFinal._DescripcionOpcional = null;
            this.ewtxtFechaEventoFinal._EditMode = false;
            this.ewtxtFechaEventoFinal._ErrorValidation = false;
            this.ewtxtFechaEventoFinal._EsOpcionalConfigUser = false;
            this.ewtxtFechaEventoFinal._NoMostrarTecladoTactil = false;
            this.ewtxtFechaEventoFinal._PasswordChar = '\0';
            this.ewtxtFechaEventoFinal._PermitirConfigUser = true;
            this.ewtxtFechaEventoFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaEventoFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaEventoFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaEventoFinal._SoloNumeros = false;
            this.ewtxtFechaEventoFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaEventoFinal._Tooltip = "";
            this.ewtxtFechaEventoFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaEventoFinal.Location = new System.Drawing.Point(146, 319);
            this.ewtxtFechaEventoFinal.Name = "ewtxtFechaEventoFinal";
            this.ewtxtFechaEventoFinal.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFechaEventoFinal.TabIndex = 50;
            // 
            // ewlblTipoEventoFinal
            // 
            this.ewlblTipoEventoFinal._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblTipoEventoFinal.AutoSize = true;
            this.ewlblTipoEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEventoFinal.Location = new System.Drawing.Point(53, 268);
            this.ewlblTipoEventoFinal.Name = "ewlblTipoEventoFinal";
            this.ewlblTipoEventoFinal.Size = new System.Drawing.Size(80, 17);
            this.ewlblTipoEventoFinal.TabIndex = 47;
            this.ewlblTipoEventoFinal.Text = "Tipo evento:";
            // 
            // ewtxtTipoEventoFinal
            // 
            this.ewtxtTipoEventoFinal._CanChangeStyle = false;
            this.ewtxtTipoEventoFinal._DescripcionError = "";
            this.ewtxtTipoEventoFinal._DescripcionOpcional = null;
            this.ewtxtTipoEventoFinal._EditMode = false;
            this.ewtxtTipoEventoFinal._ErrorValidation = false;
            this.ewtxtTipoEventoFinal._EsOpcionalConfigUser = false;
            this.ewtxtTipoEventoFinal._NoMostrarTecladoTactil = false;
            this.ewtxtTipoEventoFinal._PasswordChar = '\0';
            this.ewtxtTipoEventoFinal._PermitirConfigUser = true;
            this.ewtxtTipoEventoFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoEventoFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoEventoFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoEventoFinal._SoloNumeros = false;
            this.ewtxtTipoEventoFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoEventoFinal._Tooltip = "";
            this.ewtxtTipoEventoFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTipoEventoFinal.Location = new System.Drawing.Point(146, 268);
            this.ewtxtTipoEventoFinal.Multiline = true;
            this.ewtxtTipoEventoFinal.Name = "ewtxtTipoEventoFinal";
            this.ewtxtTipoEventoFinal.Size = new System.Drawing.Size(397, 39);
            this.ewtxtTipoEventoFinal.TabIndex = 48;
            // 
            // ewlblHuellaEventoFinal
            // 
            this.ewlblHuellaEventoFinal._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblHuellaEventoFinal.AutoSize = true;
            this.ewlblHuellaEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHuellaEventoFinal.Location = new System.Drawing.Point(53, 354);
            this.ewlblHuellaEventoFinal.Name = "ewlblHuellaEventoFinal";
            this.ewlblHuellaEventoFinal.Size = new System.Drawing.Size(47, 17);
            this.ewlblHuellaEventoFinal.TabIndex = 42;
            this.ewlblHuellaEventoFinal.Text = "Huella:";
            // 
            // ewtxtHuellaEventoFinal
            // 
            this.ewtxtHuellaEventoFinal._CanChangeStyle = false;
            this.ewtxtHuellaEventoFinal._DescripcionError = "";
            this.ewtxtHuellaEventoFinal._DescripcionOpcional = null;
            this.ewtxtHuellaEventoFinal._EditMode = false;
            this.ewtxtHuellaEventoFinal._ErrorValidation = false;
            this.ewtxtHuellaEventoFinal._EsOpcionalConfigUser = false;
            this.ewtxtHuellaEventoFinal._NoMostrarTecladoTactil = false;
            this.ewtxtHuellaEventoFinal._PasswordChar = '\0';
            this.ewtxtHuellaEventoFinal._PermitirConfigUser = true;
            this.ewtxtHuellaEventoFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtHuellaEventoFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtHuellaEventoFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtHuellaEventoFinal._SoloNumeros = false;
            this.ewtxtHuellaEventoFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtHuellaEventoFinal._Tooltip = "";
            this.ewtxtHuellaEventoFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtHuellaEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtHuellaEventoFinal.Location = new System.Drawing.Point(146, 354);
            this.ewtxtHuellaEventoFinal.Multiline = true;
            this.ewtxtHuellaEventoFinal.Name = "ewtxtHuellaEventoFinal";
            this.ewtxtHuellaEventoFinal.Size = new System.Drawing.Size(397, 39);
            this.ewtxtHuellaEventoFinal.TabIndex = 43;
            // 
            // ewlblRegistroEventoFinal
            // 
            this.ewlblRegistroEventoFinal._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblRegistroEventoFinal.AutoSize = true;
            this.ewlblRegistroEventoFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRegistroEventoFinal.Location = new System.Drawing.Point(23, 242);
            this.ewlblRegistroEventoFinal.Name = "ewlblRegistroEventoFinal";
            this.ewlblRegistroEventoFinal.Size = new System.Drawing.Size(131, 17);
            this.ewlblRegistroEventoFinal.TabIndex = 44;
            this.ewlblRegistroEventoFinal.Text = "Registro evento final:";
            // 
            // ewLblFechaEventoInicial
            // 
            this.ewLblFechaEventoInicial._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewLblFechaEventoInicial.AutoSize = true;
            this.ewLblFechaEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechaEventoInicial.Location = new System.Drawing.Point(53, 159);
            this.ewLblFechaEventoInicial.Name = "ewLblFechaEventoInicial";
            this.ewLblFechaEventoInicial.Size = new System.Drawing.Size(87, 17);
            this.ewLblFechaEventoInicial.TabIndex = 40;
            this.ewLblFechaEventoInicial.Text = "Fecha evento:";
            // 
            // ewtxtFechaEventoInicial
            // 
            this.ewtxtFechaEventoInicial._CanChangeStyle = false;
            this.ewtxtFechaEventoInicial._DescripcionError = "";
            this.ewtxtFechaEventoInicial._DescripcionOpcional = null;
            this.ewtxtFechaEventoInicial._EditMode = false;
            this.ewtxtFechaEventoInicial._ErrorValidation = false;
            this.ewtxtFechaEventoInicial._EsOpcionalConfigUser = false;
            this.ewtxtFechaEventoInicial._NoMostrarTecladoTactil = false;
            this.ewtxtFechaEventoInicial._PasswordChar = '\0';
            this.ewtxtFechaEventoInicial._PermitirConfigUser = true;
            this.ewtxtFechaEventoInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaEventoInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaEventoInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaEventoInicial._SoloNumeros = false;
            this.ewtxtFechaEventoInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaEventoInicial._Tooltip = "";
            this.ewtxtFechaEventoInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaEventoInicial.Location = new System.Drawing.Point(146, 156);
            this.ewtxtFechaEventoInicial.Name = "ewtxtFechaEventoInicial";
            this.ewtxtFechaEventoInicial.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFechaEventoInicial.TabIndex = 41;
            // 
            // ewlblTipoEventoInicial
            // 
            this.ewlblTipoEventoInicial._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblTipoEventoInicial.AutoSize = true;
            this.ewlblTipoEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEventoInicial.Location = new System.Drawing.Point(53, 108);
            this.ewlblTipoEventoInicial.Name = "ewlblTipoEventoInicial";
            this.ewlblTipoEventoInicial.Size = new System.Drawing.Size(80, 17);
            this.ewlblTipoEventoInicial.TabIndex = 38;
            this.ewlblTipoEventoInicial.Text = "Tipo evento:";
            // 
            // ewtxtTipoEventoInicial
            // 
            this.ewtxtTipoEventoInicial._CanChangeStyle = false;
            this.ewtxtTipoEventoInicial._DescripcionError = "";
            this.ewtxtTipoEventoInicial._DescripcionOpcional = null;
            this.ewtxtTipoEventoInicial._EditMode = false;
            this.ewtxtTipoEventoInicial._ErrorValidation = false;
            this.ewtxtTipoEventoInicial._EsOpcionalConfigUser = false;
            this.ewtxtTipoEventoInicial._NoMostrarTecladoTactil = false;
            this.ewtxtTipoEventoInicial._PasswordChar = '\0';
            this.ewtxtTipoEventoInicial._PermitirConfigUser = true;
            this.ewtxtTipoEventoInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoEventoInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoEventoInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoEventoInicial._SoloNumeros = false;
            this.ewtxtTipoEventoInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoEventoInicial._Tooltip = "";
            this.ewtxtTipoEventoInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTipoEventoInicial.Location = new System.Drawing.Point(146, 108);
            this.ewtxtTipoEventoInicial.Multiline = true;
            this.ewtxtTipoEventoInicial.Name = "ewtxtTipoEventoInicial";
            this.ewtxtTipoEventoInicial.Size = new System.Drawing.Size(397, 39);
            this.ewtxtTipoEventoInicial.TabIndex = 39;
            // 
            // ewLblHuellaEventoInicial
            // 
            this.ewLblHuellaEventoInicial._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewLblHuellaEventoInicial.AutoSize = true;
            this.ewLblHuellaEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblHuellaEventoInicial.Location = new System.Drawing.Point(53, 189);
            this.ewLblHuellaEventoInicial.Name = "ewLblHuellaEventoInicial";
            this.ewLblHuellaEventoInicial.Size = new System.Drawing.Size(47, 17);
            this.ewLblHuellaEventoInicial.TabIndex = 22;
            this.ewLblHuellaEventoInicial.Text = "Huella:";
            // 
            // ewtxtHuellaEventoInicial
            // 
            this.ewtxtHuellaEventoInicial._CanChangeStyle = false;
            this.ewtxtHuellaEventoInicial._DescripcionError = "";
            this.ewtxtHuellaEventoInicial._DescripcionOpcional = null;
            this.ewtxtHuellaEventoInicial._EditMode = false;
            this.ewtxtHuellaEventoInicial._ErrorValidation = false;
            this.ewtxtHuellaEventoInicial._EsOpcionalConfigUser = false;
            this.ewtxtHuellaEventoInicial._NoMostrarTecladoTactil = false;
            this.ewtxtHuellaEventoInicial._PasswordChar = '\0';
            this.ewtxtHuellaEventoInicial._PermitirConfigUser = true;
            this.ewtxtHuellaEventoInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtHuellaEventoInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtHuellaEventoInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtHuellaEventoInicial._SoloNumeros = false;
            this.ewtxtHuellaEventoInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtHuellaEventoInicial._Tooltip = "";
            this.ewtxtHuellaEventoInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtHuellaEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtHuellaEventoInicial.Location = new System.Drawing.Point(146, 189);
            this.ewtxtHuellaEventoInicial.Multiline = true;
            this.ewtxtHuellaEventoInicial.Name = "ewtxtHuellaEventoInicial";
            this.ewtxtHuellaEventoInicial.Size = new System.Drawing.Size(397, 39);
            this.ewtxtHuellaEventoInicial.TabIndex = 23;
            // 
            // ewlblFechaHoraInicio
            // 
            this.ewlblFechaHoraInicio._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewlblFechaHoraInicio.AutoSize = true;
            this.ewlblFechaHoraInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaHoraInicio.Location = new System.Drawing.Point(21, 14);
            this.ewlblFechaHoraInicio.Name = "ewlblFechaHoraInicio";
            this.ewlblFechaHoraInicio.Size = new System.Drawing.Size(109, 17);
            this.ewlblFechaHoraInicio.TabIndex = 34;
            this.ewlblFechaHoraInicio.Text = "Fecha hora inicio:";
            // 
            // ewtxtFechaHoraInicio
            // 
            this.ewtxtFechaHoraInicio._CanChangeStyle = false;
            this.ewtxtFechaHoraInicio._DescripcionError = "";
            this.ewtxtFechaHoraInicio._DescripcionOpcional = null;
            this.ewtxtFechaHoraInicio._EditMode = false;
            this.ewtxtFechaHoraInicio._ErrorValidation = false;
            this.ewtxtFechaHoraInicio._EsOpcionalConfigUser = false;
            this.ewtxtFechaHoraInicio._NoMostrarTecladoTactil = false;
            this.ewtxtFechaHoraInicio._PasswordChar = '\0';
            this.ewtxtFechaHoraInicio._PermitirConfigUser = true;
            this.ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaHoraInicio._SoloNumeros = false;
            this.ewtxtFechaHoraInicio._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaHoraInicio._Tooltip = "";
            this.ewtxtFechaHoraInicio._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaHoraInicio.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaHoraInicio.Location = new System.Drawing.Point(146, 11);
            this.ewtxtFechaHoraInicio.Name = "ewtxtFechaHoraInicio";
            this.ewtxtFechaHoraInicio.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFechaHoraInicio.TabIndex = 35;
            // 
            // ewLblFechaHoraFin
            // 
            this.ewLblFechaHoraFin._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewLblFechaHoraFin.AutoSize = true;
            this.ewLblFechaHoraFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechaHoraFin.Location = new System.Drawing.Point(21, 45);
            this.ewLblFechaHoraFin.Name = "ewLblFechaHoraFin";
            this.ewLblFechaHoraFin.Size = new System.Drawing.Size(93, 17);
            this.ewLblFechaHoraFin.TabIndex = 26;
            this.ewLblFechaHoraFin.Text = "Fecha hora fin:";
            // 
            // ewtxtFechaHoraFin
            // 
            this.ewtxtFechaHoraFin._CanChangeStyle = false;
            this.ewtxtFechaHoraFin._DescripcionError = "";
            this.ewtxtFechaHoraFin._DescripcionOpcional = null;
            this.ewtxtFechaHoraFin._EditMode = false;
            this.ewtxtFechaHoraFin._ErrorValidation = false;
            this.ewtxtFechaHoraFin._EsOpcionalConfigUser = false;
            this.ewtxtFechaHoraFin._NoMostrarTecladoTactil = false;
            this.ewtxtFechaHoraFin._PasswordChar = '\0';
            this.ewtxtFechaHoraFin._PermitirConfigUser = true;
            this.ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaHoraFin._SoloNumeros = false;
            this.ewtxtFechaHoraFin._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaHoraFin._Tooltip = "";
            this.ewtxtFechaHoraFin._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaHoraFin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaHoraFin.Location = new System.Drawing.Point(146, 42);
            this.ewtxtFechaHoraFin.Name = "ewtxtFechaHoraFin";
            this.ewtxtFechaHoraFin.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFechaHoraFin.TabIndex = 27;
            // 
            // ewLblRegEventoInicial
            // 
            this.ewLblRegEventoInicial._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(brinoria.interficies.LocalizacionOpcion.Bottom));
            this.ewLblRegEventoInicial.AutoSize = true;
            this.ewLblRegEventoInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRegEventoInicial.Location = new System.Drawing.Point(21, 78);
            this.ewLblRegEventoInicial.Name = "ewLblRegEventoInicial";
            this.ewLblRegEventoInicial.Size = new System.Drawing.Size(139, 17);
            this.ewLblRegEventoInicial.TabIndex = 30;
            this.ewLblRegEventoInicial.Text = "Registro evento inicial:";
            // 
            // DetalleEvento09NoVerifactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloDetalleExportacion);
            this.Controls.Add(this.ewpanelDatosGeneralesEvento);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DetalleEvento09NoVerifactu";
            this.Size = new System.Drawing.Size(566, 515);
            this.ewPanelTituloDetalleExportacion.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
