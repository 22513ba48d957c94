using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using brinoria.images;
using brinoria.db;


namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Permite mostrar un sello en pantalla.
    /// </summary>
    public class ewSello : UserControl, System.IObserver<ScrollMove>, IScrollMoveObserver
    {
       #region Enumeraciones
       /// <summary>
       /// Describe los tipos de sellos soportados que se podrían utilizar.
       /// </summary>
       public enum enumTipoSellos
        {
            /// <summary>
            /// Muestra una imagen
            /// </summary>
            Imagen = 0,
            /// <summary>
            /// Muestra un Texto al estilo de un sello.
            /// </summary>
            Texto = 1
        }
       #endregion

       #region "Atributos"
       
       /// <summary>
       /// Defaults to Imagen (0) because the field is never assigned in the constructor; the Texto
       /// setters below keep their values whatever the type, and only a Texto stamp draws them.
       /// </summary>
       enumTipoSellos _oEnumTipoSello;

        Font _oFont = new System.Drawing.Font("Arial", 20);

        String _cTextoSello="Texto sello";
        Color _cSelloColorFondo = Color.Transparent;
        Color _cTextoColor = Color.Black;
        bool _lMarcoSelloTextoMostrar;
        int _nMarcoSelloTextoAncho = 20;
        Color _cColorMarcoSelloTexto = Color.Black;
        System.Drawing.Image _oImagen;
        private Color backColor = Color.Transparent;//backColor para el glass
        private Color transpKey = Color.White;
        private int opacity = 100;
        #endregion

       #region "Propiedades"
        /// <summary>
        /// Determina si el control está diseña el control para mostrar visualmente la forma.
        /// </summary>
        bool _lModo_Diseño;

        /// <summary>
        /// Determina si el control está diseña el control para mostrar visualmente la forma.
        /// </summary>
        public bool _Modo_Diseño
        {
            get
            {
                return _lModo_Diseño;
            }
            set
            {
                _lModo_Diseño = value;
            }
        }

        /// <summary>
        /// Selecciona el tipo de sello entre Imagen y Texto.
        /// </summary>
        [Category("Apariencia")]
        [Browsable(true)]
        [Description("Tipo de sello: imagen o texto")]
        public enumTipoSellos _TipoSello
        {
            get
            {
                return _oEnumTipoSello;
            }
            set
            {
                _oEnumTipoSello = value;
                Repintar_Control();
            }
        }

        /// <summary>
        /// Oculta el dato no utilizado
        /// Para evitar confusiones
        /// </summary>
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }
              
        /// <summary>
        /// Oculta el dato no utilizado
        /// Para evitar confusiones
        /// </summary>
        [Browsable(false)]
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        /// La imagen a mostrar en tipo Imagen.
        /// </summary>
        [Category("Apariencia sellos tipo Imagen")]
        [Browsable(true)]
        [Description("Imagen a mostrar en sellos de tipo texto")]
        public Image _Imagen
        {
            get { return _oImagen; }
            set 
            {
                _oImagen = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Establece el color de transparencia de la imagen 
        /// de manera que no se muestra.
        /// </summary>
        [Category("Apariencia sellos tipo Imagen")]
        [Browsable(true)]
        [Description("Código de color transparente")]
        public Color TranspKey
        {
            get { return transpKey; }
            set 
            {
                transpKey = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Establece el color que se utilizara para realizar el efecto de vidrio
        /// o glass
        /// </summary>
        [Category("Apariencia sellos tipo Imagen")]
        [Browsable(true)]
        [Description("Código de color efecto glass")]
        public Color GlassColor
        {
            get { return backColor; }
            set 
            { 
                backColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Establece  el nivel de transparencia de la imagen, valores
        /// comprendidos entre 0 y 100
        /// </summary>
        [Category("Apariencia sellos tipo Imagen")]
        [Browsable(true)]
        [Description("Opacidad: de 0 a 100")]
        public Int32 Opacity
        {
            // The getter clamps and stores the value, so a value of 150 set earlier reads back as
            // 100, and anything below 1, such as -5, reads back as 0. The setter itself stores any
            // value unchanged.
            get 
            {
                if (this.opacity > 100)
                {
                    this.opacity = 100;
                }
                else if (this.opacity < 1)
                {
                    this.opacity = 0;
                }
                return this.opacity;
            }
            set 
            { 
                // The image alpha in OnPaintBackground reads the field directly, not this getter,
                // so an out-of-range value here reaches the color matrix unclamped unless the
                // getter has run first.
                this.opacity = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Texto a mostrar en un sello de tipo Texto.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue("Texto sello")]
        [Browsable(true)]
        [Description("Texto del sello en sellos de tipo Texto")]
        public String _TextoSello
        {
            set
            {
                // When the value is null, the assignment is dropped silently. The value is kept
                // whatever the stamp type, so it may be set before _TipoSello.
                if (value != null)
                {
                    _cTextoSello = value;
                    Repintar_Control();
                }
            }
            get
            {
                return _cTextoSello;
            }
        }

        /// <summary>
        /// El color del texto en sellos de tipo Texto.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [Description("Color del texto en sellos de tipo Texto")]
        public System.Drawing.Color _TextoColor
        {
            set
            {
                // Same rule as _TextoSello: the value is kept whatever the stamp type.
                _cTextoColor = value;
                Repintar_Control();
            }
            get
            {
                return _cTextoColor;
            }
        }

        /// <summary>
        /// La fuente utilizada en los sellos de tipo Texto.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue("Arial, 20pt")]
        [Browsable(true)]
        [Description("Fuente del texto en sellos de tipo Texto")]
        public Font _Font
        {
            set
            {
                // A null font is ignored, so _oFont is never null when it is measured and drawn.
                if (value != null)
                {
                    if (value != null)
                    {
                        _oFont = value;
                        Repintar_Control();
                    }
                }
            }
            get
            {
                return _oFont;
            }
        }

        /// <summary>
        /// El color del fondo en sellos de tipo texto.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Browsable(true)]
        [Description("Color de fondo en sellos de tipo Texto")]
        public System.Drawing.Color _SelloColorFondo
        {
            set
            {
                _cSelloColorFondo = value;
                Repintar_Control();
            }
            get
            {
                return _cSelloColorFondo;
            }
        }

        /// <summary>
        /// Si se ha de mostrar el marco en sellos de tipo Texto.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Si se ha de mostrar el marcao en sellos de tipo Texto")]
        public bool _MarcoSelloTextoMostrar
        {
            set
            {
                _lMarcoSelloTextoMostrar = value;
                Repintar_Control();
            }
            get
            {
                // For an Imagen stamp this reads false whatever was stored, so designer
                // serialization never records a frame for image stamps.
                if (_oEnumTipoSello != enumTipoSellos.Texto)
                    return false;

                return _lMarcoSelloTextoMostrar;
            }
        }

        /// <summary>
        /// El ancho del marco en sellos de tipo Texto cuando se muestra el marco.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue(20)]
        [Browsable(true)]
        [Description("Ancho del marco en sellos de tipo Texto (cuando se muestra el marco)")]
        public int _MarcoSelloTextoAncho
        {
            set
            {
                _nMarcoSelloTextoAncho = value;
                Repintar_Control();
            }
            get
            {
                // Reads 0 for non-Texto stamps, while the stored width (default 20) is kept for
                // when the type changes back.
                if (_oEnumTipoSello != enumTipoSellos.Texto) return 0;

                return _nMarcoSelloTextoAncho;
            }
        }

        /// <summary>
        /// El color del marco en sellos de tipo Texto cuando se muestra el marco.
        /// </summary>
        [Category("Apariencia sellos tipo Texto")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [Description("Color del marco en sellos de tipo Texto (cuando se muestra el marco)")]
        public Color _ColorMarcoSelloTexto
        {
            set
            {
                _cColorMarcoSelloTexto = value;
                Repintar_Control();
            }
            get
            {
                // Reads Transparent for non-Texto stamps, while the stored color is kept.
                if (_oEnumTipoSello != enumTipoSellos.Texto) return Color.Transparent;

                return _cColorMarcoSelloTexto;
            }
        }
       #endregion

       #region "Constructor"
        public ewSello()
        {
            // With UserPaint and AllPaintingInWmPaint, the stamp is drawn entirely in
            // OnPaintBackground. Double buffering avoids flicker while it is redrawn during a
            // drag.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        } 
       #endregion

       #region "Eventos"
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Clicking raises the stamp above its siblings, which also moves it to child index 0
            // for the overlap loop in OnPaintBackground.
            BringToFront();

        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            //simular transparencia para el control
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;

            if (this.Parent != null)
            {
                this.BackColor = Color.Transparent;
                // WinForms draws controls with a higher child index underneath this one. The loop
                // walks from the bottom of the z-order up to just below this control, so siblings
                // are painted onto this background in back-to-front order.
                int indexsello = this.Parent.Controls.GetChildIndex(this);

                for (int controlindex = this.Parent.Controls.Count - 1; controlindex > indexsello; controlindex--)
                {
                    Control control = this.Parent.Controls[controlindex];
                    // Only siblings that overlap this control's bounds are copied; the rest cannot
                    // show through.
                    if (control.Bounds.IntersectsWith(this.Bounds))
                    {
                        if (control.Visible)
                        {
                            //Si hay un "ewRecuadro1" en control con un indice superior, en tiempo de ejecución
                            //ocultar el control ewRecuadro1 antes de hacer el DrawToBitmap, 
                            //ya que sino aparece sobre los sellos obscureciendolos.Se vuelve a mostrar despues.
                            bool lVisibleEwRecuadro = true;
                            bool lEsMant = false;
                            //Buscar si es un control de ewmantes
                            System.Windows.Forms.Control oControl = null;

                            // The sibling type is matched by name string, so renaming those
                            // classes or the "ewRecuadro1" child silently turns off the hiding
                            // step.
                            if ((control.GetType().Name == "gridArtDocVenta" || control.GetType().Name == "gridArtDocCompra" || control.GetType().Name == "ewImageManteSelector") && control.Controls.ContainsKey("ewRecuadro1"))
                            {
                                lVisibleEwRecuadro = control.Controls["ewRecuadro1"].Visible;
                                control.Controls["ewRecuadro1"].SuspendLayout();
                                control.Controls["ewRecuadro1"].Visible = false;                                    
                            }
                            else
                            {
                                //Mantenimientos con imagenes
                                //Comprobar si es un mantenimiento con imagenes de ewmantes
                                //Si es un mantenimiento , el componente ewRecuadro estará en mtgImagenes de los mantes ya que 
                                //en tiempo de ejecución se mueve a ese componente, por eso se le sigue buscando.                            
                                if (control.Controls.Find("mtgImagenes", true).Length > 0)
                                {
                                    // The search is recursive because at run time the frame is
                                    // moved inside mtgImagenes. Only the first match is hidden.
                                    System.Windows.Forms.Control[] oColeccion = control.Controls.Find("ewRecuadro1", true);
                                    if (oColeccion != null && oColeccion.Length > 0)
                                    {
                                        oControl = oColeccion[0];
                                        lEsMant = true;
                                        lVisibleEwRecuadro = oControl.Visible;
                                        oControl.SuspendLayout();                                        
                                        oControl.Visible = false;
                                    }
                                }
                            }
                            //Draws a representation of the control to the provided bitmap
                            Bitmap cacheimage = new Bitmap(control.Width, control.Height, g);
                            control.DrawToBitmap(cacheimage, control.ClientRectangle);
                            g.TranslateTransform(control.Left - this.Left, control.Top - this.Top);
                            g.DrawImageUnscaled(cacheimage, System.Drawing.Point.Empty);
                            // This reverses the previous translation, so the next sibling and the
                            // stamp itself are drawn in this control's own coordinates.
                            g.TranslateTransform(this.Left - control.Left, this.Top - control.Top);
                            cacheimage.Dispose();


                            // Volver a mostrar los que se habian ocultado
                            if ((control.GetType().Name == "gridArtDocVenta" || control.GetType().Name == "gridArtDocCompra" || control.GetType().Name == "ewImageManteSelector") && control.Controls.ContainsKey("ewRecuadro1"))
                            {
                                control.Controls["ewRecuadro1"].Visible = lVisibleEwRecuadro;
                                control.Controls["ewRecuadro1"].ResumeLayout();
                            }
                            else if (lEsMant)
                            {
                                oControl.Visible = lVisibleEwRecuadro;
                                oControl.ResumeLayout();
                            }

                            // En tiempo de diseño se puede producir un error al llamar a la propiedad Refresh
                            // cuando el control es rsRejilla o shapeContainerRejilla
                            if(!_Modo_Diseño || (control.Name != "rsRejilla" && control.Name != "shapeContainerRejilla"))
                                control.Refresh();
                        }
                    }
                }
            }
            else
            {
                g.Clear(this.BackColor);

                // Converts the 0–100 opacity to alpha 0–255. For example, 50 gives 127 through
                // integer division.
                Brush backgroundColor = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(this.opacity * 255 / 100, this.GlassColor));
                g.FillRectangle(backgroundColor, this.ClientRectangle);
                backgroundColor.Dispose();
               

            }

            switch (_oEnumTipoSello)
            {

                case ewSello.enumTipoSellos.Imagen:                
                    // A copy is made so that MakeTransparent does not change the image the caller
                    // supplied; every pixel of TranspKey becomes fully transparent.
                    if (_oImagen != null && this._oImagen != null)
                    {
                        //Object image
                        Bitmap oImagen = new Bitmap(_oImagen);
                        oImagen.MakeTransparent(this.TranspKey);
                        //
                        // el nivel de opacidad
                        float level = this.opacity / 100f;
                        // creación matriz de colores
                        System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(
                        new float[][]{
                        new float[] { 1f, 0, 0, 0, 0},
                        new float[] { 0, 1f, 0, 0, 0 },
                        new float[] { 0, 0, 1f, 0, 0 },
                        new float[] { 0, 0, 0, level, 0 },
                        new float[] { 0, 0, 0, 0, 1f }});
                        // dibujajo de imagenes
                        System.Drawing.Imaging.ImageAttributes image_attributes = new System.Drawing.Imaging.ImageAttributes();
                        image_attributes.SetColorMatrix(
                        cm,
                        System.Drawing.Imaging.ColorMatrixFlag.Default,
                        System.Drawing.Imaging.ColorAdjustType.Bitmap);
                        
                        // The image is stretched to fill the whole client area, whatever its own
                        // size.
                        g.DrawImage(oImagen, this.ClientRectangle, 0, 0, oImagen.Width, oImagen.Height, GraphicsUnit.Pixel, image_attributes);
                        image_attributes.Dispose();
                        oImagen.Dispose();
                    }

                    break;
                case ewSello.enumTipoSellos.Texto:
       
                    if (_cTextoSello != null)
                    {

                        //Mostrar el sello de texto
                        if (_SelloColorFondo != Color.Transparent)
                        {
                            SolidBrush oPincelColorFondo = new SolidBrush(_SelloColorFondo);
                            e.Graphics.FillRectangle(oPincelColorFondo, 0, 0, this.Width -1 , this.Height -1);
                            oPincelColorFondo.Dispose();   
                        }
                        
                        if (_lMarcoSelloTextoMostrar)
                        {
                            SolidBrush oPincelMarco = new SolidBrush(_cColorMarcoSelloTexto);
                            Pen oLapiz = new Pen(oPincelMarco, _nMarcoSelloTextoAncho);

                            // The pen is centred on the rectangle edge and the right and bottom
                            // edges lie outside the client area, so only about half the pen width
                            // is visible. With the default width 20, about 10 pixels show.
                            e.Graphics.DrawRectangle(oLapiz, 0, 0, this.Width, this.Height);
                            oPincelMarco.Dispose();
                            oLapiz.Dispose();
                        }

                        SizeF oMedidasTexto = e.Graphics.MeasureString(_cTextoSello, _oFont);
                        float nTextoAncho = oMedidasTexto.Width;
                        float nTextoAlto = oMedidasTexto.Height;
                        
                        // Centres the text. For example, a 200-wide control with text 120 wide
                        // gives x = 100 - 60 = 40. Width / 2 is integer division before the float
                        // subtraction.
                        int nPosicionX = System.Convert.ToInt32(this.Width / 2 - nTextoAncho / 2);
                        int nPosicionY = System.Convert.ToInt32(this.Height / 2 - nTextoAlto / 2);
                                                            
                        SolidBrush oPincelTexto = new SolidBrush(_cTextoColor);

                        e.Graphics.DrawString(_cTextoSello, _oFont, oPincelTexto, new Point(nPosicionX, nPosicionY));
                        oPincelTexto.Dispose();
                    }

                    break;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only stamps placed on a form can be dragged; the client size of the form is the
                // limit for the move.
                Form oFormularioContenedor = this.FindForm();
                //checkar si pertenece a un formulario , descartar camara
                if (oFormularioContenedor == null) return;

                //se usa invalidate en vez de update
                //update saca el control en el pantallazo normal y el adicional tb
                this.Invalidate();
                // The mouse coordinates are relative to the stamp, and they are used to re-centre
                // the stamp under the pointer.
                _Control_Sello_En_Limites_Pantalla(this, oFormularioContenedor, e.X, e.Y);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            //algo ha cambiado de tamaño por lo que hay que volver a pintarlo
            Rectangle rect = this.Bounds;
            // The rectangle grows by half the size on each side, to twice the width and height
            // around the same centre, so the parent also repaints the area the old, larger bounds
            // may have covered.
            rect.Inflate(this.Width / 2, this.Height / 2);
            this.Invalidate();
            if (this.Parent != null)
                this.Parent.Invalidate(rect, true);

        }
       #endregion

       #region "Funciones"
        void Repintar_Control()
        {
            this.Invalidate();
        }

        /// <summary>
        /// Moves the control so that its centre follows the pointer, while at least half of it
        /// stays inside the form's client area.
        /// </summary>
        void _Control_Sello_En_Limites_Pantalla(Control tctrlControl_Mover, Form toForm, int tnInzquierda = 0, int tnTop = 0)
        {
            int nLeft = 0;
            int nTop = 0;
            int nSelloWidthMedio = tctrlControl_Mover.Width / 2;
            int nSelloHeightMedio = tctrlControl_Mover.Height / 2;
            int nFormWidthCliente = toForm.ClientSize.Width;
            int nFormHeightCliente = toForm.ClientSize.Height;

            // para colocarlo correctamente en pantalla
            nLeft = tctrlControl_Mover.Left - (tctrlControl_Mover.Width / 2 - tnInzquierda);
            nTop = tctrlControl_Mover.Top - (tctrlControl_Mover.Height / 2 - tnTop);

            // A limit of Width - half lets the stamp go half outside the right edge but no
            // further; the lower limit of -half allows the same on the left. Top and bottom follow
            // the same rule.
            if (nLeft > (nFormWidthCliente - nSelloWidthMedio))
                nLeft = nFormWidthCliente - nSelloWidthMedio;

            if (nLeft < (0 - nSelloWidthMedio))
                nLeft = (0 - nSelloWidthMedio);

            if (nTop > (nFormHeightCliente - nSelloHeightMedio))
                nTop = nFormHeightCliente - nSelloHeightMedio;

            if (nTop < (0 - nSelloHeightMedio))
                nTop = (0 - nSelloHeightMedio);

            tctrlControl_Mover.Left = nLeft;
            tctrlControl_Mover.Top = nTop;
        } 
       #endregion

       #region "Suscriptor"
        public void OnNext(ScrollMove value)
        {
            // Scrolling moves the siblings beneath the stamp, so the simulated transparent
            // background has to be repainted. Hidden stamps skip this work.
            if (this.Visible)
                this.Repintar_Control();
        }

        public void OnError(Exception toException)
        {
            DB.Registrar_Error(toException);
        }

        public void OnCompleted()
        {
            this.UnsubscribeScrollMove();
        }

        public virtual void SubscribeToScrollMoveOf(IObservable<ScrollMove> toObservable)
        {
            if (toObservable == null) return;

            // Only the latest subscription is kept; a second call replaces the handle without
            // disposing the earlier one.
            unsubscriber = toObservable.Subscribe(this);

        }

       public virtual void UnsubscribeScrollMove()
        {
            // The handle is disposed but not cleared, so a repeated call disposes it again.
            if (unsubscriber != null)
                unsubscriber.Dispose();
        }
        private IDisposable unsubscriber;

       #endregion

       #region "Component Designer generated code"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null; 

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

        }
       #endregion
    }
}
