/*
 * Builds the welcome page of the offline configuration wizard: a white 773×553 page with a large
 * greeting and several fixed paragraphs of introductory text. It holds no state and its _Binding
 * does nothing, so the wizard shows it as it is.
 */
using brinoria.interficies;
using brinoria.objetos;
using System.Windows.Forms;
using System.Text;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// User control del asistente del configurador offline
    /// </summary>
    public class AsistenteOfflineConfigBienvenida : AsistenteOfflineBasePage
    {
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewlabel ewLabelConf2;
        private ewlabel ewlabel1;
        private ewlabel ewlabel2;
        private ewlabel ewlabel3;
        private ewlabel ewlabel4;
        private ewlabel ewlabel5;

        #region constructor

        /// <summary>
        /// Inicializa una nueva instancia de la clase
        /// </summary>
        public AsistenteOfflineConfigBienvenida()
        {
            // Creates and places every label; the fields are null until this has run.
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


        #endregion

        /// <summary>
        /// Labels read top to bottom by Y rather than by name: ewLabelConf2 at 71, ewlabel3 at 100,
        /// ewlabel1 at 132, ewlabel4 at 198, ewlabel5 at 248, ewlabel2 at 318. The longer
        /// paragraphs come from the resource file by key.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteOfflineConfigBienvenida));
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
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
            this.ewLabelConf.Location = new System.Drawing.Point(22, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(144, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@";
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelConf2.Location = new System.Drawing.Point(25, 71);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(721, 27);
            this.ewLabelConf2.TabIndex = 5;
            this.ewLabelConf2.Text = "Bienvenid@ al asistente de configuración del Add-on Comunicaciones Offline.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(25, 132);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(721, 59);
            this.ewlabel1.TabIndex = 6;
            this.ewlabel1.Text = resources.GetString("ewlabel1.Text");
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(25, 318);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(721, 41);
            this.ewlabel2.TabIndex = 7;
            this.ewlabel2.Text = resources.GetString("ewlabel2.Text");
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(25, 100);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(721, 23);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Este asistente le guiará para configurar el grupo de empresa en modo Central o Su" +
    "cursal siguiendo unos sencillos pasos.";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(24, 198);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(721, 43);
            this.ewlabel4.TabIndex = 9;
            this.ewlabel4.Text = resources.GetString("ewlabel4.Text");
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.izda;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(25, 248);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(721, 53);
            this.ewlabel5.TabIndex = 10;
            this.ewlabel5.Text = resources.GetString("ewlabel5.Text");
            // 
            // AsistenteOfflineConfigBienvenida
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewLabelConf2);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteOfflineConfigBienvenida";
            this.Size = new System.Drawing.Size(773, 553);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
