/*
 * Shows the pictures of an article one at a time, or a single picture passed in directly.
 * CargaDatos loads the article and its image table. It drops rows whose "imagen" value is neither
 * an image nor a URL, fills the code and name labels, and shows the first row. The four navigation
 * buttons then move the shared index _nRow between 0 and _nRows and call MuestraImagen, which
 * hands the path to the picture control. The path-taking constructor goes through _ShowImage
 * instead, which hides navigation and the code label. The resize handlers hold back resizing the
 * picture control until a drag ends.
 */
namespace brinoria.formul.Forms;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.botones.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

public class frmArtFoto : FormSalir
{
    private string _cTituloFormulario = "Fotos del artículo";
    /// <summary>
    /// Setting this also updates the window caption.
    /// </summary>
    public string _TituloFormulario
    {
        get
        {
            return this._cTituloFormulario;
        }

        set
        {
            this._cTituloFormulario = value;
            this.Text = this._cTituloFormulario;
        }
    }

    public string _Articulo = "";
    private Articulo _oArticulo;
    private DataTable _dtArticulo = new DataTable();
    /// <summary>
    /// _nRow is the row on show; _nRows starts at -1, which makes MuestraImagen do nothing until
    /// CargaDatos has found images, and afterwards holds the last valid row index.
    /// </summary>
    private short _nRow;
    private short _nRows = -1;
    private bool _lEsconderNavegacion = false;
    private bool _lResizing;

    /// <summary>
    /// Setting this shows or hides the whole button panel.
    /// </summary>
    public bool _EsconderNavegacion
    {
        get
        {
            return this._lEsconderNavegacion;
        }

        set
        {
            this._lEsconderNavegacion = value;
            this.ewpanelBotones.Visible = !this._lEsconderNavegacion;
        }
    }

    private string _cRutaElemento = string.Empty;

    [Bindable(true)]
    [Category("Varios EW")]
    [DisplayName("Ruta imagen")]
    [DefaultValue("")]
    [Description("Obtiene o establece la ruta de la imagen.")]
    [Localizable(false)]
    [Browsable(true)]
    public string _RutaElemento
    {
        get
        {
            return this._cRutaElemento;
        }

        set
        {
            this._cRutaElemento = value;
        }
    }

    public frmArtFoto()
    {
        this.InitializeComponent();
        // The exit button is placed in the layout's button row and docked to the right edge.
        this.ewtbllayoutForm.Controls.Add(this.btSalir1, 3, 6);
        this.btSalir1.Dock = DockStyle.Right;

        this._MostrarAccesoFavoritos = false;
        this._MostrarCrearAccesoDirecto = false;
        this._MostrarGestionAccesos = false;

        this.Form_Suscripcion_Eventos();
    }

    /// <summary>
    /// A call with no arguments binds to the parameterless constructor, because C# prefers the
    /// overload without optional parameters. The path is loaded here and then again by _ShowImage.
    /// </summary>
    public frmArtFoto(string tcRutaElemento = "", string tcCodigoArticulo = "")
    {
        this.InitializeComponent();
        this.ewtbllayoutForm.Controls.Add(this.btSalir1, 3, 6);
        this.btSalir1.Dock = DockStyle.Right;

        this._Articulo = tcCodigoArticulo;

        this.imgArticuloItem1._RutaElemento = tcRutaElemento;
        this.imgArticuloItem1._Load();

        this._MostrarAccesoFavoritos = false;
        this._MostrarCrearAccesoDirecto = false;
        this._MostrarGestionAccesos = false;

        this.Form_Suscripcion_Eventos();
        this._ShowImage(tcRutaElemento);
    }

    #region Suscripcion Eventos

    private void Form_Suscripcion_Eventos()
    {
        this.ResizeBegin += this.Evento_frmArtFoto_ResizeBegin;
        this.Resize += this.Evento_frmArtFoto_Resize;
        this.ResizeEnd += this.Evento_frmArtFoto_ResizeEnd;
    }

    private void Form_Cancelar_Suscripcion_Eventos()
    {
        this.ResizeBegin -= this.Evento_frmArtFoto_ResizeBegin;
        this.Resize -= this.Evento_frmArtFoto_Resize;
        this.ResizeEnd -= this.Evento_frmArtFoto_ResizeEnd;
    }

