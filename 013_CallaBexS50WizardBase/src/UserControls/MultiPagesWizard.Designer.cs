namespace CallaBex.S50.WizardBase.UserControls
{
    public class MultiPagesWizard : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ewPanelProcess ewPanelPasos;
        public System.Windows.Forms.Panel ewPanelContent;

        #region metodos

        #region delegados
        /// <summary>
        /// Delegado que se ejecuta antes del método _Before
        /// </summary>
        /// <param name="tnPage"></param>
        public delegate void Delegar_Page_Before(int tnPage);

        /// <summary>
        /// Delegado que se ejecuta después del método _Before
        /// </summary>
        /// <param name="tnPage"></param>
        public delegate void Delegar_Page_After(int tnPage);

        /// <summary>
        /// Evento que hace la llamada al delegado antes del método _Before
        /// </summary>
        public event Delegar_Page_Before _Page_Before;

        /// <summary>
        /// Evento que hace la llamada al delegado después del método _Before
        /// </summary>
        public event Delegar_Page_After _Page_After;

        #endregion

        /// <summary>
        /// Método que contiene la lista de las páginas del Wizard
        /// </summary>
        private System.Collections.Generic.List<Clases.PaginaPasoWizard> _oListaPaginas = new System.Collections.Generic.List<Clases.PaginaPasoWizard>();

        /// <summary>
        /// Método que contiene la lista de las páginas del Wizard
        /// </summary>
        internal System.Collections.Generic.List<Clases.PaginaPasoWizard> _ListaPaginas
        {
            get { return _oListaPaginas; }
        }

        private int _nPaginaActiva = 0;
        /// <summary>
        /// Método que contiene el índice de la página activa.
        /// </summary>
        internal int _Index
        {
            get { return _nPaginaActiva; }
        }

        /// <summary>
        /// Propiedad que establece si se muestra o no la barra superior de selección
        /// </summary>
        public bool _VerBarra
        {
            set
            {
                this.ewPanelPasos.Visible = value;
            }
        }

        /// <summary>
        /// Método que añade la página pasada como parámetro a la lista de páginas
        /// </summary>
        /// <param name="toPaginaPasoWizard"></param>
        public void _AddPage(Clases.PaginaPasoWizard toPaginaPasoWizard)
        {
            if (IndexPage(toPaginaPasoWizard._NombrePagina) == -1)
            {
                this._oListaPaginas.Add(toPaginaPasoWizard);
                this.ewPanelPasos.Invalidate();
            }
        }

        /// <summary>
        /// Método que elimina la página pasada como parámetro
        /// </summary>
        /// <param name="toPaginaPasoWizard"></param>
        public void _RemovePage(Clases.PaginaPasoWizard toPaginaPasoWizard)
        {
            int indexEliminar = IndexPage(toPaginaPasoWizard._NombrePagina);
            if (indexEliminar != -1)
            {
                this._oListaPaginas.RemoveAt(indexEliminar);
                if (indexEliminar < this._nPaginaActiva || (this._nPaginaActiva >= this._oListaPaginas.Count && this._nPaginaActiva > 0))
                    this._nPaginaActiva--;
                this.ewPanelPasos.Invalidate();
            }
        }

        /// <summary>
        /// Propiedad que retorna la página activa
        /// </summary>
        public Clases.PaginaPasoWizard _ActivePage
        {
            get
            {
                return _oListaPaginas[this._nPaginaActiva];
            }
        }

        public virtual bool _BeforeBefore()
        {
            return true;
        }
        /// <summary>
        /// Método que selecciona la anterior página
        /// :: si sobrescribimos el método lTor debe retornar .T. para que se muestre la anterior página
        /// </summary>  
        /// <returns></returns>
        public bool _Before()
        {
            if
                (_Page_Before != null) { _Page_Before(this._nPaginaActiva); }

            bool lTor;
            if (lTor = _BeforeBefore())
            {
                if (this._nPaginaActiva == 0)
                {
                    lTor = true;
                }
                else
                {
                    this._nPaginaActiva--;
                    lTor = false;
                }
            }
            _AfterBefore(lTor);

            if (_Page_After != null) { _Page_After(this._nPaginaActiva); }
            this.ewPanelPasos.Invalidate();

            return lTor;
        }

        public virtual void _AfterBefore(bool tlOk)
        {
        }

        public virtual bool _BeforeNext()
        {
            return true;
        }
        /// <summary>
        /// Método que selecciona la siguiente página
        /// </summary>  
        /// :: si sobrescribimos el método lTor debe retornar .T. para en caso de que sea la última página, terminar el asistente
        /// :: Si quieres mostar la página, retornar .F.
        /// <returns></returns>
        public bool _Next()
        {
            bool lTor;
            if (lTor = _BeforeNext())
            {
                if (this._oListaPaginas.Count > this._nPaginaActiva + 1)
                {
                    this._nPaginaActiva++;
                    lTor = false;
                }
                else
                {
                    lTor = true;
                }
            }
            _AfterNext(lTor);
            this.ewPanelPasos.Invalidate();

            return lTor;
        }

        /// <summary>
        /// Método que es llamado después del método _Next, no devuelve ningún valor
        /// </summary>
        /// <param name="tlOk"></param>
        public virtual void _AfterNext(bool tlOk)
        {
        }

        #endregion

        #region constructores
        public MultiPagesWizard()
        {
            InitializeComponent();
            this.DoubleBuffered = true;

        }


        private void MultiPagesWizard_Load(object sender, System.EventArgs e)
        {
            this.ewPanelPasos._Parent = this;
        }

        #endregion constructores

        #region opiniones
        /// <summary>
        /// Método que busca la posición de la página por el nombre pasado como parámetro
        /// </summary>
        /// <param name="tcPageName"></param>
        /// <returns></returns>
        private int IndexPage(string tcPageName)
        {
            int lnTor = -1;
            for (int i = 0; i < this._oListaPaginas.Count; i++)
            {
                if (this._oListaPaginas[i]._NombrePagina == tcPageName)
                {
                    lnTor = i;
                    break;
                }
            }
            return lnTor;
        }

        #endregion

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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelPasos = new CallaBex.S50.WizardBase.UserControls.MultiPagesWizard.ewPanelProcess();
            this.ewPanelContent = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ewPanelPasos
            // 
            this.ewPanelPasos._ColorFondoDisabled = System.Drawing.SystemColors.ControlLight;
            this.ewPanelPasos._ColorFondoEnabled = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewPanelPasos._ColorLetraDisabled = System.Drawing.Color.Black;
            this.ewPanelPasos._ColorLetraEnabled = System.Drawing.Color.White;
            this.ewPanelPasos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ewPanelPasos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelPasos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPasos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPasos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPasos.Name = "ewPanelPasos";
            this.ewPanelPasos.Size = new System.Drawing.Size(150, 40);
            this.ewPanelPasos.TabIndex = 0;
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.AllowDrop = true;
            this.ewPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelContent.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContent.Location = new System.Drawing.Point(0, 40);
            this.ewPanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContent.Name = "ewPanelContent";
            this.ewPanelContent.Size = new System.Drawing.Size(150, 110);
            this.ewPanelContent.TabIndex = 1;
            // 
            // MultiPagesWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelContent);
            this.Controls.Add(this.ewPanelPasos);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultiPagesWizard";
            this.Load += new System.EventHandler(this.MultiPagesWizard_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region ewPanelProcess
        /// <summary>
        /// Panel interno de la barra de procesos
        /// </summary>
        protected internal class ewPanelProcess : System.Windows.Forms.Panel
        {
            #region privados
            /// <summary>
            /// miembro privado para guardar el color de actividad por defecto
            /// </summary>
            private System.Drawing.Color _oColorFondoEnabled = System.Drawing.Color.FromArgb(65, 169, 64);
            /// <summary>
            /// miembro privado para guardar el color de la letra por defecto
            /// </summary>
            private System.Drawing.Color _oColorLetraEnabled = System.Drawing.Color.White;
            /// <summary>
            /// miembro privado para guardar el color inactivo por defecto
            /// </summary>
            private System.Drawing.Color _oColorFondoDisabled = System.Drawing.SystemColors.ControlLight;
            /// <summary>
            /// miembro privado para guardar el color de la letra del inactivo por defecto
            /// </summary>
            private System.Drawing.Color _oColorLetraDisabled = System.Drawing.Color.Black;
            #endregion
            #region propiedades
            /// <summary>
            /// Propiedad que contiene el color del fondo del panel de proceso cuando está activo
            /// </summary>
            [System.ComponentModel.Browsable(true),
            System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Always),
            System.ComponentModel.CategoryAttribute("Propiedades de la barra"),
            System.ComponentModel.DisplayName("Color fondo activo"),
            System.ComponentModel.Description("Color fondo activo")]
            public System.Drawing.Color _ColorFondoEnabled
            {
                get { return _oColorFondoEnabled; }
                set { _oColorFondoEnabled = value; }
            }

            /// <summary>
            /// Propiedad que contiene el color de la letra del panel de proceso cuando está activo
            /// </summary>
            [System.ComponentModel.Browsable(true),
            System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Always),
            System.ComponentModel.CategoryAttribute("Propiedades de la barra"),
            System.ComponentModel.DisplayName("Color letra activo"),
            System.ComponentModel.Description("Color letra activo")]
            public System.Drawing.Color _ColorLetraEnabled
            {
                get { return _oColorLetraEnabled; }
                set { _oColorLetraEnabled = value; }
            }

            /// <summary>
            /// Propiedad que contiene el color del fondo del panel de proceso cuando está inactivo
            /// </summary>
            [System.ComponentModel.Browsable(true),
            System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Always),
            System.ComponentModel.CategoryAttribute("Propiedades de la barra"),
            System.ComponentModel.DisplayName("Color fondo inactivo"),
            System.ComponentModel.Description("Color fondo inactivo")]
            public System.Drawing.Color _ColorFondoDisabled
            {
                get { return _oColorFondoDisabled; }
                set
                {
                    _oColorFondoDisabled = value;
                    this.BackColor = _oColorFondoDisabled;
                }
            }

            /// <summary>
            /// Propiedad que contiene el color de la letra del panel de proceso cuando está inactivo
            /// </summary>
            [System.ComponentModel.Browsable(true),
            System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Always),
            System.ComponentModel.CategoryAttribute("Propiedades de la barra"),
            System.ComponentModel.DisplayName("Color letra inactivo"),
            System.ComponentModel.Description("Color letra inactivo")]
            public System.Drawing.Color _ColorLetraDisabled
            {
                get { return _oColorLetraDisabled; }
                set { _oColorLetraDisabled = value; }
            }

            private MultiPagesWizard _oParent;
            /// <summary>
            /// Propiedad que contiene la referencia del control padre
            /// </summary>
            internal MultiPagesWizard _Parent
            {
                get { return _oParent; }
                set { _oParent = value; }
            }
            #endregion

            #region eventos
            /// <summary>
            /// Evento que mantiene el estilo del color de fondo en el control
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
            {
            }

            /// <summary>
            /// Evento que dibuja el control desde cero y lo reinicia con los valores actualizados
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
            {
                System.Drawing.SolidBrush oBrushBackGround = new System.Drawing.SolidBrush(_oColorFondoDisabled);
                e.Graphics.FillRectangle(oBrushBackGround, this.ClientRectangle);

                if (this._Parent != null)
                {
                    if (this._Parent._ListaPaginas.Count > 0)
                    {
                        System.Drawing.Color oColor;
                        System.Drawing.Rectangle oRectangulo;
                        System.Drawing.Rectangle oRectanguloPintar;
                        int x, ancho;
                        int np = 0;

                        x = this.ClientRectangle.X;
                        ancho = this.ClientRectangle.Width / this._Parent._ListaPaginas.Count;
                        foreach (WizardBase.Clases.PaginaPasoWizard elem in this._Parent._ListaPaginas)
                        {
                            oRectangulo = new System.Drawing.Rectangle(x, this.ClientRectangle.Y, ancho, this.ClientRectangle.Height);

                            if (this._Parent._Index > np || (this._Parent._Index == np && np == (this._Parent._ListaPaginas.Count - 1)))
                            {
                                //pintar paso con más color
                                oBrushBackGround = new System.Drawing.SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillRectangle(oBrushBackGround, oRectangulo);
                                oColor = _ColorLetraEnabled;
                            }
                            else if (this._Parent._Index == np)
                            {
                                //pintar el paso del actual con una geometria extraña
                                oRectanguloPintar = new System.Drawing.Rectangle(x, this.ClientRectangle.Y, ancho - 10, this.ClientRectangle.Height);
                                oBrushBackGround = new System.Drawing.SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillRectangle(oBrushBackGround, oRectanguloPintar);

                                System.Drawing.PointF oPunto1 = new System.Drawing.PointF(x + oRectanguloPintar.Width, oRectangulo.Location.Y);
                                System.Drawing.PointF oPunto2 = new System.Drawing.PointF(x + oRectangulo.Width, oRectangulo.Height / 2);
                                System.Drawing.PointF oPunto3 = new System.Drawing.PointF(x + oRectanguloPintar.Width, oRectangulo.Location.Y + this.ClientRectangle.Height);

                                System.Drawing.PointF[] oPuntos = new System.Drawing.PointF[3];
                                oPuntos[0] = oPunto1;
                                oPuntos[1] = oPunto2;
                                oPuntos[2] = oPunto3;

                                oBrushBackGround = new System.Drawing.SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillPolygon(oBrushBackGround, oPuntos);
                                oColor = _ColorLetraEnabled;
                            }
                            else
                            {
                                //pintar paso con menos color
                                oColor = _ColorLetraDisabled;
                            }
                            oRectanguloPintar = new System.Drawing.Rectangle(x + 5, this.ClientRectangle.Y, ancho, this.ClientRectangle.Height);
                            System.Windows.Forms.TextRenderer.DrawText(e.Graphics, elem._DescripcionPaso, this.Font, oRectanguloPintar, oColor, System.Windows.Forms.TextFormatFlags.VerticalCenter);

                            x += ancho;
                            np++;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
