// Written from 013's WizardBaseUserControl (the page base of the same wizard, CallaBex.S50.WizardBase) for
// this part's pages, which build on it under the name InstaladorBase.
namespace Instalador.UserControls
{
    public class InstaladorBase : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label ewLabelTitulo;
        private System.Windows.Forms.Label lblTitulo;

        #region cuerpo de los metodos del InstaladorBase
        /// <summary>
        /// Propiedad que controla el valor del Titulo de la Página
        /// </summary>
        public string _Titulo
        {
            set
            {
                lblTitulo.Text = value;

                if (!string.IsNullOrEmpty(value))
                {
                    lblTitulo.Visible = true;
                }
                else
                {
                    lblTitulo.Visible = false;
                }
            }
        }

        /// <summary>
        /// Método para introducir el estilo de la fuente que asigna a la etiqueta informativa.
        /// </summary>
        /// <param name="style">Fuente que se asigna a la etiqueta informativa.</param>
        public void SetTituloFontStyle(System.Drawing.Font style)
        {
            //Se cambia el estilo de la fuente de la Etiqueta informativa.

            this.lblTitulo.Font = style;
        }

        private Clases.PaginaPasoWizard _oPaginaPaso;
        /// <summary>
        /// Propiedad que contiene la pagina que contiene este wizardbaseUserControl. Así se puede acceder a los atributos
        /// e información de la página desde el Wizard.
        /// </summary>
        public Clases.PaginaPasoWizard _PaginaPaso
        {
            get { return _oPaginaPaso; }
            set { _oPaginaPaso = value; }
        }

        #endregion

        #region constructores
        /// <summary>
        /// Constructor por defecto de la clase.
        /// </summary>
        public InstaladorBase()
        {
            InitializeComponent();
            lblTitulo.Visible = false;
            SetTituloFontStyle(new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold));
        }

        #endregion constructores

        #region metodos
        public bool _BotonCancelarFocused
        {
            get
            {
                System.Windows.Forms.Control parent;
                bool lTrabajar = true;
                
                parent = this.Parent;
                
                while (lTrabajar)
                {
                    if (parent is Forms.FormWizard)
                    {
                        Forms.FormWizard form = parent as Forms.FormWizard;
                        if (form != null)
                        {
                            return form._BotonCancelarFocused;
                        }
                    }
                    else
                    {
                        if (parent.Parent != null)
                        {
                            parent = parent.Parent;
                        }
                        else
                        {
                            lTrabajar = false;
                        }
                    }
                }
                
                return false;
            }
        }
        public bool _BotonSiguienteFocused
        {
            get
            {
                System.Windows.Forms.Control parent;
                bool lTrabajar = true;
                
                parent = this.Parent;
                
                while (lTrabajar)
                {
                    if (parent is Forms.FormWizard)
                    {
                        Forms.FormWizard form = parent as Forms.FormWizard;
                        if (form != null)
                        {
                            return form._BotonSiguienteFocused;
                        }
                    }
                    else
                    {
                        if (parent.Parent != null)
                        {
                            parent = parent.Parent;
                        }
                        else
                        {
                            lTrabajar = false;
                        }
                    }
                }
                
                return false;
            }
        }
        public bool _BotonAnteriorFocused
        {
            get
            {
                System.Windows.Forms.Control parent;
                bool lTrabajar = true;
                
                parent = this.Parent;
                
                while (lTrabajar)
                {
                    if (parent is Forms.FormWizard)
                    {
                        Forms.FormWizard form = parent as Forms.FormWizard;
                        if (form != null)
                        {
                            return form._BotonAnteriorFocused;
                        }
                    }
                    else
                    {
                        if (parent.Parent != null)
                        {
                            parent = parent.Parent;
                        }
                        else
                        {
                            lTrabajar = false;
                        }
                    }
                }
                
                return false;
            }
        }

        /// <summary>
        /// Método para activar o desactivar todos los botones el Wizard
        /// </summary>
        /// <param name="lDeshabilitar"></param>
        /// <returns></returns>
        public bool _DeshabilitarBotonesAsistente(bool lDeshabilitar)
        {
            System.Windows.Forms.Control parent;
            bool lTrabajar = true;

            parent = this.Parent;

            while (lTrabajar)
            {
                if (parent is Forms.FormWizard)
                {
                    Forms.FormWizard form = parent as Forms.FormWizard;
                    if (form != null)
                    {
                        form._BloquearControles(lDeshabilitar, null);
                        return true;
                    }
                }
                else
                {
                    if (parent.Parent != null)
                    {
                        parent = parent.Parent;
                    }
                    else
                    {
                        lTrabajar = false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Método para activar o desactivar el botón siguiente del Wizard
        /// </summary>
        /// <param name="lDeshabilitar"></param>
        /// <returns></returns>
        public bool _DeshabilitarBotonSiguiente(bool lDeshabilitar)
        {
            System.Windows.Forms.Control parent;
            bool lTrabajar = true;

            parent = this.Parent;

            while (lTrabajar)
            {
                if (parent is Forms.FormWizard)
                {
                    Forms.FormWizard form = parent as Forms.FormWizard;
                    if (form != null)
                    {
                        form._BloquearBotonSiguiente(lDeshabilitar, null);
                        return true;
                    }
                }
                else
                {
                    if (parent.Parent != null)
                    {
                        parent = parent.Parent;
                    }
                    else
                    {
                        lTrabajar = false;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Método para activar o desactivar el botón anterior del Wizard
        /// </summary>
        /// <param name="lDeshabilitar"></param>
        /// <returns></returns>
        public bool _DeshabilitarBotonAnterior(bool lDeshabilitar)
        {
            System.Windows.Forms.Control parent;
            bool lTrabajar = true;

            parent = this.Parent;

            while (lTrabajar)
            {
                if (parent is Forms.FormWizard)
                {
                    Forms.FormWizard form = parent as Forms.FormWizard;
                    if (form != null)
                    {
                        form._BloquearGoBack(lDeshabilitar);
                        return true;
                    }
                }
                else
                {
                    if (parent.Parent != null)
                    {
                        parent = parent.Parent;
                    }
                    else
                    {
                        lTrabajar = false;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Método para activar o desactivar el botón cancelar del Wizard
        /// </summary>
        /// <param name="lDeshabilitar"></param>
        /// <returns></returns>
        public bool _DeshabilitarBotonCancelar(bool lDeshabilitar)
        {
            System.Windows.Forms.Control parent;
            bool lTrabajar = true;

            parent = this.Parent;

            while (lTrabajar)
            {
                if (parent is Forms.FormWizard)
                {
                    Forms.FormWizard form = parent as Forms.FormWizard;
                    if (form != null)
                    {
                        form._BloquearCancel(lDeshabilitar);
                        return true;
                    }
                }
                else
                {
                    if (parent.Parent != null)
                    {
                        parent = parent.Parent;
                    }
                    else
                    {
                        lTrabajar = false;
                    }
                }
            }

            return false;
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
            this.components = new System.ComponentModel.Container();
            this.ewLabelTitulo = new System.Windows.Forms.Label();
            this.lblTitulo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(35, 47);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(619, 37);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Instalación";
            // 
            // InstaladorBase
            // 
            this.Controls.Add(this.lblTitulo);
            this.Name = "InstaladorBase";
            this.Size = new System.Drawing.Size(537, 352);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