    #endregion

    #region Eventos Generales

    /// <inheritdoc />
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
        // The resize handlers are detached once closing has run in the base class.
        base.OnClosing(e);
        this.Form_Cancelar_Suscripcion_Eventos();
    }

    private void Evento_frmArtFoto_Load(object sender, EventArgs e)
    {

    }

    #endregion

    #region Eventos Objetos

    private void Evento_ewbuttonPrimer_Click(object sender, EventArgs e)
    {
        this._nRow = 0;
        this.MuestraImagen(this._nRow);
    }

    private void Evento_ewbuttonAnterior_Click(object sender, EventArgs e)
    {
        // _nRow is a short; without this clamp, pressing back on row 0 would give -1 and an
        // invalid row lookup.
        this._nRow--;
        if (this._nRow < 0)
        {
            this._nRow = 0;
        }

        this.MuestraImagen(this._nRow);
    }

    private void Evento_ewbuttonSeguent_Click(object sender, EventArgs e)
    {
        this._nRow++;
        // Clamped to _nRows, which at this point is the last index, not the count.
        if (this._nRow > this._nRows)
        {
            this._nRow = this._nRows;
        }

        this.MuestraImagen(this._nRow);
    }

    private void Evento_ewbuttonUltim_Click(object sender, EventArgs e)
    {
        this._nRow = this._nRows;
        this.MuestraImagen(this._nRow);
    }

    private void Evento_frmArtFoto_Resize(object sender, EventArgs e)
    {
        // While the user drags the border this is skipped; ResizeEnd does one resize instead. A
        // maximize raises no ResizeBegin, so it resizes here.
        if (!this._lResizing)
        {
            this.imgArticuloItem1._Resize();
        }
    }

    private void Evento_frmArtFoto_ResizeEnd(object sender, EventArgs e)
    {
        this._lResizing = false;
        this.imgArticuloItem1._Resize();
    }

    private void Evento_frmArtFoto_ResizeBegin(object sender, EventArgs e)
    {
        this._lResizing = true;
    }

    #endregion

    /// <summary>
    /// Needs _Articulo set first and returns false, after a message, when no code is set or no
    /// usable image remains. Example: four rows with one invalid leave 3, the buttons stay enabled,
    /// _nRows becomes 2 and rows 0 to 2 can be shown.
    /// </summary>
    public bool CargaDatos()
    {
        if (string.IsNullOrEmpty(this._Articulo))
        {
            // Debe seleccionar un artículo para poder ver sus imágenes.
            _ = this._MessageBox("Debe seleccionar un artículo para poder ver sus imágenes.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return false;
        }

        this._oArticulo = new Articulo(this._Articulo, "", "");
        this._oArticulo._Load();
        this._dtArticulo = this._oArticulo._Recuperar_Imagenes();
        // Filtering comes before counting, so _nRows counts only rows that can be displayed.
        this.RevisarImagenes();

        this.ewlabelCodigoArticulo.Text = "Código: " + this._Articulo;
        this.ewlabelNombreArticulo.Text = "Nombre: " + this._oArticulo._Nombre;
        this._nRows = Convert.ToInt16(this._dtArticulo.Rows.Count);

        if (this._nRows == 0)
        {
            // El artículo seleccionado no tiene imágenes asignadas
            _ = this._MessageBox("El artículo seleccionado no tiene imágenes asignadas", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            return false;
        }

        // With a single image there is nowhere to move, so all four buttons are disabled.
        if (this._nRows < 2)
        {
            this.ewbuttonAnterior.Enabled = false;
            this.ewbuttonPrimer.Enabled = false;
            this.ewbuttonSeguent.Enabled = false;
            this.ewbuttonUltim.Enabled = false;
        }

        // Turns the count into the last index used by the navigation clamps.
        this._nRows = Convert.ToInt16(this._nRows - 1);
        this.MuestraImagen(0);
        return true;
    }

    private void RevisarImagenes()
    {
        int i = this._dtArticulo.Rows.Count;
        bool lBorrado = false;

        if (i > 0)
        {
            // Walking from the end keeps the lower indices valid, since Delete removes newly added
            // rows at once and AcceptChanges removes the marked ones later.
            while (i > 0)
            {
                i--;
                DataRow oRow = this._dtArticulo.Rows[i];
                string cFileName = Convert.ToString(oRow["imagen"]).Trim();
                if (!FUNCTIONS._Es_Imagen(cFileName) && !FUNCTIONS._Es_URL(cFileName))
                {
                    oRow.Delete();
                    lBorrado = true;
                }
            }
        }

        // AcceptChanges is what takes the rows marked by Delete out of Rows, so indexing by
        // position afterwards sees only the kept rows.
        if (lBorrado)
        {
            this._dtArticulo.AcceptChanges();
        }
    }

    /// <summary>
    /// With no loaded rows it returns early; an empty path leaves the previous picture on screen.
    /// </summary>
    public void MuestraImagen(short tnRow)
    {
        if (this._nRows < 0)
        {
            return;
        }

        string ruta = this._dtArticulo.Rows[tnRow]["Imagen"].ToString();

        if (string.IsNullOrEmpty(ruta))
        {
            return;
        }

        this.imgArticuloItem1._RutaElemento = ruta;
        this.imgArticuloItem1._Load();
    }

    /// <summary>
    /// Switches the form to single-picture mode: navigation hidden and disabled, code label hidden.
    /// For an image file the name label shows only the file name, otherwise the full text, such as
    /// a URL.
    /// </summary>
    public void _ShowImage(string tcFileName)
    {
        this._EsconderNavegacion = true;
        this.ewbuttonAnterior.Enabled = false;
        this.ewbuttonPrimer.Enabled = false;
        this.ewbuttonSeguent.Enabled = false;
        this.ewbuttonUltim.Enabled = false;
        this.ewlabelCodigoArticulo.Visible = false;
        if (FUNCTIONS._Es_Imagen(tcFileName))
        {
            this.ewlabelNombreArticulo.Text = Path.GetFileName(tcFileName);
        }
        else
        {
            this.ewlabelNombreArticulo.Text = tcFileName;
        }

        this.imgArticuloItem1._RutaElemento = tcFileName;
        this.imgArticuloItem1._Load();
    }

    #region Diseñador

    private IContainer components;
    private ewlabel ewlabelCodigoArticulo;
    private ewlabel ewlabelNombreArticulo;
    private imgArticuloItem imgArticuloItem1;
    private ewtablelayoutpanel ewtbllayoutForm;
    private ewpanel ewpanelBotones;
    private btNavegacionewbuttonAnterior ewbuttonAnterior;
    private btNavegacionewbuttonPrimer ewbuttonPrimer;
    private btNavegacionewbuttonSeguent ewbuttonSeguent;
    private btNavegacionewbuttonUltim ewbuttonUltim;

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        // The components container is disposed only on explicit disposal, not from a finalizer.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds an eight-row layout: spacer rows of 10 pixels separate the code label in row 1, the
    /// name label in row 3 and the picture in row 5. Row 5 takes all remaining height, and the
    /// navigation panel sits in row 6.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmArtFoto));
        this.ewtbllayoutForm = new ewtablelayoutpanel();
        this.ewpanelBotones = new ewpanel();
        this.ewbuttonPrimer = new btNavegacionewbuttonPrimer();
        this.ewbuttonAnterior = new btNavegacionewbuttonAnterior();
        this.ewbuttonSeguent = new btNavegacionewbuttonSeguent();
        this.ewbuttonUltim = new btNavegacionewbuttonUltim();
        this.ewlabelCodigoArticulo = new ewlabel();
        this.imgArticuloItem1 = new imgArticuloItem();
        this.ewlabelNombreArticulo = new ewlabel();
        ((ISupportInitialize)this._oErrorProvider).BeginInit();
        this.ewtbllayoutForm.SuspendLayout();
        this.ewpanelBotones.SuspendLayout();
        this.SuspendLayout();
        //
        // btSalir1
        //
        this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
        this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
        this.btSalir1.Image = (Image)resources.GetObject("btSalir1.Image");
        this.btSalir1.Location = new Point(409, 515);
        //
        // ewtbllayoutForm
        //
        this.ewtbllayoutForm.ColumnCount = 3;
        this.ewtbllayoutForm.ColumnStyles.Add(new ColumnStyle());
        this.ewtbllayoutForm.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.ewtbllayoutForm.ColumnStyles.Add(new ColumnStyle());
        this.ewtbllayoutForm.Controls.Add(this.ewpanelBotones, 0, 6);
        this.ewtbllayoutForm.Controls.Add(this.ewlabelCodigoArticulo, 0, 1);
        this.ewtbllayoutForm.Controls.Add(this.imgArticuloItem1, 0, 5);
        this.ewtbllayoutForm.Controls.Add(this.ewlabelNombreArticulo, 0, 3);
        this.ewtbllayoutForm.Dock = DockStyle.Fill;
        this.ewtbllayoutForm.Font = new Font("Arial", 9.5F);
        this.ewtbllayoutForm.Location = new Point(0, 0);
        this.ewtbllayoutForm.Name = "ewtbllayoutForm";
        this.ewtbllayoutForm.RowCount = 8;
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle());
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle());
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle());
        this.ewtbllayoutForm.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
        this.ewtbllayoutForm.Size = new Size(505, 563);
        this.ewtbllayoutForm.TabIndex = 14;
        //
        // ewpanelBotones
        //
        this.ewpanelBotones.Controls.Add(this.ewbuttonPrimer);
        this.ewpanelBotones.Controls.Add(this.ewbuttonAnterior);
        this.ewpanelBotones.Controls.Add(this.ewbuttonSeguent);
        this.ewpanelBotones.Controls.Add(this.ewbuttonUltim);
        this.ewpanelBotones.Dock = DockStyle.Fill;
        this.ewpanelBotones.Font = new Font("Arial", 9.5F);
        this.ewpanelBotones.Location = new Point(0, 512);
        this.ewpanelBotones.Margin = new Padding(0);
        this.ewpanelBotones.Name = "ewpanelBotones";
        this.ewpanelBotones.Size = new Size(121, 46);
        this.ewpanelBotones.TabIndex = 15;
        //
        // ewbuttonPrimer
        //
        this.ewbuttonPrimer._Localizacion = LocalizacionOpcion.Bottom;
        this.ewbuttonPrimer._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
        this.ewbuttonPrimer._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
        this.ewbuttonPrimer._Tooltip = "";
        this.ewbuttonPrimer.Font = new Font("Arial", 9.5F);
        this.ewbuttonPrimer.Image = (Image)resources.GetObject("ewbuttonPrimer.Image");
        this.ewbuttonPrimer.Location = new Point(3, 4);
        this.ewbuttonPrimer.Name = "ewbuttonPrimer";
        this.ewbuttonPrimer.Size = new Size(28, 39);
        this.ewbuttonPrimer.TabIndex = 16;
        this.ewbuttonPrimer.UseVisualStyleBackColor = true;
        this.ewbuttonPrimer.Click += this.Evento_ewbuttonPrimer_Click;
        //
        // ewbuttonAnterior
        //
        this.ewbuttonAnterior._Localizacion = LocalizacionOpcion.Bottom;
        this.ewbuttonAnterior._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
        this.ewbuttonAnterior._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
        this.ewbuttonAnterior._Tooltip = "";
        this.ewbuttonAnterior.Font = new Font("Arial", 9.5F);
        this.ewbuttonAnterior.Image = (Image)resources.GetObject("ewbuttonAnterior.Image");
        this.ewbuttonAnterior.Location = new Point(32, 4);
        this.ewbuttonAnterior.Name = "ewbuttonAnterior";
        this.ewbuttonAnterior.Size = new Size(28, 39);
        this.ewbuttonAnterior.TabIndex = 16;
        this.ewbuttonAnterior.UseVisualStyleBackColor = true;
        this.ewbuttonAnterior.Click += this.Evento_ewbuttonAnterior_Click;
        //
        // ewbuttonSeguent
        //
        this.ewbuttonSeguent._Localizacion = LocalizacionOpcion.Bottom;
        this.ewbuttonSeguent._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
        this.ewbuttonSeguent._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
        this.ewbuttonSeguent._Tooltip = "";
        this.ewbuttonSeguent.Font = new Font("Arial", 9.5F);
        this.ewbuttonSeguent.Image = (Image)resources.GetObject("ewbuttonSeguent.Image");
        this.ewbuttonSeguent.Location = new Point(61, 4);
        this.ewbuttonSeguent.Name = "ewbuttonSeguent";
        this.ewbuttonSeguent.Size = new Size(28, 39);
        this.ewbuttonSeguent.TabIndex = 17;
        this.ewbuttonSeguent.UseVisualStyleBackColor = true;
        this.ewbuttonSeguent.Click += this.Evento_ewbuttonSeguent_Click;
        //
        // ewbuttonUltim
        //
        this.ewbuttonUltim._Localizacion = LocalizacionOpcion.Bottom;
        this.ewbuttonUltim._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
        this.ewbuttonUltim._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
        this.ewbuttonUltim._Tooltip = "";
        this.ewbuttonUltim.Font = new Font("Arial", 9.5F);
        this.ewbuttonUltim.Image = (Image)resources.GetObject("ewbuttonUltim.Image");
        this.ewbuttonUltim.Location = new Point(90, 4);
        this.ewbuttonUltim.Name = "ewbuttonUltim";
        this.ewbuttonUltim.Size = new Size(28, 39);
        this.ewbuttonUltim.TabIndex = 18;
        this.ewbuttonUltim.UseVisualStyleBackColor = true;
        this.ewbuttonUltim.Click += this.Evento_ewbuttonUltim_Click;
        //
        // ewlabelCodigoArticulo
        //
        this.ewlabelCodigoArticulo._Localizacion = LocalizacionOpcion.Bottom;
        this.ewlabelCodigoArticulo.AutoSize = true;
        this.ewtbllayoutForm.SetColumnSpan(this.ewlabelCodigoArticulo, 3);
        this.ewlabelCodigoArticulo.Font = new Font("Arial", 14F);
        this.ewlabelCodigoArticulo.Location = new Point(3, 10);
        this.ewlabelCodigoArticulo.Name = "ewlabelCodigoArticulo";
        this.ewlabelCodigoArticulo.Size = new Size(199, 22);
        this.ewlabelCodigoArticulo.TabIndex = 0;
        this.ewlabelCodigoArticulo.Text = "ewlabelCodigoArticulo";
        //
        // imgArticuloItem1
        //
        this.imgArticuloItem1._Alto = 430;
        this.imgArticuloItem1._Ancho = 499;
        this.imgArticuloItem1._Parent = null;
        this.imgArticuloItem1._PreviewDocument = false;
        this.imgArticuloItem1._SizeMode = PictureBoxSizeMode.StretchImage;
        this.imgArticuloItem1._Zoom = false;
        this.ewtbllayoutForm.SetColumnSpan(this.imgArticuloItem1, 3);
        this.imgArticuloItem1.Dock = DockStyle.Fill;
        this.imgArticuloItem1.Location = new Point(3, 78);
        this.imgArticuloItem1.Margin = new Padding(3, 4, 3, 4);
        this.imgArticuloItem1.Name = "imgArticuloItem1";
        this.imgArticuloItem1.Size = new Size(499, 430);
        this.imgArticuloItem1.TabIndex = 13;
        //
        // ewlabelNombreArticulo
        //
        this.ewlabelNombreArticulo._Localizacion = LocalizacionOpcion.Bottom;
        this.ewlabelNombreArticulo.AutoSize = true;
        this.ewtbllayoutForm.SetColumnSpan(this.ewlabelNombreArticulo, 3);
        this.ewlabelNombreArticulo.Font = new Font("Arial", 14F);
        this.ewlabelNombreArticulo.Location = new Point(3, 42);
        this.ewlabelNombreArticulo.Name = "ewlabelNombreArticulo";
        this.ewlabelNombreArticulo.Size = new Size(205, 22);
        this.ewlabelNombreArticulo.TabIndex = 1;
        this.ewlabelNombreArticulo.Text = "ewlabelNombreArticulo";
        //
        // frmArtFoto
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(505, 563);
        this.Controls.Add(this.ewtbllayoutForm);
        this.Name = "frmArtFoto";
        this.Text = "Fotos del artículo";
        this.Load += this.Evento_frmArtFoto_Load;
        this.Controls.SetChildIndex(this.ewtbllayoutForm, 0);
        this.Controls.SetChildIndex(this.btSalir1, 0);
        ((ISupportInitialize)this._oErrorProvider).EndInit();
        this.ewtbllayoutForm.ResumeLayout(false);
        this.ewtbllayoutForm.PerformLayout();
        this.ewpanelBotones.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
