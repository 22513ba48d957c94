// Written from its callers (frmVentaSeries, frmVentaSeriesMontajes and part 007's frmServiceSeries):
// the shared dialog that assigns serial or assembly codes to one document line. The subclasses
// bind their own list to the grid, build the browser filters and handle the buttons.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.functions;

namespace brinoria.serie.Forms
{
    public partial class frmVentaSeriesBase : brinoria.formul.Forms.FormSatelite
    {
        /// <summary>
        /// Grid column names the F4 browser is attached to.
        /// </summary>
        public enum NomColsSeries { _Codigo, Series }

        // Set when the start or end box of the range holds a code.
        protected bool _lSerieIni;
        protected bool _lSerieFin;
        // The line carries negative units, and whether that credit comes from a purchase.
        protected bool _lEsUnAbono;
        protected bool _lEsUnAbonoDeCompra;
        // Value of the cell before editing, put back when the new code is rejected.
        protected string _CellOldVal = "";

        private bool _lActivarAutomatico = true;
        /// <summary>
        /// Whether the automatic fill button is offered; callers turn it off for returns.
        /// </summary>
        public bool _ActivarAutomatico
        {
            get { return _lActivarAutomatico; }
            set { _lActivarAutomatico = value; }
        }

        public frmVentaSeriesBase()
        {
            InitializeComponent();
            this.Load += new EventHandler(frmVentaSeriesBase_Load);
        }

        private void frmVentaSeriesBase_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
                PrepararFormulario();
        }

        /// <summary>
        /// Called once when the form loads; subclasses bind their line and then call this.
        /// </summary>
        protected virtual void PrepararFormulario()
        {
            _lSerieIni = false;
            _lSerieFin = false;
            ewbtautomaticas.Visible = _lActivarAutomatico;
        }

        /// <summary>
        /// Filter of the code browsers; each subclass builds its own.
        /// </summary>
        protected virtual string _Establecer_Condiciones_Browsers()
        {
            return string.Empty;
        }

        /// <summary>
        /// Shows the article's image, when it has one that exists on disk.
        /// </summary>
        protected void _ShowImagenArticulo(Articulo toArticulo)
        {
            ewpicturebox1.Image = null;
            if (toArticulo == null)
                return;

            toArticulo._Load();

            string lcImagen = toArticulo._Imagen.Trim();
            if (!string.IsNullOrEmpty(lcImagen) && FUNCTIONS._Es_Imagen(lcImagen) && File.Exists(lcImagen))
                ewpicturebox1.Image = Image.FromFile(lcImagen);
        }

        /// <summary>
        /// Colours the rows still missing a code. -1 repaints every row, otherwise only that row.
        /// </summary>
        protected void _Pintar_Series(int tnFila)
        {
            DataGridView loGrid = mantegrid1._Grid;
            if (!loGrid.Columns.Contains(NomColsSeries._Codigo.ToString()))
                return;

            Color lColorPorDefecto = loGrid.DefaultCellStyle.BackColor;
            Color lColorSinCodigo = Color.FromArgb(255, 234, 234);

            for (int i = 0; i < loGrid.Rows.Count; i++)
            {
                if (tnFila != -1 && i != tnFila)
                    continue;

                object loValor = loGrid.Rows[i].Cells[NomColsSeries._Codigo.ToString()].Value;
                loGrid.Rows[i].DefaultCellStyle.BackColor = string.IsNullOrWhiteSpace(Convert.ToString(loValor)) ? lColorSinCodigo : lColorPorDefecto;
            }
        }
    }
}
