/*
 * Prepares a grid of article labels for printing and lets the user choose which label type and
 * which barcode source to use. The company flags for weight, lots and sizes/colours are read from
 * global variables when the form is built. On load, those flags and the optional source document
 * decide which options go into the two combos, and only after binding are the change handlers
 * attached. Choosing a barcode type shows the matching pair of barcode columns and stores that
 * column's name in _cColBarras. Entering a grid cell makes the lot, weight, size or colour column
 * editable only when the article in _lisCodigos at that row index supports it.
 */
using static brinoria.articulo.Clases.Etiquetas;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.botones;
using brinoria.botones.Clases;
using btImprimir = brinoria.botones.Clases.btImprimir;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using brinoria.docscompra;
using System.Data.SqlClient;
using CallaBex.Controls;
using brinoria.functions;
using brinoria.db;

namespace brinoria.articulo.Forms
{
    /// <summary>Pantalla de impresión de etiquetas de artículos.</summary>
    /// doc_reference_lite S5FORM_Etiquetas_de_Articulos
    public partial class frmEtiquetasArticulos : FormSalir
    {
        #region Controles
        private System.ComponentModel.IContainer components;
        private Mantegrid grdArticulos;
        private btImprimir btImprimir1;
        private ewlabel lblTarifa;
        private txtTarifa txtTarifa;
        private ewcheckbox chkImpPrecio;
        private ewcheckbox chkCodigoBarras;
        private ewcheckbox chkIvaIncluido;
        private ewcheckbox chkUnaEtiqueta;
        private brinoria.articulo.UserControls.Etiquetas ucEtiquetas;
        private ewPanelTitulo ewPanelTituloOpciones;
        private ewlabel lblEtiSaltar;
        private ewnumericupdown ewnumEtiSaltar;
        private ewstatusstrip _oStatusStrip;
        private ToolStripProgressBar _oProgressBar;
        private ToolStripStatusLabel _oStatusLabel;
        private ewbutton ewbuttonSimulacionEAN128;
        private ewpanel ewpanelBarras;
        private ewlabel ewlblBarras;
        private ewcombobox ewcomboBarras;
        private ewpanel ewPanelEtiquetas;
        private ewlabel ewlblEtiquetas;
        private ewcombobox ewcomboEtiquetas;
        private ewFlowLayoutPanel ewFlowLayoutPanelPrincipal;
        private ewpanel ewpanelPrincipal;
        private ewPanelTitulo ewPanelTituloEtiquetas;
        private ewpanel ewpanelSecundario;
        private ewpanel ewpanelOpciones;
        /// <summary>
        /// Hidden in OnLoad; its Click_Before handler prints in the old format and returns false
        /// through tlOk.
        /// </summary>
        private btImprimir btImprimirAntiguo;
        #endregion

        #region Botones y mantenimientos
        btBrowArticulo _btBrowArticulo = new btBrowArticulo();
        btBrowTalla _btBrowTalla = new btBrowTalla();
        btBrowColor _btBrowColor = new btBrowColor();

        btManteArticulos _btManteArticulo = new btManteArticulos();
        btManteTallas _btManteTalla = new btManteTallas();
        btManteColores _btManteColor = new btManteColores();
        #endregion

        #region Data Sources
        /// <summary>
        /// Maps the text shown in ewcomboEtiquetas to the int value of a TipoEtiqueta. It is
        /// rebuilt by CrearDataSourcesParaCombos and bound as Key/Value pairs.
        /// </summary>
        Dictionary<string, int> dicTipoEtiqueta = new Dictionary<string, int>();
        /// <summary>
        /// Maps the text shown in ewcomboBarras to the int value of a TipoBarras. The handlers cast
        /// the selected int back to the enum.
        /// </summary>
        Dictionary<string, int> dicTipoBarras = new Dictionary<string, int>();
        #endregion

