using brinoria.db;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.gestdoc.Visual.Forms
{
    partial class frmFiltroPropiedades
    {

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanelPropiedades = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtextbox = new brinoria.objetos.ewtextbox();
            this.ewcomboboxPropiedad = new brinoria.objetos.ewcombobox();
            this.ewcheckboxPropiedad = new brinoria.objetos.ewcheckbox();
            this.ewNumericUpDown = new brinoria.objetos.ewnumericupdown();
            this.ewdate = new brinoria.objetos.ewdate();
            this.ewlabelInformacion = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloFiltros.SuspendLayout();
            this.ewFlowLayoutPanelPropiedades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(210, 118);
            this.btDocCancelar1.TabIndex = 7;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(231, 118);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(85, 118);
            this.btDocAceptar1.TabIndex = 6;
            // 
            // ewPanelTituloFiltros._Panel
            // 
            this.ewPanelTituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiltros._Panel.Name = "_Panel";
            this.ewPanelTituloFiltros._Panel.Size = new System.Drawing.Size(200, 266);
            this.ewPanelTituloFiltros._Panel.TabIndex = 1;
            this.ewPanelTituloFiltros._Titulo = "Filtro de la propiedad";
            this.ewPanelTituloFiltros.AllowDrop = true;
            this.ewPanelTituloFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiltros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltros.Location = new System.Drawing.Point(1, 1);
            this.ewPanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
            this.ewPanelTituloFiltros.Size = new System.Drawing.Size(336, 25);
            this.ewPanelTituloFiltros.TabIndex = 12;
            this.ewPanelTituloFiltros.TabStop = false;
            // 
            // ewFlowLayoutPanelPropiedades
            // 
            this.ewFlowLayoutPanelPropiedades.Controls.Add(this.ewtextbox);
            this.ewFlowLayoutPanelPropiedades.Controls.Add(this.ewcomboboxPropiedad);
            this.ewFlowLayoutPanelPropiedades.Controls.Add(this.ewcheckboxPropiedad);
            this.ewFlowLayoutPanelPropiedades.Controls.Add(this.ewNumericUpDown);
            this.ewFlowLayoutPanelPropiedades.Controls.Add(this.ewdate);
            this.ewFlowLayoutPanelPropiedades.Location = new System.Drawing.Point(9, 82);
            this.ewFlowLayoutPanelPropiedades.Name = "ewFlowLayoutPanelPropiedades";
            this.ewFlowLayoutPanelPropiedades.Size = new System.Drawing.Size(322, 29);
            this.ewFlowLayoutPanelPropiedades.TabIndex = 0;
            // 
            // ewtextbox
            // 
            this.ewtextbox._CanChangeStyle = false;
            this.ewtextbox._NoMostrarTecladoTactil = false;
            this.ewtextbox._PasswordChar = '\0';
            this.ewtextbox._SoloNumeros = false;
            this.ewtextbox._Tactil_Teclat_Numeric = false;
            this.ewtextbox._Tooltip = "";
            this.ewtextbox.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextbox.Location = new System.Drawing.Point(3, 3);
            this.ewtextbox.Name = "ewtextbox";
            this.ewtextbox.Size = new System.Drawing.Size(312, 22);
            this.ewtextbox.TabIndex = 0;
            this.ewtextbox.Visible = false;
            // 
            // ewcomboboxPropiedad
            // 
            this.ewcomboboxPropiedad._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxPropiedad._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboboxPropiedad.FormattingEnabled = true;
            this.ewcomboboxPropiedad.Location = new System.Drawing.Point(3, 31);
            this.ewcomboboxPropiedad.Name = "ewcomboboxPropiedad";
            this.ewcomboboxPropiedad.Size = new System.Drawing.Size(312, 24);
            this.ewcomboboxPropiedad.TabIndex = 4;
            this.ewcomboboxPropiedad.Visible = false;
            // 
            // ewcheckboxPropiedad
            // 
            this.ewcheckboxPropiedad._GuardarEnSettings = false;
            this.ewcheckboxPropiedad._OpcionConfiguracion = "";
            this.ewcheckboxPropiedad.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcheckboxPropiedad.Location = new System.Drawing.Point(3, 61);
            this.ewcheckboxPropiedad.Name = "ewcheckboxPropiedad";
            this.ewcheckboxPropiedad.Size = new System.Drawing.Size(271, 24);
            this.ewcheckboxPropiedad.TabIndex = 3;
            this.ewcheckboxPropiedad.UseVisualStyleBackColor = true;
            this.ewcheckboxPropiedad.Visible = false;
            // 
            // ewNumericUpDown
            // 
            this.ewNumericUpDown._ReadOnly = false;
            this.ewNumericUpDown._SelectOnEntry = false;
            this.ewNumericUpDown._Tooltip = "";
            this.ewNumericUpDown.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewNumericUpDown.Location = new System.Drawing.Point(3, 91);
            this.ewNumericUpDown.Name = "ewNumericUpDown";
            this.ewNumericUpDown.Size = new System.Drawing.Size(156, 22);
            this.ewNumericUpDown.TabIndex = 2;
            this.ewNumericUpDown.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewNumericUpDown.Visible = false;
            // 
            // ewdate
            // 
            this.ewdate._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdate._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdate._Intervalo_Ejercicio = false;
            this.ewdate.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdate.Location = new System.Drawing.Point(165, 91);
            this.ewdate.Name = "ewdate";
            this.ewdate.Size = new System.Drawing.Size(130, 24);
            this.ewdate.TabIndex = 1;
            this.ewdate.Visible = false;
            // 
            // ewlabelInformacion
            // 
            this.ewlabelInformacion.AutoSize = true;
            this.ewlabelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInformacion.Location = new System.Drawing.Point(10, 35);
            this.ewlabelInformacion.MaximumSize = new System.Drawing.Size(320, 50);
            this.ewlabelInformacion.Name = "ewlabelInformacion";
            this.ewlabelInformacion.Size = new System.Drawing.Size(288, 17);
            this.ewlabelInformacion.TabIndex = 13;
            this.ewlabelInformacion.Text = "Especifique el valor para la propiedad adicional";
            // 
            // frmFiltroPropiedades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 171);
            this.Controls.Add(this.ewlabelInformacion);
            this.Controls.Add(this.ewPanelTituloFiltros);
            this.Controls.Add(this.ewFlowLayoutPanelPropiedades);
            this.Name = "frmFiltroPropiedades";
            this.Text = "Propiedad adicional";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewFlowLayoutPanelPropiedades, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFiltros, 0);
            this.Controls.SetChildIndex(this.ewlabelInformacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloFiltros.ResumeLayout(false);
            this.ewFlowLayoutPanelPropiedades.ResumeLayout(false);
            this.ewFlowLayoutPanelPropiedades.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewFlowLayoutPanel ewFlowLayoutPanelPropiedades;
        private ewtextbox ewtextbox;
        private ewPanelTitulo ewPanelTituloFiltros;
        private ewnumericupdown ewNumericUpDown;
        private ewcheckbox ewcheckboxPropiedad;
        private ewcombobox ewcomboboxPropiedad;
        private ewdate ewdate;
        private ewlabel ewlabelInformacion;
    }
}
