namespace gardenix.factucert.Visual.UserControls
{
    partial class DetalleEventos03y05NoVerifactu
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloRealizadoProcesoSobre = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosGeneralesEvento = new brinoria.objetos.ewpanel();
            this.ewLblIntegridadHuellas = new brinoria.objetos.ewlabel();
            this.ewtxtIntegridadHuellas = new brinoria.objetos.ewtextbox();
            this.ewLblNumRegIntegridadHuellas = new brinoria.objetos.ewlabel();
            this.ewtxtNumRegIntegridadHuellas = new brinoria.objetos.ewtextbox();
            this.ewlblIntegridadFirmas = new brinoria.objetos.ewlabel();
            this.ewtxtIntegridadFirmas = new brinoria.objetos.ewtextbox();
            this.ewLblNumRegIntegridadFirmas = new brinoria.objetos.ewlabel();
            this.ewtxtNumRegIntegridadFirmas = new brinoria.objetos.ewtextbox();
            this.ewLblTrazabilidadCadena = new brinoria.objetos.ewlabel();
            this.ewtxtTrazabilidadCadena = new brinoria.objetos.ewtextbox();
            this.ewLblNumRegTrazabilidadCadena = new brinoria.objetos.ewlabel();
            this.ewtxtNumRegTrazabilidadCadena = new brinoria.objetos.ewtextbox();
            this.ewLblTrazabilidadFechas = new brinoria.objetos.ewlabel();
            this.ewtxtTrazabilidadFechas = new brinoria.objetos.ewtextbox();
            this.ewLblNumRegTrazabilidadFechas = new brinoria.objetos.ewlabel();
            this.ewtxtNumRegTrazabilidadFechas = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloRealizadoProcesoSobre.SuspendLayout();
            this.ewpanelDatosGeneralesEvento.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloRealizadoProcesoSobre
            // 
            // 
            // ewPanelTituloRealizadoProcesoSobre._Panel
            // 
            this.ewPanelTituloRealizadoProcesoSobre._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRealizadoProcesoSobre._Panel.Name = "_Panel";
            this.ewPanelTituloRealizadoProcesoSobre._Panel.Size = new System.Drawing.Size(533, 68);
            this.ewPanelTituloRealizadoProcesoSobre._Panel.TabIndex = 1;
            this.ewPanelTituloRealizadoProcesoSobre._Titulo = "Realizado proceso sobre";
            this.ewPanelTituloRealizadoProcesoSobre.AllowDrop = true;
            this.ewPanelTituloRealizadoProcesoSobre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloRealizadoProcesoSobre.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRealizadoProcesoSobre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRealizadoProcesoSobre.Location = new System.Drawing.Point(5, 2);
            this.ewPanelTituloRealizadoProcesoSobre.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRealizadoProcesoSobre.Name = "ewPanelTituloRealizadoProcesoSobre";
            this.ewPanelTituloRealizadoProcesoSobre.Size = new System.Drawing.Size(559, 29);
            this.ewPanelTituloRealizadoProcesoSobre.TabIndex = 22;
            this.ewPanelTituloRealizadoProcesoSobre.TabStop = false;
            // 
            // ewpanelDatosGeneralesEvento
            // 
            this.ewpanelDatosGeneralesEvento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblIntegridadHuellas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtIntegridadHuellas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblNumRegIntegridadHuellas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegIntegridadHuellas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblIntegridadFirmas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtIntegridadFirmas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblNumRegIntegridadFirmas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegIntegridadFirmas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblTrazabilidadCadena);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtTrazabilidadCadena);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblNumRegTrazabilidadCadena);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegTrazabilidadCadena);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblTrazabilidadFechas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtTrazabilidadFechas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblNumRegTrazabilidadFechas);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegTrazabilidadFechas);
            this.ewpanelDatosGeneralesEvento.Font = new System.Drawing.Font("Sage UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelDatosGeneralesEvento.Location = new System.Drawing.Point(5, 26);
            this.ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            this.ewpanelDatosGeneralesEvento.Size = new System.Drawing.Size(558, 161);
            this.ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewLblIntegridadHuellas
            // 
            this.ewLblIntegridadHuellas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblIntegridadHuellas.AutoSize = true;
            this.ewLblIntegridadHuellas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblIntegridadHuellas.Location = new System.Drawing.Point(21, 11);
            this.ewLblIntegridadHuellas.Name = "ewLblIntegridadHuellas";
            this.ewLblIntegridadHuellas.Size = new System.Drawing.Size(134, 17);
            this.ewLblIntegridadHuellas.TabIndex = 22;
            this.ewLblIntegridadHuellas.Text = "Integridad de huellas:";
            // 
            // ewtxtIntegridadHuellas
            // 
            this.ewtxtIntegridadHuellas._CanChangeStyle = false;
            this.ewtxtIntegridadHuellas._DescripcionError = "";
            this.ewtxtIntegridadHuellas._DescripcionOpcional = null;
            this.ewtxtIntegridadHuellas._EditMode = false;
            this.ewtxtIntegridadHuellas._ErrorValidation = false;
            this.ewtxtIntegridadHuellas._EsOpcionalConfigUser = false;
            this.ewtxtIntegridadHuellas._NoMostrarTecladoTactil = false;
            this.ewtxtIntegridadHuellas._PasswordChar = '\0';
            this.ewtxtIntegridadHuellas._PermitirConfigUser = true;
            this.ewtxtIntegridadHuellas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtIntegridadHuellas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtIntegridadHuellas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtIntegridadHuellas._SoloNumeros = false;
            this.ewtxtIntegridadHuellas._Tactil_Teclat_Numeric = false;
            this.ewtxtIntegridadHuellas._Tooltip = "";
            this.ewtxtIntegridadHuellas._UsuarioPermiteConfigUser = false;
            this.ewtxtIntegridadHuellas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtIntegridadHuellas.Location = new System.Drawing.Point(172, 8);
            this.ewtxtIntegridadHuellas.Name = "ewtxtIntegridadHuellas";
            this.ewtxtIntegridadHuellas.Size = new System.Drawing.Size(68, 23);
            this.ewtxtIntegridadHuellas.TabIndex = 23;
            // 
            // ewLblNumRegIntegridadHuellas
            // 
            this.ewLblNumRegIntegridadHuellas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumRegIntegridadHuellas.AutoSize = true;
            this.ewLblNumRegIntegridadHuellas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNumRegIntegridadHuellas.Location = new System.Drawing.Point(287, 11);
            this.ewLblNumRegIntegridadHuellas.Name = "ewLblNumRegIntegridadHuellas";
            this.ewLblNumRegIntegridadHuellas.Size = new System.Drawing.Size(134, 17);
            this.ewLblNumRegIntegridadHuellas.TabIndex = 24;
            this.ewLblNumRegIntegridadHuellas.Text = "Número de registros:";
            // 
            // ewtxtNumRegIntegridadHuellas
            // 
            this.ewtxtNumRegIntegridadHuellas._CanChangeStyle = false;
            this.ewtxtNumRegIntegridadHuellas._DescripcionError = "";
            this.ewtxtNumRegIntegridadHuellas._DescripcionOpcional = null;
            this.ewtxtNumRegIntegridadHuellas._EditMode = false;
            this.ewtxtNumRegIntegridadHuellas._ErrorValidation = false;
            this.ewtxtNumRegIntegridadHuellas._EsOpcionalConfigUser = false;
            this.ewtxtNumRegIntegridadHuellas._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegIntegridadHuellas._PasswordChar = '\0';
            this.ewtxtNumRegIntegridadHuellas._PermitirConfigUser = true;
            this.ewtxtNumRegIntegridadHuellas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumRegIntegridadHuellas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumRegIntegridadHuellas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumRegIntegridadHuellas._SoloNumeros = false;
            this.ewtxtNumRegIntegridadHuellas._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegIntegridadHuellas._Tooltip = "";
            this.ewtxtNumRegIntegridadHuellas._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegIntegridadHuellas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegIntegridadHuellas.Location = new System.Drawing.Point(423, 8);
            this.ewtxtNumRegIntegridadHuellas.Name = "ewtxtNumRegIntegridadHuellas";
            this.ewtxtNumRegIntegridadHuellas.Size = new System.Drawing.Size(109, 23);
            this.ewtxtNumRegIntegridadHuellas.TabIndex = 25;
            this.ewtxtNumRegIntegridadHuellas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblIntegridadFirmas
            // 
            this.ewlblIntegridadFirmas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblIntegridadFirmas.AutoSize = true;
            this.ewlblIntegridadFirmas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblIntegridadFirmas.Location = new System.Drawing.Point(21, 47);
            this.ewlblIntegridadFirmas.Name = "ewlblIntegridadFirmas";
            this.ewlblIntegridadFirmas.Size = new System.Drawing.Size(130, 17);
            this.ewlblIntegridadFirmas.TabIndex = 34;
            this.ewlblIntegridadFirmas.Text = "Integridad de firmas:";
            // 
            // ewtxtIntegridadFirmas
            // 
            this.ewtxtIntegridadFirmas._CanChangeStyle = false;
            this.ewtxtIntegridadFirmas._DescripcionError = "";
            this.ewtxtIntegridadFirmas._DescripcionOpcional = null;
            this.ewtxtIntegridadFirmas._EditMode = false;
            this.ewtxtIntegridadFirmas._ErrorValidation = false;
            this.ewtxtIntegridadFirmas._EsOpcionalConfigUser = false;
            this.ewtxtIntegridadFirmas._NoMostrarTecladoTactil = false;
            this.ewtxtIntegridadFirmas._PasswordChar = '\0';
            this.ewtxtIntegridadFirmas._PermitirConfigUser = true;
            this.ewtxtIntegridadFirmas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtIntegridadFirmas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtIntegridadFirmas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtIntegridadFirmas._SoloNumeros = false;
            this.ewtxtIntegridadFirmas._Tactil_Teclat_Numeric = false;
            this.ewtxtIntegridadFirmas._Tooltip = "";
            this.ewtxtIntegridadFirmas._UsuarioPermiteConfigUser = false;
            this.ewtxtIntegridadFirmas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtIntegridadFirmas.Location = new System.Drawing.Point(172, 44);
            this.ewtxtIntegridadFirmas.Name = "ewtxtIntegridadFirmas";
            this.ewtxtIntegridadFirmas.Size = new System.Drawing.Size(68, 23);
            this.ewtxtIntegridadFirmas.TabIndex = 35;
            // 
            // ewLblNumRegIntegridadFirmas
            // 
            this.ewLblNumRegIntegridadFirmas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumRegIntegridadFirmas.AutoSize = true;
            this.ewLblNumRegIntegridadFirmas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNumRegIntegridadFirmas.Location = new System.Drawing.Point(287, 47);
            this.ewLblNumRegIntegridadFirmas.Name = "ewLblNumRegIntegridadFirmas";
            this.ewLblNumRegIntegridadFirmas.Size = new System.Drawing.Size(134, 17);
            this.ewLblNumRegIntegridadFirmas.TabIndex = 36;
            this.ewLblNumRegIntegridadFirmas.Text = "Número de registros:";
            // 
            // ewtxtNumRegIntegridadFirmas
            // 
            this.ewtxtNumRegIntegridadFirmas._CanChangeStyle = false;
            this.ewtxtNumRegIntegridadFirmas._DescripcionError = "";
            this.ewtxtNumRegIntegridadFirmas._DescripcionOpcional = null;
            this.ewtxtNumRegIntegridadFirmas._EditMode = false;
            this.ewtxtNumRegIntegridadFirmas._ErrorValidation = false;
            this.ewtxtNumRegIntegridadFirmas._EsOpcionalConfigUser = false;
            this.ewtxtNumRegIntegridadFirmas._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegIntegridadFirmas._PasswordChar = '\0';
            this.ewtxtNumRegIntegridadFirmas._PermitirConfigUser = true;
            this.ewtxtNumRegIntegridadFirmas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumRegIntegridadFirmas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumRegIntegridadFirmas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumRegIntegridadFirmas._SoloNumeros = false;
            this.ewtxtNumRegIntegridadFirmas._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegIntegridadFirmas._Tooltip = "";
            this.ewtxtNumRegIntegridadFirmas._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegIntegridadFirmas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegIntegridadFirmas.Location = new System.Drawing.Point(423, 44);
            this.ewtxtNumRegIntegridadFirmas.Name = "ewtxtNumRegIntegridadFirmas";
            this.ewtxtNumRegIntegridadFirmas.Size = new System.Drawing.Size(109, 23);
            this.ewtxtNumRegIntegridadFirmas.TabIndex = 37;
            this.ewtxtNumRegIntegridadFirmas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewLblTrazabilidadCadena
            // 
            this.ewLblTrazabilidadCadena._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTrazabilidadCadena.AutoSize = true;
            this.ewLblTrazabilidadCadena.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTrazabilidadCadena.Location = new System.Drawing.Point(21, 84);
            this.ewLblTrazabilidadCadena.Name = "ewLblTrazabilidadCadena";
            this.ewLblTrazabilidadCadena.Size = new System.Drawing.Size(147, 17);
            this.ewLblTrazabilidadCadena.TabIndex = 26;
            this.ewLblTrazabilidadCadena.Text = "Trazabilidad de cadena:";
            // 
            // ewtxtTrazabilidadCadena
            // 
            this.ewtxtTrazabilidadCadena._CanChangeStyle = false;
            this.ewtxtTrazabilidadCadena._DescripcionError = "";
            this.ewtxtTrazabilidadCadena._DescripcionOpcional = null;
            this.ewtxtTrazabilidadCadena._EditMode = false;
            this.ewtxtTrazabilidadCadena._ErrorValidation = false;
            this.ewtxtTrazabilidadCadena._EsOpcionalConfigUser = false;
            this.ewtxtTrazabilidadCadena._NoMostrarTecladoTactil = false;
            this.ewtxtTrazabilidadCadena._PasswordChar = '\0';
            this.ewtxtTrazabilidadCadena._PermitirConfigUser = true;
            this.ewtxtTrazabilidadCadena._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTrazabilidadCadena._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTrazabilidadCadena._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTrazabilidadCadena._SoloNumeros = false;
            this.ewtxtTrazabilidadCadena._Tactil_Teclat_Numeric = false;
            this.ewtxtTrazabilidadCadena._Tooltip = "";
            this.ewtxtTrazabilidadCadena._UsuarioPermiteConfigUser = false;
            this.ewtxtTrazabilidadCadena.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTrazabilidadCadena.Location = new System.Drawing.Point(172, 81);
            this.ewtxtTrazabilidadCadena.Name = "ewtxtTrazabilidadCadena";
            this.ewtxtTrazabilidadCadena.Size = new System.Drawing.Size(68, 23);
            this.ewtxtTrazabilidadCadena.TabIndex = 27;
            // 
            // ewLblNumRegTrazabilidadCadena
            // 
            this.ewLblNumRegTrazabilidadCadena._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumRegTrazabilidadCadena.AutoSize = true;
            this.ewLblNumRegTrazabilidadCadena.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNumRegTrazabilidadCadena.Location = new System.Drawing.Point(287, 84);
            this.ewLblNumRegTrazabilidadCadena.Name = "ewLblNumRegTrazabilidadCadena";
            this.ewLblNumRegTrazabilidadCadena.Size = new System.Drawing.Size(134, 17);
            this.ewLblNumRegTrazabilidadCadena.TabIndex = 28;
            this.ewLblNumRegTrazabilidadCadena.Text = "Número de registros:";
            // 
            // ewtxtNumRegTrazabilidadCadena
            // 
            this.ewtxtNumRegTrazabilidadCadena._CanChangeStyle = false;
            this.ewtxtNumRegTrazabilidadCadena._DescripcionError = "";
            this.ewtxtNumRegTrazabilidadCadena._DescripcionOpcional = null;
            this.ewtxtNumRegTrazabilidadCadena._EditMode = false;
            this.ewtxtNumRegTrazabilidadCadena._ErrorValidation = false;
            this.ewtxtNumRegTrazabilidadCadena._EsOpcionalConfigUser = false;
            this.ewtxtNumRegTrazabilidadCadena._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegTrazabilidadCadena._PasswordChar = '\0';
            this.ewtxtNumRegTrazabilidadCadena._PermitirConfigUser = true;
            this.ewtxtNumRegTrazabilidadCadena._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumRegTrazabilidadCadena._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumRegTrazabilidadCadena._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumRegTrazabilidadCadena._SoloNumeros = false;
            this.ewtxtNumRegTrazabilidadCadena._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegTrazabilidadCadena._Tooltip = "";
            this.ewtxtNumRegTrazabilidadCadena._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegTrazabilidadCadena.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegTrazabilidadCadena.Location = new System.Drawing.Point(423, 81);
            this.ewtxtNumRegTrazabilidadCadena.Name = "ewtxtNumRegTrazabilidadCadena";
            this.ewtxtNumRegTrazabilidadCadena.Size = new System.Drawing.Size(109, 23);
            this.ewtxtNumRegTrazabilidadCadena.TabIndex = 29;
            this.ewtxtNumRegTrazabilidadCadena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewLblTrazabilidadFechas
            // 
            this.ewLblTrazabilidadFechas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTrazabilidadFechas.AutoSize = true;
            this.ewLblTrazabilidadFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTrazabilidadFechas.Location = new System.Drawing.Point(21, 121);
            this.ewLblTrazabilidadFechas.Name = "ewLblTrazabilidadFechas";
            this.ewLblTrazabilidadFechas.Size = new System.Drawing.Size(142, 17);
            this.ewLblTrazabilidadFechas.TabIndex = 30;
            this.ewLblTrazabilidadFechas.Text = "Trazabilidad de fechas:";
            // 
            // ewtxtTrazabilidadFechas
            // 
            this.ewtxtTrazabilidadFechas._CanChangeStyle = false;
            this.ewtxtTrazabilidadFechas._DescripcionError = "";
            this.ewtxtTrazabilidadFechas._DescripcionOpcional = null;
            this.ewtxtTrazabilidadFechas._EditMode = false;
            this.ewtxtTrazabilidadFechas._ErrorValidation = false;
            this.ewtxtTrazabilidadFechas._EsOpcionalConfigUser = false;
            this.ewtxtTrazabilidadFechas._NoMostrarTecladoTactil = false;
            this.ewtxtTrazabilidadFechas._PasswordChar = '\0';
            this.ewtxtTrazabilidadFechas._PermitirConfigUser = true;
            this.ewtxtTrazabilidadFechas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTrazabilidadFechas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTrazabilidadFechas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTrazabilidadFechas._SoloNumeros = false;
            this.ewtxtTrazabilidadFechas._Tactil_Teclat_Numeric = false;
            this.ewtxtTrazabilidadFechas._Tooltip = "";
            this.ewtxtTrazabilidadFechas._UsuarioPermiteConfigUser = false;
            this.ewtxtTrazabilidadFechas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTrazabilidadFechas.Location = new System.Drawing.Point(172, 116);
            this.ewtxtTrazabilidadFechas.Name = "ewtxtTrazabilidadFechas";
            this.ewtxtTrazabilidadFechas.Size = new System.Drawing.Size(68, 23);
            this.ewtxtTrazabilidadFechas.TabIndex = 31;
            // 
            // ewLblNumRegTrazabilidadFechas
            // 
            this.ewLblNumRegTrazabilidadFechas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumRegTrazabilidadFechas.AutoSize = true;
            this.ewLblNumRegTrazabilidadFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNumRegTrazabilidadFechas.Location = new System.Drawing.Point(287, 121);
            this.ewLblNumRegTrazabilidadFechas.Name = "ewLblNumRegTrazabilidadFechas";
            this.ewLblNumRegTrazabilidadFechas.Size = new System.Drawing.Size(134, 17);
            this.ewLblNumRegTrazabilidadFechas.TabIndex = 32;
            this.ewLblNumRegTrazabilidadFechas.Text = "Número de registros:";
            // 
            // ewtxtNumRegTrazabilidadFechas
            // 
            this.ewtxtNumRegTrazabilidadFechas._CanChangeStyle = false;
            this.ewtxtNumRegTrazabilidadFechas._DescripcionError = "";
            this.ewtxtNumRegTrazabilidadFechas._DescripcionOpcional = null;
            this.ewtxtNumRegTrazabilidadFechas._EditMode = false;
            this.ewtxtNumRegTrazabilidadFechas._ErrorValidation = false;
            this.ewtxtNumRegTrazabilidadFechas._EsOpcionalConfigUser = false;
            this.ewtxtNumRegTrazabilidadFechas._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegTrazabilidadFechas._PasswordChar = '\0';
            this.ewtxtNumRegTrazabilidadFechas._PermitirConfigUser = true;
            this.ewtxtNumRegTrazabilidadFechas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumRegTrazabilidadFechas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumRegTrazabilidadFechas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumRegTrazabilidadFechas._SoloNumeros = false;
            this.ewtxtNumRegTrazabilidadFechas._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegTrazabilidadFechas._Tooltip = "";
            this.ewtxtNumRegTrazabilidadFechas._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegTrazabilidadFechas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegTrazabilidadFechas.Location = new System.Drawing.Point(423, 118);
            this.ewtxtNumRegTrazabilidadFechas.Name = "ewtxtNumRegTrazabilidadFechas";
            this.ewtxtNumRegTrazabilidadFechas.Size = new System.Drawing.Size(109, 23);
            this.ewtxtNumRegTrazabilidadFechas.TabIndex = 33;
            this.ewtxtNumRegTrazabilidadFechas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DetalleEventos03y05NoVerifactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloRealizadoProcesoSobre);
            this.Controls.Add(this.ewpanelDatosGeneralesEvento);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DetalleEventos03y05NoVerifactu";
            this.Size = new System.Drawing.Size(566, 190);
            this.ewPanelTituloRealizadoProcesoSobre.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRealizadoProcesoSobre;
        private brinoria.objetos.ewpanel ewpanelDatosGeneralesEvento;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewlabel ewLblNumRegIntegridadFirmas;
        private brinoria.objetos.ewtextbox ewtxtNumRegIntegridadFirmas;
        private brinoria.objetos.ewlabel ewlblIntegridadFirmas;
        private brinoria.objetos.ewtextbox ewtxtIntegridadFirmas;
        private brinoria.objetos.ewlabel ewLblNumRegTrazabilidadFechas;
        private brinoria.objetos.ewtextbox ewtxtNumRegTrazabilidadFechas;
        private brinoria.objetos.ewlabel ewLblTrazabilidadFechas;
        private brinoria.objetos.ewtextbox ewtxtTrazabilidadFechas;
        private brinoria.objetos.ewlabel ewLblNumRegTrazabilidadCadena;
        private brinoria.objetos.ewtextbox ewtxtNumRegTrazabilidadCadena;
        private brinoria.objetos.ewlabel ewLblTrazabilidadCadena;
        private brinoria.objetos.ewtextbox ewtxtTrazabilidadCadena;
        private brinoria.objetos.ewlabel ewLblNumRegIntegridadHuellas;
        private brinoria.objetos.ewtextbox ewtxtNumRegIntegridadHuellas;
        private brinoria.objetos.ewlabel ewLblIntegridadHuellas;
        private brinoria.objetos.ewtextbox ewtxtIntegridadHuellas;
    }
}
