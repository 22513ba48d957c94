/*
 * Edits the attached files of a communication through an image selector. The constructor finds or
 * creates the destination folder, then copies every attachment line of the communication into a
 * temporary Imagenes collection for the selector to edit. Accept rebuilds the attachment lines
 * from that collection and saves them when the communication is being displayed. Accept, Cancel
 * and closing all drop the temporary collection. The dialog opens read-only when its own access is
 * read-only, or when the linked frmComunicados is read-only or in use.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public class frmAdjuntosComunicado : brinoria.formul.Forms.FormDialog
    {
        public CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _oComunicado;
        /// <summary>
        /// Optional parent form; it must be assigned before the dialog loads to count in the
        /// read-only check in OnLoad.
        /// </summary>
        public frmComunicados _oFrmComunicados;

        private System.ComponentModel.IContainer components = null;
        private ewPanelTitulo ewPanelTituloSelFicheros;
        private ewpanel ewpanel2;
        private ewpanel ewpanelImagenesArticulo;
        private txtSelFichero SelFicheroImagen;
        private imgArticuloItem imgImagenesCliente;
        private ewImageManteSelector ewImageMante;
        private ewPanelTitulo ewPanelTituloVisFicheros;

        public frmAdjuntosComunicado(CallaBex.S50.Comunicados.Negocio.Clases.Comunicados toComunicado)
        {
            InitializeComponent();
            _oComunicado = toComunicado;
            // constructorVarios reads _oComunicado, so the communication must be assigned first.
            constructorVarios();
            eventosControles();
        }

        private void constructorVarios()
        {
            // The configured server path is joined to the folder name with no separator added, so
            // it needs a trailing one; the temp-path fallback already ends with one.
            string lcPathDestino = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(lcPathDestino))
                lcPathDestino = System.IO.Path.GetTempPath().TrimEnd();

            lcPathDestino = lcPathDestino + "Comunicados\\Documentos\\";

            if (!System.IO.Directory.Exists(lcPathDestino))
            {
                System.IO.Directory.CreateDirectory(lcPathDestino);
            }

            SelFicheroImagen._PathDestino = lcPathDestino;
            ewImageMante._PathDestino = lcPathDestino;
            ewImageMante._Comunicados = true;
            // The selector takes the place of the single-image panel, which stays hidden.
            ewpanelImagenesArticulo.Visible = false;
            ewImageMante.Visible = true;

            ewImageMante.Dock = DockStyle.Fill;

            // A fresh collection keyed by the communication code is built each time the dialog
            // opens, so edits start from the stored attachment lines.
            _oComunicado._Imagenes = new brinoria.ewbase.Clases.Imagenes(_oComunicado._Codigo);

            Int32 lnContaLineas = 0; 
            foreach (FicherosAdjuntosComunicados.Linea lItems in _oComunicado._FicherosAdjuntosComunicados._Items)
            {
                brinoria.ewbase.Clases.Imagenes.Imagen loImage = _oComunicado._Imagenes._NewItem();

                loImage._Articulo = _oComunicado._Codigo;
                // Each image keeps its attachment's line number and file name; _Orden is false for
                // every one.
                loImage._Linia = lItems._Linea;
                loImage._Imagen = lItems._Fichero;
                loImage._Orden = false;
                lnContaLineas++;
            }

            ewImageMante._Imagenes = _oComunicado._Imagenes;
        }

        private void eventosControles()
        {
            btDocAceptar1.Click += btDocAceptar1_Click;
            btDocCancelar1.Click += btDocCancelar1_Click;
        }

        ~frmAdjuntosComunicado()
        {
            btDocAceptar1.Click -= btDocAceptar1_Click;
            btDocCancelar1.Click -= btDocCancelar1_Click;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _oComunicado._FicherosAdjuntosComunicados._DeleteItemAll();

            int lnLinea = 1;
            foreach (brinoria.ewbase.Clases.Imagenes.Imagen lImagen in _oComunicado._Imagenes._Items)
            {
                FicherosAdjuntosComunicados.Linea loLinea = _oComunicado._FicherosAdjuntosComunicados._NewItem();
                loLinea._Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                loLinea._Codigo = _oComunicado._Codigo;
                loLinea._Linea = lnLinea;
                loLinea._Fichero = lImagen._Imagen;
                loLinea._Usuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario"));
                lnLinea++;
            }

            // Drops the temporary collection; the next open builds it again.
            _oComunicado._Imagenes = null;

            // Saves at once only while the record is being displayed; in other states the rebuilt
            // lines stay unsaved in the object.
            if (_oComunicado._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                _oComunicado._FicherosAdjuntosComunicados._Save();
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _oComunicado._Imagenes = null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Read-only if this screen's access is read-only, or if the parent form is read-only
            // or in use; with no parent, only the first test applies.
            _ReadOnly = _NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura
                || (_oFrmComunicados != null && (_oFrmComunicados._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura
                || _oFrmComunicados._EnUso));
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            _oComunicado._Imagenes = null;
            base.OnClosing(e);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdjuntosComunicado));
            this.ewPanelTituloSelFicheros = new ewPanelTitulo();
            this.ewpanel2 = new ewpanel();
            this.ewpanelImagenesArticulo = new ewpanel();
            this.SelFicheroImagen = new txtSelFichero();
            this.imgImagenesCliente = new imgArticuloItem();
            this.ewImageMante = new ewImageManteSelector();
            this.ewPanelTituloVisFicheros = new ewPanelTitulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloSelFicheros.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanelImagenesArticulo.SuspendLayout();
            this.ewPanelTituloVisFicheros.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(811, 460);
            this.btDocCancelar1.TabIndex = 14;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(832, 460);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(686, 460);
            this.btDocAceptar1.TabIndex = 13;
            // 
            // ewPanelTituloSelFicheros
            // 
            this.ewPanelTituloSelFicheros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSelFicheros._Panel.Name = "_Panel";
            this.ewPanelTituloSelFicheros._Panel.Size = new System.Drawing.Size(466, 34);
            this.ewPanelTituloSelFicheros._Panel.TabIndex = 1;
            this.ewPanelTituloSelFicheros._Titulo = "Selección de ficheros adjuntos";
            this.ewPanelTituloSelFicheros.AllowDrop = true;
            this.ewPanelTituloSelFicheros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSelFicheros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSelFicheros.Location = new System.Drawing.Point(11, 0);
            this.ewPanelTituloSelFicheros.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloSelFicheros.Name = "ewPanelTituloSelFicheros";
            this.ewPanelTituloSelFicheros.Size = new System.Drawing.Size(467, 30);
            this.ewPanelTituloSelFicheros.TabIndex = 15;
            this.ewPanelTituloSelFicheros.TabStop = false;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewpanelImagenesArticulo);
            this.ewpanel2.Controls.Add(this.ewImageMante);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(12, 39);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(919, 415);
            this.ewpanel2.TabIndex = 16;
            // 
            // ewpanelImagenesArticulo
            // 
            this.ewpanelImagenesArticulo.Controls.Add(this.SelFicheroImagen);
            this.ewpanelImagenesArticulo.Controls.Add(this.imgImagenesCliente);
            this.ewpanelImagenesArticulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewpanelImagenesArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImagenesArticulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelImagenesArticulo.Name = "ewpanelImagenesArticulo";
            this.ewpanelImagenesArticulo.Size = new System.Drawing.Size(352, 415);
            this.ewpanelImagenesArticulo.TabIndex = 4;
            // 
            // SelFicheroImagen
            // 
            this.SelFicheroImagen._EsconderBotonBorrar = false;
            this.SelFicheroImagen._FromDialog = false;
            this.SelFicheroImagen._PathDestino = null;
            this.SelFicheroImagen._Tipo_Archivos = txtSelFichero.eTipo_Archivos.imagen;
            this.SelFicheroImagen._TipoDialog = txtSelFichero.eTiposDialog.Open;
            this.SelFicheroImagen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.SelFicheroImagen.Location = new System.Drawing.Point(3, 382);
            this.SelFicheroImagen.Name = "SelFicheroImagen";
            this.SelFicheroImagen.Size = new System.Drawing.Size(340, 26);
            this.SelFicheroImagen.TabIndex = 4;
            // 
            // imgImagenesCliente
            // 
            this.imgImagenesCliente._Alto = 369;
            this.imgImagenesCliente._Ancho = 350;
            this.imgImagenesCliente._AutoLoad = true;
            this.imgImagenesCliente._Parent = null;
            this.imgImagenesCliente._PreviewDocument = false;
            this.imgImagenesCliente._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgImagenesCliente._Zoom = false;
            this.imgImagenesCliente.Location = new System.Drawing.Point(0, 0);
            this.imgImagenesCliente.Margin = new System.Windows.Forms.Padding(10);
            this.imgImagenesCliente.Name = "imgImagenesCliente";
            this.imgImagenesCliente.Size = new System.Drawing.Size(350, 369);
            this.imgImagenesCliente.TabIndex = 3;
            // 
            // ewImageMante
            // 
            this.ewImageMante._Imagenes = null;
            this.ewImageMante._PermitirNuevasFilas = true;
            this.ewImageMante._ReadOnly = false;
            this.ewImageMante.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewImageMante.Location = new System.Drawing.Point(363, 28);
            this.ewImageMante.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewImageMante.MinimumSize = new System.Drawing.Size(500, 282);
            this.ewImageMante.Name = "ewImageMante";
            this.ewImageMante.Size = new System.Drawing.Size(500, 282);
            this.ewImageMante.TabIndex = 5;
            // 
            // ewPanelTituloVisFicheros
            // 
            this.ewPanelTituloVisFicheros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVisFicheros._Panel.Name = "_Panel";
            this.ewPanelTituloVisFicheros._Panel.Size = new System.Drawing.Size(457, 34);
            this.ewPanelTituloVisFicheros._Panel.TabIndex = 1;
            this.ewPanelTituloVisFicheros._Titulo = "Visualización ficheros";
            this.ewPanelTituloVisFicheros.AllowDrop = true;
            this.ewPanelTituloVisFicheros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVisFicheros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVisFicheros.Location = new System.Drawing.Point(473, 1);
            this.ewPanelTituloVisFicheros.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloVisFicheros.Name = "ewPanelTituloVisFicheros";
            this.ewPanelTituloVisFicheros.Size = new System.Drawing.Size(460, 30);
            this.ewPanelTituloVisFicheros.TabIndex = 16;
            this.ewPanelTituloVisFicheros.TabStop = false;
            // 
            // frmAdjuntosComunicado
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 513);
            this.Controls.Add(this.ewPanelTituloVisFicheros);
            this.Controls.Add(this.ewPanelTituloSelFicheros);
            this.Controls.Add(this.ewpanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAdjuntosComunicado";
            this.Text = "Ficheros adjuntos del comunicado";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanel2, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSelFicheros, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloVisFicheros, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloSelFicheros.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanelImagenesArticulo.ResumeLayout(false);
            this.ewPanelTituloVisFicheros.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
