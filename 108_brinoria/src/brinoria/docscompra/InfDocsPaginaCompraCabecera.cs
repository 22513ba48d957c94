/*
 * A WinForms header page for purchase documents. It lays out the warehouse, payment, manager,
 * operator and work fields in a five-row table, with the ISP and RECC check controls in the first
 * two rows. When the handle is created, global settings decide which optional rows and controls
 * stay visible. _Binding hands the current document to every child control, and _Refresh then asks
 * each child to reload. Both methods do nothing while no document is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public class InfDocsPaginaCompraCabecera : brinoria.objetos.InfDocsPaginaBase
    {
        private IContainer components;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelInformacion;
        private brinoria.objetos.ewpanel ewpanelAlmacen;
        private brinoria.objetos.ewpanel ewpanelFormaPago;
        private brinoria.objetos.ewpanel ewpanelEncargado;
        private brinoria.objetos.ewpanel ewpanelOperario;
        private brinoria.objetos.ewpanel ewpanelObra;
        private brinoria.objetos.ewlabel ewlabelAlmacen;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlabelFormaPago;
        private brinoria.txtbox.UserControls.txtFormaPagoCompras txtFormaPagoCompras;
        private brinoria.objetos.ewlabel ewlabelEncargado;
        private txtEncargado txtEncargado;
        private brinoria.objetos.ewlabel ewlabelOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewlabel ewlabelObras;
        private brinoria.txtbox.UserControls.txtObraCompras txtObraCompras;
        private chIsp chIsp;
        private chRecc chRecc;

        public InfDocsPaginaCompraCabecera()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This runs after InitializeComponent, so it overrides designer visibility using global
        /// variables read at handle creation.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!DesignMode)
            {
                bool op;
                // The operator row is hidden only outside the global design mode. Profile editing
                // always shows it, and otherwise "wl_Opercomp" decides.
                if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_designmode", true)))
                {
                    op = Convert.ToBoolean(brinoria.global.EW_GLOBAL._EdicionPerfiles);
                    if (!op)
                    {
                        op = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Opercomp"));
                    }
                    if (!op)
                    {
                        txtOperario.Visible = false;
                        ewlabelOperario.Visible = false;
                        ewpanelOperario.Visible = false;
                        // Rows are percent-sized at 20% each, so zeroing row 3 spreads its space
                        // over the remaining four rows, about 35 px each of 140.
                        ewtablelayoutpanelInformacion.RowStyles[3].Height = 0;
                    }
                }
                // The work field shows in the designer, during profile editing, or when "wl_obra"
                // is true. Its panel row keeps its height when hidden.
                op = DesignMode || Convert.ToBoolean(brinoria.global.EW_GLOBAL._EdicionPerfiles) ||
                    Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));
                txtObraCompras.Visible = op;
                ewlabelObras.Visible = op;
                // The designer's "Obras:" caption is replaced by the trimmed "wc_desobra" value
                // plus a colon.
                ewlabelObras.Text = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim() + ":";

                // ISP follows the same flag even though it sits in the warehouse row.
                chIsp.Visible = op;
            }
        }
        /// <summary>
        /// Child controls only see a document after _Binding has passed it to them.
        /// </summary>
        public override void _Refresh()
        {           
            if (_Documento == null)
            {
                return;
            }
            this.txtAlmacen._Refresh();
            this.txtFormaPagoCompras._Refresh();
            this.txtEncargado._Refresh();
            this.txtOperario._Refresh();
            this.txtObraCompras._Refresh();
            this.chIsp._Refresh();
            this.chRecc._Refresh();
        }
        /// <summary>
        /// Every child gets the same document instance, so they all edit one shared document.
        /// </summary>
        public override void _Binding()
        {
            if (_Documento == null)
            {
                return;
            }
            this.txtAlmacen._Documento = _Documento;
            this.txtFormaPagoCompras._Documento=_Documento;
            this.txtEncargado._Documento = _Documento;
            this.txtOperario._Documento = _Documento;
            this.txtObraCompras._Documento = _Documento;
            this.chIsp._Documento = _Documento;
            this.chRecc._Documento = _Documento;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each row holds a 28 px panel, and the ISP and RECC controls are anchored top-right at
        /// x=348. Code lists come from embedded resources, and the work field starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InfDocsPaginaCompraCabecera));
            this.ewtablelayoutpanelInformacion = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelAlmacen = new brinoria.objetos.ewpanel();
            this.chIsp = new chIsp();
            this.ewlabelAlmacen = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewpanelFormaPago = new brinoria.objetos.ewpanel();
            this.chRecc = new chRecc();
            this.ewlabelFormaPago = new brinoria.objetos.ewlabel();
            this.txtFormaPagoCompras = new brinoria.txtbox.UserControls.txtFormaPagoCompras();
            this.ewpanelEncargado = new brinoria.objetos.ewpanel();
            this.ewlabelEncargado = new brinoria.objetos.ewlabel();
            this.txtEncargado = new txtEncargado();
            this.ewpanelOperario = new brinoria.objetos.ewpanel();
            this.ewlabelOperario = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.ewpanelObra = new brinoria.objetos.ewpanel();
            this.ewlabelObras = new brinoria.objetos.ewlabel();
            this.txtObraCompras = new brinoria.txtbox.UserControls.txtObraCompras();
            this.ewtablelayoutpanelInformacion.SuspendLayout();
            this.ewpanelAlmacen.SuspendLayout();
            this.ewpanelFormaPago.SuspendLayout();
            this.ewpanelEncargado.SuspendLayout();
            this.ewpanelOperario.SuspendLayout();
            this.ewpanelObra.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelInformacion
            // 
            this.ewtablelayoutpanelInformacion.ColumnCount = 1;
            this.ewtablelayoutpanelInformacion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelAlmacen, 0, 0);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelFormaPago, 0, 1);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelEncargado, 0, 2);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelOperario, 0, 3);
            this.ewtablelayoutpanelInformacion.Controls.Add(this.ewpanelObra, 0, 4);
            this.ewtablelayoutpanelInformacion.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelInformacion.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelInformacion.Location = new Point(0, 0);
            this.ewtablelayoutpanelInformacion.Margin = new Padding(0);
            this.ewtablelayoutpanelInformacion.Name = "ewtablelayoutpanelInformacion";
            this.ewtablelayoutpanelInformacion.RowCount = 5;
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.ewtablelayoutpanelInformacion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.ewtablelayoutpanelInformacion.Size = new Size(405, 140);
            this.ewtablelayoutpanelInformacion.TabIndex = 0;
            // 
            // ewpanelAlmacen
            // 
            this.ewpanelAlmacen.Controls.Add(this.chIsp);
            this.ewpanelAlmacen.Controls.Add(this.ewlabelAlmacen);
            this.ewpanelAlmacen.Controls.Add(this.txtAlmacen);
            this.ewpanelAlmacen.Dock = DockStyle.Fill;
            this.ewpanelAlmacen.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelAlmacen.Location = new Point(0, 0);
            this.ewpanelAlmacen.Margin = new Padding(0);
            this.ewpanelAlmacen.Name = "ewpanelAlmacen";
            this.ewpanelAlmacen.Size = new Size(405, 28);
            this.ewpanelAlmacen.TabIndex = 0;
            // 
            // chIsp
            // 
            this.chIsp._Documento = null;
            this.chIsp._Enabled = true;
            this.chIsp._GuardarEnSettings = false;
            this.chIsp._OpcionConfiguracion = "";
            this.chIsp._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chIsp._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chIsp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chIsp.AutoSize = true;
            this.chIsp.Font = new Font("Segoe UI", 9.5F);
            this.chIsp.Location = new Point(348, 6);
            this.chIsp.Margin = new Padding(0);
            this.chIsp.Name = "chIsp";
            this.chIsp.Size = new Size(44, 21);
            this.chIsp.TabIndex = 3;
            this.chIsp.Text = "ISP";
            this.chIsp.UseVisualStyleBackColor = true;
            // 
            // ewlabelAlmacen
            // 
            this.ewlabelAlmacen.Anchor = AnchorStyles.Left;
            this.ewlabelAlmacen.AutoSize = true;
            this.ewlabelAlmacen.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelAlmacen.Location = new Point(12, 5);
            this.ewlabelAlmacen.Margin = new Padding(0);
            this.ewlabelAlmacen.Name = "ewlabelAlmacen";
            this.ewlabelAlmacen.Size = new Size(60, 17);
            this.ewlabelAlmacen.TabIndex = 2;
            this.ewlabelAlmacen.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._Font = new Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = (List<string>)resources.GetObject("txtAlmacen._ListaTodosCodigos");
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtAlmacen.Font = new Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new Point(110, 2);
            this.txtAlmacen.Margin = new Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new Size(221, 25);
            this.txtAlmacen.TabIndex = 0;
            // 
            // ewpanelFormaPago
            // 
            this.ewpanelFormaPago.Controls.Add(this.chRecc);
            this.ewpanelFormaPago.Controls.Add(this.ewlabelFormaPago);
            this.ewpanelFormaPago.Controls.Add(this.txtFormaPagoCompras);
            this.ewpanelFormaPago.Dock = DockStyle.Fill;
            this.ewpanelFormaPago.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelFormaPago.Location = new Point(0, 28);
            this.ewpanelFormaPago.Margin = new Padding(0);
            this.ewpanelFormaPago.Name = "ewpanelFormaPago";
            this.ewpanelFormaPago.Size = new Size(405, 28);
            this.ewpanelFormaPago.TabIndex = 1;
            // 
            // chRecc
            // 
            this.chRecc._Documento = null;
            this.chRecc._Enabled = true;
            this.chRecc._GuardarEnSettings = false;
            this.chRecc._OpcionConfiguracion = "";
            this.chRecc._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chRecc._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chRecc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chRecc.AutoSize = true;
            this.chRecc.Font = new Font("Segoe UI", 9.5F);
            this.chRecc.Location = new Point(348, 6);
            this.chRecc.Margin = new Padding(0);
            this.chRecc.Name = "chRecc";
            this.chRecc.Size = new Size(58, 21);
            this.chRecc.TabIndex = 4;
            this.chRecc.Text = "RECC";
            this.chRecc.UseVisualStyleBackColor = true;
            // 
            // ewlabelFormaPago
            // 
            this.ewlabelFormaPago.Anchor = AnchorStyles.Left;
            this.ewlabelFormaPago.AutoSize = true;
            this.ewlabelFormaPago.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelFormaPago.Location = new Point(12, 5);
            this.ewlabelFormaPago.Margin = new Padding(0);
            this.ewlabelFormaPago.Name = "ewlabelFormaPago";
            this.ewlabelFormaPago.Size = new Size(54, 17);
            this.ewlabelFormaPago.TabIndex = 3;
            this.ewlabelFormaPago.Text = "F. Pago:";
            // 
            // txtFormaPagoCompras
            // 
            this.txtFormaPagoCompras._Alto_Despleg_Combo = 106;
            this.txtFormaPagoCompras._Ancho_Despleg_Combo = 197;
            this.txtFormaPagoCompras._AnchoCombo = 0;
            this.txtFormaPagoCompras._Autoload_Mante_FirstValue = false;
            this.txtFormaPagoCompras._CaracterAncho = ' ';
            this.txtFormaPagoCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPagoCompras._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPagoCompras._Documento = null;
            this.txtFormaPagoCompras._Font = new Font("Segoe UI", 9.5F);
            this.txtFormaPagoCompras._ListaTodosCodigos = (List<string>)resources.GetObject("txtFormaPagoCompras._ListaTodosCodigos");
            this.txtFormaPagoCompras._Mostrar_Mensaje = true;
            this.txtFormaPagoCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPagoCompras.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtFormaPagoCompras.Font = new Font("Segoe UI", 9.5F);
            this.txtFormaPagoCompras.Location = new Point(110, 2);
            this.txtFormaPagoCompras.Margin = new Padding(0);
            this.txtFormaPagoCompras.Name = "txtFormaPagoCompras";
            this.txtFormaPagoCompras.Size = new Size(221, 25);
            this.txtFormaPagoCompras.TabIndex = 0;
            // 
            // ewpanelEncargado
            // 
            this.ewpanelEncargado.Controls.Add(this.ewlabelEncargado);
            this.ewpanelEncargado.Controls.Add(this.txtEncargado);
            this.ewpanelEncargado.Dock = DockStyle.Fill;
            this.ewpanelEncargado.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelEncargado.Location = new Point(0, 56);
            this.ewpanelEncargado.Margin = new Padding(0);
            this.ewpanelEncargado.Name = "ewpanelEncargado";
            this.ewpanelEncargado.Size = new Size(405, 28);
            this.ewpanelEncargado.TabIndex = 2;
            // 
            // ewlabelEncargado
            // 
            this.ewlabelEncargado.Anchor = AnchorStyles.Left;
            this.ewlabelEncargado.AutoSize = true;
            this.ewlabelEncargado.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelEncargado.Location = new Point(12, 5);
            this.ewlabelEncargado.Margin = new Padding(0);
            this.ewlabelEncargado.Name = "ewlabelEncargado";
            this.ewlabelEncargado.Size = new Size(74, 17);
            this.ewlabelEncargado.TabIndex = 1;
            this.ewlabelEncargado.Text = "Encargado:";
            // 
            // txtEncargado
            // 
            this.txtEncargado._CanChangeStyle = false;
            this.txtEncargado._Documento = null;
            this.txtEncargado._ErrorValidation = false;
            this.txtEncargado._NoMostrarTecladoTactil = false;
            this.txtEncargado._PasswordChar = '\0';
            this.txtEncargado._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtEncargado._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtEncargado._ReadOnly = false;
            this.txtEncargado._SoloNumeros = false;
            this.txtEncargado._Tactil_Teclat_Numeric = false;
            this.txtEncargado._Tooltip = "";
            this.txtEncargado.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtEncargado.Font = new Font("Segoe UI", 9.5F);
            this.txtEncargado.Location = new Point(110, 2);
            this.txtEncargado.Margin = new Padding(0);
            this.txtEncargado.Name = "txtEncargado";
            this.txtEncargado.Size = new Size(288, 24);
            this.txtEncargado.TabIndex = 0;
            // 
            // ewpanelOperario
            // 
            this.ewpanelOperario.Controls.Add(this.ewlabelOperario);
            this.ewpanelOperario.Controls.Add(this.txtOperario);
            this.ewpanelOperario.Dock = DockStyle.Fill;
            this.ewpanelOperario.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelOperario.Location = new Point(0, 84);
            this.ewpanelOperario.Margin = new Padding(0);
            this.ewpanelOperario.Name = "ewpanelOperario";
            this.ewpanelOperario.Size = new Size(405, 28);
            this.ewpanelOperario.TabIndex = 3;
            // 
            // ewlabelOperario
            // 
            this.ewlabelOperario.Anchor = AnchorStyles.Left;
            this.ewlabelOperario.AutoSize = true;
            this.ewlabelOperario.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelOperario.Location = new Point(12, 5);
            this.ewlabelOperario.Margin = new Padding(0);
            this.ewlabelOperario.Name = "ewlabelOperario";
            this.ewlabelOperario.Size = new Size(64, 17);
            this.ewlabelOperario.TabIndex = 3;
            this.ewlabelOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new Font("Segoe UI", 9.5F);
            this.txtOperario._ListaTodosCodigos = (List<string>)resources.GetObject("txtOperario._ListaTodosCodigos");
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtOperario.Font = new Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new Point(110, 2);
            this.txtOperario.Margin = new Padding(0);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new Size(284, 25);
            this.txtOperario.TabIndex = 0;
            // 
            // ewpanelObra
            // 
            this.ewpanelObra.Controls.Add(this.ewlabelObras);
            this.ewpanelObra.Controls.Add(this.txtObraCompras);
            this.ewpanelObra.Dock = DockStyle.Fill;
            this.ewpanelObra.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelObra.Location = new Point(0, 112);
            this.ewpanelObra.Margin = new Padding(0);
            this.ewpanelObra.Name = "ewpanelObra";
            this.ewpanelObra.Size = new Size(405, 28);
            this.ewpanelObra.TabIndex = 4;
            // 
            // ewlabelObras
            // 
            this.ewlabelObras.Anchor = AnchorStyles.Left;
            this.ewlabelObras.AutoSize = true;
            this.ewlabelObras.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelObras.Location = new Point(12, 5);
            this.ewlabelObras.Margin = new Padding(0);
            this.ewlabelObras.Name = "ewlabelObras";
            this.ewlabelObras.Size = new Size(47, 17);
            this.ewlabelObras.TabIndex = 2;
            this.ewlabelObras.Text = "Obras:";
            // 
            // txtObraCompras
            // 
            this.txtObraCompras._Alto_Despleg_Combo = 106;
            this.txtObraCompras._Ancho_Despleg_Combo = 197;
            this.txtObraCompras._AnchoCombo = 0;
            this.txtObraCompras._Autoload_Mante_FirstValue = false;
            this.txtObraCompras._CaracterAncho = ' ';
            this.txtObraCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObraCompras._CrearManteSiCodigoNoExiste = true;
            this.txtObraCompras._Documento = null;
            this.txtObraCompras._Font = new Font("Segoe UI", 9.5F);
            this.txtObraCompras._ListaTodosCodigos = (List<string>)resources.GetObject("txtObraCompras._ListaTodosCodigos");
            this.txtObraCompras._Mostrar_Mensaje = true;
            this.txtObraCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObraCompras.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtObraCompras.Font = new Font("Segoe UI", 9.5F);
            this.txtObraCompras.Location = new Point(110, 2);
            this.txtObraCompras.Margin = new Padding(0);
            this.txtObraCompras.Name = "txtObraCompras";
            this.txtObraCompras.Size = new Size(283, 25);
            this.txtObraCompras.TabIndex = 0;
            this.txtObraCompras.Visible = false;
            // 
            // InfDocsPaginaCompraCabecera
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelInformacion);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "InfDocsPaginaCompraCabecera";
            this.Size = new Size(405, 140);
            this.ewtablelayoutpanelInformacion.ResumeLayout(false);
            this.ewpanelAlmacen.ResumeLayout(false);
            this.ewpanelAlmacen.PerformLayout();
            this.ewpanelFormaPago.ResumeLayout(false);
            this.ewpanelFormaPago.PerformLayout();
            this.ewpanelEncargado.ResumeLayout(false);
            this.ewpanelEncargado.PerformLayout();
            this.ewpanelOperario.ResumeLayout(false);
            this.ewpanelOperario.PerformLayout();
            this.ewpanelObra.ResumeLayout(false);
            this.ewpanelObra.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
