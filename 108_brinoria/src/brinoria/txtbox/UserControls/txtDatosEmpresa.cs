/*
 * Shows the current company's data in a fixed-layout panel: a picture column beside a five-row
 * text column. The constructor reads the company from global state, fills the labels with trimmed
 * values and chooses whether to show the picture column or collapse it. The private fields
 * `_WidthTotal` and `_HeightTotal` hold the full size, and the two layout helpers use them to
 * switch between full width and two-thirds width. The design-mode flag and the not-found flag link
 * the constructor to the `_Modo_Diseño` and `_Imagen` setters, which choose between the real
 * picture, a placeholder and a warning icon. The remaining properties pass fonts, colours and
 * style settings down to the inner labels.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using brinoria.objetos;
using brinoria.empresa;

namespace brinoria.txtbox.UserControls
{
    public class txtDatosEmpresa : UserControl
    {
        #region Variables para contruccion del control

        /// <summary>
        /// Field initializers run before the constructor body, so the company code is read once per
        /// instance and does not change for the life of the control; if it is empty or whitespace,
        /// no company data is loaded.
        /// </summary>
        private readonly string _CodigoEmpresa = (string)brinoria.global.EW_GLOBAL._GetVariable("wc_empresa");
        // Variables de estilo del control
        bool _lAplicarEstilos = true;

        // Variables internas para funcionalidad especial de la imagen
        string _cImagen = "";
        bool _lVerImagen = true;        
        /// <summary>
        /// `_WidthTotal` and `_HeightTotal` are captured after `InitializeComponent`, so they hold
        /// the designer size (345 x 125) and serve as the full, picture-visible size.
        /// </summary>
        int _WidthTotal;
        int _HeightTotal;
        const string lcFont = "Arial, 9.5pt";
        // Control para saber si queremos utilizar el control en modo diseño (sin cargar datos)
        bool _lModo_Diseño = false;
        // Indicador para saber si se ha cargado la imagen por defecto de empresa
        bool _lDefaultImage = false;
        /// <summary>
        /// The constructor sets this when the company has a photo name but the file is missing. The
        /// `_Modo_Diseño` setter shows the warning icon once and clears the flag, while the
        /// `_Imagen` setter reads it without clearing.
        /// </summary>
        bool _lDefaultImageNotFound = false;

        //Nuevos campos
        private BorderStyle _oBorde = BorderStyle.FixedSingle;
        private Font _oFuenteNombre = new Font("Arial", 12, FontStyle.Bold);
        private Font _oFuenteNombre2 = new Font("Arial", 9.5F);
        private Font _oFuenteDireccion = new Font("Arial", 9.5F);
        private Font _oFuenteCodigoPostal = new Font("Arial", 9.5F);
        private Font _oFuentePoblacion = new Font("Arial", 9.5F);
        private Font _oFuenteProvincia = new Font("Arial", 9.5F);
        private Font _oFuenteTelefono = new Font("Arial", 9.5F);
        private Color _oColorFuenteEtiquetas = SystemColors.WindowText;

        /// <summary>
        /// Re-reads and casts the global company on every access, so the constructor reads the
        /// global once per field.
        /// </summary>
        private Empresa _EmpresaActual
        {
            get
            {
                return (Empresa)brinoria.global.EW_GLOBAL._Empresa;
            }
        }

        [DefaultValue(true)]
        [Category("Varios_Apariencia")]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return this._lAplicarEstilos;
            }
            set
            {
                // The setting is passed to all six detail labels; `ewlabelNombre` is left out
                // because its colour is set separately through `_ColorFuenteTitulo`.
                this._lAplicarEstilos = value;                
                this.ewlabelNombre2._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelDireccion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelCodigoPostal._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelPoblacion._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelProvincia._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
                this.ewlabelTelefono._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }


        [Category("Varios")]
        [DefaultValue(false)]
        [Description("Propiedad para indicar si queremos utilizar el control en modo diseño (sin cargar datos)")]
        public bool _Modo_Diseño
        {
            get { return _lModo_Diseño; }
            set
            {
                _lModo_Diseño = value;

                // Only switching design mode on changes anything; setting it to false stores the
                // flag and leaves the layout and picture as they are.
                if (_lModo_Diseño)
                {
                    Ajustes_Mostrar_Imagen();

                    if (!_lDefaultImage)
                    {
                        if (_lDefaultImageNotFound)
                        {
                            _lDefaultImageNotFound = false;
                            ewpictureboxImagen.Image = brinoria.images.Properties.Resources.message_warning_64; 
                        }
                        else
                            ewpictureboxImagen.Image = brinoria.images.Properties.Resources.picture_no_available;
                    }
                }
            }
        }

        #endregion


        #region      Funciones o propiedades para Imagen


        private void Ajustes_Mostrar_Imagen()
        {
            // Restores the designer split: one third for the picture, two thirds for the text.
            ewtablelayoutpanel1.ColumnStyles[0].SizeType = SizeType.Percent;
            ewtablelayoutpanel1.ColumnStyles[0].Width = 33.33f;
            ewtablelayoutpanel1.ColumnStyles[1].SizeType = SizeType.Percent;
            ewtablelayoutpanel1.ColumnStyles[1].Width = 66.66f;
            // Hacemos visible el PictureBox de la imagen
            ewpictureboxImagen.Visible = true;

            // Grows the control back to the full captured size.
            this.MinimumSize = new System.Drawing.Size(_WidthTotal, _HeightTotal);
            this.Size = this.MinimumSize;
        }

        private void Ajustes_Ocultar_Imagen()
        {
            ewtablelayoutpanel1.ColumnStyles[0].SizeType = SizeType.Percent;
            ewtablelayoutpanel1.ColumnStyles[0].Width = 0;
            ewtablelayoutpanel1.ColumnStyles[1].SizeType = SizeType.Percent;
            ewtablelayoutpanel1.ColumnStyles[1].Width = 100;
            // Ocultar el PictureBox de la imagen
            ewpictureboxImagen.Visible = false;

            // The width loses one third by integer division: 345 - 345/3 = 345 - 115 = 230, and
            // the height stays at 125.
            this.MinimumSize = new Size(_WidthTotal - (_WidthTotal / 3), _HeightTotal);
            this.Size = this.MinimumSize;
        }

        public BorderStyle _Borde
        {
            get { return _oBorde; }
            set
            {
                _oBorde = value;
                // Keeps the stored value and the real border in step.
                this.BorderStyle = value;
            }
        }

        public Color _BackColor
        {
            set { base.BackColor = value; this.BackColor = value; }
            get { return base.BackColor; }
        }

        public string _Imagen
        {
            get { return _cImagen; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Comprobar si el fichero existe.
                    perfiles.Devolver_Imagen_Perfil Obj_imagen_Perfil = new perfiles.Devolver_Imagen_Perfil();
                    // `Devolver_Fichero_Imagen` turns the given name into a file path, so
                    // existence is tested on that path and not on the raw value.
                    bool lExisteImagen = System.IO.File.Exists(Obj_imagen_Perfil.Devolver_Fichero_Imagen(value));
                    // In design mode the name is kept even when the file is missing, and the
                    // warning icon marks the broken reference.
                    if (_Modo_Diseño)
                    {
                        _cImagen = value;
                        if (lExisteImagen)
                        {
                            // `_cImagen` is passed by ref, so the loader may replace the stored
                            // name.
                            System.Drawing.Image imgTmp = Obj_imagen_Perfil.Devolver_Imagen(ref _cImagen);
                            ewpictureboxImagen.Image = imgTmp;
                        }
                        else
                            ewpictureboxImagen.Image = brinoria.images.Properties.Resources.message_warning_64;
                    }
                    else
                    {
                        // At runtime only an existing file is accepted; otherwise the name is
                        // cleared and the current picture and layout are left unchanged.
                        if (lExisteImagen)
                        {
                            _cImagen = value;
                            System.Drawing.Image imgTmp = Obj_imagen_Perfil.Devolver_Imagen(ref _cImagen);
                            ewpictureboxImagen.Image = imgTmp;
                        }
                        else
                            _cImagen = string.Empty;
                    }
                }
                else
                {
                    // A null or whitespace value clears the name; at runtime this also collapses
                    // the picture column.
                    _cImagen = string.Empty;
                    // Si el valor de la imagen no es valido cargamos una imagen en blanco
                    if (_Modo_Diseño)
                    {
                        if (_lDefaultImageNotFound)
                            ewpictureboxImagen.Image = brinoria.images.Properties.Resources.message_warning_64;
                        else
                            ewpictureboxImagen.Image = brinoria.images.Properties.Resources.picture_no_available;
                    }
                    else
                        Ajustes_Ocultar_Imagen();
                }
            }
        }

        public bool _VerImagen
        {
            get { return _lVerImagen; }
            set
            {
                _lVerImagen = value;

                // At runtime the column stays visible only if `_Imagen` holds a name; a company
                // photo loaded by the constructor does not set `_cImagen`, so it does not count
                // here.
                if (!_lVerImagen || (!_Modo_Diseño && string.IsNullOrWhiteSpace(_cImagen)))
                    Ajustes_Ocultar_Imagen();
                else
                    Ajustes_Mostrar_Imagen();
            }
        }

        #endregion


        public Font _FuenteNombre
        {
            get { return _oFuenteNombre; }
            set { _oFuenteNombre = value; this.ewlabelNombre.Font = _oFuenteNombre; }
        }

        public Font _FuenteNombre2
        {
            get { return _oFuenteNombre2; }
            set { _oFuenteNombre2 = value; this.ewlabelNombre2.Font = _oFuenteNombre2; }
        }

        public Font _FuenteDireccion
        {
            get { return _oFuenteDireccion; }
            set { _oFuenteDireccion = value; this.ewlabelDireccion.Font = _oFuenteDireccion; }
        }

        public Font _FuenteCodigoPostal
        {
            get { return _oFuenteCodigoPostal; }
            set { _oFuenteCodigoPostal = value; this.ewlabelCodigoPostal.Font = _oFuenteCodigoPostal; }
        }

        public Font _FuentePoblacion
        {
            get { return _oFuentePoblacion; }
            set { _oFuentePoblacion = value; this.ewlabelPoblacion.Font = _oFuentePoblacion; }
        }

        public Font _FuenteProvincia
        {
            get { return _oFuenteProvincia; }
            set { _oFuenteProvincia = value; this.ewlabelProvincia.Font = _oFuenteProvincia; }
        }

        public Font _FuenteTelefono
        {
            get { return _oFuenteTelefono; }
            set { _oFuenteTelefono = value; this.ewlabelTelefono.Font = _oFuenteTelefono; }
        }

        [DefaultValue(typeof(Color), "WindowText")]
        public Color _ColorFuenteEtiquetas
        {
            get { return _oColorFuenteEtiquetas; }
            set 
            {
                _oColorFuenteEtiquetas = value;
                foreach (Control cTmp in this.__GetSubControls())
                {
                    // The exact type check skips subclasses of `ewlabel`, and the name check
                    // leaves the title to `_ColorFuenteTitulo`.
                    if (cTmp.GetType() == typeof(ewlabel) && cTmp.Name != "ewlabelNombre")
                    {
                        cTmp.ForeColor = _oColorFuenteEtiquetas;
                        ((ewlabel)cTmp)._DisabledForeColor = _oColorFuenteEtiquetas; 
                    }
                }
            }
        }

        [DefaultValue(typeof(Color), "White")]
        public Color _ColorFuenteTitulo
        {
            get { return ewlabelNombre.ForeColor; }
            set 
            {
                // Sets the colour in all three places so the normal, styled and disabled states
                // all show the same colour.
                ewlabelNombre.ForeColor = value;
                ewlabelNombre._PropiedadesDeEstilos._ColorFuente = value;
                ewlabelNombre._DisabledForeColor = value;
            }
        }

        public txtDatosEmpresa()
        {
            // Must run first: the sizes read right after it are the designer values that both
            // layout helpers depend on.
            InitializeComponent();

            _WidthTotal = this.Size.Width;
            _HeightTotal = this.Size.Height;

            if (!string.IsNullOrWhiteSpace(_CodigoEmpresa))
            {
                ewlabelNombre.Text = _EmpresaActual._Nombre;

                // Missing fields become empty text instead of the designer placeholder; the title
                // on the line above is shown untrimmed.
                ewlabelNombre2.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Nombre2) ? string.Empty : _EmpresaActual._Nombre2.Trim();
                ewlabelDireccion.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Direccion) ? string.Empty : _EmpresaActual._Direccion.Trim();

                ewlabelCodigoPostal.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Codpos) ? string.Empty : _EmpresaActual._Codpos.Trim();
                // The town gets a separator only when a postcode is shown. For example, postcode
                // "28001" with town "Madrid" gives " - Madrid", and an empty postcode gives "
                // Madrid".
                ewlabelPoblacion.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Poblacion) ? string.Empty : (string.IsNullOrWhiteSpace(ewlabelCodigoPostal.Text) ? " " : " - ") + _EmpresaActual._Poblacion.Trim();

                // Only trailing spaces are removed before the province is wrapped in brackets, for
                // example "(Madrid)".
                ewlabelProvincia.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Provincia) ? string.Empty : "(" + _EmpresaActual._Provincia.TrimEnd() + ")";
                // The phone separator depends on the province label text, so it must be computed
                // after that label.
                ewlabelTelefono.Text = string.IsNullOrWhiteSpace(_EmpresaActual._Telefono) ? string.Empty : (string.IsNullOrWhiteSpace(ewlabelProvincia.Text) ? " " : " - ") + _EmpresaActual._Telefono.Trim();

                if (!string.IsNullOrWhiteSpace(_EmpresaActual._Foto))
                {
                    // Existence is checked on the resolved default path, while `_LoadFromFile` is
                    // given the stored name itself.
                    if (File.Exists(brinoria.functions.FUNCTIONS._GetDefaultFullPathFilenameImage(_EmpresaActual._Foto, false)))
                    {
                        // Mostramos la imagen de la empresa.
                        Ajustes_Mostrar_Imagen();
                        // Marks that a real photo is shown, so that switching to design mode later
                        // does not replace it with a placeholder.
                        _lDefaultImage = true;
                        ewpictureboxImagen._LoadFromFile(_EmpresaActual._Foto);
                    }
                    else
                    {
                        Ajustes_Ocultar_Imagen();
                        _lDefaultImageNotFound = true;
                    }
                }
                else
                    Ajustes_Ocultar_Imagen();
            }
            else
                ewpictureboxImagen.Image = brinoria.images.Properties.Resources.picture_no_available;        
        }

        protected string FixBase64ForImage(string Image)
        {
            System.Text.StringBuilder sbText = new System.Text.StringBuilder(Image, Image.Length);
            sbText.Replace("\r\n", string.Empty);
            sbText.Replace(" ", string.Empty);
            return sbText.ToString();
        }

        private void ReordenarControls()
        {
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// `ewpanel1` fills the control and holds `ewtablelayoutpanel1`: the picture in column 0
        /// and, in column 1, `ewtablelayoutpanel2` with five equal rows. These rows hold the name,
        /// second name, address, postcode beside town, and province beside phone.
        /// </summary>
        private ewpicturebox ewpictureboxImagen;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewtablelayoutpanel ewtablelayoutpanel2;
        private ewlabel ewlabelNombre;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private ewlabel ewlabelCodigoPostal;
        private ewlabel ewlabelPoblacion;
        private ewtablelayoutpanel ewtablelayoutpanel4;
        private ewlabel ewlabelProvincia;
        private ewlabel ewlabelTelefono;
        private ewlabel ewlabelNombre2;
        private ewlabel ewlabelDireccion;
        private ewpanel ewpanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built and nested, then resumed, so the tables
        /// are arranged once with their final row and column styles.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpictureboxImagen = new brinoria.objetos.ewpicturebox();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelNombre = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelCodigoPostal = new brinoria.objetos.ewlabel();
            this.ewlabelPoblacion = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelProvincia = new brinoria.objetos.ewlabel();
            this.ewlabelTelefono = new brinoria.objetos.ewlabel();
            this.ewlabelNombre2 = new brinoria.objetos.ewlabel();
            this.ewlabelDireccion = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxImagen)).BeginInit();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewtablelayoutpanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(345, 125);
            this.ewpanel1.TabIndex = 9;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpictureboxImagen, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewtablelayoutpanel2, 1, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(345, 125);
            this.ewtablelayoutpanel1.TabIndex = 8;
            // 
            // ewpictureboxImagen
            // 
            this.ewpictureboxImagen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpictureboxImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpictureboxImagen.Location = new System.Drawing.Point(3, 3);
            this.ewpictureboxImagen.Name = "ewpictureboxImagen";
            this.ewpictureboxImagen.Size = new System.Drawing.Size(109, 119);
            this.ewpictureboxImagen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ewpictureboxImagen.TabIndex = 5;
            this.ewpictureboxImagen.TabStop = false;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewlabelNombre, 0, 0);
            this.ewtablelayoutpanel2.Controls.Add(this.ewtablelayoutpanel3, 0, 3);
            this.ewtablelayoutpanel2.Controls.Add(this.ewtablelayoutpanel4, 0, 4);
            this.ewtablelayoutpanel2.Controls.Add(this.ewlabelNombre2, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewlabelDireccion, 0, 2);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(118, 3);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 5;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(224, 119);
            this.ewtablelayoutpanel2.TabIndex = 6;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.AutoSize = true;
            this.ewlabelNombre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelNombre.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelNombre.Location = new System.Drawing.Point(3, 0);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new System.Drawing.Size(218, 23);
            this.ewlabelNombre.TabIndex = 0;
            this.ewlabelNombre.Text = "Nombre";
            this.ewlabelNombre.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 2;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewlabelCodigoPostal, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewlabelPoblacion, 1, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(3, 72);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 1;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(218, 17);
            this.ewtablelayoutpanel3.TabIndex = 1;
            // 
            // ewlabelCodigoPostal
            // 
            this.ewlabelCodigoPostal.AutoSize = true;
            this.ewlabelCodigoPostal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelCodigoPostal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelCodigoPostal.Location = new System.Drawing.Point(3, 0);
            this.ewlabelCodigoPostal.Name = "ewlabelCodigoPostal";
            this.ewlabelCodigoPostal.Size = new System.Drawing.Size(103, 17);
            this.ewlabelCodigoPostal.TabIndex = 0;
            this.ewlabelCodigoPostal.Text = "Código Postal";
            this.ewlabelCodigoPostal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelPoblacion
            // 
            this.ewlabelPoblacion.AutoSize = true;
            this.ewlabelPoblacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelPoblacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPoblacion.Location = new System.Drawing.Point(112, 0);
            this.ewlabelPoblacion.Name = "ewlabelPoblacion";
            this.ewlabelPoblacion.Size = new System.Drawing.Size(103, 17);
            this.ewlabelPoblacion.TabIndex = 1;
            this.ewlabelPoblacion.Text = "Población";
            this.ewlabelPoblacion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewtablelayoutpanel4
            // 
            this.ewtablelayoutpanel4.ColumnCount = 2;
            this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel4.Controls.Add(this.ewlabelProvincia, 0, 0);
            this.ewtablelayoutpanel4.Controls.Add(this.ewlabelTelefono, 1, 0);
            this.ewtablelayoutpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel4.Location = new System.Drawing.Point(3, 95);
            this.ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
            this.ewtablelayoutpanel4.RowCount = 1;
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.ewtablelayoutpanel4.Size = new System.Drawing.Size(218, 21);
            this.ewtablelayoutpanel4.TabIndex = 2;
            // 
            // ewlabelProvincia
            // 
            this.ewlabelProvincia.AutoSize = true;
            this.ewlabelProvincia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelProvincia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelProvincia.Location = new System.Drawing.Point(3, 0);
            this.ewlabelProvincia.Name = "ewlabelProvincia";
            this.ewlabelProvincia.Size = new System.Drawing.Size(103, 21);
            this.ewlabelProvincia.TabIndex = 0;
            this.ewlabelProvincia.Text = "Provincia";
            this.ewlabelProvincia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelTelefono
            // 
            this.ewlabelTelefono.AutoSize = true;
            this.ewlabelTelefono.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelTelefono.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelTelefono.Location = new System.Drawing.Point(112, 0);
            this.ewlabelTelefono.Name = "ewlabelTelefono";
            this.ewlabelTelefono.Size = new System.Drawing.Size(103, 21);
            this.ewlabelTelefono.TabIndex = 1;
            this.ewlabelTelefono.Text = "Teléfono";
            this.ewlabelTelefono.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelNombre2
            // 
            this.ewlabelNombre2.AutoSize = true;
            this.ewlabelNombre2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelNombre2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelNombre2.Location = new System.Drawing.Point(3, 23);
            this.ewlabelNombre2.Name = "ewlabelNombre2";
            this.ewlabelNombre2.Size = new System.Drawing.Size(218, 23);
            this.ewlabelNombre2.TabIndex = 3;
            this.ewlabelNombre2.Text = "Nombre 2";
            this.ewlabelNombre2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelDireccion
            // 
            this.ewlabelDireccion.AutoSize = true;
            this.ewlabelDireccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabelDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelDireccion.Location = new System.Drawing.Point(3, 46);
            this.ewlabelDireccion.Name = "ewlabelDireccion";
            this.ewlabelDireccion.Size = new System.Drawing.Size(218, 23);
            this.ewlabelDireccion.TabIndex = 4;
            this.ewlabelDireccion.Text = "Dirección";
            this.ewlabelDireccion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDatosEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanel1);
            this.MinimumSize = new System.Drawing.Size(345, 125);
            this.Name = "txtDatosEmpresa";
            this.Size = new System.Drawing.Size(345, 125);
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureboxImagen)).EndInit();
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.PerformLayout();
            this.ewtablelayoutpanel4.ResumeLayout(false);
            this.ewtablelayoutpanel4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
