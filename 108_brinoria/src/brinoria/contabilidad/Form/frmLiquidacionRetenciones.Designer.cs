using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    // Form independente del Form frmLiquidacionRetenciones que generado por el diseñador.
    // Responsabilidades:
    // - Definir el Form y todos sus objetos dentro del método InitializeComponent()
    partial class frmLiquidacionRetenciones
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLiquidacionRetenciones));
            this.ewPanelTituloPeriodo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFinPeriodoReper = new brinoria.objetos.ewlabel();
            this.ewlbPeriodo = new brinoria.objetos.ewlabel();
            this.ewlblFechaAsiLiq = new brinoria.objetos.ewlabel();
            this.ewFechaAsiLiq = new brinoria.objetos.ewdate();
            this.ewtxtPeriodo = new brinoria.objetos.ewtextbox();
            this.ewlblNumPrimPagReper = new brinoria.objetos.ewlabel();
            this.ewlblFinPeriodoSopor = new brinoria.objetos.ewlabel();
            this.ewlblNumPrimPagSopor = new brinoria.objetos.ewlabel();
            this.ewchGenAsiLiq = new brinoria.objetos.ewcheckbox();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.ewPanelTituloRepercutido = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloSoportado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelPeriodo = new brinoria.objetos.ewpanel();
            this.ewtxtEjercicio = new brinoria.objetos.ewtextbox();
            this.ewpanelRepercutido = new brinoria.objetos.ewpanel();
            this.ewFechaFinPeriodoReper = new brinoria.objetos.ewdate();
            this.ewnumPrimPagReper = new brinoria.objetos.ewnumericupdown();
            this.ewpanelSoportado = new brinoria.objetos.ewpanel();
            this.ewFechaFinPeriodoSopor = new brinoria.objetos.ewdate();
            this.ewnumPrimPagSopor = new brinoria.objetos.ewnumericupdown();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewchVerAsiento = new brinoria.objetos.ewcheckbox();
            this.txtBanco = new brinoria.txtbox.UserControls.txtCuenta();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloPeriodo.SuspendLayout();
            this.ewPanelTituloRepercutido.SuspendLayout();
            this.ewPanelTituloSoportado.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewpanelPeriodo.SuspendLayout();
            this.ewpanelRepercutido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagReper)).BeginInit();
            this.ewpanelSoportado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagSopor)).BeginInit();
            this.ewpanelOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(398, 373);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(234, 487);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabStop = false;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(273, 373);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloPeriodo
            // 
            this.ewPanelTituloPeriodo._Panel.AllowDrop = true;
            this.ewPanelTituloPeriodo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPeriodo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPeriodo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloPeriodo._Panel.Name = "_Panel";
            this.ewPanelTituloPeriodo._Panel.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloPeriodo._Panel.TabIndex = 1;
            this.ewPanelTituloPeriodo._Titulo = "Periodo a liquidar";
            this.ewPanelTituloPeriodo.AllowDrop = true;
            this.ewPanelTituloPeriodo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPeriodo.Location = new System.Drawing.Point(10, 4);
            this.ewPanelTituloPeriodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloPeriodo.Name = "ewPanelTituloPeriodo";
            this.ewPanelTituloPeriodo.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloPeriodo.TabIndex = 0;
            this.ewPanelTituloPeriodo.TabStop = false;
            // 
            // ewlblFinPeriodoReper
            // 
            this.ewlblFinPeriodoReper.AutoSize = true;
            this.ewlblFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoReper.Location = new System.Drawing.Point(15, 8);
            this.ewlblFinPeriodoReper.Name = "ewlblFinPeriodoReper";
            this.ewlblFinPeriodoReper.Size = new System.Drawing.Size(172, 17);
            this.ewlblFinPeriodoReper.TabIndex = 12;
            this.ewlblFinPeriodoReper.Text = "Fin del periodo repercutido:";
            // 
            // ewlbPeriodo
            // 
            this.ewlbPeriodo.AutoSize = true;
            this.ewlbPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlbPeriodo.ForeColor = System.Drawing.Color.Black;
            this.ewlbPeriodo.Location = new System.Drawing.Point(15, 7);
            this.ewlbPeriodo.Name = "ewlbPeriodo";
            this.ewlbPeriodo.Size = new System.Drawing.Size(57, 17);
            this.ewlbPeriodo.TabIndex = 11;
            this.ewlbPeriodo.Text = "Periodo:";
            // 
            // ewlblFechaAsiLiq
            // 
            this.ewlblFechaAsiLiq.AutoSize = true;
            this.ewlblFechaAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFechaAsiLiq.Location = new System.Drawing.Point(252, 10);
            this.ewlblFechaAsiLiq.Name = "ewlblFechaAsiLiq";
            this.ewlblFechaAsiLiq.Size = new System.Drawing.Size(90, 17);
            this.ewlblFechaAsiLiq.TabIndex = 13;
            this.ewlblFechaAsiLiq.Text = "Fecha asiento:";
            // 
            // ewFechaAsiLiq
            // 
            this.ewFechaAsiLiq._ErrorValidation = false;
            this.ewFechaAsiLiq._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAsiLiq._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaAsiLiq._Intervalo_Ejercicio = false;
            this.ewFechaAsiLiq.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaAsiLiq.Enabled = false;
            this.ewFechaAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaAsiLiq.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaAsiLiq.Location = new System.Drawing.Point(350, 7);
            this.ewFechaAsiLiq.Name = "ewFechaAsiLiq";
            this.ewFechaAsiLiq.Size = new System.Drawing.Size(107, 24);
            this.ewFechaAsiLiq.TabIndex = 1;
            // 
            // ewtxtPeriodo
            // 
            this.ewtxtPeriodo._CanChangeStyle = false;
            this.ewtxtPeriodo._ErrorValidation = false;
            this.ewtxtPeriodo._NoMostrarTecladoTactil = false;
            this.ewtxtPeriodo._PasswordChar = '\0';
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtPeriodo._SoloNumeros = false;
            this.ewtxtPeriodo._Tactil_Teclat_Numeric = false;
            this.ewtxtPeriodo._Tooltip = "";
            this.ewtxtPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtPeriodo.Location = new System.Drawing.Point(340, 4);
            this.ewtxtPeriodo.MaxLength = 10;
            this.ewtxtPeriodo.Name = "ewtxtPeriodo";
            this.ewtxtPeriodo.Size = new System.Drawing.Size(81, 25);
            this.ewtxtPeriodo.TabIndex = 0;
            this.ewtxtPeriodo.TabStop = false;
            this.ewtxtPeriodo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblNumPrimPagReper
            // 
            this.ewlblNumPrimPagReper.AutoSize = true;
            this.ewlblNumPrimPagReper.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumPrimPagReper.Location = new System.Drawing.Point(15, 42);
            this.ewlblNumPrimPagReper.Name = "ewlblNumPrimPagReper";
            this.ewlblNumPrimPagReper.Size = new System.Drawing.Size(121, 17);
            this.ewlblNumPrimPagReper.TabIndex = 14;
            this.ewlblNumPrimPagReper.Text = "Nº primera página:";
            // 
            // ewlblFinPeriodoSopor
            // 
            this.ewlblFinPeriodoSopor.AutoSize = true;
            this.ewlblFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblFinPeriodoSopor.Location = new System.Drawing.Point(15, 11);
            this.ewlblFinPeriodoSopor.Name = "ewlblFinPeriodoSopor";
            this.ewlblFinPeriodoSopor.Size = new System.Drawing.Size(166, 17);
            this.ewlblFinPeriodoSopor.TabIndex = 16;
            this.ewlblFinPeriodoSopor.Text = "Fin del periodo soportado:";
            // 
            // ewlblNumPrimPagSopor
            // 
            this.ewlblNumPrimPagSopor.AutoSize = true;
            this.ewlblNumPrimPagSopor.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumPrimPagSopor.Location = new System.Drawing.Point(15, 45);
            this.ewlblNumPrimPagSopor.Name = "ewlblNumPrimPagSopor";
            this.ewlblNumPrimPagSopor.Size = new System.Drawing.Size(121, 17);
            this.ewlblNumPrimPagSopor.TabIndex = 17;
            this.ewlblNumPrimPagSopor.Text = "Nº primera página:";
            // 
            // ewchGenAsiLiq
            // 
            this.ewchGenAsiLiq._GuardarEnSettings = false;
            this.ewchGenAsiLiq._OpcionConfiguracion = "";
            this.ewchGenAsiLiq._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchGenAsiLiq._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchGenAsiLiq.AutoSize = true;
            this.ewchGenAsiLiq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchGenAsiLiq.Location = new System.Drawing.Point(17, 9);
            this.ewchGenAsiLiq.Name = "ewchGenAsiLiq";
            this.ewchGenAsiLiq.Size = new System.Drawing.Size(206, 21);
            this.ewchGenAsiLiq.TabIndex = 0;
            this.ewchGenAsiLiq.Text = "Generar asiento de liquidación";
            this.ewchGenAsiLiq.UseVisualStyleBackColor = true;
            // 
            // ewlblBanco
            // 
            this.ewlblBanco.AutoSize = true;
            this.ewlblBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblBanco.Location = new System.Drawing.Point(14, 87);
            this.ewlblBanco.Name = "ewlblBanco";
            this.ewlblBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlblBanco.TabIndex = 20;
            this.ewlblBanco.Text = "Cuenta:";
            // 
            // ewPanelTituloRepercutido
            // 
            this.ewPanelTituloRepercutido._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRepercutido._Panel.Name = "_Panel";
            this.ewPanelTituloRepercutido._Panel.Size = new System.Drawing.Size(538, 113);
            this.ewPanelTituloRepercutido._Panel.TabIndex = 1;
            this.ewPanelTituloRepercutido._Titulo = "Periodo repercutido";
            this.ewPanelTituloRepercutido.AllowDrop = true;
            this.ewPanelTituloRepercutido.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRepercutido.Location = new System.Drawing.Point(10, 66);
            this.ewPanelTituloRepercutido.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRepercutido.Name = "ewPanelTituloRepercutido";
            this.ewPanelTituloRepercutido.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloRepercutido.TabIndex = 0;
            this.ewPanelTituloRepercutido.TabStop = false;
            // 
            // ewPanelTituloSoportado
            // 
            this.ewPanelTituloSoportado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSoportado._Panel.Name = "_Panel";
            this.ewPanelTituloSoportado._Panel.Size = new System.Drawing.Size(538, 113);
            this.ewPanelTituloSoportado._Panel.TabIndex = 1;
            this.ewPanelTituloSoportado._Titulo = "Periodo soportado";
            this.ewPanelTituloSoportado.AllowDrop = true;
            this.ewPanelTituloSoportado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSoportado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSoportado.Location = new System.Drawing.Point(10, 135);
            this.ewPanelTituloSoportado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSoportado.Name = "ewPanelTituloSoportado";
            this.ewPanelTituloSoportado.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloSoportado.TabIndex = 0;
            this.ewPanelTituloSoportado.TabStop = false;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(538, 113);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(10, 210);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(507, 24);
            this.ewPanelTituloOpciones.TabIndex = 0;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewpanelPeriodo
            // 
            this.ewpanelPeriodo.Controls.Add(this.ewlbPeriodo);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtEjercicio);
            this.ewpanelPeriodo.Controls.Add(this.ewtxtPeriodo);
            this.ewpanelPeriodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPeriodo.Location = new System.Drawing.Point(10, 30);
            this.ewpanelPeriodo.Name = "ewpanelPeriodo";
            this.ewpanelPeriodo.Size = new System.Drawing.Size(507, 33);
            this.ewpanelPeriodo.TabIndex = 0;
            // 
            // ewtxtEjercicio
            // 
            this.ewtxtEjercicio._CanChangeStyle = false;
            this.ewtxtEjercicio._ErrorValidation = false;
            this.ewtxtEjercicio._NoMostrarTecladoTactil = false;
            this.ewtxtEjercicio._PasswordChar = '\0';
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtEjercicio._SoloNumeros = false;
            this.ewtxtEjercicio._Tactil_Teclat_Numeric = false;
            this.ewtxtEjercicio._Tooltip = "";
            this.ewtxtEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtEjercicio.Location = new System.Drawing.Point(255, 4);
            this.ewtxtEjercicio.MaxLength = 10;
            this.ewtxtEjercicio.Name = "ewtxtEjercicio";
            this.ewtxtEjercicio.Size = new System.Drawing.Size(81, 25);
            this.ewtxtEjercicio.TabIndex = 0;
            this.ewtxtEjercicio.TabStop = false;
            this.ewtxtEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelRepercutido
            // 
            this.ewpanelRepercutido.Controls.Add(this.ewlblFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewFechaFinPeriodoReper);
            this.ewpanelRepercutido.Controls.Add(this.ewlblNumPrimPagReper);
            this.ewpanelRepercutido.Controls.Add(this.ewnumPrimPagReper);
            this.ewpanelRepercutido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepercutido.Location = new System.Drawing.Point(10, 92);
            this.ewpanelRepercutido.Name = "ewpanelRepercutido";
            this.ewpanelRepercutido.Size = new System.Drawing.Size(507, 38);
            this.ewpanelRepercutido.TabIndex = 0;
            this.ewpanelRepercutido.TabStop = true;
            // 
            // ewFechaFinPeriodoReper
            // 
            this.ewFechaFinPeriodoReper._ErrorValidation = false;
            this.ewFechaFinPeriodoReper._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoReper._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoReper._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoReper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoReper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoReper.Location = new System.Drawing.Point(255, 7);
            this.ewFechaFinPeriodoReper.Name = "ewFechaFinPeriodoReper";
            this.ewFechaFinPeriodoReper.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoReper.TabIndex = 0;
            // 
            // ewnumPrimPagReper
            // 
            this.ewnumPrimPagReper._ErrorValidation = false;
            this.ewnumPrimPagReper._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrimPagReper._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrimPagReper._ReadOnly = false;
            this.ewnumPrimPagReper._SelectOnEntry = false;
            this.ewnumPrimPagReper._Tooltip = "";
            this.ewnumPrimPagReper.Enabled = false;
            this.ewnumPrimPagReper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrimPagReper.Location = new System.Drawing.Point(255, 40);
            this.ewnumPrimPagReper.Maximum = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.ewnumPrimPagReper.Name = "ewnumPrimPagReper";
            this.ewnumPrimPagReper.Size = new System.Drawing.Size(107, 24);
            this.ewnumPrimPagReper.TabIndex = 1;
            this.ewnumPrimPagReper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrimPagReper.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelSoportado
            // 
            this.ewpanelSoportado.Controls.Add(this.ewlblFinPeriodoSopor);
            this.ewpanelSoportado.Controls.Add(this.ewFechaFinPeriodoSopor);
            this.ewpanelSoportado.Controls.Add(this.ewlblNumPrimPagSopor);
            this.ewpanelSoportado.Controls.Add(this.ewnumPrimPagSopor);
            this.ewpanelSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSoportado.Location = new System.Drawing.Point(10, 162);
            this.ewpanelSoportado.Name = "ewpanelSoportado";
            this.ewpanelSoportado.Size = new System.Drawing.Size(507, 42);
            this.ewpanelSoportado.TabIndex = 2;
            this.ewpanelSoportado.TabStop = true;
            // 
            // ewFechaFinPeriodoSopor
            // 
            this.ewFechaFinPeriodoSopor._ErrorValidation = false;
            this.ewFechaFinPeriodoSopor._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoSopor._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaFinPeriodoSopor._Intervalo_Ejercicio = false;
            this.ewFechaFinPeriodoSopor.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewFechaFinPeriodoSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaFinPeriodoSopor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaFinPeriodoSopor.Location = new System.Drawing.Point(255, 8);
            this.ewFechaFinPeriodoSopor.Name = "ewFechaFinPeriodoSopor";
            this.ewFechaFinPeriodoSopor.Size = new System.Drawing.Size(107, 24);
            this.ewFechaFinPeriodoSopor.TabIndex = 0;
            // 
            // ewnumPrimPagSopor
            // 
            this.ewnumPrimPagSopor._ErrorValidation = false;
            this.ewnumPrimPagSopor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrimPagSopor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrimPagSopor._ReadOnly = false;
            this.ewnumPrimPagSopor._SelectOnEntry = false;
            this.ewnumPrimPagSopor._Tooltip = "";
            this.ewnumPrimPagSopor.Enabled = false;
            this.ewnumPrimPagSopor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrimPagSopor.Location = new System.Drawing.Point(255, 42);
            this.ewnumPrimPagSopor.Maximum = new decimal(new int[] {
            276447231,
            23283,
            0,
            0});
            this.ewnumPrimPagSopor.Name = "ewnumPrimPagSopor";
            this.ewnumPrimPagSopor.Size = new System.Drawing.Size(107, 24);
            this.ewnumPrimPagSopor.TabIndex = 1;
            this.ewnumPrimPagSopor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrimPagSopor.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Controls.Add(this.ewchGenAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewlblFechaAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewFechaAsiLiq);
            this.ewpanelOpciones.Controls.Add(this.ewchVerAsiento);
            this.ewpanelOpciones.Controls.Add(this.ewlblBanco);
            this.ewpanelOpciones.Controls.Add(this.txtBanco);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(10, 238);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(507, 127);
            this.ewpanelOpciones.TabIndex = 3;
            this.ewpanelOpciones.TabStop = true;
            // 
            // ewchVerAsiento
            // 
            this.ewchVerAsiento._GuardarEnSettings = false;
            this.ewchVerAsiento._OpcionConfiguracion = "";
            this.ewchVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchVerAsiento.AutoSize = true;
            this.ewchVerAsiento.Enabled = false;
            this.ewchVerAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchVerAsiento.Location = new System.Drawing.Point(17, 48);
            this.ewchVerAsiento.Name = "ewchVerAsiento";
            this.ewchVerAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewchVerAsiento.TabIndex = 2;
            this.ewchVerAsiento.Text = "Presentar asiento";
            this.ewchVerAsiento.UseVisualStyleBackColor = true;
            // 
            // txtBanco
            // 
            this.txtBanco._Alto_Despleg_Combo = 106;
            this.txtBanco._Ancho_Despleg_Combo = 197;
            this.txtBanco._AnchoCombo = 0;
            this.txtBanco._Autoload_Mante_FirstValue = false;
            this.txtBanco._CaracterAncho = ' ';
            this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco._CrearManteSiCodigoNoExiste = true;
            this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
            this.txtBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBanco._Mostrar_Mensaje = true;
            this.txtBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco.Enabled = false;
            this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco.Location = new System.Drawing.Point(65, 85);
            this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco.Name = "txtBanco";
            this.txtBanco.Size = new System.Drawing.Size(422, 25);
            this.txtBanco.TabIndex = 3;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // AcceptButton
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 425);
            this.Controls.Add(this.ewPanelTituloPeriodo);
            this.Controls.Add(this.ewpanelPeriodo);
            this.Controls.Add(this.ewPanelTituloRepercutido);
            this.Controls.Add(this.ewpanelRepercutido);
            this.Controls.Add(this.ewPanelTituloSoportado);
            this.Controls.Add(this.ewpanelSoportado);
            this.Controls.Add(this.ewPanelTituloOpciones);
            this.Controls.Add(this.ewpanelOpciones);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmLiquidacionRetenciones";
            this.Text = "Liquidación de retenciones";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelOpciones, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloOpciones, 0);
            this.Controls.SetChildIndex(this.ewpanelSoportado, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSoportado, 0);
            this.Controls.SetChildIndex(this.ewpanelRepercutido, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloRepercutido, 0);
            this.Controls.SetChildIndex(this.ewpanelPeriodo, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloPeriodo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloPeriodo.ResumeLayout(false);
            this.ewPanelTituloRepercutido.ResumeLayout(false);
            this.ewPanelTituloSoportado.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewpanelPeriodo.ResumeLayout(false);
            this.ewpanelPeriodo.PerformLayout();
            this.ewpanelRepercutido.ResumeLayout(false);
            this.ewpanelRepercutido.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagReper)).EndInit();
            this.ewpanelSoportado.ResumeLayout(false);
            this.ewpanelSoportado.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrimPagSopor)).EndInit();
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ewPanelTitulo ewPanelTituloPeriodo;
        private ewlabel ewlblFinPeriodoReper;
        private ewlabel ewlbPeriodo;
        private ewlabel ewlblFechaAsiLiq;
        private ewdate ewFechaAsiLiq;
        private ewtextbox ewtxtPeriodo;
        private ewlabel ewlblNumPrimPagReper;
        private ewlabel ewlblFinPeriodoSopor;
        private ewlabel ewlblNumPrimPagSopor;
        private ewcheckbox ewchGenAsiLiq;
        private ewlabel ewlblBanco;
        private ewPanelTitulo ewPanelTituloRepercutido;
        private ewPanelTitulo ewPanelTituloSoportado;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewpanel ewpanelPeriodo;
        private ewpanel ewpanelRepercutido;
        private ewpanel ewpanelSoportado;
        private ewpanel ewpanelOpciones;
        private ewtextbox ewtxtEjercicio;
        private ewdate ewFechaFinPeriodoReper;
        private ewdate ewFechaFinPeriodoSopor;
        private ewnumericupdown ewnumPrimPagReper;
        private ewnumericupdown ewnumPrimPagSopor;
        private ewcheckbox ewchVerAsiento;
        private txtCuenta txtBanco;
    }
}
