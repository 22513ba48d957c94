/*
 * Drives the editing screen for a stock transfer note that moves articles from an origin warehouse
 * to a destination warehouse, with one grid line per article and a valuation method per line or
 * per header. Each constructor first refuses to open when wl_normal is false, then builds the
 * controls and hands the document to _Inicializar_Form, which either loads an existing number or
 * starts a new one. OnLoad wires the warehouse-change veto and the grid handlers that enforce
 * valuation rules, using lnOldValue and llRecursivo as shared state between them. _Binding ties
 * header controls to the document. _Refrescar_Stock shows origin and destination stock for the
 * current line through two cached StockArt objects.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.articulo;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
    public partial class frmAlbaranTraspaso : FormDocumentStock
    {
        #region "Definición de classes"

        /// <summary>
        /// Column-name holder for this screen. Each field is the ToString of a NombreColumna
        /// member, so a lookup through it and a lookup through
        /// DefNombreColumnas.NombreColumna.X.ToString() in the grid handlers resolve to the same
        /// column name.
        /// </summary>
        public class DefNombreColumnasAlbTraspaso : DefNombreColumnas
        {
            public string Coste = NombreColumna.Coste.ToString();
            public string Valoracion = NombreColumna.Valoracion.ToString();
        }

        #endregion

        /// <summary>
        /// The transfer document behind the form. It is assigned in _Inicializar_Form and is the
        /// source for every header binding, the grid data source and the stock warehouses.
        /// </summary>
        private StockAlbTraspaso _oStockAlbTraspaso;
        /// <summary>
        /// Read once from the global settings when the form object is created. It decides whether
        /// the Obra field is shown, whether its label is renamed, and where focus leaves the
        /// header.
        /// </summary>
        private bool _lObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        /// <summary>
        /// Operator counterpart of _lObras. When true, the operator field is shown and it becomes
        /// the last header field before the grid in _Pasar_Foco_Grid.
        /// </summary>
        private bool _lOper = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));

        /// <summary>
        /// Valuation code (0–3) held in the current row's Valoracion cell when it was entered.
        /// _Grid_CellValidating compares against it and restores it if the user declines the
        /// change.
        /// </summary>
        private int lnOldValue;
        /// <summary>
        /// Re-entrancy guard. It is set while a handler writes a cell value itself, so the
        /// CellValidating and CellValueChanged handlers ignore the events that write raises.
        /// </summary>
        private bool llRecursivo = false;

        public DefNombreColumnasAlbTraspaso NombreColumnasAlbTraspaso = new DefNombreColumnasAlbTraspaso();

        /// <summary>
        /// Cached stock query for the destination warehouse. _Cargar_Documento nulls it so the next
        /// _Refrescar_Stock builds a fresh one.
        /// </summary>
        public StockArt _StockDestinoArt;

        /// <summary>
        /// Lines whose cost is zero but that name an article. The list is rebuilt on every
        /// ValidacionLineasSinCoste call and used only to paint those rows.
        /// </summary>
        private List<StockAlbTraspaso.ArticuloStockAlbTraspaso> _lineasSinCoste = new List<StockAlbTraspaso.ArticuloStockAlbTraspaso>();        

        #region "Constructores"

        public frmAlbaranTraspaso()
        {
            // Outside the running program (for example in the designer), nothing is built here.
            if (EW_GLOBAL._EsEjecutable)
            {
                // wl_normal false marks a consolidated company. The form then shows the message
                // and closes before any control or document exists.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                {
                    FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar Albaranes de traspaso." +
                                   Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Albarán de traspaso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }

                InitializeComponent();

                // For frmNewAlbaranTraspaso instances, this constructor stops after building the
                // controls and does not create or initialise a StockAlbTraspaso.
                if (this is frmNewAlbaranTraspaso)
                {
                    return;
                }
                else
                {
                    StockAlbTraspaso loFormulario = new StockAlbTraspaso();
                    _Inicializar_Form(loFormulario);
                }
            }
        }

        public frmAlbaranTraspaso(StockAlbTraspaso toDocumento)
        {
            // Unlike the parameterless constructor, this one gates on DesignMode rather than
            // EW_GLOBAL._EsEjecutable. It reports the refusal through the document's own message
            // method.
            if (!this.DesignMode)
            {
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                {
                    toDocumento._MessageBoxDoc("En una empresa consolidada no se puede entrar Albaranes de traspaso." +
                                               Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Albarán de traspaso", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }

                InitializeComponent();

                _Inicializar_Form(toDocumento);
            }
        }

        /// <summary>
        /// Same sequence as the other constructors, but for an AlbaranTraspaso document.
        /// _Inicializar_Form takes it as dynamic and skips the error-message subscription for this
        /// type.
        /// </summary>
        public frmAlbaranTraspaso(AlbaranTraspaso toDocumento)
        {
            if (!this.DesignMode)
            {
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
                {
                    _MessageBox("En una empresa consolidada no se puede entrar Albaranes de traspaso." +
                                Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    this.Close();
                    return;
                }
                InitializeComponent();

                _Inicializar_Form(toDocumento);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (EW_GLOBAL._EsEjecutable)
            {
                // Base loading runs first; the handlers are attached afterwards. The warehouse
                // veto receives the candidate code before it is accepted, and can reject it
                // through its ref flag.
                base.OnLoad(e);

                txtAlmacenOrigen._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(Evento_CambiandoAlmacen);
                txtAlmacenDestino._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(Evento_CambiandoAlmacen);

                mantegridLinies._Grid.CellValidating += new DataGridViewCellValidatingEventHandler(_Grid_CellValidating);
                mantegridLinies._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
                mantegridLinies._Grid.CellEnter += new DataGridViewCellEventHandler(_Grid_CellEnter);
            }
        }
        
        /// <summary>
        /// Runs when a cell edit is committed. For the Valoracion column, it warns that switching a
        /// line with units to P.M. Stock or P.M. Compra resets the line. The user can accept, which
        /// zeroes boxes, units, weight and cost, or decline, which puts back the previous code.
        /// </summary>
        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (llRecursivo)
            {
                return;
            }

            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    IDocStockLinea loStockArtAlb = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;

                    // Only lines with non-zero units are checked. Choosing "Último coste" never
                    // triggers the warning. The compared texts are the display names from
                    // _dtValoracion.
                    if (loStockArtAlb._Unidades != 0 && Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) != "Último coste")
                    {
                        // The warning fires only for an actual change of method. For example,
                        // lnOldValue 2 with "P.M. Compra" chosen passes, while lnOldValue 3 with
                        // "P.M. Compra" chosen does not.
                        if (
                                (lnOldValue != 3 && Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) == "P.M. Compra") ||
                                (lnOldValue != 1 && Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) == "P.M. Stock")
                            )
                        {
                            // Applies to articles with lots when lot-specific cost is off, and to
                            // articles with neither series nor lots. Series articles and lot
                            // articles with specific cost are handled in _Grid_CellValueChanged
                            // instead.
                            if ((((StockAlbTraspaso.ArticuloStockAlbTraspaso)loStockArtAlb)._oArticulo._Con_Lotes(loStockArtAlb._Fecha) && _lcoste_lote == false) ||
                                (!((StockAlbTraspaso.ArticuloStockAlbTraspaso)loStockArtAlb)._oArticulo._UsaSeries && !((StockAlbTraspaso.ArticuloStockAlbTraspaso)loStockArtAlb)._oArticulo._Con_Lotes(loStockArtAlb._Fecha)))
                            {
                                if (FUNCTIONS._MessageBox("Si modifica la valoración del artículo se actualizarán unidades/peso a 0 para un correcto cálculo de precios medios." +
                                                 Environment.NewLine + Environment.NewLine + "¿Desea continuar con la modificación?",
                                                 "Albarán de traspaso",
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Warning,
                                                 MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    loStockArtAlb._Cajas = 0;
                                    loStockArtAlb._Unidades = 0;
                                    loStockArtAlb._Peso = 0;
                                    loStockArtAlb._Coste = 0;

                                    // Accepting leaves the new valuation in the cell and returns
                                    // with the quantities already cleared.
                                    return;
                                }

                                // Declining writes lnOldValue back into the cell. The guard keeps
                                // that write from re-entering this handler and
                                // _Grid_CellValueChanged.
                                llRecursivo = true;

                                mantegridLinies._Grid.CurrentCell.Value = lnOldValue;

                                llRecursivo = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the column being entered. For Coste it recomputes ReadOnly for the current row.
        /// For Valoracion it records the current code so a later validation can compare against or
        /// restore it.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            #region "Fila Coste"

            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].Index == e.ColumnIndex)
                {
                    IDocStockLinea loStockArtAlb = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;

                    // ReadOnly is a column-wide setting, so it is reset to editable on each entry
                    // and then locked again if this row's article needs it. The result always
                    // reflects the current row.
                    mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].ReadOnly = false;

                    // Lot articles with specific lot cost, and series articles, get their cost
                    // from the lots or series assigned, so the value cell is locked for them.
                    if (((DocumentStock<StockAlbTraspaso.ArticuloStockAlbTraspaso>.DocumentStockLinea)loStockArtAlb)._oArticulo._Con_Lotes(loStockArtAlb._Fecha) && _lcoste_lote) 
                    {
                        mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].ReadOnly = true;
                    }
                    
                    if (((DocumentStock<StockAlbTraspaso.ArticuloStockAlbTraspaso>.DocumentStockLinea)loStockArtAlb)._oArticulo._UsaSeries)
                    {
                        mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].ReadOnly = true;
                    }
                }
            }

            #endregion

            #region "Fila Valoración"

            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    // Convert.ToInt32 turns a null or DBNull cell into 0, the blank entry of the
                    // valuation list.
                    lnOldValue = Convert.ToInt32(mantegridLinies._Grid.CurrentCell.Value);
                }
            }

            #endregion
        }
        
        /// <summary>
        /// Enforces the rule that series articles, and lot articles with specific cost, can only be
        /// valued with code 1. Any other value is reported and forced back to 1 under the recursion
        /// guard.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (llRecursivo)
            {
                return;
            }

            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    IDocStockLinea loStockArtAlb = (IDocStockLinea)mantegridLinies._Grid.CurrentRow.DataBoundItem;

                    // For example, picking "Último coste" (2) on a series article shows the
                    // message and sets the cell to 1.
                    if (((DocumentStock<StockAlbTraspaso.ArticuloStockAlbTraspaso>.DocumentStockLinea)loStockArtAlb)._oArticulo._UsaSeries && Convert.ToInt32(mantegridLinies._Grid.CurrentCell.Value) != 1)
                    {
                        FUNCTIONS._MessageBox("No se puede cambiar la valoración del artículo. El artículo trabaja con series, se informará como valor el precio medio de coste de las series asignadas en el documento." +
                                         Environment.NewLine + Environment.NewLine + "Opción no disponible.",
                                         "Albarán de traspaso",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information);

                        llRecursivo = true;

                        mantegridLinies._Grid.CurrentCell.Value = 1;

                        llRecursivo = false;
                    }

                    if (((DocumentStock<StockAlbTraspaso.ArticuloStockAlbTraspaso>.DocumentStockLinea)loStockArtAlb)._oArticulo._Con_Lotes(loStockArtAlb._Fecha) && _lcoste_lote && Convert.ToInt32(mantegridLinies._Grid.CurrentCell.Value) != 1)
                    {
                        FUNCTIONS._MessageBox("No se puede cambiar la valoración del artículo. El artículo trabaja con lotes y costes específicos, se informará como valor el precio medio de coste de los lotes asignados en el documento." +
                                         Environment.NewLine + Environment.NewLine + "Opción no disponible.",
                                         "Albarán de traspaso",
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information);

                        llRecursivo = true;

                        mantegridLinies._Grid.CurrentCell.Value = 1;

                        llRecursivo = false;
                    }
                }
            }

            if ((mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null &&
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex) ||
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()] != null &&
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].Index == e.ColumnIndex ||
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Unidades.ToString()] != null &&
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Unidades.ToString()].Index == e.ColumnIndex ||
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Peso.ToString()] != null &&
                 mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Peso.ToString()].Index == e.ColumnIndex) 
            {
                Recalcular_Importe_Total();
            }
        }

        #endregion

        #region "Metodos Privados"
        /// <summary>
        /// Shared setup for every constructor. Typing the parameter as dynamic lets the same code
        /// accept either StockAlbTraspaso or AlbaranTraspaso and reach _Numero and _Empresa on
        /// either.
        /// </summary>
        private void _Inicializar_Form(dynamic toDocumento)
        {
            _Pantalla = "TRASPASO";

            _oStockAlbTraspaso = toDocumento;

            if (!(toDocumento is AlbaranTraspaso))
            {
                // Only StockAlbTraspaso documents get the error handler, which shows the message
                // and rebinds the date box.
                _oStockAlbTraspaso._Error_Message_After += new brinoria.ewbase.ewEntidad._Error_Message_After_Handler(_oStockAlbTraspaso__Error_Message_After);
            }

            ewlabelStockPeso.Visible = false;
            txtStockPeso.Visible = false;

            _Mostrar_Boton_Incluir_ArticulosA0 = false;

            _Mostrar_Boton_Lectura_Automatica = true;
            // The base setup is given the document after the stock-weight controls are hidden and
            // the button flags are set.
            _Constructor_Base(toDocumento);

            // Esto hay que hacerlo después de asignar el documento _oStockAlbTraspaso porque dispara eventos de cambio del código del almacén
            controlarAlmacenVacio(false);

            // Operator and Obra may stay blank. Their empty check is switched off here and never
            // re-enabled in this class.
            txtOperario._Control_Valor_Vacio = false;
            txtObra._Control_Valor_Vacio = false;  
            
            // A document that arrives with a number is loaded. If nothing is found it falls back
            // to a new document; otherwise the controls are refreshed with EMPRESA/NUMERO keys,
            // and _Refrescar_Controles then reloads by number.
            if (!string.IsNullOrWhiteSpace(toDocumento._Numero))
            {
                Dictionary<string, object> loClaves = new Dictionary<string, object>();

                loClaves.Add("EMPRESA", toDocumento._Empresa);

                loClaves.Add("NUMERO", toDocumento._Numero);

                _oStockAlbTraspaso._Load();

                if (_oStockAlbTraspaso._Documento_Vacio())
                {
                    _Nuevo_Documento();
                }
                else
                {
                    _Refrescar_Controles(loClaves);
                }
            }
            else
            {
                _Nuevo_Documento();
            }

            ConfigurarFormulario();

            // The warehouse empty check is re-enabled only after loading or creating the document
            // has finished firing its change events.
            controlarAlmacenVacio(true);

            // The valuation info button is tied to _llNuevoCalculo, the same flag that adds the
            // per-line Valoracion and Valor columns.
            btInfoValoracion.Visible = _llNuevoCalculo;

            btInfoValoracion._TextoInformacion = BotonInfoValoracionDocumentosStock();
        }

        /// <summary>
        /// Builds the help text shown by the valuation info button. Paragraphs may carry HTML list
        /// markup inside the strings, which TextoInformacion is given unchanged.
        /// </summary>
        private TextoInformacion BotonInfoValoracionDocumentosStock()
        {
            TextoInformacion loInfoDocStock = new TextoInformacion()
            {
                _Titulo = "Valoración de movimientos de traspaso entre almacenes"
            };

            List<string> loLineas = new List<string>();

            loLineas.Add("En el albarán de traspaso se realizan dos tipos de movimiento de stock según tipo de almacén:");

            loLineas.Add(@"<ul>
                                <li>Entradas: Se realiza movimiento de entrada en el almacén destino del traspaso, por lo que las Cajas, Peso y Unidades informadas se consideran entradas.</li>
                                <li>Salidas: Restar unidades al stock existente: Si informa un valor positivo de Cajas, Peso y Unidades.</li>
                               </ul>");

            loLineas.Add("");

            loLineas.Add("En cada línea de detalle se podrá indicar que valor se usará para valorar el movimiento utilizando el desplegable Valoración, dicho desplegable contiene los siguientes valores:");

            loLineas.Add(@"<ul>
                                <li>P.M. Stock: El valor del movimiento será el P.M. Stock que tenga el artículo según almacén y fecha del documento.</li>
                                <li>Último coste: El valor del movimiento será el último coste que tenga el artículo según almacén y fecha del documento. (Si está activa la opción de empresa GUARDAR PRECIO COSTE PROVEEDOR EN VENTAS el valor será el coste de la referencia de proveedor predeterminada del artículo)</li>
                                <li>P.M. Compra: El valor del movimiento será el P.M. Stock que tenga el artículo según almacén y fecha del documento.</li>
                               </ul>");

            loLineas.Add("");

            loLineas.Add("La desplegable Valoración vendrá informado con el valor por defecto definido en configuración de empresa, pestaña Stocks.");
            loLineas.Add("Tener en cuenta que la columna Valor siempre será modificable manualmente en el caso de no querer valorar el movimiento con ninguno de los valores que se proponen por defecto.");
            loLineas.Add("Si los artículos trabajan con tallas y colores, se informará el valor indicado, pero teniendo en cuenta la combinación de talla y color que tenga informada la línea.");
            loLineas.Add("Si los artículos trabajan con series o lotes con costes específicos el valor de los movimientos será una media del coste de las series o lotes asignados en el documento.");
            loLineas.Add("¡IMPORTANTE! Para un correcto cálculo de precios medios es necesario valorar las líneas del albarán. Aquellas líneas en las que el valor del movimiento sea 0 aparecerán resaltadas con color de fondo naranja.");

            loInfoDocStock._TextoParrafos = loLineas;

            return loInfoDocStock;

        }

        /// <summary>
        /// Renames the Obra label from the wc_desobra setting when works are enabled. Values longer
        /// than nine characters are cut to their first eight before the colon is added.
        /// </summary>
        private void ConfigurarFormulario()
        {
            #region "Ajustes para el eniquetado de 'Obra'"

            if (_lObras)
            {
                String lcValor = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();

                if (lcValor.Length > 9)
                {
                    lcValor = lcValor.Substring(0, 8);
                }

                lbObra.Text = lcValor + ":";
            }

            #endregion
        }

        /// <summary>
        /// After the document reports an error, the message is shown and the date box's first
        /// binding is replaced. Adding a new binding reads _Fecha from the document again, so the
        /// box shows the document's date.
        /// </summary>
        private void _oStockAlbTraspaso__Error_Message_After(string tcMissatge)
        {
            _MessageBox(tcMissatge, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

            if (txtFecha.DataBindings.Count > 0)
            {
                txtFecha.DataBindings.RemoveAt(0);

                txtFecha.DataBindings.Add("Text", _oStockAlbTraspaso, "_Fecha", true);
            }
        }

        /// <summary>
        /// Switches the empty-value check on both warehouse fields together. Callers turn it off
        /// while a document is being set up or when there is none, and back on once there is one.
        /// </summary>
        private void controlarAlmacenVacio(bool tlControlar)
        {
            txtAlmacenOrigen._Control_Valor_Vacio = tlControlar;
            txtAlmacenDestino._Control_Valor_Vacio = tlControlar;
        }

        /// <summary>
        /// Veto for a warehouse code change, with tlOk passed by reference. It refuses once a
        /// saved, non-loading document has lines with units. Otherwise it refuses a candidate equal
        /// to the other warehouse's current code.
        /// </summary>
        private void Evento_CambiandoAlmacen(object sender, string tcValorCandidato, ref bool tlOk)
        {
            string lcMensaje = "";

            // The IsLoading test lets bindings set both warehouses during a load without being
            // refused for the units already on the lines.
            if (!_oStockAlbTraspaso._Documento_Vacio() && !IsLoading() && _oStockAlbTraspaso._HayUnidades())
            {
                lcMensaje = "No se permite cambiar de almacén cuando hay líneas con unidades informadas.";

                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                tlOk = false;
            }

            // Equals tells the two controls apart because both fire into this same handler.
            if (sender != null && tlOk)
            {
                if (txtAlmacenOrigen.Equals(sender))
                {
                    // For example, with destination "02", a candidate origin "02" compares equal,
                    // so the change is refused. A blank candidate always passes.
                    if (!validacionMismoAlmacen(tcValorCandidato, _oStockAlbTraspaso._AlmacenDestino))
                    {
                        lcMensaje = "El almacén de origen no puede ser igual al almacén destino.";

                        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        tlOk = false;
                    }
                }
                else if (txtAlmacenDestino.Equals(sender))
                {
                    if (!validacionMismoAlmacen(tcValorCandidato, _oStockAlbTraspaso._AlmacenOrigen))
                    {
                        lcMensaje = "El almacén de origen no puede ser igual al almacén destino.";

                        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        tlOk = false;
                    }
                }
            }

        }

        /// <summary>
        /// Devuelve true si son diferentes
        /// </summary>
        /// <param name="tcAlmacen1"></param>
        /// <param name="tcAlmacen2"></param>
        /// <returns></returns>
        private bool validacionMismoAlmacen(string tcAlmacen1, string tcAlmacen2)
        {
            // string.Compare here is case-sensitive and not numeric, so "1" and "01" count as
            // different warehouses. If either code is blank, the result is true.
            return string.IsNullOrWhiteSpace(tcAlmacen1) || string.IsNullOrWhiteSpace(tcAlmacen2) || string.Compare(tcAlmacen1, tcAlmacen2) != 0;
        }

        /// <summary>
        /// Tells the warehouse veto whether a load is in progress. For frmNewAlbaranTraspaso this
        /// comes from the base _Documento's loading flag; otherwise it comes from the transfer
        /// document's saved-load flag. In both cases it also reflects _CargandoDocumento, which
        /// _Binding sets.
        /// </summary>
        private Boolean IsLoading()
        {
            if (this is frmNewAlbaranTraspaso)
            {
                return _Documento._IsLoading || _CargandoDocumento;
            }
            else
            {
                return _oStockAlbTraspaso._CarregantDocGuardat || _CargandoDocumento;
            }
        }

        #endregion

        #region "Eventos de Ad"

        private void txtNumero_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter loads whatever number is typed. Leaving the box loads only when the document
            // confirms that the number exists.
            if (e.KeyCode == Keys.Return && _oStockAlbTraspaso != null)
            {
                _Cargar_Documento();
            }
        }

        private void txtNumero_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtNumero.Text) && _oStockAlbTraspaso != null && _oStockAlbTraspaso._Comprovar_Existeix_Numero(txtNumero.Text))
            {
                _Cargar_Documento();
            }
        }

        /// <summary>
        /// Header valuation codes 1, 2 and 3 are the same codigo values used by the per-line
        /// Valoracion list.
        /// </summary>
        private void rbValora1_CheckedChanged(object sender, EventArgs e)
        {
            _oStockAlbTraspaso._TipoValoracion = 1;
        }

        private void rbValora2_CheckedChanged(object sender, EventArgs e)
        {
            _oStockAlbTraspaso._TipoValoracion = 2;
        }

        private void rbValora3_CheckedChanged(object sender, EventArgs e)
        {
            _oStockAlbTraspaso._TipoValoracion = 3;
        }

        /// <summary>
        /// Sends focus to the lines grid when leaving the last visible header field. The number and
        /// both warehouses must also be filled.
        /// </summary>
        private void _Pasar_Foco_Grid(string tcOrigen)
        {
            bool llOk = false;

            // Operator is last whenever it is shown. Obra is last when operators are off. The
            // destination warehouse is last when both are off. For example, with works on and
            // operators off, leaving the destination warehouse gives false, while leaving Obra
            // gives true.
            switch (tcOrigen)
            {
                case "Operario":
                    llOk = true;
                    break;

                case "Obra":
                    llOk = !_lOper;
                    break;

                default:
                    llOk = !_lObras && !_lOper;
                    break;
            }

            llOk = llOk && (!string.IsNullOrWhiteSpace(txtNumero.Text) && !string.IsNullOrWhiteSpace(txtAlmacenOrigen._GetTextBox().Text) && !string.IsNullOrWhiteSpace(txtAlmacenDestino._GetTextBox().Text));

            if (llOk)
            {
                mantegridLinies._Grid.Focus();
            }
        }

        private void txtOperario_Validated(object sender, EventArgs e)
        {
            _Pasar_Foco_Grid("Operario");
        }

        private void txtObra_Validated(object sender, EventArgs e)
        {
            _Pasar_Foco_Grid("Obra");
        }
        
        private void txtAlmacenDestino_Validated(object sender, EventArgs e)
        {
            _Pasar_Foco_Grid("Almacen");
        }




        #endregion

        #region "Eventos de Controles"

        #endregion

        #region "Métodos Públicos"

        /// <summary>
        /// Opening with exactly one parameter treats it as a document number and loads it at once.
        /// Any other parameter count is ignored and still returns true.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams != null && taParams.Length == 1)
            {
                txtNumero.Text = taParams[0].ToString();

                _Cargar_Documento();
            }

            return true;
        }

        /// <summary>
        /// Drops both cached stock queries after the base load, so _Refrescar_Stock rebuilds them
        /// for the loaded document's warehouses rather than reusing earlier keys.
        /// </summary>
        protected override void _Cargar_Documento(bool tlNavegacion = false)
        {
            base._Cargar_Documento(tlNavegacion);

            _StockPrincipalArt = null;
            _StockDestinoArt = null;
            _Refrescar_Stock();
        }

        #region "Sobreescriptura de Métodos de FormBase"

        /// <summary>
        /// Applies the valuation mode to the header. Without _llNuevoCalculo, the three radio
        /// buttons pick one method for the whole note. With it, they are hidden and the Obra field
        /// moves up into their row, beside the stock box's column.
        /// </summary>
        protected override void _Configurar_Documento()
        {
            base._Configurar_Documento();

            ewlabel5.Visible = !_llNuevoCalculo;
            rbValora1.Visible = !_llNuevoCalculo;
            rbValora2.Visible = !_llNuevoCalculo;
            rbValora3.Visible = !_llNuevoCalculo;

            if (_llNuevoCalculo)
            {
                lbObra.Left = ewlabel5.Left;
                lbObra.Top = rbValora1.Top;
                txtObra.Left = txtStock.Left;
                txtObra.Top = rbValora1.Top;
            }
      

            lbObra.Visible = _lObras;
            txtObra.Visible = _lObras;

            lbOperario.Visible = _lOper;
            txtOperario.Visible = _lOper;

            // With wl_torbetro only "Último coste" stays visible, moved to the first position. The
            // header default is then not set here.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                rbValora1.Visible = false;
                rbValora3.Visible = false;
                rbValora2.Left = rbValora1.Left;
            }
            else
            {
                if (!_llNuevoCalculo)
                {
                    // Default method order is wl_albCost, then wl_pmComp, then "Último coste". The
                    // explicit _TipoValoracion assignment is needed because rbValora2 starts
                    // checked, so checking it again raises no CheckedChanged event.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albCost")))
                    {
                        rbValora1.Checked = true;
                        _oStockAlbTraspaso._TipoValoracion = 1;
                    }
                    else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pmComp")))
                    {
                        rbValora3.Checked = true;
                        _oStockAlbTraspaso._TipoValoracion = 3;
                    }
                    else
                    {
                        rbValora2.Checked = true;
                        _oStockAlbTraspaso._TipoValoracion = 2;
                    }
                }
            }

            #region "Pridefinidos en la ficha"

            txtStockPeso.Visible = false;

            #endregion
        }

        /// <summary>
        /// Builds the code/name table behind the Valoracion combo, then adds the extra columns.
        /// With _llNuevoCalculo it adds a Valoracion combo and a Valor column. Otherwise it adds
        /// one cost column, headed "Valoración", and only for users allowed to see it.
        /// </summary>
        protected override void _Configurar_Documento_Columnas_Grid()
        {
            _dtValoracion = new DataTable();
            _dtValoracion.Columns.Add(new DataColumn("codigo", typeof(int)));
            _dtValoracion.Columns.Add(new DataColumn("nombre", typeof(string)));

            // Code 0 with a blank name lets a line with no method show an empty cell. Codes 1–3
            // match the names tested in _Grid_CellValidating.
            DataRow drPruebeView = _dtValoracion.NewRow();
            drPruebeView["codigo"] = 0;
            drPruebeView["nombre"] = "";
            _dtValoracion.Rows.Add(drPruebeView);

            drPruebeView = _dtValoracion.NewRow();
            drPruebeView["codigo"] = 1;
            drPruebeView["nombre"] = "P.M. Stock";
            _dtValoracion.Rows.Add(drPruebeView);

            drPruebeView = _dtValoracion.NewRow();
            drPruebeView["codigo"] = 2;
            drPruebeView["nombre"] = "Último coste";
            _dtValoracion.Rows.Add(drPruebeView);

            drPruebeView = _dtValoracion.NewRow();
            drPruebeView["codigo"] = 3;
            drPruebeView["nombre"] = "P.M. Compra";
            _dtValoracion.Rows.Add(drPruebeView);

            base._Configurar_Documento_Columnas_Grid();

            if (_llNuevoCalculo)
            {
                bool llOcultarValoracion = false;

                // Special options 0087 or 0013 hide both columns for non-superusers. The columns
                // are still added, so their name lookups in the grid handlers still find them.
                if (!Usuario._This._IsSuperUser)
                {
                    if (Usuario._This._Opcesp("0087") || Usuario._This._Opcesp("0013"))
                    {
                        llOcultarValoracion = true;
                    }
                }

                #region "Columna VALORACION"

                using (ewDataGridViewComboBoxColumn dgcbValoracion = new ewDataGridViewComboBoxColumn())
                {
                    dgcbValoracion.Name = NombreColumnasAlbTraspaso.Valoracion.ToString();

                    dgcbValoracion.DataPropertyName = "_Valoracion";

                    dgcbValoracion.HeaderText = "Valoración";

                    dgcbValoracion.Width = 110;

                    dgcbValoracion.Visible = !llOcultarValoracion;

                    dgcbValoracion._NoParar = true;

                    dgcbValoracion.ReadOnly = false;

                    dgcbValoracion.DisplayMember = "nombre";
                    dgcbValoracion.ValueMember = "codigo";
                    dgcbValoracion.FlatStyle = FlatStyle.Flat;

                    dgcbValoracion.DataSource = _dtValoracion;

                    dgcbValoracion.SortMode = DataGridViewColumnSortMode.NotSortable;

                    mantegridLinies._Grid.Columns.Add(dgcbValoracion);
                }

                #endregion

                using (DataGridViewNumericUpDownColumn dgnudcCoste = new DataGridViewNumericUpDownColumn())
                {
                    dgnudcCoste.Name = NombreColumnasAlbTraspaso.Coste.ToString();

                    dgnudcCoste.HeaderText = "Valor";

                    dgnudcCoste.Width = 80;

                    dgnudcCoste.DataPropertyName = "_Coste";

                    dgnudcCoste.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgnudcCoste.Visible = !llOcultarValoracion;

                    mantegridLinies._Grid.Columns.Add(dgnudcCoste);

                    NumeriUpDownColProperties(dgnudcCoste, _MascaraPrecio);
                }


            }
            else if (Usuario._This._IsSuperUser || !Usuario._This._Opcesp("0013"))
            {
                using (DataGridViewNumericUpDownColumn dgnudcCoste = new DataGridViewNumericUpDownColumn())
                {
                    dgnudcCoste.Name = NombreColumnasAlbTraspaso.Coste.ToString();

                    dgnudcCoste.HeaderText = "Valoración";

                    dgnudcCoste.Width = _AnchoColumnaNumerica;

                    dgnudcCoste.DataPropertyName = "_Coste";

                    dgnudcCoste.SortMode = DataGridViewColumnSortMode.NotSortable;

                    mantegridLinies._Grid.Columns.Add(dgnudcCoste);

                    NumeriUpDownColProperties(dgnudcCoste, _MascaraPrecio);
                }
            }          
        }

        /// <summary>
        /// CanFocus prevents focusing the number box while it is hidden or disabled.
        /// </summary>
        protected override void _Pasar_Foco_Numero()
        {
            if (txtNumero.CanFocus)
            {
                txtNumero.Focus();
            }
        }

        /// <summary>
        /// With no keys, the number is cleared. With keys, NUMERO is copied into the box, which
        /// also triggers a document load when it is not blank.
        /// </summary>
        protected override void _Refrescar_Controles(Dictionary<string, dynamic> toClaves = null)
        {
            base._Refrescar_Controles(toClaves);

            if (_oStockAlbTraspaso != null)
            {
                if (toClaves == null)
                {
                    txtNumero.Text = "";
                }
                else
                {
                    txtNumero.Text = toClaves["NUMERO"].ToString();
                }

                if (!string.IsNullOrWhiteSpace(txtNumero.Text))
                {
                    _Cargar_Documento();
                }
            }
        }

        /// <summary>
        /// Rebinds the header to the current document. The warehouse empty check is first set from
        /// the document state. _CargandoDocumento is held true throughout so warehouse change
        /// events during binding count as loading.
        /// </summary>
        protected override void _Binding()
        {
            revisarEstadoDocumento();

            _CargandoDocumento = true;

            base._Binding();

            // The number binding is always recreated. For the other code fields, an existing
            // binding is re-read instead of adding a second one. This relies on the _Codigo
            // binding being the first in each collection.
            if (txtNumero.DataBindings.Count > 0)
            {
                txtNumero.DataBindings.RemoveAt(0);
            }

            txtNumero.DataBindings.Add("Text", _oStockAlbTraspaso, "_Numero", true);

            if (txtAlmacenOrigen.DataBindings["_Codigo"] != null)
            {
                txtAlmacenOrigen.DataBindings[0].ReadValue();
            }
            else
            {
                txtAlmacenOrigen.DataBindings.Add("_Codigo", _oStockAlbTraspaso, "_AlmacenOrigen", true);
            }

            if (txtAlmacenDestino.DataBindings["_Codigo"] != null)
            {
                txtAlmacenDestino.DataBindings[0].ReadValue();
            }
            else
            {
                txtAlmacenDestino.DataBindings.Add("_Codigo", _oStockAlbTraspaso, "_AlmacenDestino", true);
            }

            if (txtObra.DataBindings["_Codigo"] != null)
            {
                txtObra.DataBindings[0].ReadValue();
            }
            else
            {
                txtObra.DataBindings.Add("_Codigo", _oStockAlbTraspaso, "_Obra", true);
            }

            if (txtOperario.DataBindings["_Codigo"] != null)
            {
                txtOperario.DataBindings[0].ReadValue();
            }
            else
            {
                txtOperario.DataBindings.Add("_Codigo", _oStockAlbTraspaso, "_Operario", true);
            }

            mantegridLinies._Grid.DataSource = _oStockAlbTraspaso._DocumentLineas;

            btNavegacion._Navegacion = _oStockAlbTraspaso._Navegacion;

            _CargandoDocumento = false;
        }

        /// <summary>
        /// Used only with _llNuevoCalculo. It resets every row to the grid's back colour, then
        /// paints orange each line that has an article but a cost of 0.
        /// </summary>
        private void ValidacionLineasSinCoste()
        {
            if (_llNuevoCalculo)
            {
                for (int i = 0; i < mantegridLinies._Grid.Rows.Count; i++)
                {
                    mantegridLinies._Grid.Rows[i].DefaultCellStyle.BackColor = mantegridLinies.BackColor;
                }

                _lineasSinCoste.Clear(); 

                _lineasSinCoste = _oStockAlbTraspaso._Lineas.Where(l => l._Coste == 0 && !string.IsNullOrWhiteSpace(l._Articulo)).ToList();

                if (_lineasSinCoste.Any())
                {
                    _lineasSinCoste.ForEach(l => MarcarFilaSinCoste(l));
                }

                Recalcular_Importe_Total();
            }
        }

        private void MarcarFilaSinCoste(StockAlbTraspaso.ArticuloStockAlbTraspaso linea)
        {
            int rowindex = ObtenerIndiceFila(linea);

            if (rowindex < 0)
            {
                return;
            }
            mantegridLinies._Grid.Rows[rowindex].DefaultCellStyle.BackColor = Color.FromArgb(255, 181, 0);
        }

        /// <summary>
        /// Linear search matching the row whose bound object equals the line. It returns -1 when no
        /// row holds it, and the caller then paints nothing.
        /// </summary>
        private int ObtenerIndiceFila(StockAlbTraspaso.ArticuloStockAlbTraspaso linea)
        {
            foreach (DataGridViewRow row in mantegridLinies._Grid.Rows)
            {
                if (row.DataBoundItem.Equals(linea))
                {
                    return row.Index;
                }
            }

            return -1;
        }

        private void Recalcular_Importe_Total()
        {
            return;
        }

        /// <summary>
        /// Only HayDocumento and NoHayDocumento change the warehouse empty check. While entering a
        /// new document or when it is locked, the check keeps its previous setting.
        /// </summary>
        private void revisarEstadoDocumento()
        {
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.HayDocumento:
                    controlarAlmacenVacio(true);
                    break;

                case EstadosDocumento.NoHayDocumento:
                    controlarAlmacenVacio(false);
                    break;

                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.DocumentoBloqueado:
                    break;
            }
        }

        /// <summary>
        /// A new document with a blank number box gets the next number from the document. The box
        /// text is then copied back, so a typed number is kept as it is.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.Text = _oStockAlbTraspaso._Obten_Nuevo_Numero();
            }

            _oStockAlbTraspaso._Numero = txtNumero.Text;

            // With operators enabled, the company default operator is written into the new
            // document.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
            {
                _oStockAlbTraspaso._Operario = EW_GLOBAL._Empresa._CodigoOperarioDefecto;
            }
            
        }

        /// <summary>
        /// The number box is editable only when the form is neither in edit state nor locked. The
        /// warehouse, Obra and operator codes are editable only when it is in edit state and not
        /// locked. For example, with tlEnabled true and tlBloqueado false, the number is locked and
        /// the codes are open.
        /// </summary>
        protected override void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado)
        {
            base._Bloquear_Controles_Especificos(tlEnabled, tlBloqueado);

            txtStockDestino.ReadOnly = true;
            txtNumero.ReadOnly = tlEnabled || tlBloqueado;

            txtAlmacenOrigen._ReadOnly = !tlEnabled || tlBloqueado;
            txtAlmacenDestino._ReadOnly = !tlEnabled || tlBloqueado;
            txtObra._ReadOnly = !tlEnabled || tlBloqueado;
            txtOperario._ReadOnly = !tlEnabled || tlBloqueado;

            // With wl_torbetro the value column is read-only whatever the edit state.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) 
            {
                if (mantegridLinies._Grid.Columns.Contains(NombreColumnasAlbTraspaso.Coste.ToString()))
                {
                    mantegridLinies._Grid.Columns[NombreColumnasAlbTraspaso.Coste.ToString()].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Option 0032 blocks deleting the whole note. Focus returns to the number box whether the
        /// delete ran or was refused.
        /// </summary>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            if (Usuario._This._Opcesp("0032"))
            {
                _MessageBox("El usuario no tiene permisos para borrar el documento.", 
                            "Borrar albarán", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                base._Borrar_Documento(llPreguntar);
            }

            txtNumero.Focus();
        }

        /// <summary>
        /// The same 0032 check applies to single lines. When refused, the base delete handler is
        /// never reached.
        /// </summary>
        protected override void _MantegridLinies__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (Usuario._This._Opcesp("0032"))
            {
                _MessageBox("El usuario no tiene permisos para borrar el documento.",
                            "Borrar línea albarán", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return;
            }

            base._MantegridLinies__DataSource_Row_Delete_Event(trRowDelete);
        }

        /// <summary>
        /// Shows the origin and destination stock for the grid's current row. When the row's
        /// article, size, colour and warehouse match the cached query and no refresh is pending,
        /// the query is skipped and the boxes keep their previous text. Without a current cell or
        /// article, both boxes show 0.
        /// </summary>
        protected internal override void _Refrescar_Stock()
        {
            DataTable loDt = new DataTable();

            string lcArticulo = "";
            string lcTalla = "";
            string lcColor = "";
            string lcAlmacen = "";
            string lcAlmacenDestino = "";

            decimal lnImporte = 0;

            int lnIndex = 0;


            bool llMismoStockPrincipalArt = false;
            bool llMismoStockDestinoArt = false;

            if (mantegridLinies._Grid.CurrentCell == null)
            {
                txtStock.Text = Convert.ToDecimal(0).ToString(_MascaraUnidades._Mascara_Net);
                txtStockDestino.Text = Convert.ToDecimal(0).ToString(_MascaraUnidades._Mascara_Net);

                return;
            }

            lnIndex = mantegridLinies._Grid.CurrentCell.RowIndex;

            lcArticulo = mantegridLinies._Grid[NombreColumnas.Articulo, lnIndex].Value.ToString();

            // Blanking the cached article names makes the next non-blank row differ from the
            // cache, so its stock is queried again.
            if (string.IsNullOrWhiteSpace(lcArticulo))
            {
                if (_StockPrincipalArt != null)
                {
                    _StockPrincipalArt._Articulo = "";
                }
                if (_StockDestinoArt != null)
                {
                    _StockDestinoArt._Articulo = "";
                }

                txtStock.Text = Convert.ToDecimal(0).ToString(_MascaraUnidades._Mascara_Net);
                txtStockDestino.Text = Convert.ToDecimal(0).ToString(_MascaraUnidades._Mascara_Net);

                return;
            }

            // Size and colour are read only when the grid has those columns. Otherwise they stay
            // empty in the cache key.
            if (mantegridLinies._Grid.Columns.Contains("talla"))
            {
                lcTalla = mantegridLinies._Grid["talla", lnIndex].Value.ToString();
            }

            if (mantegridLinies._Grid.Columns.Contains("color"))
            {
                lcColor = mantegridLinies._Grid["color", lnIndex].Value.ToString();
            }



            lcAlmacen = this.txtAlmacenOrigen._Codigo;
            lcAlmacenDestino = this.txtAlmacenDestino._Codigo;

            // The first query is built with the document's origin warehouse and the current time.
            // Later calls update the keys in place from the warehouse control's code.
            if (_StockPrincipalArt == null)
            {
                _StockPrincipalArt = new StockArt(DateTime.Now, _oStockAlbTraspaso._AlmacenOrigen, lcArticulo, lcTalla, lcColor);
            }
            else if (_StockPrincipalArt._Articulo == lcArticulo && 
                     _StockPrincipalArt._Talla == lcTalla && 
                     _StockPrincipalArt._Color == lcColor &&
                     _StockPrincipalArt._Almacen == lcAlmacen &&
                     !_ActualizarStocks)
            {
                llMismoStockPrincipalArt = true;
            }
            else
            {
                _StockPrincipalArt._Almacen = lcAlmacen;
                _StockPrincipalArt._Articulo = lcArticulo;
                _StockPrincipalArt._Talla = lcTalla;
                _StockPrincipalArt._Color = lcColor;
            }

            if (_StockDestinoArt == null)
            {
                _StockDestinoArt = new StockArt(DateTime.Now, _oStockAlbTraspaso._AlmacenDestino, lcArticulo, lcTalla, lcColor);
            }
            else if (_StockDestinoArt._Articulo == lcArticulo &&
                     _StockDestinoArt._Talla == lcTalla &&
                     _StockDestinoArt._Color == lcColor &&
                     _StockDestinoArt._Almacen == lcAlmacenDestino &&
                     !_ActualizarStocks)
            {
                llMismoStockDestinoArt = true;
            }
            else
            {
                _StockDestinoArt._Almacen = lcAlmacenDestino;
                _StockDestinoArt._Articulo = lcArticulo;
                _StockDestinoArt._Talla = lcTalla;
                _StockDestinoArt._Color = lcColor;
            }

            Articulo loArticulo;

            if (_oDocumento is AlbaranTraspaso)
            {
                loArticulo = _oDocumento._Detalle._Items[lnIndex]._oArticulo;
            }
            else
            {
                loArticulo = _oDocumento._oDocumentLineas[lnIndex]._oArticulo;
            }

            // wl_optmstock selects the Stocks2 calculation for both warehouses. Otherwise the
            // Stocks calculation is used.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock")))
            {
                _StockPrincipalArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
                _StockDestinoArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
            }
            else
            {
                _StockPrincipalArt._TipoCalculo = Stock.TipoCalculo.Stocks;
                _StockDestinoArt._TipoCalculo = Stock.TipoCalculo.Stocks;
            }

            // Only a changed or pending key triggers _GetStock. The box is then filled from
            // _Total_Existencias with the unit mask.
            if (!llMismoStockPrincipalArt)
            {
                _StockPrincipalArt._GetStock();
                lnImporte = _StockPrincipalArt._Total_Existencias;
                txtStock.Text = Convert.ToDecimal(lnImporte).ToString(_MascaraUnidades._Mascara_Net);
            }

            if (!llMismoStockDestinoArt)
            {
                _StockDestinoArt._GetStock();
                lnImporte = _StockDestinoArt._Total_Existencias;
                txtStockDestino.Text = Convert.ToDecimal(lnImporte).ToString(_MascaraUnidades._Mascara_Net);
            }


            // The pending-refresh flag is consumed here, so the next call can reuse the cache
            // again.
            _ActualizarStocks = false;

            // Line highlighting is redone on every stock refresh, so a cost edited on another line
            // updates its colour too.
            ValidacionLineasSinCoste();
        }

        /// <summary>
        /// Remembers the number of the document just loaded as the last loaded code.
        /// </summary>
        protected override void ActualizarUltimoCodigoCargado()
        {
            UltimoCodigoDocumento = _oDocumento._Numero;
        }

        #endregion

        #endregion
    }
}
