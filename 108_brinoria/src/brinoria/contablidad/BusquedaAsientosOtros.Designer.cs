namespace brinoria.contablidad
{
    partial class BusquedaAsientosOtros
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BusquedaAsientosOtros));
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.lblEstadoAEAT = new brinoria.objetos.ewlabel();
            this.lblOperación = new brinoria.objetos.ewlabel();
            this.lblRefCatastral = new brinoria.objetos.ewlabel();
            this.lblExportadoAsesoria = new brinoria.objetos.ewlabel();
            this.lblRefCastastralIni = new brinoria.objetos.ewlabel();
            this.lblRefCastastralFin = new brinoria.objetos.ewlabel();
            this.lblTipoAsiento = new brinoria.objetos.ewlabel();
            this.lblExportado = new brinoria.objetos.ewlabel();
            this.txtNotaIni = new brinoria.docsven.txtNota();
            this.txtNotaFin = new brinoria.docsven.txtNota();
            this.btBrowNotaIni = new brinoria.botones.btBrowAsientos();
            this.btBrowNotaFin = new brinoria.botones.btBrowAsientos();
            this.cbOperacion = new CallaBex.Controls.ComboBox();
            this.cbTipoAsiento = new CallaBex.Controls.ComboBox();
            this.cbExportado = new CallaBex.Controls.ComboBox();
            this.cbExportadoAsesoria = new CallaBex.Controls.ComboBox();
            this.cbEstadoAEAT = new CallaBex.Controls.ComboBox();
            this.ewpanelGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.Controls.Add(this.cbEstadoAEAT);
            this.ewpanelGeneral.Controls.Add(this.cbExportadoAsesoria);
            this.ewpanelGeneral.Controls.Add(this.cbExportado);
            this.ewpanelGeneral.Controls.Add(this.cbTipoAsiento);
            this.ewpanelGeneral.Controls.Add(this.cbOperacion);
            this.ewpanelGeneral.Controls.Add(this.btBrowNotaFin);
            this.ewpanelGeneral.Controls.Add(this.btBrowNotaIni);
            this.ewpanelGeneral.Controls.Add(this.txtNotaFin);
            this.ewpanelGeneral.Controls.Add(this.txtNotaIni);
            this.ewpanelGeneral.Controls.Add(this.lblEstadoAEAT);
            this.ewpanelGeneral.Controls.Add(this.lblOperación);
            this.ewpanelGeneral.Controls.Add(this.lblRefCatastral);
            this.ewpanelGeneral.Controls.Add(this.lblExportadoAsesoria);
            this.ewpanelGeneral.Controls.Add(this.lblRefCastastralIni);
            this.ewpanelGeneral.Controls.Add(this.lblRefCastastralFin);
            this.ewpanelGeneral.Controls.Add(this.lblTipoAsiento);
            this.ewpanelGeneral.Controls.Add(this.lblExportado);
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewpanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Size = new System.Drawing.Size(1144, 338);
            this.ewpanelGeneral.TabIndex = 0;
            this.ewpanelGeneral.Paint += new System.Windows.Forms.PaintEventHandler(this.ewpanelGeneral_Paint);
            // 
            // lblEstadoAEAT
            // 
            this.lblEstadoAEAT._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstadoAEAT.AutoSize = true;
            this.lblEstadoAEAT.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEstadoAEAT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEstadoAEAT.Location = new System.Drawing.Point(24, 147);
            this.lblEstadoAEAT.Name = "lblEstadoAEAT";
            this.lblEstadoAEAT.Size = new System.Drawing.Size(84, 17);
            this.lblEstadoAEAT.TabIndex = 8;
            this.lblEstadoAEAT.Text = "Estado AEAT:";
            // 
            // lblOperación
            // 
            this.lblOperación._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblOperación.AutoSize = true;
            this.lblOperación.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblOperación.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOperación.Location = new System.Drawing.Point(24, 22);
            this.lblOperación.Name = "lblOperación";
            this.lblOperación.Size = new System.Drawing.Size(72, 17);
            this.lblOperación.TabIndex = 0;
            this.lblOperación.Text = "Operación:";
            // 
            // lblRefCatastral
            // 
            this.lblRefCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCatastral.AutoSize = true;
            this.lblRefCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCatastral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRefCatastral.Location = new System.Drawing.Point(24, 179);
            this.lblRefCatastral.Name = "lblRefCatastral";
            this.lblRefCatastral.Size = new System.Drawing.Size(125, 17);
            this.lblRefCatastral.TabIndex = 10;
            this.lblRefCatastral.Text = "Referencia catastral:";
            // 
            // lblExportadoAsesoria
            // 
            this.lblExportadoAsesoria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExportadoAsesoria.AutoSize = true;
            this.lblExportadoAsesoria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExportadoAsesoria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExportadoAsesoria.Location = new System.Drawing.Point(24, 117);
            this.lblExportadoAsesoria.Name = "lblExportadoAsesoria";
            this.lblExportadoAsesoria.Size = new System.Drawing.Size(192, 17);
            this.lblExportadoAsesoria.TabIndex = 6;
            this.lblExportadoAsesoria.Text = "Asiento exportado Mi Asesoría:";
            // 
            // lblRefCastastralIni
            // 
            this.lblRefCastastralIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCastastralIni.AutoSize = true;
            this.lblRefCastastralIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCastastralIni.Location = new System.Drawing.Point(200, 182);
            this.lblRefCastastralIni.Name = "lblRefCastastralIni";
            this.lblRefCastastralIni.Size = new System.Drawing.Size(45, 17);
            this.lblRefCastastralIni.TabIndex = 11;
            this.lblRefCastastralIni.Text = "Desde";
            // 
            // lblRefCastastralFin
            // 
            this.lblRefCastastralFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRefCastastralFin.AutoSize = true;
            this.lblRefCastastralFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRefCastastralFin.Location = new System.Drawing.Point(615, 185);
            this.lblRefCastastralFin.Name = "lblRefCastastralFin";
            this.lblRefCastastralFin.Size = new System.Drawing.Size(41, 17);
            this.lblRefCastastralFin.TabIndex = 14;
            this.lblRefCastastralFin.Text = "Hasta";
            // 
            // lblTipoAsiento
            // 
            this.lblTipoAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoAsiento.AutoSize = true;
            this.lblTipoAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoAsiento.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTipoAsiento.Location = new System.Drawing.Point(24, 52);
            this.lblTipoAsiento.Name = "lblTipoAsiento";
            this.lblTipoAsiento.Size = new System.Drawing.Size(102, 17);
            this.lblTipoAsiento.TabIndex = 2;
            this.lblTipoAsiento.Text = "Tipo de asiento:";
            // 
            // lblExportado
            // 
            this.lblExportado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblExportado.AutoSize = true;
            this.lblExportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblExportado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExportado.Location = new System.Drawing.Point(24, 82);
            this.lblExportado.Name = "lblExportado";
            this.lblExportado.Size = new System.Drawing.Size(119, 17);
            this.lblExportado.TabIndex = 4;
            this.lblExportado.Text = "Asiento exportado:";
            // 
            // txtNotaIni
            // 
            this.txtNotaIni._CanChangeStyle = false;
            this.txtNotaIni._DescripcionError = "";
            this.txtNotaIni._DescripcionOpcional = null;
            this.txtNotaIni._Documento = null;
            this.txtNotaIni._EditMode = false;
            this.txtNotaIni._ErrorValidation = false;
            this.txtNotaIni._EsOpcionalConfigUser = false;
            this.txtNotaIni._NoMostrarTecladoTactil = false;
            this.txtNotaIni._PasswordChar = '\0';
            this.txtNotaIni._PermitirConfigUser = true;
            this.txtNotaIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNotaIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNotaIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNotaIni._ReadOnly = false;
            this.txtNotaIni._SoloNumeros = false;
            this.txtNotaIni._Tactil_Teclat_Numeric = false;
            this.txtNotaIni._Tooltip = "";
            this.txtNotaIni._UsuarioPermiteConfigUser = false;
            this.txtNotaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNotaIni.Location = new System.Drawing.Point(262, 182);
            this.txtNotaIni.MaxLength = 30;
            this.txtNotaIni.Name = "txtNotaIni";
            this.txtNotaIni.Size = new System.Drawing.Size(98, 24);
            this.txtNotaIni.TabIndex = 12;
            // 
            // txtNotaFin
            // 
            this.txtNotaFin._CanChangeStyle = false;
            this.txtNotaFin._DescripcionError = "";
            this.txtNotaFin._DescripcionOpcional = null;
            this.txtNotaFin._Documento = null;
            this.txtNotaFin._EditMode = false;
            this.txtNotaFin._ErrorValidation = false;
            this.txtNotaFin._EsOpcionalConfigUser = false;
            this.txtNotaFin._NoMostrarTecladoTactil = false;
            this.txtNotaFin._PasswordChar = '\0';
            this.txtNotaFin._PermitirConfigUser = true;
            this.txtNotaFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNotaFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNotaFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNotaFin._ReadOnly = false;
            this.txtNotaFin._SoloNumeros = false;
            this.txtNotaFin._Tactil_Teclat_Numeric = false;
            this.txtNotaFin._Tooltip = "";
            this.txtNotaFin._UsuarioPermiteConfigUser = false;
            this.txtNotaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNotaFin.Location = new System.Drawing.Point(662, 182);
            this.txtNotaFin.MaxLength = 30;
            this.txtNotaFin.Name = "txtNotaFin";
            this.txtNotaFin.Size = new System.Drawing.Size(98, 24);
            this.txtNotaFin.TabIndex = 15;
            // 
            // btBrowNotaIni
            // 
            this.btBrowNotaIni._AbrirConTeclaF4 = true;
            this.btBrowNotaIni._CampoCondicionAutomatica = null;
            this.btBrowNotaIni._ColumnasMultiLine = null;
            this.btBrowNotaIni._GestionarValoresPreseleccionados = true;
            this.btBrowNotaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowNotaIni._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowNotaIni._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowNotaIni._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowNotaIni._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowNotaIni._Tooltip = "Buscar nota";
            this.btBrowNotaIni.FlatAppearance.BorderSize = 0;
            this.btBrowNotaIni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowNotaIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowNotaIni.Image = ((System.Drawing.Image)(resources.GetObject("btBrowNotaIni.Image")));
            this.btBrowNotaIni.Location = new System.Drawing.Point(366, 182);
            this.btBrowNotaIni.Name = "btBrowNotaIni";
            this.btBrowNotaIni.NombreMantenimiento = "";
            this.btBrowNotaIni.Size = new System.Drawing.Size(27, 27);
            this.btBrowNotaIni.TabIndex = 13;
            this.btBrowNotaIni.TabStop = false;
            this.btBrowNotaIni.UseVisualStyleBackColor = true;
            // 
            // btBrowNotaFin
            // 
            this.btBrowNotaFin._AbrirConTeclaF4 = true;
            this.btBrowNotaFin._CampoCondicionAutomatica = null;
            this.btBrowNotaFin._ColumnasMultiLine = null;
            this.btBrowNotaFin._GestionarValoresPreseleccionados = true;
            this.btBrowNotaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowNotaFin._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowNotaFin._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowNotaFin._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowNotaFin._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowNotaFin._Tooltip = "Buscar nota";
            this.btBrowNotaFin.FlatAppearance.BorderSize = 0;
            this.btBrowNotaFin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowNotaFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowNotaFin.Image = ((System.Drawing.Image)(resources.GetObject("btBrowNotaFin.Image")));
            this.btBrowNotaFin.Location = new System.Drawing.Point(766, 182);
            this.btBrowNotaFin.Name = "btBrowNotaFin";
            this.btBrowNotaFin.NombreMantenimiento = "";
            this.btBrowNotaFin.Size = new System.Drawing.Size(27, 27);
            this.btBrowNotaFin.TabIndex = 16;
            this.btBrowNotaFin.TabStop = false;
            this.btBrowNotaFin.UseVisualStyleBackColor = true;
            // 
            // cbOperacion
            // 
            this.cbOperacion.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.TimeLabel;
            this.cbOperacion.CustomItemHeight = -1;
            this.cbOperacion.DisplayImageMember = null;
            this.cbOperacion.FormattingEnabled = true;
            this.cbOperacion.Location = new System.Drawing.Point(262, 18);
            this.cbOperacion.Name = "cbOperacion";
            this.cbOperacion.Size = new System.Drawing.Size(402, 25);
            this.cbOperacion.Style = "";
            this.cbOperacion.TabIndex = 1;
            // 
            // cbTipoAsiento
            // 
            this.cbTipoAsiento.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.TimeLabel;
            this.cbTipoAsiento.CustomItemHeight = -1;
            this.cbTipoAsiento.DisplayImageMember = null;
            this.cbTipoAsiento.FormattingEnabled = true;
            this.cbTipoAsiento.Location = new System.Drawing.Point(262, 48);
            this.cbTipoAsiento.Name = "cbTipoAsiento";
            this.cbTipoAsiento.Size = new System.Drawing.Size(402, 25);
            this.cbTipoAsiento.Style = "";
            this.cbTipoAsiento.TabIndex = 3;
            // 
            // cbExportado
            // 
            this.cbExportado.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.TimeLabel;
            this.cbExportado.CustomItemHeight = -1;
            this.cbExportado.DisplayImageMember = null;
            this.cbExportado.FormattingEnabled = true;
            this.cbExportado.Location = new System.Drawing.Point(262, 78);
            this.cbExportado.Name = "cbExportado";
            this.cbExportado.Size = new System.Drawing.Size(121, 25);
            this.cbExportado.Style = "";
            this.cbExportado.TabIndex = 5;
            // 
            // cbExportadoAsesoria
            // 
            this.cbExportadoAsesoria.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.TimeLabel;
            this.cbExportadoAsesoria.CustomItemHeight = -1;
            this.cbExportadoAsesoria.DisplayImageMember = null;
            this.cbExportadoAsesoria.FormattingEnabled = true;
            this.cbExportadoAsesoria.Location = new System.Drawing.Point(262, 113);
            this.cbExportadoAsesoria.Name = "cbExportadoAsesoria";
            this.cbExportadoAsesoria.Size = new System.Drawing.Size(121, 25);
            this.cbExportadoAsesoria.Style = "";
            this.cbExportadoAsesoria.TabIndex = 7;
            // 
            // cbEstadoAEAT
            // 
            this.cbEstadoAEAT.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.TimeLabel;
            this.cbEstadoAEAT.CustomItemHeight = -1;
            this.cbEstadoAEAT.DisplayImageMember = null;
            this.cbEstadoAEAT.FormattingEnabled = true;
            this.cbEstadoAEAT.Location = new System.Drawing.Point(262, 147);
            this.cbEstadoAEAT.Name = "cbEstadoAEAT";
            this.cbEstadoAEAT.Size = new System.Drawing.Size(121, 25);
            this.cbEstadoAEAT.Style = "";
            this.cbEstadoAEAT.TabIndex = 9;
            // 
            // BusquedaAsientosOtros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelGeneral);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BusquedaAsientosOtros";
            this.Size = new System.Drawing.Size(1147, 338);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewpanelGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelGeneral;
        private brinoria.objetos.ewlabel lblExportado;
        private brinoria.objetos.ewlabel lblTipoAsiento;
        private brinoria.objetos.ewlabel lblRefCastastralIni;
        private brinoria.objetos.ewlabel lblRefCastastralFin;
        private brinoria.objetos.ewlabel lblExportadoAsesoria;
        private brinoria.objetos.ewlabel lblRefCatastral;
        private brinoria.objetos.ewlabel lblOperación;
        private brinoria.objetos.ewlabel lblEstadoAEAT;
        private brinoria.docsven.txtNota txtNotaFin;
        private brinoria.docsven.txtNota txtNotaIni;
        private botones.btBrowAsientos btBrowNotaFin;
        private botones.btBrowAsientos btBrowNotaIni;
        private CallaBex.Controls.ComboBox cbEstadoAEAT;
        private CallaBex.Controls.ComboBox cbExportadoAsesoria;
        private CallaBex.Controls.ComboBox cbExportado;
        private CallaBex.Controls.ComboBox cbTipoAsiento;
        private CallaBex.Controls.ComboBox cbOperacion;
    }
}
