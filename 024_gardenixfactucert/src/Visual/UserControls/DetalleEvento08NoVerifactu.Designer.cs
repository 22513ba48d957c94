namespace gardenix.factucert.Visual.UserControls
{
    partial class DetalleEvento08NoVerifactu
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
            ewPanelTituloDetalleExportacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelDatosGeneralesEvento = new brinoria.objetos.ewpanel();
            ewlblFechaHoraInicio = new brinoria.objetos.ewlabel();
            ewtxtFechaHoraInicio = new brinoria.objetos.ewtextbox();
            ewLblFechaHoraFin = new brinoria.objetos.ewlabel();
            ewtxtFechaHoraFin = new brinoria.objetos.ewtextbox();
            ewLblRegFacturaInicial = new brinoria.objetos.ewlabel();
            ewlblNifEmisorFacturaInicial = new brinoria.objetos.ewlabel();
            ewtxtNifEmisorFacturaInicial = new brinoria.objetos.ewtextbox();
            ewlblFacturaFacturaInicial = new brinoria.objetos.ewlabel();
            ewtxtFacturaFacturaInicial = new brinoria.objetos.ewtextbox();
            ewLblFechaExpedicionFacturaInicial = new brinoria.objetos.ewlabel();
            ewtxtFechaExpedicionFacturaInicial = new brinoria.objetos.ewtextbox();
            ewLblHuellaFacturaInicial = new brinoria.objetos.ewlabel();
            ewtxtHuellaFacturaInicial = new brinoria.objetos.ewtextbox();
            ewlblRegistroFacturaFinal = new brinoria.objetos.ewlabel();
            ewtxtNifEmisorFacturaFinal = new brinoria.objetos.ewtextbox();
            ewlblNifEmisorFacturaFinal = new brinoria.objetos.ewlabel();
            ewlblFacturaFacturaFinal = new brinoria.objetos.ewlabel();
            ewtxtFacturaFacturaFinal = new brinoria.objetos.ewtextbox();
            ewlblFechaExpedicionFacturaFinal = new brinoria.objetos.ewlabel();
            ewtxtFechaExpedicionFacturaFinal = new brinoria.objetos.ewtextbox();
            ewlblHuellaFacturaFinal = new brinoria.objetos.ewlabel();
            ewtxtHuellaFacturaFinal = new brinoria.objetos.ewtextbox();
            ewlblNumRegistrosAlta = new brinoria.objetos.ewlabel();
            ewtxtNumRegistrosAlta = new brinoria.objetos.ewtextbox();
            ewlblCuotaTotal = new brinoria.objetos.ewlabel();
            ewtxtCuotaTotal = new brinoria.objetos.ewtextbox();
            ewlblImporteTotal = new brinoria.objetos.ewlabel();
            ewtxtImporteTotal = new brinoria.objetos.ewtextbox();
            ewlblNumRegistrosAnulación = new brinoria.objetos.ewlabel();
            ewtxtNumRegistrosAnulacion = new brinoria.objetos.ewtextbox();
            ewlblRegistrosConservados = new brinoria.objetos.ewlabel();
            ewtxtRegistrosConservados = new brinoria.objetos.ewtextbox();
            ewPanelTituloDetalleExportacion.SuspendLayout();
            ewpanelDatosGeneralesEvento.SuspendLayout();
            SuspendLayout();
            // 
            // ewPanelTituloDetalleExportacion._Panel
            // 
            ewPanelTituloDetalleExportacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloDetalleExportacion._Panel.Name = "_Panel";
            ewPanelTituloDetalleExportacion._Panel.Size = new System.Drawing.Size(533, 81);
            ewPanelTituloDetalleExportacion._Panel.TabIndex = 1;
            ewPanelTituloDetalleExportacion._Titulo = "Detalle de exportación del periodo";
            // 
            // ewPanelTituloDetalleExportacion
            // 
            ewPanelTituloDetalleExportacion.AllowDrop = true;
            ewPanelTituloDetalleExportacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloDetalleExportacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloDetalleExportacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloDetalleExportacion.Location = new System.Drawing.Point(5, 2);
            ewPanelTituloDetalleExportacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloDetalleExportacion.Name = "ewPanelTituloDetalleExportacion";
            ewPanelTituloDetalleExportacion.Size = new System.Drawing.Size(559, 29);
            ewPanelTituloDetalleExportacion.TabIndex = 22;
            ewPanelTituloDetalleExportacion.TabStop = false;
            // 
            // ewpanelDatosGeneralesEvento
            // 
            ewpanelDatosGeneralesEvento.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblFechaHoraInicio);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFechaHoraInicio);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblFechaHoraFin);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFechaHoraFin);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblRegFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblNifEmisorFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtNifEmisorFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblFacturaFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFacturaFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblFechaExpedicionFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFechaExpedicionFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblHuellaFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtHuellaFacturaInicial);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblRegistroFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtNifEmisorFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblNifEmisorFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblFacturaFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFacturaFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblFechaExpedicionFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFechaExpedicionFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblHuellaFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtHuellaFacturaFinal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblNumRegistrosAlta);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtNumRegistrosAlta);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblCuotaTotal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtCuotaTotal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblImporteTotal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtImporteTotal);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblNumRegistrosAnulación);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtNumRegistrosAnulacion);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblRegistrosConservados);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtRegistrosConservados);
            ewpanelDatosGeneralesEvento.Font = new System.Drawing.Font("Sage UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewpanelDatosGeneralesEvento.Location = new System.Drawing.Point(5, 26);
            ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            ewpanelDatosGeneralesEvento.Size = new System.Drawing.Size(558, 543);
            ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewlblFechaHoraInicio
            // 
            ewlblFechaHoraInicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblFechaHoraInicio.AutoSize = true;
            ewlblFechaHoraInicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblFechaHoraInicio.Location = new System.Drawing.Point(21, 14);
            ewlblFechaHoraInicio.Name = "ewlblFechaHoraInicio";
            ewlblFechaHoraInicio.Size = new System.Drawing.Size(109, 17);
            ewlblFechaHoraInicio.TabIndex = 34;
            ewlblFechaHoraInicio.Text = "Fecha hora inicio:";
            // 
            // ewtxtFechaHoraInicio
            // 
            ewtxtFechaHoraInicio._CanChangeStyle = false;
            ewtxtFechaHoraInicio._DescripcionError = "";
            ewtxtFechaHoraInicio._DescripcionOpcional = null;
            ewtxtFechaHoraInicio._EditMode = false;
            ewtxtFechaHoraInicio._ErrorValidation = false;
            ewtxtFechaHoraInicio._EsOpcionalConfigUser = false;
            ewtxtFechaHoraInicio._NoMostrarTecladoTactil = false;
            ewtxtFechaHoraInicio._PasswordChar = '\0';
            ewtxtFechaHoraInicio._PermitirConfigUser = true;
            ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFechaHoraInicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFechaHoraInicio._SoloNumeros = false;
            ewtxtFechaHoraInicio._Tactil_Teclat_Numeric = false;
            ewtxtFechaHoraInicio._Tooltip = "";
            ewtxtFechaHoraInicio._UsuarioPermiteConfigUser = false;
            ewtxtFechaHoraInicio.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFechaHoraInicio.Location = new System.Drawing.Point(146, 11);
            ewtxtFechaHoraInicio.Name = "ewtxtFechaHoraInicio";
            ewtxtFechaHoraInicio.Size = new System.Drawing.Size(178, 23);
            ewtxtFechaHoraInicio.TabIndex = 35;
            // 
            // ewLblFechaHoraFin
            // 
            ewLblFechaHoraFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblFechaHoraFin.AutoSize = true;
            ewLblFechaHoraFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblFechaHoraFin.Location = new System.Drawing.Point(21, 45);
            ewLblFechaHoraFin.Name = "ewLblFechaHoraFin";
            ewLblFechaHoraFin.Size = new System.Drawing.Size(93, 17);
            ewLblFechaHoraFin.TabIndex = 26;
            ewLblFechaHoraFin.Text = "Fecha hora fin:";
            // 
            // ewtxtFechaHoraFin
            // 
            ewtxtFechaHoraFin._CanChangeStyle = false;
            ewtxtFechaHoraFin._DescripcionError = "";
            ewtxtFechaHoraFin._DescripcionOpcional = null;
            ewtxtFechaHoraFin._EditMode = false;
            ewtxtFechaHoraFin._ErrorValidation = false;
            ewtxtFechaHoraFin._EsOpcionalConfigUser = false;
            ewtxtFechaHoraFin._NoMostrarTecladoTactil = false;
            ewtxtFechaHoraFin._PasswordChar = '\0';
            ewtxtFechaHoraFin._PermitirConfigUser = true;
            ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFechaHoraFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFechaHoraFin._SoloNumeros = false;
            ewtxtFechaHoraFin._Tactil_Teclat_Numeric = false;
            ewtxtFechaHoraFin._Tooltip = "";
            ewtxtFechaHoraFin._UsuarioPermiteConfigUser = false;
            ewtxtFechaHoraFin.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFechaHoraFin.Location = new System.Drawing.Point(146, 42);
            ewtxtFechaHoraFin.Name = "ewtxtFechaHoraFin";
            ewtxtFechaHoraFin.Size = new System.Drawing.Size(178, 23);
            ewtxtFechaHoraFin.TabIndex = 27;
            // 
            // ewLblRegFacturaInicial
            // 
            ewLblRegFacturaInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblRegFacturaInicial.AutoSize = true;
            ewLblRegFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblRegFacturaInicial.Location = new System.Drawing.Point(23, 84);
            ewLblRegFacturaInicial.Name = "ewLblRegFacturaInicial";
            ewLblRegFacturaInicial.Size = new System.Drawing.Size(183, 17);
            ewLblRegFacturaInicial.TabIndex = 30;
            ewLblRegFacturaInicial.Text = "Registro de facturación inicial:";
            // 
            // ewlblNifEmisorFacturaInicial
            // 
            ewlblNifEmisorFacturaInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblNifEmisorFacturaInicial.AutoSize = true;
            ewlblNifEmisorFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblNifEmisorFacturaInicial.Location = new System.Drawing.Point(53, 112);
            ewlblNifEmisorFacturaInicial.Name = "ewlblNifEmisorFacturaInicial";
            ewlblNifEmisorFacturaInicial.Size = new System.Drawing.Size(74, 17);
            ewlblNifEmisorFacturaInicial.TabIndex = 38;
            ewlblNifEmisorFacturaInicial.Text = "NIF Emisor:";
            // 
            // ewtxtNifEmisorFacturaInicial
            // 
            ewtxtNifEmisorFacturaInicial._CanChangeStyle = false;
            ewtxtNifEmisorFacturaInicial._DescripcionError = "";
            ewtxtNifEmisorFacturaInicial._DescripcionOpcional = null;
            ewtxtNifEmisorFacturaInicial._EditMode = false;
            ewtxtNifEmisorFacturaInicial._ErrorValidation = false;
            ewtxtNifEmisorFacturaInicial._EsOpcionalConfigUser = false;
            ewtxtNifEmisorFacturaInicial._NoMostrarTecladoTactil = false;
            ewtxtNifEmisorFacturaInicial._PasswordChar = '\0';
            ewtxtNifEmisorFacturaInicial._PermitirConfigUser = true;
            ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtNifEmisorFacturaInicial._SoloNumeros = false;
            ewtxtNifEmisorFacturaInicial._Tactil_Teclat_Numeric = false;
            ewtxtNifEmisorFacturaInicial._Tooltip = "";
            ewtxtNifEmisorFacturaInicial._UsuarioPermiteConfigUser = false;
            ewtxtNifEmisorFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtNifEmisorFacturaInicial.Location = new System.Drawing.Point(146, 108);
            ewtxtNifEmisorFacturaInicial.Name = "ewtxtNifEmisorFacturaInicial";
            ewtxtNifEmisorFacturaInicial.Size = new System.Drawing.Size(129, 23);
            ewtxtNifEmisorFacturaInicial.TabIndex = 39;
            // 
            // ewlblFacturaFacturaInicial
            // 
            ewlblFacturaFacturaInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblFacturaFacturaInicial.AutoSize = true;
            ewlblFacturaFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblFacturaFacturaInicial.Location = new System.Drawing.Point(53, 143);
            ewlblFacturaFacturaInicial.Name = "ewlblFacturaFacturaInicial";
            ewlblFacturaFacturaInicial.Size = new System.Drawing.Size(53, 17);
            ewlblFacturaFacturaInicial.TabIndex = 36;
            ewlblFacturaFacturaInicial.Text = "Factura:";
            // 
            // ewtxtFacturaFacturaInicial
            // 
            ewtxtFacturaFacturaInicial._CanChangeStyle = false;
            ewtxtFacturaFacturaInicial._DescripcionError = "";
            ewtxtFacturaFacturaInicial._DescripcionOpcional = null;
            ewtxtFacturaFacturaInicial._EditMode = false;
            ewtxtFacturaFacturaInicial._ErrorValidation = false;
            ewtxtFacturaFacturaInicial._EsOpcionalConfigUser = false;
            ewtxtFacturaFacturaInicial._NoMostrarTecladoTactil = false;
            ewtxtFacturaFacturaInicial._PasswordChar = '\0';
            ewtxtFacturaFacturaInicial._PermitirConfigUser = true;
            ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFacturaFacturaInicial._SoloNumeros = false;
            ewtxtFacturaFacturaInicial._Tactil_Teclat_Numeric = false;
            ewtxtFacturaFacturaInicial._Tooltip = "";
            ewtxtFacturaFacturaInicial._UsuarioPermiteConfigUser = false;
            ewtxtFacturaFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFacturaFacturaInicial.Location = new System.Drawing.Point(146, 140);
            ewtxtFacturaFacturaInicial.Name = "ewtxtFacturaFacturaInicial";
            ewtxtFacturaFacturaInicial.Size = new System.Drawing.Size(129, 23);
            ewtxtFacturaFacturaInicial.TabIndex = 37;
            // 
            // ewLblFechaExpedicionFacturaInicial
            // 
            ewLblFechaExpedicionFacturaInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblFechaExpedicionFacturaInicial.AutoSize = true;
            ewLblFechaExpedicionFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblFechaExpedicionFacturaInicial.Location = new System.Drawing.Point(307, 143);
            ewLblFechaExpedicionFacturaInicial.Name = "ewLblFechaExpedicionFacturaInicial";
            ewLblFechaExpedicionFacturaInicial.Size = new System.Drawing.Size(111, 17);
            ewLblFechaExpedicionFacturaInicial.TabIndex = 40;
            ewLblFechaExpedicionFacturaInicial.Text = "Fecha expedición:";
            // 
            // ewtxtFechaExpedicionFacturaInicial
            // 
            ewtxtFechaExpedicionFacturaInicial._CanChangeStyle = false;
            ewtxtFechaExpedicionFacturaInicial._DescripcionError = "";
            ewtxtFechaExpedicionFacturaInicial._DescripcionOpcional = null;
            ewtxtFechaExpedicionFacturaInicial._EditMode = false;
            ewtxtFechaExpedicionFacturaInicial._ErrorValidation = false;
            ewtxtFechaExpedicionFacturaInicial._EsOpcionalConfigUser = false;
            ewtxtFechaExpedicionFacturaInicial._NoMostrarTecladoTactil = false;
            ewtxtFechaExpedicionFacturaInicial._PasswordChar = '\0';
            ewtxtFechaExpedicionFacturaInicial._PermitirConfigUser = true;
            ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFechaExpedicionFacturaInicial._SoloNumeros = false;
            ewtxtFechaExpedicionFacturaInicial._Tactil_Teclat_Numeric = false;
            ewtxtFechaExpedicionFacturaInicial._Tooltip = "";
            ewtxtFechaExpedicionFacturaInicial._UsuarioPermiteConfigUser = false;
            ewtxtFechaExpedicionFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFechaExpedicionFacturaInicial.Location = new System.Drawing.Point(424, 140);
            ewtxtFechaExpedicionFacturaInicial.Name = "ewtxtFechaExpedicionFacturaInicial";
            ewtxtFechaExpedicionFacturaInicial.Size = new System.Drawing.Size(119, 23);
            ewtxtFechaExpedicionFacturaInicial.TabIndex = 41;
            // 
            // ewLblHuellaFacturaInicial
            // 
            ewLblHuellaFacturaInicial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblHuellaFacturaInicial.AutoSize = true;
            ewLblHuellaFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewLblHuellaFacturaInicial.Location = new System.Drawing.Point(53, 172);
            ewLblHuellaFacturaInicial.Name = "ewLblHuellaFacturaInicial";
            ewLblHuellaFacturaInicial.Size = new System.Drawing.Size(47, 17);
            ewLblHuellaFacturaInicial.TabIndex = 22;
            ewLblHuellaFacturaInicial.Text = "Huella:";
            // 
            // ewtxtHuellaFacturaInicial
            // 
            ewtxtHuellaFacturaInicial._CanChangeStyle = false;
            ewtxtHuellaFacturaInicial._DescripcionError = "";
            ewtxtHuellaFacturaInicial._DescripcionOpcional = null;
            ewtxtHuellaFacturaInicial._EditMode = false;
            ewtxtHuellaFacturaInicial._ErrorValidation = false;
            ewtxtHuellaFacturaInicial._EsOpcionalConfigUser = false;
            ewtxtHuellaFacturaInicial._NoMostrarTecladoTactil = false;
            ewtxtHuellaFacturaInicial._PasswordChar = '\0';
            ewtxtHuellaFacturaInicial._PermitirConfigUser = true;
            ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtHuellaFacturaInicial._SoloNumeros = false;
            ewtxtHuellaFacturaInicial._Tactil_Teclat_Numeric = false;
            ewtxtHuellaFacturaInicial._Tooltip = "";
            ewtxtHuellaFacturaInicial._UsuarioPermiteConfigUser = false;
            ewtxtHuellaFacturaInicial.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtHuellaFacturaInicial.Location = new System.Drawing.Point(146, 172);
            ewtxtHuellaFacturaInicial.Multiline = true;
            ewtxtHuellaFacturaInicial.Name = "ewtxtHuellaFacturaInicial";
            ewtxtHuellaFacturaInicial.Size = new System.Drawing.Size(397, 39);
            ewtxtHuellaFacturaInicial.TabIndex = 23;
            // 
            // ewlblRegistroFacturaFinal
            // 
            ewlblRegistroFacturaFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblRegistroFacturaFinal.AutoSize = true;
            ewlblRegistroFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblRegistroFacturaFinal.Location = new System.Drawing.Point(23, 224);
            ewlblRegistroFacturaFinal.Name = "ewlblRegistroFacturaFinal";
            ewlblRegistroFacturaFinal.Size = new System.Drawing.Size(175, 17);
            ewlblRegistroFacturaFinal.TabIndex = 44;
            ewlblRegistroFacturaFinal.Text = "Registro de facturación final:";
            // 
            // ewtxtNifEmisorFacturaFinal
            // 
            ewtxtNifEmisorFacturaFinal._CanChangeStyle = false;
            ewtxtNifEmisorFacturaFinal._DescripcionError = "";
            ewtxtNifEmisorFacturaFinal._DescripcionOpcional = null;
            ewtxtNifEmisorFacturaFinal._EditMode = false;
            ewtxtNifEmisorFacturaFinal._ErrorValidation = false;
            ewtxtNifEmisorFacturaFinal._EsOpcionalConfigUser = false;
            ewtxtNifEmisorFacturaFinal._NoMostrarTecladoTactil = false;
            ewtxtNifEmisorFacturaFinal._PasswordChar = '\0';
            ewtxtNifEmisorFacturaFinal._PermitirConfigUser = true;
            ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtNifEmisorFacturaFinal._SoloNumeros = false;
            ewtxtNifEmisorFacturaFinal._Tactil_Teclat_Numeric = false;
            ewtxtNifEmisorFacturaFinal._Tooltip = "";
            ewtxtNifEmisorFacturaFinal._UsuarioPermiteConfigUser = false;
            ewtxtNifEmisorFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtNifEmisorFacturaFinal.Location = new System.Drawing.Point(146, 247);
            ewtxtNifEmisorFacturaFinal.Name = "ewtxtNifEmisorFacturaFinal";
            ewtxtNifEmisorFacturaFinal.Size = new System.Drawing.Size(129, 23);
            ewtxtNifEmisorFacturaFinal.TabIndex = 48;
            // 
            // ewlblNifEmisorFacturaFinal
            // 
            ewlblNifEmisorFacturaFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblNifEmisorFacturaFinal.AutoSize = true;
            ewlblNifEmisorFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblNifEmisorFacturaFinal.Location = new System.Drawing.Point(53, 251);
            ewlblNifEmisorFacturaFinal.Name = "ewlblNifEmisorFacturaFinal";
            ewlblNifEmisorFacturaFinal.Size = new System.Drawing.Size(74, 17);
            ewlblNifEmisorFacturaFinal.TabIndex = 47;
            ewlblNifEmisorFacturaFinal.Text = "NIF Emisor:";
            // 
            // ewlblFacturaFacturaFinal
            // 
            ewlblFacturaFacturaFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblFacturaFacturaFinal.AutoSize = true;
            ewlblFacturaFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblFacturaFacturaFinal.Location = new System.Drawing.Point(53, 282);
            ewlblFacturaFacturaFinal.Name = "ewlblFacturaFacturaFinal";
            ewlblFacturaFacturaFinal.Size = new System.Drawing.Size(53, 17);
            ewlblFacturaFacturaFinal.TabIndex = 45;
            ewlblFacturaFacturaFinal.Text = "Factura:";
            // 
            // ewtxtFacturaFacturaFinal
            // 
            ewtxtFacturaFacturaFinal._CanChangeStyle = false;
            ewtxtFacturaFacturaFinal._DescripcionError = "";
            ewtxtFacturaFacturaFinal._DescripcionOpcional = null;
            ewtxtFacturaFacturaFinal._EditMode = false;
            ewtxtFacturaFacturaFinal._ErrorValidation = false;
            ewtxtFacturaFacturaFinal._EsOpcionalConfigUser = false;
            ewtxtFacturaFacturaFinal._NoMostrarTecladoTactil = false;
            ewtxtFacturaFacturaFinal._PasswordChar = '\0';
            ewtxtFacturaFacturaFinal._PermitirConfigUser = true;
            ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFacturaFacturaFinal._SoloNumeros = false;
            ewtxtFacturaFacturaFinal._Tactil_Teclat_Numeric = false;
            ewtxtFacturaFacturaFinal._Tooltip = "";
            ewtxtFacturaFacturaFinal._UsuarioPermiteConfigUser = false;
            ewtxtFacturaFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFacturaFacturaFinal.Location = new System.Drawing.Point(146, 279);
            ewtxtFacturaFacturaFinal.Name = "ewtxtFacturaFacturaFinal";
            ewtxtFacturaFacturaFinal.Size = new System.Drawing.Size(129, 23);
            ewtxtFacturaFacturaFinal.TabIndex = 46;
            // 
            // ewlblFechaExpedicionFacturaFinal
            // 
            ewlblFechaExpedicionFacturaFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblFechaExpedicionFacturaFinal.AutoSize = true;
            ewlblFechaExpedicionFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblFechaExpedicionFacturaFinal.Location = new System.Drawing.Point(309, 282);
            ewlblFechaExpedicionFacturaFinal.Name = "ewlblFechaExpedicionFacturaFinal";
            ewlblFechaExpedicionFacturaFinal.Size = new System.Drawing.Size(111, 17);
            ewlblFechaExpedicionFacturaFinal.TabIndex = 49;
            ewlblFechaExpedicionFacturaFinal.Text = "Fecha expedición:";
            // 
            // ewtxtFechaExpedicionFacturaFinal
            // 
            ewtxtFechaExpedicionFacturaFinal._CanChangeStyle = false;
            ewtxtFechaExpedicionFacturaFinal._DescripcionError = "";
            ewtxtFechaExpedicionFacturaFinal._DescripcionOpcional = null;
            ewtxtFechaExpedicionFacturaFinal._EditMode = false;
            ewtxtFechaExpedicionFacturaFinal._ErrorValidation = false;
            ewtxtFechaExpedicionFacturaFinal._EsOpcionalConfigUser = false;
            ewtxtFechaExpedicionFacturaFinal._NoMostrarTecladoTactil = false;
            ewtxtFechaExpedicionFacturaFinal._PasswordChar = '\0';
            ewtxtFechaExpedicionFacturaFinal._PermitirConfigUser = true;
            ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtFechaExpedicionFacturaFinal._SoloNumeros = false;
            ewtxtFechaExpedicionFacturaFinal._Tactil_Teclat_Numeric = false;
            ewtxtFechaExpedicionFacturaFinal._Tooltip = "";
            ewtxtFechaExpedicionFacturaFinal._UsuarioPermiteConfigUser = false;
            ewtxtFechaExpedicionFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtFechaExpedicionFacturaFinal.Location = new System.Drawing.Point(424, 279);
            ewtxtFechaExpedicionFacturaFinal.Name = "ewtxtFechaExpedicionFacturaFinal";
            ewtxtFechaExpedicionFacturaFinal.Size = new System.Drawing.Size(119, 23);
            ewtxtFechaExpedicionFacturaFinal.TabIndex = 50;
            // 
            // ewlblHuellaFacturaFinal
            // 
            ewlblHuellaFacturaFinal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblHuellaFacturaFinal.AutoSize = true;
            ewlblHuellaFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblHuellaFacturaFinal.Location = new System.Drawing.Point(53, 312);
            ewlblHuellaFacturaFinal.Name = "ewlblHuellaFacturaFinal";
            ewlblHuellaFacturaFinal.Size = new System.Drawing.Size(47, 17);
            ewlblHuellaFacturaFinal.TabIndex = 42;
            ewlblHuellaFacturaFinal.Text = "Huella:";
            // 
            // ewtxtHuellaFacturaFinal
            // 
            ewtxtHuellaFacturaFinal._CanChangeStyle = false;
            ewtxtHuellaFacturaFinal._DescripcionError = "";
            ewtxtHuellaFacturaFinal._DescripcionOpcional = null;
            ewtxtHuellaFacturaFinal._EditMode = false;
            ewtxtHuellaFacturaFinal._ErrorValidation = false;
            ewtxtHuellaFacturaFinal._EsOpcionalConfigUser = false;
            ewtxtHuellaFacturaFinal._NoMostrarTecladoTactil = false;
            ewtxtHuellaFacturaFinal._PasswordChar = '\0';
            ewtxtHuellaFacturaFinal._PermitirConfigUser = true;
            ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtHuellaFacturaFinal._SoloNumeros = false;
            ewtxtHuellaFacturaFinal._Tactil_Teclat_Numeric = false;
            ewtxtHuellaFacturaFinal._Tooltip = "";
            ewtxtHuellaFacturaFinal._UsuarioPermiteConfigUser = false;
            ewtxtHuellaFacturaFinal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtHuellaFacturaFinal.Location = new System.Drawing.Point(146, 311);
            ewtxtHuellaFacturaFinal.Multiline = true;
            ewtxtHuellaFacturaFinal.Name = "ewtxtHuellaFacturaFinal";
            ewtxtHuellaFacturaFinal.Size = new System.Drawing.Size(397, 39);
            ewtxtHuellaFacturaFinal.TabIndex = 43;
            // 
            // ewlblNumRegistrosAlta
            // 
            ewlblNumRegistrosAlta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblNumRegistrosAlta.AutoSize = true;
            ewlblNumRegistrosAlta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblNumRegistrosAlta.Location = new System.Drawing.Point(23, 370);
            ewlblNumRegistrosAlta.Name = "ewlblNumRegistrosAlta";
            ewlblNumRegistrosAlta.Size = new System.Drawing.Size(140, 17);
            ewlblNumRegistrosAlta.TabIndex = 53;
            ewlblNumRegistrosAlta.Text = "Número registros alta:";
            // 
            // ewtxtNumRegistrosAlta
            // 
            ewtxtNumRegistrosAlta._CanChangeStyle = false;
            ewtxtNumRegistrosAlta._DescripcionError = "";
            ewtxtNumRegistrosAlta._DescripcionOpcional = null;
            ewtxtNumRegistrosAlta._EditMode = false;
            ewtxtNumRegistrosAlta._ErrorValidation = false;
            ewtxtNumRegistrosAlta._EsOpcionalConfigUser = false;
            ewtxtNumRegistrosAlta._NoMostrarTecladoTactil = false;
            ewtxtNumRegistrosAlta._PasswordChar = '\0';
            ewtxtNumRegistrosAlta._PermitirConfigUser = true;
            ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtNumRegistrosAlta._SoloNumeros = false;
            ewtxtNumRegistrosAlta._Tactil_Teclat_Numeric = false;
            ewtxtNumRegistrosAlta._Tooltip = "";
            ewtxtNumRegistrosAlta._UsuarioPermiteConfigUser = false;
            ewtxtNumRegistrosAlta.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtNumRegistrosAlta.Location = new System.Drawing.Point(175, 367);
            ewtxtNumRegistrosAlta.Name = "ewtxtNumRegistrosAlta";
            ewtxtNumRegistrosAlta.Size = new System.Drawing.Size(129, 23);
            ewtxtNumRegistrosAlta.TabIndex = 54;
            ewtxtNumRegistrosAlta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblCuotaTotal
            // 
            ewlblCuotaTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblCuotaTotal.AutoSize = true;
            ewlblCuotaTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCuotaTotal.Location = new System.Drawing.Point(23, 404);
            ewlblCuotaTotal.Name = "ewlblCuotaTotal";
            ewlblCuotaTotal.Size = new System.Drawing.Size(75, 17);
            ewlblCuotaTotal.TabIndex = 51;
            ewlblCuotaTotal.Text = "Cuota total:";
            // 
            // ewtxtCuotaTotal
            // 
            ewtxtCuotaTotal._CanChangeStyle = false;
            ewtxtCuotaTotal._DescripcionError = "";
            ewtxtCuotaTotal._DescripcionOpcional = null;
            ewtxtCuotaTotal._EditMode = false;
            ewtxtCuotaTotal._ErrorValidation = false;
            ewtxtCuotaTotal._EsOpcionalConfigUser = false;
            ewtxtCuotaTotal._NoMostrarTecladoTactil = false;
            ewtxtCuotaTotal._PasswordChar = '\0';
            ewtxtCuotaTotal._PermitirConfigUser = true;
            ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtCuotaTotal._SoloNumeros = false;
            ewtxtCuotaTotal._Tactil_Teclat_Numeric = false;
            ewtxtCuotaTotal._Tooltip = "";
            ewtxtCuotaTotal._UsuarioPermiteConfigUser = false;
            ewtxtCuotaTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtCuotaTotal.Location = new System.Drawing.Point(175, 401);
            ewtxtCuotaTotal.Name = "ewtxtCuotaTotal";
            ewtxtCuotaTotal.Size = new System.Drawing.Size(129, 23);
            ewtxtCuotaTotal.TabIndex = 52;
            ewtxtCuotaTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblImporteTotal
            // 
            ewlblImporteTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblImporteTotal.AutoSize = true;
            ewlblImporteTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblImporteTotal.Location = new System.Drawing.Point(23, 438);
            ewlblImporteTotal.Name = "ewlblImporteTotal";
            ewlblImporteTotal.Size = new System.Drawing.Size(87, 17);
            ewlblImporteTotal.TabIndex = 55;
            ewlblImporteTotal.Text = "Importe total:";
            // 
            // ewtxtImporteTotal
            // 
            ewtxtImporteTotal._CanChangeStyle = false;
            ewtxtImporteTotal._DescripcionError = "";
            ewtxtImporteTotal._DescripcionOpcional = null;
            ewtxtImporteTotal._EditMode = false;
            ewtxtImporteTotal._ErrorValidation = false;
            ewtxtImporteTotal._EsOpcionalConfigUser = false;
            ewtxtImporteTotal._NoMostrarTecladoTactil = false;
            ewtxtImporteTotal._PasswordChar = '\0';
            ewtxtImporteTotal._PermitirConfigUser = true;
            ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtImporteTotal._SoloNumeros = false;
            ewtxtImporteTotal._Tactil_Teclat_Numeric = false;
            ewtxtImporteTotal._Tooltip = "";
            ewtxtImporteTotal._UsuarioPermiteConfigUser = false;
            ewtxtImporteTotal.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtImporteTotal.Location = new System.Drawing.Point(175, 435);
            ewtxtImporteTotal.Name = "ewtxtImporteTotal";
            ewtxtImporteTotal.Size = new System.Drawing.Size(129, 23);
            ewtxtImporteTotal.TabIndex = 56;
            ewtxtImporteTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblNumRegistrosAnulación
            // 
            ewlblNumRegistrosAnulación._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblNumRegistrosAnulación.AutoSize = true;
            ewlblNumRegistrosAnulación.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblNumRegistrosAnulación.Location = new System.Drawing.Point(23, 472);
            ewlblNumRegistrosAnulación.Name = "ewlblNumRegistrosAnulación";
            ewlblNumRegistrosAnulación.Size = new System.Drawing.Size(145, 17);
            ewlblNumRegistrosAnulación.TabIndex = 59;
            ewlblNumRegistrosAnulación.Text = "Número reg. anulación:";
            // 
            // ewtxtNumRegistrosAnulacion
            // 
            ewtxtNumRegistrosAnulacion._CanChangeStyle = false;
            ewtxtNumRegistrosAnulacion._DescripcionError = "";
            ewtxtNumRegistrosAnulacion._DescripcionOpcional = null;
            ewtxtNumRegistrosAnulacion._EditMode = false;
            ewtxtNumRegistrosAnulacion._ErrorValidation = false;
            ewtxtNumRegistrosAnulacion._EsOpcionalConfigUser = false;
            ewtxtNumRegistrosAnulacion._NoMostrarTecladoTactil = false;
            ewtxtNumRegistrosAnulacion._PasswordChar = '\0';
            ewtxtNumRegistrosAnulacion._PermitirConfigUser = true;
            ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtNumRegistrosAnulacion._SoloNumeros = false;
            ewtxtNumRegistrosAnulacion._Tactil_Teclat_Numeric = false;
            ewtxtNumRegistrosAnulacion._Tooltip = "";
            ewtxtNumRegistrosAnulacion._UsuarioPermiteConfigUser = false;
            ewtxtNumRegistrosAnulacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtNumRegistrosAnulacion.Location = new System.Drawing.Point(176, 469);
            ewtxtNumRegistrosAnulacion.Name = "ewtxtNumRegistrosAnulacion";
            ewtxtNumRegistrosAnulacion.Size = new System.Drawing.Size(129, 23);
            ewtxtNumRegistrosAnulacion.TabIndex = 60;
            ewtxtNumRegistrosAnulacion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblRegistrosConservados
            // 
            ewlblRegistrosConservados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblRegistrosConservados.AutoSize = true;
            ewlblRegistrosConservados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblRegistrosConservados.Location = new System.Drawing.Point(23, 506);
            ewlblRegistrosConservados.Name = "ewlblRegistrosConservados";
            ewlblRegistrosConservados.Size = new System.Drawing.Size(144, 17);
            ewlblRegistrosConservados.TabIndex = 57;
            ewlblRegistrosConservados.Text = "Registros conservados:";
            // 
            // ewtxtRegistrosConservados
            // 
            ewtxtRegistrosConservados._CanChangeStyle = false;
            ewtxtRegistrosConservados._DescripcionError = "";
            ewtxtRegistrosConservados._DescripcionOpcional = null;
            ewtxtRegistrosConservados._EditMode = false;
            ewtxtRegistrosConservados._ErrorValidation = false;
            ewtxtRegistrosConservados._EsOpcionalConfigUser = false;
            ewtxtRegistrosConservados._NoMostrarTecladoTactil = false;
            ewtxtRegistrosConservados._PasswordChar = '\0';
            ewtxtRegistrosConservados._PermitirConfigUser = true;
            ewtxtRegistrosConservados._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb((int)((byte)102), (int)((byte)132), (int)((byte)148));
            ewtxtRegistrosConservados._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb((int)((byte)199), (int)((byte)56), (int)((byte)79));
            ewtxtRegistrosConservados._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb((int)((byte)0), (int)((byte)130), (int)((byte)0));
            ewtxtRegistrosConservados._SoloNumeros = false;
            ewtxtRegistrosConservados._Tactil_Teclat_Numeric = false;
            ewtxtRegistrosConservados._Tooltip = "";
            ewtxtRegistrosConservados._UsuarioPermiteConfigUser = false;
            ewtxtRegistrosConservados.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewtxtRegistrosConservados.Location = new System.Drawing.Point(175, 503);
            ewtxtRegistrosConservados.Name = "ewtxtRegistrosConservados";
            ewtxtRegistrosConservados.Size = new System.Drawing.Size(129, 23);
            ewtxtRegistrosConservados.TabIndex = 58;
            // 
            // DetalleEvento08NoVerifactu
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewPanelTituloDetalleExportacion);
            Controls.Add(ewpanelDatosGeneralesEvento);
            Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "DetalleEvento08NoVerifactu";
            Size = new System.Drawing.Size(566, 574);
            ewPanelTituloDetalleExportacion.ResumeLayout(false);
            ewpanelDatosGeneralesEvento.ResumeLayout(false);
            ewpanelDatosGeneralesEvento.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDetalleExportacion;
        private brinoria.objetos.ewpanel ewpanelDatosGeneralesEvento;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewlabel ewlblFechaHoraInicio;
        private brinoria.objetos.ewtextbox ewtxtFechaHoraInicio;
        private brinoria.objetos.ewlabel ewLblRegFacturaInicial;
        private brinoria.objetos.ewlabel ewLblFechaHoraFin;
        private brinoria.objetos.ewtextbox ewtxtFechaHoraFin;
        private brinoria.objetos.ewlabel ewLblHuellaFacturaInicial;
        private brinoria.objetos.ewtextbox ewtxtHuellaFacturaInicial;
        private brinoria.objetos.ewlabel ewlblNifEmisorFacturaInicial;
        private brinoria.objetos.ewtextbox ewtxtNifEmisorFacturaInicial;
        private brinoria.objetos.ewlabel ewlblFacturaFacturaInicial;
        private brinoria.objetos.ewtextbox ewtxtFacturaFacturaInicial;
        private brinoria.objetos.ewlabel ewlblFechaExpedicionFacturaFinal;
        private brinoria.objetos.ewtextbox ewtxtFechaExpedicionFacturaFinal;
        private brinoria.objetos.ewlabel ewlblNifEmisorFacturaFinal;
        private brinoria.objetos.ewtextbox ewtxtNifEmisorFacturaFinal;
        private brinoria.objetos.ewlabel ewlblFacturaFacturaFinal;
        private brinoria.objetos.ewtextbox ewtxtFacturaFacturaFinal;
        private brinoria.objetos.ewlabel ewlblHuellaFacturaFinal;
        private brinoria.objetos.ewtextbox ewtxtHuellaFacturaFinal;
        private brinoria.objetos.ewlabel ewlblRegistroFacturaFinal;
        private brinoria.objetos.ewlabel ewLblFechaExpedicionFacturaInicial;
        private brinoria.objetos.ewtextbox ewtxtFechaExpedicionFacturaInicial;
        private brinoria.objetos.ewlabel ewlblNumRegistrosAnulación;
        private brinoria.objetos.ewtextbox ewtxtNumRegistrosAnulacion;
        private brinoria.objetos.ewlabel ewlblRegistrosConservados;
        private brinoria.objetos.ewtextbox ewtxtRegistrosConservados;
        private brinoria.objetos.ewlabel ewlblImporteTotal;
        private brinoria.objetos.ewtextbox ewtxtImporteTotal;
        private brinoria.objetos.ewlabel ewlblNumRegistrosAlta;
        private brinoria.objetos.ewtextbox ewtxtNumRegistrosAlta;
        private brinoria.objetos.ewlabel ewlblCuotaTotal;
        private brinoria.objetos.ewtextbox ewtxtCuotaTotal;
    }
}