        #region Variables para utilizar de forma privada
        bool _lTrabajaConEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));        //Indica si trabaja con ejercicio partido
        string _cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));     //Indica el ejercicio (año) actual
        string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));       //Indica el código de empresa actual

        ewMascara loMascaraCajas = new ewMascara(EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));
        ewMascara loMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_granunidades));
        ewMascara loMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(global::brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

        bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));       //Indica si la empresa trabaja con tallas y colores.       
        bool _lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));       //Indica si la empresa trabaja con Cajas
        bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));         //Indica si la empresa trabaja con peso
        /// <summary>
        /// These field initializers cast and dereference the global, so it must hold a LotesConfig
        /// before the form is constructed, or construction throws.
        /// </summary>
        LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;       //Indica si la empresa trabaja con lotes       
        #endregion        

        #region Variables permitidas para acceder desde los reports
        private Etiqueta _oEtiqueta;
        /// <summary>
        /// Holds one entry per grid row. _Grid_CellEnter indexes it by CurrentCell.RowIndex, so its
        /// order must match the grid's row order.
        /// </summary>
        public System.ComponentModel.BindingList<EtiquetaImprimir> _lisCodigos = new System.ComponentModel.BindingList<EtiquetaImprimir>();
        /// <summary>
        /// May be null, meaning no source document. It is read in OnLoad and
        /// CrearDataSourcesParaCombos, so it has to be assigned before the form loads.
        /// </summary>
        public dynamic _Documento;
        public List<string> _Articulos = new List<string>();
        public List<Int32> _Unidades = new List<Int32>();
        public List<string> _Tallas = new List<string>();
        public List<string> _Colores = new List<string>();
        private bool _lTieneLotes;
        string[] lcMensajeBoton = new string[]
            {"De&seleccionar todos", "&Seleccionar todos"};
        /// <summary>
        /// Names the barcode column currently shown. The default matches the Barras option, and
        /// EwcomboBarras_SelectedIndexChanged updates it whenever the selection changes.
        /// </summary>
        private string _cColBarras = "Barras";
        private string _cCodigoBarrasValidar = "";
        #endregion


        #region Constructor
        public frmEtiquetasArticulos()
        {
            InitializeComponent();
        }
        #endregion

        #region Operaciones de formulario
        /// <summary>
        /// Each dictionary is cleared before filling, so repeated calls don't hit Dictionary.Add's
        /// exception for a key that is already there. With weight and lots both enabled, the label
        /// types are Todas, PesoArticulo, SoloLotes and PesoLote, which is four entries; with lots
        /// only, there are two.
        /// </summary>
        private void CrearDataSourcesParaCombos()
        {
            dicTipoEtiqueta.Clear();
            dicTipoEtiqueta.Add(TipoEtiqueta.Todas._GetEnumDescription(), (int)TipoEtiqueta.Todas);
            if (_lPeso)
            {
                dicTipoEtiqueta.Add(TipoEtiqueta.PesoArticulo._GetEnumDescription(), (int)TipoEtiqueta.PesoArticulo);
            }
            if (_lLotes)
            {
                // The option text is built from the lot definition in lower case, so a definition
                // of "Lote" gives "Solo lote".
                dicTipoEtiqueta.Add("Solo " + _oLotesConfig._Definicion.ToLower(), (int)TipoEtiqueta.SoloLotes);
            }
            // This option needs both modules, so it is added only after the two single-module
            // options.
            if (_lPeso && _lLotes)
            {
                dicTipoEtiqueta.Add("Peso y " + _oLotesConfig._Definicion.ToLower(), (int)TipoEtiqueta.PesoLote);
            }

            dicTipoBarras.Clear();
            dicTipoBarras.Add(TipoBarras.Barras._GetEnumDescription(), (int)TipoBarras.Barras);
            // The size/colour barcode options appear only for companies that work with sizes and
            // colours. Plain Barras, Referpro and Articulo are always present.
            if (_lColor)
            {
                dicTipoBarras.Add(TipoBarras.BarrasTyC._GetEnumDescription(), (int)TipoBarras.BarrasTyC);
            }
            dicTipoBarras.Add(TipoBarras.Referpro._GetEnumDescription(), (int)TipoBarras.Referpro);
            dicTipoBarras.Add(TipoBarras.Articulo._GetEnumDescription(), (int)TipoBarras.Articulo);
            if (_lColor)
            {
                dicTipoBarras.Add(TipoBarras.ArticuloTyC._GetEnumDescription(), (int)TipoBarras.ArticuloTyC);
            }
            // Excluded for purchase proposals and purchase orders. Because the `is` test is false
            // for null, the option is still offered when there is no document.
            if (_lLotes && !(_Documento is ewDocCompraPROPUESTA) && !(_Documento is ewDocCompraPEDIDO))
            {
                dicTipoBarras.Add(TipoBarras.ArticuloLote._GetEnumDescription(), (int)TipoBarras.ArticuloLote);
            }
        }
        #endregion

        #region Eventos de carga del formulario
        /// <summary>
        /// The dictionaries must be filled before they are bound, and the handlers are attached
        /// only after both combos are bound. That way, binding the data sources does not run
        /// recalculation or column switching.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The label-type combo is offered only when lots are active and a document supplied
            // the rows.
            ewlblEtiquetas.Visible = _lLotes && _Documento != null;
            ewcomboEtiquetas.Visible = _lLotes && _Documento != null;

            btImprimirAntiguo.Visible = false;

            // The EAN-128 simulation button appears only when lots are enabled and the lot
            // configuration uses EAN-128.
            ewbuttonSimulacionEAN128.Visible = _lLotes && _oLotesConfig._Ean128;

            CrearDataSourcesParaCombos();

            // ToArray yields KeyValuePair items. Key is the text shown and Value is the int that
            // SelectedValue returns.
            ewcomboEtiquetas.DataSource = dicTipoEtiqueta.ToArray();
            ewcomboEtiquetas.DisplayMember = "Key";
            ewcomboEtiquetas.ValueMember = "Value";

            ewcomboBarras.DataSource = dicTipoBarras.ToArray();
            ewcomboBarras.DisplayMember = "Key";
            ewcomboBarras.ValueMember = "Value";

            _SuscripcionEventos();
        }

        /// <summary>
        /// Handlers are added with +=, so a second call would attach each handler twice and run it
        /// twice per event.
        /// </summary>
        private void _SuscripcionEventos()
        {

            ewcomboEtiquetas.SelectedIndexChanged += new EventHandler(EwcomboEtiquetas_SelectedIndexChanged);
            ewcomboBarras.SelectedIndexChanged += new EventHandler(EwcomboBarras_SelectedIndexChanged);
            grdArticulos._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
        }
        #endregion

        #region Eventos de botones TAB 1
        /// <summary>
        /// Prints with the old format itself, then reports false back to the caller through the ref
        /// flag.
        /// </summary>
        private void btImprimirAntiguo__Click_Before(ref Boolean tlOk)
        {
            imprimirFormatoAntiguo();
            tlOk = false;
        }
        #endregion

        #region Eventos de cambio de celda del grid
        /// <summary>
        /// ReadOnly applies to a whole column, so it is set again each time a cell in that column
        /// is entered, based only on the current row's article. The named columns must exist
        /// whenever their module flag is on.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_lLotes)
            {
                if (grdArticulos._Grid.Columns["lote"].Index == grdArticulos._Grid.CurrentCell.ColumnIndex)
                {
                    if (_lisCodigos[grdArticulos._Grid.CurrentCell.RowIndex]._Articulo._Con_Lotes())
                    {
                        grdArticulos._Grid.Columns["lote"].ReadOnly = false;
                    }
                    else
                    {
                        grdArticulos._Grid.Columns["lote"].ReadOnly = true;
                    }
                }

                // This check is nested inside the lots branch, so weight becomes editable only
                // when lots, weight and a document are all present.
                if (_lPeso && _Documento != null)
                {
                    if (grdArticulos._Grid.Columns["peso"].Index == grdArticulos._Grid.CurrentCell.ColumnIndex)
                    {
                        // Starts read-only and is unlocked only for articles that carry weight.
                        // Any other case leaves it locked.
                        grdArticulos._Grid.Columns["peso"].ReadOnly = true;
                        if (_lisCodigos[grdArticulos._Grid.CurrentCell.RowIndex]._Articulo._Con_Peso)
                        {
                            grdArticulos._Grid.Columns["peso"].ReadOnly = false;
                        }
                    }
                }
            }
            // Size and colour are handled independently, and each one follows the article's
            // _Con_TallasyColores flag.
            if (_lColor)
            {
                if (grdArticulos._Grid.Columns["talla"].Index == grdArticulos._Grid.CurrentCell.ColumnIndex)
                {
                    if (_lisCodigos[grdArticulos._Grid.CurrentCell.RowIndex]._Articulo._Con_TallasyColores)
                    {
                        grdArticulos._Grid.Columns["talla"].ReadOnly = false;
                    }
                    else
                    {
                        grdArticulos._Grid.Columns["talla"].ReadOnly = true;
                    }
                }

                if (grdArticulos._Grid.Columns["color"].Index == grdArticulos._Grid.CurrentCell.ColumnIndex)
                {
                    if (_lisCodigos[grdArticulos._Grid.CurrentCell.RowIndex]._Articulo._Con_TallasyColores)
                    {
                        grdArticulos._Grid.Columns["color"].ReadOnly = false;
                    }
                    else
                    {
                        grdArticulos._Grid.Columns["color"].ReadOnly = true;
                    }
                }
            }
        }
        #endregion

        #region Evento de cambio de combobox de etiquetas
        /// <summary>
        /// Casts the bound int to TipoEtiqueta and passes it to _RecalcularDatos along with false.
        /// </summary>
        private void EwcomboEtiquetas_SelectedIndexChanged(object sender, EventArgs e)
        {
            _RecalcularDatos((TipoEtiqueta)ewcomboEtiquetas.SelectedValue, false);
        }
        #endregion

        #region Evento de cambio de combobox de barras
        /// <summary>
        /// Recalculates the grid first. It then hides all six barcode columns and their six count
        /// columns and shows only the pair that matches the selection.
        /// </summary>
        private void EwcomboBarras_SelectedIndexChanged(object sender, EventArgs e)
        {
            _RecalcularGrid(false);
            grdArticulos._Grid.Columns["Barras"].Visible = false;
            grdArticulos._Grid.Columns["BarrasTyC"].Visible = false;
            grdArticulos._Grid.Columns["BarrasProv"].Visible = false;
            grdArticulos._Grid.Columns["BarrasArt"].Visible = false;
            grdArticulos._Grid.Columns["BarrasArticuloTyC"].Visible = false;
            grdArticulos._Grid.Columns["BarrasArticuloLote"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarras"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarrasTyC"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarrasProv"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarrasArt"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarrasArticuloTyC"].Visible = false;
            grdArticulos._Grid.Columns["NumCodBarrasArticuloLote"].Visible = false;

            // For example, choosing Referpro shows BarrasProv and NumCodBarrasProv and sets
            // _cColBarras to "BarrasProv". A value that matches no case leaves every barcode
            // column hidden and keeps the previous _cColBarras.
            switch (((TipoBarras)ewcomboBarras.SelectedValue))
            {
                case TipoBarras.Barras:
                    grdArticulos._Grid.Columns["Barras"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarras"].Visible = true;
                    _cColBarras = "Barras";
                    break;
                case TipoBarras.BarrasTyC:
                    grdArticulos._Grid.Columns["BarrasTyC"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarrasTyC"].Visible = true;
                    _cColBarras = "BarrasTyC";
                    break;
                case TipoBarras.Referpro:
                    grdArticulos._Grid.Columns["BarrasProv"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarrasProv"].Visible = true;
                    _cColBarras = "BarrasProv";
                    break;
                case TipoBarras.Articulo:
                    grdArticulos._Grid.Columns["BarrasArt"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarrasArt"].Visible = true;
                    _cColBarras = "BarrasArt";
                    break;
                case TipoBarras.ArticuloTyC:
                    grdArticulos._Grid.Columns["BarrasArticuloTyC"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarrasArticuloTyC"].Visible = true;
                    _cColBarras = "BarrasArticuloTyC";
                    break;
                case TipoBarras.ArticuloLote:
                    grdArticulos._Grid.Columns["BarrasArticuloLote"].Visible = true;
                    grdArticulos._Grid.Columns["NumCodBarrasArticuloLote"].Visible = true;
                    _cColBarras = "BarrasArticuloLote";
                    break;
            }
        }

        #endregion
    }
}
