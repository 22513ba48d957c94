/*
 * Shows and edits a document's extra data: for sales documents a route, weight, volume and three
 * texts bound to the document's header and additional-info objects, plus, for every document type,
 * a list of extra fields. Assigning _Documento drives the whole flow: it first adjusts the layout,
 * then builds or refreshes the bindings. On the first binding of each new document the current
 * values are saved, and _CargarValoresInicialesCamposVentas can later write them back. The refresh
 * button recalculates weight and volume from the document lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.UserControls
{
    /// <summary>
    /// Documento
    /// </summary>
    public partial class ctCamposAdicionales : UserControl
    {

        /// <summary>
        /// Declared dynamic, so members such as _Cabecera, _Lineas or _TipoDocumentoGeneral are
        /// resolved at run time, and a document lacking one throws only when that member is
        /// reached.
        /// </summary>
        private dynamic _oDocumento;


        #region Propiedades

        /// <summary>
        /// Documento.
        /// </summary>
        public dynamic _Documento
        {
            set
            {
                // Only a different reference resets the flag, so reassigning the same document
                // keeps its saved entry values instead of capturing them again.
                if (!ReferenceEquals((object)_oDocumento, (object)value))
                    _lPrimeraVez = true;
                _oDocumento = value;

                // A null document is stored but leaves the existing bindings, visibility and
                // layout as they were; layout must run before binding, which relies on the sales
                // panels being configured.
                if (_Documento != null)
                {
                    ajustesVisuales();
                    binding();

                }
            }

            get
            {
                return _oDocumento;
            }
        }

        /// <summary>
        /// Objeto que contiene los campos adicionales
        /// </summary>
        public brinoria.objetos.ewCamposAdicionales _CamposAdicionales
        {
            get
            {
                // Returns the inner list control itself, so callers work directly on the same
                // instance this control feeds in binding.
                return ewCamposAdicionales;
            }
        }

        #endregion

        /// <summary>
        /// Values saved on first binding under the keys RUTA, PESO, LITROS, TEXTO1, TEXTO2 and
        /// TEXTO3; it is filled only for sales documents, so for other types it stays empty.
        /// </summary>
        Dictionary<string, object> dicValoresEntrada = new Dictionary<string, object>();
        /// <summary>
        /// True until binding has captured the entry values for the currently assigned document.
        /// </summary>
        bool _lPrimeraVez = true;
        /// <summary>
        /// Keeps the upward shift of the extra-fields area from being applied again when a later
        /// document is also not a sales document.
        /// </summary>
        bool _lPanelesAjustados = false;

        /// <summary>
        /// Constructor de la clase. Inicializa los componentes de la clase.
        /// </summary>
        public ctCamposAdicionales()
        {
            InitializeComponent();
            // The refresh image and Click handler are attached only outside design mode, so the
            // designer never loads the image resource or wires the handler.
            if (!DesignMode)
            {
                ewActualizar.Image = brinoria.images.Properties.Resources.refresh_16;
                this.ewActualizar.Click += new System.EventHandler(ewActualizar_Click);
            }
        }

        /// <summary>
        /// Recalculates total weight and volume over the document's lines and writes them into the
        /// weight and volume controls.
        /// </summary>
        void ewActualizar_Click(object sender, EventArgs e)
        {
            decimal _decCantidad = 0;
            decimal _decPeso, _decTotalPeso = 0;

            // When the global weight flag is true, each line's weight is added as is; otherwise it
            // is multiplied by the line's units. With a weight of 2.5 and 4 units, the line adds
            // 2.5 in the first case and 10 in the second.
            bool _conf_peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));

            // Calculamos cantidad y peso
            foreach (dynamic _Linea in _Documento._Lineas)
            {
                // A fresh article object is built for every line from the line article's code, to
                // read its litres and weight.
                brinoria.articulo.Articulo _Articulo = new brinoria.articulo.Articulo(_Linea._oArticulo._Codigo);

                // Litros
                _decCantidad += (decimal) ((_Articulo._Litros * _Linea._Unidades));

                // Peso
                if (_Linea._Peso == 0)
                {
                    // A line weight of zero falls back to the article's weight; any non-zero line
                    // weight takes precedence.
                    _decPeso = _Articulo._Peso;
                }
                else
                {
                    _decPeso = _Linea._Peso;
                }

                _decTotalPeso += _conf_peso ? _decPeso : (_decPeso * _Linea._Unidades);

                _Articulo = null;
            }


            // Setting Value outside the designer limits of -999999 to 999999 throws
            // ArgumentOutOfRangeException.
            txtPeso.Value = _decTotalPeso;
            
            txtLitros.Value = _decCantidad;

        }

        /// <summary>
        /// Configura la visualización de los campos del control.
        /// </summary>
        private void ajustesVisuales()
        {
            // Only sales documents show the route, weight, volume and text panels.
            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                ewPanelTituloInfoAdicional.Visible = true;
                ewpanelCamposVarios.Visible = true;
            }
            else
            {
                ewPanelTituloInfoAdicional.Visible = false;
                ewpanelCamposVarios.Visible = false;
                
                // Non-sales documents hide the two upper panels, so the extra-fields title and
                // list move up by their combined height and the list grows by the same amount.
                // With the designer sizes, 30 + 163 = 193, so the list top goes from 233 to 40 and
                // its height from 386 to 579. The shift is applied only once per control lifetime.
                if (!_lPanelesAjustados)
                {
                    ewPanelTituloCamposAdicionales.Top = ewPanelTituloCamposAdicionales.Top - ewPanelTituloInfoAdicional.Height - ewpanelCamposVarios.Height;
                    ewCamposAdicionales.Top = ewCamposAdicionales.Top - ewPanelTituloInfoAdicional.Height - ewpanelCamposVarios.Height;
                    ewCamposAdicionales.Height = ewCamposAdicionales.Height + ewPanelTituloInfoAdicional.Height + ewpanelCamposVarios.Height;
                    _lPanelesAjustados = true;
                }
            }

            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                // Weight decimals follow the configured weight mask; volume keeps the two decimals
                // set in the designer.
                var _Mascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                txtPeso.DecimalPlaces = _Mascara._Num_Decimales;

                // Budgets and purchase proposals allow 110 characters in each text box; every
                // other type allows 50.
                int _MaxLength = (_Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta || _Documento._TipoDocumento == eTipoDocumento.PropuestaCompra) ? 110 : 50;

                txtTexto1.MaxLength = _MaxLength;
                txtTexto2.MaxLength = _MaxLength;
                txtTexto3.MaxLength = _MaxLength;
                                
                // Focus goes to the route field whenever a sales document is assigned.
                txtRuta._Focus();
            }
        }

        /// <summary>
        /// Crea el BindingContext para la cabecera en ListCamposAdicionales
        /// </summary>
        private void binding()
        {
            // Modificación temporal para los documentos de venta
            if (_Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            {
                // Bindings are rebuilt when the document's header or info object changes;
                // otherwise the value is only reread.
                if (txtRuta.DataBindings["_Codigo"] != null && txtRuta.DataBindings["_Codigo"].DataSource != (object)_Documento._Cabecera)
                    txtRuta.DataBindings.Clear();
                // With no binding present one is created; otherwise the existing binding at index
                // 0, the only one this method adds to the control, rereads the source value.
                if (txtRuta.DataBindings["_Codigo"] == null)
                    txtRuta.DataBindings.Add("_Codigo", _Documento._Cabecera, "_Ruta", true);
                else
                    txtRuta.DataBindings[0].ReadValue();

                if (txtPeso.DataBindings["Value"] != null && txtPeso.DataBindings["Value"].DataSource != (object)_Documento._Cabecera)
                    txtPeso.DataBindings.Clear();
                if (txtPeso.DataBindings["Value"] == null)
                    txtPeso.DataBindings.Add("Value", _Documento._Cabecera, "_Peso", true);
                else
                    txtPeso.DataBindings[0].ReadValue();
                
                // Reads the backing field directly, which is the same object the _Documento getter
                // returns.
                if (txtLitros.DataBindings["Value"] != null && txtLitros.DataBindings["Value"].DataSource != (object)_oDocumento._Cabecera)
                    txtLitros.DataBindings.Clear();
                if (txtLitros.DataBindings["Value"] == null)
                    txtLitros.DataBindings.Add("Value", _oDocumento._Cabecera, "_Litros", true);
                else
                    txtLitros.DataBindings[0].ReadValue();

                if (txtTexto1.DataBindings["Text"] != null && txtTexto1.DataBindings["Text"].DataSource != (object)_oDocumento._InfoAdicional)
                    txtTexto1.DataBindings.Clear();
                if (txtTexto1.DataBindings["Text"] == null)
                    txtTexto1.DataBindings.Add("Text", _oDocumento._InfoAdicional, "_Texto1", true);
                else
                    txtTexto1.DataBindings[0].ReadValue();

                if (txtTexto2.DataBindings["Text"] != null && txtTexto2.DataBindings["Text"].DataSource != (object)_oDocumento._InfoAdicional)
                    txtTexto2.DataBindings.Clear();
                if (txtTexto2.DataBindings["Text"] == null)
                    txtTexto2.DataBindings.Add("Text", _oDocumento._InfoAdicional, "_Texto2", true);
                else
                    txtTexto2.DataBindings[0].ReadValue();

                if (txtTexto3.DataBindings["Text"] != null && txtTexto3.DataBindings["Text"].DataSource != (object)_oDocumento._InfoAdicional)
                    txtTexto3.DataBindings.Clear();
                if (txtTexto3.DataBindings["Text"] == null)
                    txtTexto3.DataBindings.Add("Text", _oDocumento._InfoAdicional, "_Texto3", true);
                else
                    txtTexto3.DataBindings[0].ReadValue();

                // Entry values are captured on the first binding of each assigned document, so a
                // restore writes back that document's values.
                if (_lPrimeraVez)
                {
                    // Cleared first because Dictionary.Add throws on a key that is already
                    // present.
                    dicValoresEntrada.Clear();

                    dicValoresEntrada.Add("RUTA", _oDocumento._Cabecera._Ruta);
                    dicValoresEntrada.Add("PESO", _oDocumento._Cabecera._Peso);
                    dicValoresEntrada.Add("LITROS", _oDocumento._Cabecera._Litros);
                    
                    dicValoresEntrada.Add("TEXTO1", _oDocumento._InfoAdicional._Texto1);
                    dicValoresEntrada.Add("TEXTO2", _oDocumento._InfoAdicional._Texto2);
                    dicValoresEntrada.Add("TEXTO3", _oDocumento._InfoAdicional._Texto3);

                    _lPrimeraVez = false;
                }
            }

            // Runs for every document type, so the extra-fields list is refreshed even when the
            // sales section is hidden.
            _CamposAdicionales._ListCamposAdicionales = _Documento._ListCamposAdicionales;
        }

        /// <summary>
        /// Carga los valores de los campos fijos de ventas
        /// </summary>
        public void _CargarValoresInicialesCamposVentas()
        {
            // Each key is checked before restoring, so nothing is written when no sales document
            // has been bound yet; Convert turns a saved null into an empty string or 0.
            if (dicValoresEntrada.ContainsKey("RUTA"))
                _Documento._Cabecera._Ruta = Convert.ToString(dicValoresEntrada["RUTA"]);

            if (dicValoresEntrada.ContainsKey("PESO"))
                _Documento._Cabecera._Peso = Convert.ToDecimal(dicValoresEntrada["PESO"]);

            if (dicValoresEntrada.ContainsKey("LITROS"))
                _Documento._Cabecera._Litros = Convert.ToDecimal(dicValoresEntrada["LITROS"]);

            if (dicValoresEntrada.ContainsKey("TEXTO1"))
                _Documento._InfoAdicional._Texto1 = Convert.ToString(dicValoresEntrada["TEXTO1"]);

            if (dicValoresEntrada.ContainsKey("TEXTO2"))
                _Documento._InfoAdicional._Texto2 = Convert.ToString(dicValoresEntrada["TEXTO2"]);

            if (dicValoresEntrada.ContainsKey("TEXTO3"))
                _Documento._InfoAdicional._Texto3 = Convert.ToString(dicValoresEntrada["TEXTO3"]);
        }

        /// <summary>
        /// Función para bloquear los controles del control en función a un booleano enviado por parámetros.
        /// </summary>
        /// <param name="toReadOnly">True - ReadOnly // False - ReadWrite</param>
        public void _BloquearControles(bool toReadOnly)
        {
            // The route, weight and volume controls use their own _ReadOnly property while the
            // text boxes use the standard ReadOnly; the extra-fields list is locked or unlocked
            // together with them.
            txtRuta._ReadOnly = toReadOnly;
            txtPeso._ReadOnly = toReadOnly;
            txtLitros._ReadOnly = toReadOnly;

            txtTexto1.ReadOnly = toReadOnly;
            txtTexto2.ReadOnly = toReadOnly;
            txtTexto3.ReadOnly = toReadOnly;

            ewCamposAdicionales._ReadOnly = toReadOnly;
        }
    }
}
