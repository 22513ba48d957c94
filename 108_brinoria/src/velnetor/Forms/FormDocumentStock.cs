/*
 * Code-behind for a stock document form that edits a grid of stock lines and hands the document
 * work to _oDocumento. Field initializers read global settings once per instance, and those flags
 * decide the box label and the column list shown in the import help. When the form is shown it
 * locks its controls and sets the first focus. Button handlers either call document methods
 * directly or fill browse and maintenance buttons from the grid's current row. After an article
 * browse, the code is written into the bound line and the cursor moves to the next visible column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using brinoria.botones;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.lote;
using brinoria.serie;
using brinoria.botones.Clases;
using System.Windows.Forms;
using brinoria.ewbase;
using static velnetor.Forms.FormDocumentStock;
using brinoria.lote.UserControls;
using brinoria.serie.UserControls;

namespace velnetor.Forms
{    
    public partial class FormDocumentStock : FormBaseDocumento,brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        #region globales
        
        public bool _Lotes = false;
        public int _FactorAnchoColumna;
        public int _AnchoColumnaNumerica;

        public bool _Mostrar_Boton_Lectura_Automatica = false;
        public bool _Mostrar_Boton_Incluir_ArticulosA0 = false;
        public bool _Mostrar_Boton_Stock_Inicial = false;

        public StockArt _StockPrincipalArt;

        public bool _ActualizarStocks = false;

        private btBrowArticulo _btBrowArticulo = new btBrowArticulo();
        private btBrowser _btBrowTalla = new btBrowser();
        private btBrowser _btBrowColor = new btBrowser();
        private btManteArticulos _btManteArticulo = new btManteArticulos();
        private btMante _btManteTalla = new btMante();
        private btMante _btManteColor = new btMante();
        protected btMante _btManteFicticio = new btMante();
        private btDocStockLotes _btDocStockLotes = new btDocStockLotes();
        private btDocStockSeries _btDocStockSeries = new btDocStockSeries();

        /// <summary>
        /// When both wl_torbetro and wl_cajas are set, the box column is labelled as a grouping number
        /// instead of using wc_descajas, which defaults to "Cajas".
        /// </summary>
        private string _cDesCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas","Cajas")).Trim();
        /// <summary>
        /// Convert.ToString of a missing (null) variable yields an empty string, so Trim here
        /// cannot fail on null.
        /// </summary>
        private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
        /// <summary>
        /// Convert.ToBoolean of a null object returns false, so a missing global variable turns
        /// this option off.
        /// </summary>
        private bool _lModUniCaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_modunicaja"));
        public bool _Color = true;
        public bool _Cajas = true;
        public bool _Peso = true;
        /// <summary>
        /// Unlike _Color, _Cajas and _Peso, which start true, the serial-number flag comes from the
        /// wl_Series global variable.
        /// </summary>
        public bool _Series = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));

        public ewMascara _MascaraUnidades = new ewMascara("999,999.99");
        public ewMascara _MascaraPrecio = new ewMascara("999,999.99");
        public ewMascara _MascaraImporte = new ewMascara("999,999.99");
        /// <summary>
        /// Reads the same variable as _cDesCajas; when it is set, the import help leaves the box
        /// column out even if _Cajas is true.
        /// </summary>
        public bool _Torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        public DefNombreColumnas NombreColumnas = new DefNombreColumnas();

        /// <summary>
        /// Field initializers run before the constructor body, so these settings are fixed when the
        /// form is created and later changes to the globals do not reach this instance.
        /// </summary>
        protected internal bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
        protected internal bool _lcoste_lote = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_lcoste_lote"));

        protected internal DataTable _dtValoracion;
        #endregion

        #region controles
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public brinoria.objetos.ewbutton btObserva;
        public brinoria.botones.btBrowArticulo btBrowArticulo;
        public brinoria.botones.btManteArticulos btManteArticulo;
        public System.Windows.Forms.ToolTip toolTipDoc;
        public brinoria.objetos.ewtextbox txtStock;
        public brinoria.objetos.ewlabel ewlabelStock;
        public brinoria.objetos.ewbutton btDocStockLotesSeries;
        public brinoria.objetos.ewbutton btArt0;
        public brinoria.objetos.ewbutton btLectura;
        public brinoria.objetos.ewtextbox txtStockPeso;
        public brinoria.objetos.ewlabel ewlabelStockPeso;
        public brinoria.objetos.ewpanel ewpanel1;
        public brinoria.botones.Clases.btEtiquetasArticulo btEtiquetasArt;
        public brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        public brinoria.objetos.ewbutton btStockInicial;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelCabecera;
        private brinoria.objetos.ewprogressbar barraProgreso;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        protected brinoria.objetos.ewpanel panelProgreso;
        protected brinoria.botones.UserControls.btInfo btInfoValoracion;
        #endregion

        #region Inicializacion y Cierre
        // CONSTRUCTORES
        public FormDocumentStock()
        {
            InitializeComponent();
            // Column names are set after InitializeComponent, so the grid already exists when
            // NombreColumnas is filled in.
            _SetNombreColumnas();
        }
        public FormDocumentStock(object toDocumento)
        {
            InitializeComponent();
            _SetNombreColumnas();
        }
        protected override void OnShown(EventArgs e)
        {
            // The base handler runs first, so controls are locked and focus is set only after the
            // base form has finished its own setup.
            base.OnShown(e);


            _Bloquear_Controles();
            if (EW_GLOBAL._EsEjecutable)
            {
                this.mantegridLinies._MostrarBrowMante = true;
                // A new document puts the cursor on the number field, while an existing one goes
                // straight to the lines grid.
                if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo)
                    this._Pasar_Foco_Numero();
                else
                    this.mantegridLinies._Grid.Focus();
            }
            // DesignMode is false at run time, so the progress panel starts hidden and is only
            // visible in the designer.
            panelProgreso.Visible = DesignMode;
        }
        private void FormDocumentStock_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled whenever the document refuses to be abandoned, which keeps
            // the form open with its data.
            if (!_oDocumento._Abandonar_Documento())
                e.Cancel = true;
        }
        #endregion

        #region Eventos Controles

        #region botones
        private void btArt0_Click(object sender, EventArgs e)
        {
            _oDocumento._Add_Articulos0();
        }
        private void btLectura_Click(object sender, EventArgs e)
        {
            // The using block disposes of the capture dialog once the import call has returned.
            using (brinoria.formul.Forms.frmCapturarArchivo frmLeerFichero = new brinoria.formul.Forms.frmCapturarArchivo())
            {
                // Informar del formato en que debe estar el fichero a importar (debe ser Artículo,Unidades)
                // Ejemplo de fichero correcto:
                //Artículo; Unidades; + campos comprobar
                //01C01001; 1.000; Talla="1"; Color="BLANCO"
                //01C01001; 2.000; Talla="2"; Color="NEGRO"

                frmLeerFichero._Ayuda = "Para poder importar un fichero en formato CSV o TXT, el fichero debe tener la siguiente estructura: " + Environment.NewLine + Environment.NewLine;
                // Artículo and Unidades are always the first two columns. For example, with _Cajas
                // true, _Torbetro false, _Color false and _Peso true, the list reads "Artículo,
                // Unidades, Cajas, Peso".
                frmLeerFichero._Ayuda += "Artículo";
                frmLeerFichero._Ayuda += ", Unidades";
                // The help text lists the columns in the order the import expects them. The box
                // column is only listed when boxes are shown and wl_torbetro is off.
                if(_Cajas && !_Torbetro)
                    frmLeerFichero._Ayuda += ", Cajas";
                if (_Color)
                    frmLeerFichero._Ayuda += ", Talla, Color";
                if (_Peso)
                    frmLeerFichero._Ayuda += ", Peso";

                // Every listed column is required, so the help text changes with the _Cajas,
                // _Color, _Peso and _Torbetro flags.
                frmLeerFichero._Ayuda += " " + Environment.NewLine + Environment.NewLine + "Todas las columnas son obligatorias.";

                frmLeerFichero._ShowDialog();
                // The import only runs when the dialog reports it is ready, and it receives both
                // the chosen file path and the separator character.
                if (frmLeerFichero._ListoParaProcesar)
                {
                    _oDocumento._Importar_Articulos(frmLeerFichero._RutaFichero, frmLeerFichero._CaracterSeparador);
                }
            }
        }

        #region btBrowArticulos
        private void btBrowArticulo__Click_After(bool tlAceptar)
        {
            // This starts as true and is passed by reference to the column-change handler, but its
            // value is not checked afterwards.
            bool llCancel = true;

            // A cancelled browse clears the code, so the blank-code test below skips writing to
            // the line.
            if (!tlAceptar)
                btBrowArticulo._Codigo = "";
            if (!string.IsNullOrWhiteSpace(btBrowArticulo._Codigo) && mantegridLinies._Grid.CurrentRow != null)
            {
                ((brinoria.interficies.IDocStockLinea)(mantegridLinies._Grid.CurrentRow.DataBoundItem))._Articulo = btBrowArticulo._Codigo;
                this.mantegridLinies.Focus();
                DataGridViewColumn loColumn1 = mantegridLinies._Grid.CurrentCell.OwningColumn;
                // This runs the same logic as leaving the article column by hand, so the rest of
                // the line reacts to the new article.
                _MantegridLinies__BeforeColChange(loColumn1, ref llCancel);
                // At the last visible column no next column exists, and the current cell stays
                // where it is.
                DataGridViewColumn loColumn2 = mantegridLinies._ProperaColumnaVisible(loColumn1);
                if (loColumn2 != null)
                {
                    mantegridLinies._Grid.CurrentCell = mantegridLinies._Grid.CurrentRow.Cells[loColumn2.Name];
                }
            }
        }
        private void btManteArticulo__Click_Before(ref bool tlOk)
        {
            string cCode = "";
            //Si hay fila actual, coge su artículo
            if (mantegridLinies._Grid.CurrentRow != null)
            {
                // With no current row the code stays empty, so the maintenance screen opens
                // without a preselected article.
                cCode = Convert.ToString(mantegridLinies._Grid.CurrentRow.Cells[NombreColumnas.Articulo.ToString()].Value);
            }
            btManteArticulo._Codigo = cCode;
        }
        #endregion

        #region btBrowsers

        private void _btBrowTalla__Click_Before(ref bool tlOk)
        {
            // Cancelling the browser when there is no row stops the index lookup below from
            // failing.
            if (mantegridLinies._Grid.CurrentRow == null)
            {
                tlOk = false;
                return;
            }
            // The grid row index is used as the index into _DocumentLineas, so grid rows must stay
            // in the same order as the document's lines.
            Int32 liIndex = mantegridLinies._Grid.CurrentRow.Index;

            // Sizes can only be browsed for articles whose lColor field is true. For any other
            // article the browse is cancelled.
            if (!Convert.ToBoolean(_oDocumento._DocumentLineas[liIndex]._oArticulo._Campo("lColor")))
            {
                tlOk = false;
                return;
            }

            // The browser lists only the sizes of the current line's article, not a general size
            // table.
            _btBrowTalla._DatatablePersonalizado = _oDocumento._DocumentLineas[liIndex]._oArticulo._Tallas();
        }
        #endregion
        #endregion
        #endregion
    }
}
