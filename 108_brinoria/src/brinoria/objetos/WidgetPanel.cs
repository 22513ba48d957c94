namespace brinoria.objetos
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.@global;
    using brinoria.images.Properties;
    using brinoria.objetos;
    using brinoria.db;
    using brinoria.interficies;
    using sage._50.UserControls;

    /// <summary>
    /// Widget base del escritorio
    /// </summary>
    public class WidgetPanel : UserControl
    {
        /// <summary>
        /// Controlador del escritorio para permitir que un widget pueda acceder a sus propiedades y métodos
        /// </summary>

        public ControladorDesktop _ControladorDesktop { get; set; }

        /// <summary>
        /// Variable que almacena el in interno del widget en el controlador
        /// </summary>
        private DataRow _drWidget = null;

        /// <summary>
        /// Método que obtiene la clase del widget
        /// </summary>
        public string _Clase
        {
            get
            {
                // Throws if the panel was built with the parameterless constructor or a null row,
                // since _drWidget stays null then.
                return Convert.ToString(_drWidget["clase"]).Trim();
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public WidgetPanel()
        {
            // Creamos el control
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tdrWidget"></param>
        public WidgetPanel(DataRow tdrWidget)
        {
            // Creamos el control
            this.InitializeComponent();

            // Guardamos la referencia de la fila del widget
            _drWidget = tdrWidget;

            // Comprobamos si es nula o no
            if (_drWidget != null)
            {
                // Carga de la configuración del widget
                ConfigureWidget();
            }

        }

        /// <summary>
        /// Método que permite aplicar el estilo por defecto
        /// </summary>
        private void ConfigureStyleWidget()
        {
            // Limpiamos las propiedades de estilo para poder gestionar cada una de ellas de forma individual
            Color color = System.Drawing.Color.FromArgb(57, 199, 41);
            // Each control's shared style is switched off before its colours are set, so the
            // colours set here are the ones the card keeps.
            this.ewlabelNombre._PropiedadesDeEstilos._AplicarEstilos = false;
            this.BackColor = Color.White;
            this.ewlabelNombre.ForeColor = Color.FromArgb(60, 65, 78);
            this.ewbuttonAnadir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonAnadir.BackColor = Color.White;
            this.ewbuttonAnadir.FlatAppearance.BorderColor = color;
            this.ewbuttonAnadir.FlatStyle = FlatStyle.Flat;
            this.ewbuttonAnadir.ForeColor = color;
        }

        /// <summary>
        /// Método que permite configurar el widget en el escritorio
        /// </summary>
        private void ConfigureWidget()
        {
            // The "new" badge shows only when the running version string equals the row's
            // "version" column exactly, with no trimming of the global value.
            string versionExecution = EW_GLOBAL._GetVariable("wc_versionexe").ToString();
            if (string.IsNullOrWhiteSpace(versionExecution))
            {
                // An empty running version falls back to ".NET", so only rows whose version is
                // ".NET" get the badge in that case.
                versionExecution = ".NET";
            }

            // Obtenemos las variables de la tabla
            string cDescAviso = Convert.ToString(_drWidget["opcaviso"]).Trim();
            // An empty tooltip column leaves the description label with no tooltip at all.
            string cDescripTootip = Convert.ToString(_drWidget["tooltip"]).Trim();

            // Aplicamos el estilo por defecto
            ConfigureStyleWidget();

            // Obtenemos el nombre de la imagen
            string cImagen = Convert.ToString(_drWidget["imagen"]).Trim();
            string version = Convert.ToString(_drWidget["version"]).Trim();
            this.ewlabelNombre.Text = Convert.ToString(_drWidget["nombre"]).Trim();
            this.ewlabelDescripcion.Text = cDescAviso;
            
            if (!string.IsNullOrWhiteSpace(cDescripTootip)) {
                this.ewToolTipWidget.SetToolTip(this.ewlabelDescripcion, cDescripTootip);
            }
            // Si no está vacio, lo cargarmos a la imagen
            if (!string.IsNullOrWhiteSpace(cImagen))
            {
                try
                {
                    // An unknown resource name returns null and leaves the icon empty; the catch
                    // only rethrows, so errors still reach the caller.
                    var resourceImage = Resources.ResourceManager.GetObject(cImagen);
                    if (resourceImage != null)
                    {
                        this.pictureBoxWidget.Image = (Image)resourceImage;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            // Compares the trimmed row version with the untrimmed running version, so stray spaces
            // in the global value stop a match.
            if (versionExecution == version)
            {
                pictureBoxNew.Image = Resources.new_function;
                pictureBoxNew.Visible = true;
            }

            
            // Enlazamos los eventos
            this.EnlazarEventos();
        }

        /// <summary>
        /// Método que permite enlazar los eventos con el control de usuario
        /// </summary>
        private void EnlazarEventos()
        {
            // Enlazamos los eventos
            this.ewbuttonAnadir.Click += new EventHandler(this.ewbuttonAnadir_Click);

            // Every visible part starts a drag on mouse down, so pressing anywhere on the card
            // except the add button begins a copy drag of the whole panel.
            this.pictureBoxWidget.MouseDown += new MouseEventHandler(this.Widget_MouseDown);

            this.ewlabelNombre.DragEnter += new DragEventHandler(this.Widget_DragEnter);
            this.ewlabelNombre.MouseDown += new MouseEventHandler(this.Widget_MouseDown);

            this.ewlabelDescripcion.DragEnter += new DragEventHandler(this.Widget_DragEnter);
            this.ewlabelDescripcion.MouseDown += new MouseEventHandler(this.Widget_MouseDown);

            this.MouseDown += new MouseEventHandler(this.Widget_MouseDown);

            this.ewtlpWidget.DragEnter += new DragEventHandler(this.Widget_DragEnter);
            this.ewtlpWidget.MouseDown += new MouseEventHandler(this.Widget_MouseDown);
        }

        /// <summary>
        /// Manejador del evento click del botón añadir para lanzar el evento e incluir el widget en el escritorio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbuttonAnadir_Click(object sender, EventArgs e)
        {
            // Needs _ControladorDesktop to be set by the owner before the button is clicked; the
            // class value comes from the row.
            this._ControladorDesktop._AddWidget(this._Clase);
        }

        /// <summary>
        /// Manejador del evento DragEnter que permite que un widget pueda aceptar un DragDrop de un elemento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Widget_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Manejador del evento DragEnter que permite que el widget pueda aceptar un DragDrop de un elemento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WidgetPanel_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Manejador del evento DragDrop para que el widget pueda ser arrastrado en el escritorio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Widget_MouseDown(object sender, MouseEventArgs e)
        {
            // Passes the panel itself as drag data, so the drop target receives the WidgetPanel
            // and can read its _Clase.
            this.DoDragDrop(this, DragDropEffects.Copy);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.ewtlpWidget = new ewtablelayoutpanel();
            this.ewlabelDescripcion = new ewlabel();
            this.ewtlpCabecera = new ewtablelayoutpanel();
            this.pictureBoxWidget = new System.Windows.Forms.PictureBox();
            this.ewlabelNombre = new ewlabel();
            this.ewtlpPie = new ewtablelayoutpanel();
            this.ewbuttonAnadir = new ewbutton();
            this.pictureBoxNew = new PictureBox();
            this.ewToolTipWidget = new ewToolTip();
            this.ewtlpWidget.SuspendLayout();
            this.ewtlpCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWidget)).BeginInit();
            this.ewtlpPie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtlpWidget
            // 
            this.ewtlpWidget.ColumnCount = 1;
            this.ewtlpWidget.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtlpWidget.Controls.Add(this.ewlabelDescripcion, 0, 1);
            this.ewtlpWidget.Controls.Add(this.ewtlpCabecera, 0, 0);
            this.ewtlpWidget.Controls.Add(this.ewtlpPie, 0, 2);
            this.ewtlpWidget.Dock = DockStyle.Fill;
            this.ewtlpWidget.Font = new Font("Segoe UI", 9.75F);
            this.ewtlpWidget.Location = new Point(0, 0);
            this.ewtlpWidget.Name = "ewtlpWidget";
            this.ewtlpWidget.RowCount = 3;
            this.ewtlpWidget.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.ewtlpWidget.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.ewtlpWidget.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.ewtlpWidget.Size = new Size(258, 123);
            this.ewtlpWidget.TabIndex = 7;
            // 
            // ewlabelDescripcion
            // 
            this.ewlabelDescripcion.BackColor = Color.Transparent;
            this.ewlabelDescripcion.Font = new Font("Segoe UI", 8.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDescripcion.Location = new Point(3, 50);
            this.ewlabelDescripcion.Margin = new Padding(3, 0, 0, 3);
            this.ewlabelDescripcion.MaximumSize = new Size(245, 40);
            this.ewlabelDescripcion.Name = "ewlabelDescripcion";
            this.ewlabelDescripcion.Padding = new Padding(1, 0, 0, 3);
            this.ewlabelDescripcion.Size = new Size(236, 37);
            this.ewlabelDescripcion.TabIndex = 3;
            this.ewlabelDescripcion.Text = "Descripción del widget";
            // 
            // ewtlpCabecera
            // 
            this.ewtlpCabecera.ColumnCount = 2;
            this.ewtlpCabecera.ColumnStyles.Add(new ColumnStyle());
            this.ewtlpCabecera.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.ewtlpCabecera.Controls.Add(this.pictureBoxWidget, 1, 0);
            this.ewtlpCabecera.Controls.Add(this.ewlabelNombre, 0, 0);
            this.ewtlpCabecera.Dock = DockStyle.Fill;
            this.ewtlpCabecera.Font = new Font("Segoe UI", 9.75F);
            this.ewtlpCabecera.Location = new Point(3, 3);
            this.ewtlpCabecera.Name = "ewtlpCabecera";
            this.ewtlpCabecera.RowCount = 1;
            this.ewtlpCabecera.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtlpCabecera.Size = new Size(252, 44);
            this.ewtlpCabecera.TabIndex = 0;
            // 
            // pictureBoxWidget
            // 
            this.pictureBoxWidget.Dock = DockStyle.Fill;
            this.pictureBoxWidget.Location = new Point(210, 2);
            this.pictureBoxWidget.Margin = new Padding(3, 2, 3, 3);
            this.pictureBoxWidget.Name = "pictureBoxWidget";
            this.pictureBoxWidget.Size = new Size(39, 39);
            this.pictureBoxWidget.TabIndex = 4;
            this.pictureBoxWidget.TabStop = false;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.BackColor = Color.Transparent;
            this.ewlabelNombre.Dock = DockStyle.Fill;
            this.ewlabelNombre.Font = new Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelNombre.Location = new Point(0, 0);
            this.ewlabelNombre.Margin = new Padding(0);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new Size(207, 44);
            this.ewlabelNombre.TabIndex = 2;
            this.ewlabelNombre.Text = "Nombre del widget";
            // 
            // ewtlpPie
            // 
            this.ewtlpPie.ColumnCount = 2;
            this.ewtlpPie.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.ewtlpPie.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68F));
            this.ewtlpPie.Controls.Add(this.ewbuttonAnadir, 1, 0);
            this.ewtlpPie.Controls.Add(this.pictureBoxNew, 0, 0);
            this.ewtlpPie.Dock = DockStyle.Fill;
            this.ewtlpPie.Font = new Font("Segoe UI", 9.75F);
            this.ewtlpPie.Location = new Point(3, 93);
            this.ewtlpPie.Name = "ewtlpPie";
            this.ewtlpPie.RowCount = 1;
            this.ewtlpPie.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.ewtlpPie.Size = new Size(252, 29);
            this.ewtlpPie.TabIndex = 4;
            // 
            // ewbuttonAnadir
            //
            this.ewbuttonAnadir._Tooltip = "";
            this.ewbuttonAnadir.AllowDrop = true;
            this.ewbuttonAnadir.Dock = DockStyle.Top;
            this.ewbuttonAnadir.Font = new Font("Segoe UI", 9.75F);
            this.ewbuttonAnadir.Location = new Point(184, 0);
            this.ewbuttonAnadir.Margin = new Padding(0, 0, 3, 5);
            this.ewbuttonAnadir.Name = "ewbuttonAnadir";
            this.ewbuttonAnadir.Size = new Size(65, 24);
            this.ewbuttonAnadir.TabIndex = 5;
            this.ewbuttonAnadir.Text = "Añadir";
            this.ewbuttonAnadir.UseVisualStyleBackColor = false;
            // 
            // pictureBoxNew
            //
            this.pictureBoxNew.Location = new Point(3, 2);
            this.pictureBoxNew.Margin = new Padding(3, 2, 2, 3);
            this.pictureBoxNew.Name = "pictureBoxNew";
            this.pictureBoxNew.Size = new Size(24, 24);
            this.pictureBoxNew.TabIndex = 6;
            this.pictureBoxNew.TabStop = false;
            this.pictureBoxNew.Visible = false;
            // 
            // WidgetPanel
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.ewtlpWidget);
            this.MaximumSize = new Size(260, 125);
            this.Name = "WidgetPanel";
            this.Size = new Size(258, 123);
            this.DragEnter += new DragEventHandler(this.WidgetPanel_DragEnter); 
            this.ewtlpWidget.ResumeLayout(false);
            this.ewtlpCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWidget)).EndInit();
            this.ewtlpPie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNew)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;

        private ewlabel ewlabelNombre;
        private ewlabel ewlabelDescripcion;
        private System.Windows.Forms.PictureBox pictureBoxWidget;
        private ewbutton ewbuttonAnadir;
        private ewtablelayoutpanel ewtlpWidget;
        private ewtablelayoutpanel ewtlpCabecera;
        private ewtablelayoutpanel ewtlpPie;
        private ewToolTip ewToolTipWidget;
        private PictureBox pictureBoxNew;
    }
}
