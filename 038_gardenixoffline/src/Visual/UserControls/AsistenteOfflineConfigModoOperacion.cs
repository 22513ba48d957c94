/*
 * Shows the wizard step where the user chooses whether the company group runs as central or as a
 * branch. Two large image buttons set the matching flag on the shared _negocioOffline object. They
 * also swap border colours so that only the chosen button is outlined in black. SaveModoOperacion
 * hands the choice to _negocioOffline for storing, so the hosting wizard calls it once the user
 * has clicked.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// User control del asistente de configurador offline que le pregunta al usuario si el grupo de empresas va a ser central o sucursal
    /// </summary>
    public class AsistenteOfflineConfigModoOperacion : AsistenteOfflineBasePage
    {
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        /// <summary>
        /// Hidden from the start and placed below the panel; the visible choice is made only
        /// through btnCentral and btnSucursal.
        /// </summary>
        private ewradiobutton rbCentral;
        private ewradiobutton rbSucursal;
        private ewbutton btnCentral;
        private ewbutton btnSucursal;
        private ewPanelTitulo ewPanelTitulo1;


        #region constructor

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        public AsistenteOfflineConfigModoOperacion()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Inicializa las propiedades
        /// </summary>
        private void ConstructorPrivado()
        { }

        #endregion

        #region propiedades

        #endregion

        #region metodos

        /// <summary>
        /// Realiza el binding
        /// </summary>
        public override void _Binding()
        { }

        #endregion

        #region eventos

        /// <summary>
        /// Evento que carga el controlador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AsistenteOfflineConfigModoOperacion_Load(object sender, EventArgs e)
        {
            // Marks central as the default look on load; this changes only the border and focus,
            // not the flags on _negocioOffline.
            btnCentral._PropiedadesDeEstilos._ColorBorde = Color.Black;
            
            this.btnCentral.Focus();
        }

        /// <summary>
        /// Indica si el modo es central
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCentral_Click(object sender, EventArgs e)
        {
            _negocioOffline.IsCentral = true;
            btnCentral._PropiedadesDeEstilos._ColorBorde = Color.Black;
            // Setting the other button's border to white removes its outline, since all its
            // background colours are also white.
            btnSucursal._PropiedadesDeEstilos._ColorBorde = Color.White;

            this.btnCentral.Focus();
        }

        /// <summary>
        /// Indica si el modo es sucursal
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSucursal_Click(object sender, EventArgs e)
        {
            _negocioOffline.IsSucursal = true;
            btnCentral._PropiedadesDeEstilos._ColorBorde = Color.White;
            btnSucursal._PropiedadesDeEstilos._ColorBorde = Color.Black;

            this.btnSucursal.Focus();
        }

        /// <summary>
        /// Guarda el modo de operación
        /// </summary>
        public void SaveModoOperacion()
        {
            _negocioOffline.Save_Modo_Operacion();
        }

        #endregion

        /// <summary>
        /// Both choice buttons sit inside the titled panel's inner _Panel, which is suspended and
        /// resumed along with its parent so that the whole layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.rbCentral = new brinoria.objetos.ewradiobutton();
            this.rbSucursal = new brinoria.objetos.ewradiobutton();
            this.btnCentral = new brinoria.objetos.ewbutton();
            this.btnSucursal = new brinoria.objetos.ewbutton();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(30, 19);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(226, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Modo de operación";
            // 
            // rbCentral
            // 
            this.rbCentral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCentral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCentral.AutoSize = true;
            this.rbCentral.Checked = true;
            this.rbCentral.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.rbCentral.Location = new System.Drawing.Point(32, 484);
            this.rbCentral.Name = "rbCentral";
            this.rbCentral.Size = new System.Drawing.Size(91, 29);
            this.rbCentral.TabIndex = 3;
            this.rbCentral.TabStop = true;
            this.rbCentral.Text = "Central";
            this.rbCentral.UseVisualStyleBackColor = true;
            this.rbCentral.Visible = false;
            // 
            // rbSucursal
            // 
            this.rbSucursal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbSucursal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbSucursal.AutoSize = true;
            this.rbSucursal.Font = new System.Drawing.Font("Segoe UI", 14F);
            this.rbSucursal.Location = new System.Drawing.Point(32, 519);
            this.rbSucursal.Name = "rbSucursal";
            this.rbSucursal.Size = new System.Drawing.Size(101, 29);
            this.rbSucursal.TabIndex = 7;
            this.rbSucursal.Text = "Sucursal";
            this.rbSucursal.UseVisualStyleBackColor = true;
            this.rbSucursal.Visible = false;
            // 
            // btnCentral
            // 
            this.btnCentral._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.btnCentral._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorDisabled = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorFuenteDisabled = System.Drawing.Color.White;
            this.btnCentral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCentral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCentral._Tooltip = "";
            this.btnCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnCentral.Image = global::gardenix.offline.Properties.Resources.Logo_central;
            this.btnCentral.Location = new System.Drawing.Point(21, 50);
            this.btnCentral.Name = "btnCentral";
            this.btnCentral.Size = new System.Drawing.Size(314, 268);
            this.btnCentral.TabIndex = 8;
            this.btnCentral.Text = "El grupo de empresa en la instalación trabaja como centro administrativo y de tom" +
    "a de decisiones";
            this.btnCentral.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCentral.UseVisualStyleBackColor = true;
            this.btnCentral.Click += new System.EventHandler(this.btnCentral_Click);
            // 
            // btnSucursal
            // 
            this.btnSucursal._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.btnSucursal._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorDisabled = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorFuenteDisabled = System.Drawing.Color.White;
            this.btnSucursal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnSucursal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnSucursal._Tooltip = "";
            this.btnSucursal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSucursal.Image = global::gardenix.offline.Properties.Resources.Logo_sucursal;
            this.btnSucursal.Location = new System.Drawing.Point(362, 50);
            this.btnSucursal.Name = "btnSucursal";
            this.btnSucursal.Size = new System.Drawing.Size(314, 268);
            this.btnSucursal.TabIndex = 9;
            this.btnSucursal.Text = "El grupo de empresa en la instalación trabaja como punto de venta";
            this.btnSucursal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSucursal.UseVisualStyleBackColor = true;
            this.btnSucursal.Click += new System.EventHandler(this.btnSucursal_Click);
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelTitulo1._Panel.Controls.Add(this.btnCentral);
            this.ewPanelTitulo1._Panel.Controls.Add(this.btnSucursal);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(696, 341);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Modo de operación del grupo de empresa en la instalación";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(32, 79);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(696, 341);
            this.ewPanelTitulo1.TabIndex = 10;
            // 
            // AsistenteOfflineConfigModoOperacion
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.rbCentral);
            this.Controls.Add(this.rbSucursal);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteOfflineConfigModoOperacion";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteOfflineConfigModoOperacion_Load);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
