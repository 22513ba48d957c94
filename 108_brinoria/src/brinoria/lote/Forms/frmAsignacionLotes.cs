using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.lote.Clases;


namespace brinoria.lote.Forms
{
    /// <summary>
    /// Formulario de asignación manual de lotes, con filtros opcionales por almacén y/o fecha.
    /// </summary>
    public partial class frmAsignacionLotes : FormSatelite
    {
        /// <summary>
        /// Nombres de las columnas del grid de lotes (written from its callers): cada nombre es
        /// también la propiedad de LinVenDetLotes que muestra la columna (DataPropertyName = Name).
        /// </summary>
        internal enum NomColsLotes { _Codigo, _Caducidad, _Stock, _StockPeso, _Unidades, _Peso, _Sel, _Mermas, _Origen, _Coste }

        #region Variables
        /// <summary>
        /// Variable para obtener los datos globales del archivo de configuración para la definición de códigos/lotes
        /// </summary>
        private LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        /// <summary>
        /// Peso de la línea de detalle actual
        /// </summary>
        private Decimal _nPeso = 0;
        /// <summary>
        /// Variable para poder verificar si está abierto por el lado del lote de peso
        /// </summary>
        private Boolean _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));

        /// <summary>
        /// Variable para poder verificar si se trabaja con tallas y colores
        /// </summary>
        private Boolean _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>
        /// Si es modo normal o solo peso
        /// </summary>
        private Boolean _lSoloPeso = false;
        /// <summary>
        /// Variable que indica si es la pantalla de asignación de lotes recursiva
        /// </summary>
        private Boolean _lRecursiu = false;
        /// <summary>
        /// Lote instance used by this form.
        /// </summary>
        private Lote _oLote = new Lote();
        /// <summary>
        /// When true, the new-row handler leaves the current cell where it is.
        /// </summary>
        private Boolean _lSoloLectura = false;
        /// <summary>
        /// Set in OnLoad from EsFacturaCompraAutoFactura.
        /// </summary>
        private Boolean _esFacturaCompraAutofactura = false;
        /// <summary>
        /// Display name for units, taken from the global setting with "Unidades" as the fallback,
        /// trimmed.
        /// </summary>
        private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades", "Unidades")).Trim();

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.txtbox.ewTxtUnidades ewTxtUnidades;
        private brinoria.objetos.ewtextbox ewtxtboxDefinicion;
        private brinoria.objetos.ewtextbox ewtxtboxArticulo;
        private brinoria.objetos.ewlabel lblUnidades;
        private brinoria.objetos.ewlabel lblPeso;
        private brinoria.objetos.ewlabel lblDefinicion;
        private brinoria.objetos.ewlabel lblArticulo;
        private brinoria.txtbox.ewTxtUnidades ewTxtUniAsig;
        private brinoria.objetos.UserControls.Mantegrid ewgridLotes;
        private brinoria.txtbox.ewTxtPeso ewTxtPeso;
        private brinoria.txtbox.ewTxtPeso ewTxtPesAsig;
        private brinoria.objetos.ewlabel lblDoc;
        private brinoria.objetos.ewlabel lblReales;
        private brinoria.objetos.ewbutton btPesadas;
        private brinoria.txtbox.ewTxtPeso ewTxtPesTotal;
        private brinoria.txtbox.ewTxtUnidades ewTxtUniTotal;
        private brinoria.objetos.ewlabel lblTotales;
        private brinoria.objetos.ewlabel lblAsignadas;
        private brinoria.txtbox.ewTxtPeso ewTxtPesoDocumento;
        private brinoria.txtbox.ewTxtUnidades ewTxtUniDocumento;
        private brinoria.objetos.ewlabel lblColor;
        private brinoria.objetos.ewtextbox ewtxtboxColor;
        private brinoria.objetos.ewlabel lblTalla;
        private brinoria.objetos.ewtextbox ewtxtboxTalla;
        private brinoria.objetos.ewbutton btCamposAdicionales;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewlabel lblAlmacen;
        private brinoria.objetos.ewtextbox ewtxtboxAlmacen;
        private brinoria.objetos.ewlabel lblFecha;
        private brinoria.objetos.ewdate ewdate;
        #endregion Variables

        #region Proceso

        /// <summary>
        /// Constructor
        /// </summary>
        public frmAsignacionLotes()
        {
            InitializeComponent();
            // Screen identifier for this form.
            _Pantalla = "LTASIG";

            //Eventos grid
            ewgridLotes._DataSource_Row_New_Event += new objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(ewgridLotes__DataSource_Row_New_Event);
            // Grid row add and delete go through these handlers, so _lisCodigos is the data source
            // the grid shows.
            ewgridLotes._DataSource_Row_Delete_Event += new objetos.UserControls.Mantegrid._DataSource_Row_Delete_Event_Handler(ewgridLotes__DataSource_Row_Delete_Event);
            ewgridLotes._Row_New_After += new Mantegrid._Row_New_After_Handler(ewgridLotes__Row_New_After);
        }


        /// <summary>
        /// Eliminar la fila en Code Units
        /// </summary>
        /// <param name="trRowDelete"></param>
        private void ewgridLotes__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Nothing happens on an empty list; below, the code is taken from the object bound to
            // the grid row, since the grid shows a sorted copy of _lisCodigos.
            if (_LinVenDetLotes._lisCodigos.Count > 0)
            {
                LinVenDetLotes loLote = (LinVenDetLotes)trRowDelete.DataBoundItem;
                // Only rows added in this session (_Nou) can be removed here; codes already stored
                // must be taken out by setting their units to 0.
                if (loLote._Nou == true)
                {
                    // The default answer is No, so pressing Enter or closing the box keeps the
                    // row.
                    if (_MessageBox("¿Desea borrar el registro actual?", System.Windows.Forms.MessageBoxButtons.YesNo,
                                         System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No)
                                         == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The row is removed from the list first and the grid is then rebound to a
                        // fresh copy sorted by _Posicion, because the grid shows a copy and would
                        // not see the change otherwise.
                        _LinVenDetLotes._lisCodigos.Remove(loLote);
                        ewgridLotes._Grid.DataSource = _LinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Posicion).ToList<LinVenDetLotes>();
                        ewgridLotes._Grid.Refresh();
                    }
                }
                else
                {
                    // The message uses the configured lot definition name in place of a fixed
                    // word.
                    _MessageBox("El código de " + _oLotesConfig._Definicion.Trim() + " ya está dado de alta. " + Environment.NewLine + "Si quiere darlo de baja, ponga las unidades a 0.",
                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }


        }

        /// <summary>
        /// Crea una fila virtual para poder añadir a Codes Units
        /// </summary>
        /// <param name="tnInsertLinea"></param>
        private void ewgridLotes__DataSource_Row_New_Event(int tnInsertLinea)
        {

            // A new row gets the line's stock-entry handling, size and colour, so it matches the
            // line it belongs to.
            _LinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_LinVenDetLotes._Lineas, _oLinVenDetLotes._TratarEntradaStock));
            _LinVenDetLotes._lisCodigos[_LinVenDetLotes._lisCodigos.Count - 1]._Nou = true;
            // _Posicion is the new count, so with three codes the new one gets 4 and sorts last.
            // After a removal, positions can repeat, because the count drops back.
            _LinVenDetLotes._lisCodigos[_LinVenDetLotes._lisCodigos.Count - 1]._Posicion = _LinVenDetLotes._lisCodigos.Count;
            _LinVenDetLotes._lisCodigos[_LinVenDetLotes._lisCodigos.Count - 1]._Talla = _LinVenDetLotes._Lineas._Talla;
            _LinVenDetLotes._lisCodigos[_LinVenDetLotes._lisCodigos.Count - 1]._Color = _LinVenDetLotes._Lineas._Color;

            // The grid is bound to a sorted copy, so every change to _lisCodigos must be followed
            // by this rebinding to show up.
            ewgridLotes._Grid.DataSource = _LinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Posicion).ToList<LinVenDetLotes>();
            ewgridLotes._Grid.Refresh();
        }

        /// <summary>
        /// Cambio de celda en Code Units
        /// </summary>
        /// <param name="tdgvRowLastInsert"></param>
        /// <param name="tlInsert"></param>
        void ewgridLotes__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // In read-only mode focus is not moved, since the code cell cannot be edited.
            if (!_lSoloLectura)
            {
                // Focus moves to the code column of the new row so the user can type the lot code
                // right away.
                ewgridLotes._Grid.CurrentCell = ewgridLotes._Grid.CurrentRow.Cells[NomColsLotes._Codigo.ToString()];
            }
           
        }

        /// <summary>
        /// Sobrecarga del método OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Grid cell handlers are attached here rather than in the constructor, so they are
            // attached only when the form loads.
            ewgridLotes._Grid.CellMouseUp += new DataGridViewCellMouseEventHandler(_Grid_CellMouseUp);
            ewgridLotes._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            ewgridLotes._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
            // Read-only state and the self-billing purchase invoice flag are worked out after
            // base.OnLoad, once the form's data is set.
            _ReadOnly = EvaluarReadOnlyDatos();
            _esFacturaCompraAutofactura = EsFacturaCompraAutoFactura();
        }

        #region LinVenDetLotes

        /// <summary>
        /// Propiedad para obtener y definir la variable con la línea de detalle
        /// </summary>
        public LinVenDet<LinVenDetLotes> _LinVenDetLotes
        {
            get
            {
                // Must be set before the grid raises row events, because the handlers read it
                // without a null check.
                return _oLinVenDetLotes;
            }
            set
            {
                _oLinVenDetLotes = value;
            }
        }
        #endregion LinVenDetLotes

        
        #endregion Proceso
    }
}
