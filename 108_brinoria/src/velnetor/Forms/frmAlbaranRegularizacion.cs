/*
 * A Windows Forms screen for entering and editing stock regularization delivery notes, built on
 * FormDocumentStock and bound to one StockAlbRegulari document object. Both constructors refuse to
 * open when the global flag wl_normal is false; otherwise _Inicializar_Form wires the document in,
 * runs the base constructor, and either loads the document whose number it carries or starts a new
 * one. When _llNuevoCalculo is on, the grid gets a Valoracion combo column and a Valor (Coste)
 * column, and three grid handlers share lnOldValue and llRecursivo to police valuation changes and
 * keep the total amount current. Several handlers can veto a warehouse change while lines still
 * hold quantities, series or lots. After each stock refresh and control lock,
 * ValidacionLineasSinCoste paints zero-cost rows orange and recomputes the total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using brinoria.formul;
using brinoria.interficies;
using System.Drawing;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
    public class frmAlbaranRegularizacion : FormDocumentStock
    {
        /// <summary>
        /// The document this form edits. _Inicializar_Form subscribes its error event and OnLoad
        /// subscribes the form to it; OnClosing unsubscribes the form.
        /// </summary>
        private StockAlbRegulari _oStockAlbRegulari;
        /// <summary>
        /// Valoracion code (0 to 3, see _Configurar_Documento_Columnas_Grid) that the cell held
        /// when it was entered. CellValidating uses it to tell whether the user picked a different
        /// value and to put the value back when the user declines.
        /// </summary>
        private int lnOldValue = 0;
        /// <summary>
        /// Set only while this form writes a Valoracion cell itself, so that CellValidating and
        /// CellValueChanged ignore that write and do not ask again or loop.
        /// </summary>
        private bool llRecursivo = false;
        /// <summary>
        /// Supplies the names given to the extra Valoracion and Valor columns, so that lookups by
        /// DefNombreColumnas.NombreColumna find them.
        /// </summary>
        public DefNombreColumnasAlbRegularizacion NombreColumnasAlbRegularizacion = new DefNombreColumnasAlbRegularizacion();
        /// <summary>
        /// Lines with zero cost and a non-blank article, rebuilt from scratch on every
        /// ValidacionLineasSinCoste call.
        /// </summary>
        private List<StockAlbRegulari.ArticuloStockAlbRegulari> _lineasSinCoste = new List<StockAlbRegulari.ArticuloStockAlbRegulari>();

        /// <summary>
        /// Opens the screen on a fresh, empty StockAlbRegulari.
        /// </summary>
        public frmAlbaranRegularizacion()
        {
            // In a consolidated company (wl_normal false) the form closes before
            // InitializeComponent and _Inicializar_Form, so no controls are built and
            // _oStockAlbRegulari stays null.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar Albaranes de regularización.\r\n\r\nOpción no disponible.", "Albarán de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
                return;
            }

            InitializeComponent();

            StockAlbRegulari oStockAlbRegulari = new StockAlbRegulari();
            _Inicializar_Form(oStockAlbRegulari);
        }

        /// <summary>
        /// Opens the screen on a document supplied by the caller; the refusal message is shown
        /// through that document instead of FUNCTIONS.
        /// </summary>
        public frmAlbaranRegularizacion(StockAlbRegulari toDocumento)
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                toDocumento._MessageBoxDoc("En una empresa consolidada no se puede entrar Albaranes de regularización.\r\n\r\nOpción no disponible.", "Albarán de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            InitializeComponent();
            _Inicializar_Form(toDocumento);
        }

        /// <summary>
        /// The screen code and document are assigned, and the error event hooked, before
        /// _Constructor_Base runs. Empty-warehouse checking is switched off while the document is
        /// loaded or created and switched back on at the end, so a blank warehouse during that
        /// phase is not flagged.
        /// </summary>
        private void _Inicializar_Form(StockAlbRegulari toDocumento)
        {
            _Pantalla = "ALBAREGU";
            _oStockAlbRegulari = toDocumento;
            _oStockAlbRegulari._Error_Message_After += _oStockAlbRegulari__Error_Message_After;
            _Mostrar_Boton_Incluir_ArticulosA0 = true;
            _Mostrar_Boton_Lectura_Automatica = true;

            _Constructor_Base(toDocumento);
            controlarAlmacenVacio(false);
            this.txtOperario._Control_Valor_Vacio = false;
            this.txtTipoRegulari._Control_Valor_Vacio = false;
            btArt0.Visible = false;
            // The stock-by-weight label and box are shown only when _Peso is set.
            this.ewlabelStockPeso.Visible = 
            this.txtStockPeso.Visible = _Peso;

            // A supplied number triggers a load. If the loaded document turns out empty, a new one
            // is started instead; otherwise the controls are refreshed with the EMPRESA and NUMERO
            // keys, which also loads the number typed into txtNumero.
            if (!string.IsNullOrWhiteSpace(toDocumento._Numero))
            {
                Dictionary<string, object> toClaves = new Dictionary<string, object>();
                toClaves.Add("EMPRESA", toDocumento._Empresa);
                toClaves.Add("NUMERO", toDocumento._Numero);
                _oStockAlbRegulari._Load();
                if (_oStockAlbRegulari._Documento_Vacio())
                {
                    _Nuevo_Documento();
                }
                else
                {
                    _Refrescar_Controles(toClaves);
                }
            }
            else
            {
                _Nuevo_Documento();
            }

            controlarAlmacenVacio(true);
            // The valuation help button exists only for the new cost calculation, the same flag
            // that adds the Valoracion and Valor columns.
            btInfoValoracion.Visible = _llNuevoCalculo;
            btInfoValoracion._TextoInformacion = BotonInfoValoracionDocumentosStock();
        }

        /// <summary>
        /// Builds the help text for btInfoValoracion: a title plus paragraphs, some holding HTML
        /// lists, with empty strings used as spacer paragraphs between groups.
        /// </summary>
        private TextoInformacion BotonInfoValoracionDocumentosStock()
        {
            TextoInformacion toTextoInformacion = new TextoInformacion
            {
                _Titulo = "Valoración de movimientos de stock en albaranes de regularización"
            };
            List<string> listaDeParrafos = new List<string>();
            listaDeParrafos.Add("En el albarán de regularización se pueden realizar los siguientes movimientos de stock en base al símbolo utilizado en cajas, peso y unidades:");
            listaDeParrafos.Add($@"<ul>
                                <li>Se suman unidades al stock existente si Cajas, Peso y Unidades tienen valor negativo.</li>
                                <li>Se restan unidades al stock existente si Cajas, Peso y Unidades tienen valor positivo.</li>
                               </ul>");
            listaDeParrafos.Add("");
            listaDeParrafos.Add(
                "En cada línea de detalle se podrá indicar que valor se usará para valorar el movimiento utilizando el desplegable Valoración, dicho desplegable contiene los siguientes valores:");
            listaDeParrafos.Add($@"<ul>
                                <li>P.M. Stock: El valor del movimiento será el P.M. Stock que tenga el artículo según almacén y fecha del documento.</li>
                                <li>Último coste: El valor del movimiento será el último coste que tenga el artículo según almacén y fecha del documento. (Si está activa la opción de empresa GUARDAR PRECIO COSTE PROVEEDOR EN VENTAS el valor será el coste de la referencia de proveedor predeterminada del artículo)</li>
                                <li>P.M. Compra: El valor del movimiento será el P.M. Stock que tenga el artículo según almacén y fecha del documento.</li>
                               </ul>");
            listaDeParrafos.Add("");
            listaDeParrafos.Add("La desplegable Valoración vendrá informado con el valor por defecto definido en configuración de empresa, pestaña Stocks.");
            listaDeParrafos.Add("Tener en cuenta que la columna Valor siempre será modificable manualmente en el caso de no querer valorar el movimiento con ninguno de los valores que se proponen por defecto.");
            listaDeParrafos.Add("Si los artículos trabajan con tallas y colores, se informará el valor indicado, pero teniendo en cuenta la combinación de talla y color que tenga informada la línea.");
            listaDeParrafos.Add("Si los artículos trabajan con series o lotes con costes específicos el valor de los movimientos será una media del coste de las series o lotes asignados en el documento.");
            listaDeParrafos.Add("¡IMPORTANTE! Para un correcto cálculo de precios medios es necesario valorar las líneas del documento. Aquellas líneas en las que el valor del movimiento sea 0 aparecerán resaltadas con color de fondo naranja.");

            toTextoInformacion._TextoParrafos = listaDeParrafos;
            return toTextoInformacion;
        }

        /// <summary>
        /// Handlers are attached after base.OnLoad, so the grid and warehouse control already
        /// exist. The grid handlers and Evento_CambiandoAlmacen are attached here and not in the
        /// designer code.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtAlmacen._Codigo_Cambiado += txtAlmacen__Codigo_Cambiado;
            txtAlmacen._Codigo_Cambiado_Before_Extended += Evento_CambiandoAlmacen;
            mantegridLinies._Grid.CellValidating += _Grid_CellValidating;
            mantegridLinies._Grid.CellValueChanged += _Grid_CellValueChanged;
            mantegridLinies._Grid.CellEnter += _Grid_CellEnter;
            _oStockAlbRegulari.Subscribe(this);
        }

        /// <summary>
        /// Runs only for the Valoracion column. Example: the cell was entered with code 1 (P.M.
        /// Stock), the line has 5 units, the article uses neither series nor lots, and the user
        /// picks "P.M. Compra". The question is shown; Yes zeroes boxes, units, weight and cost and
        /// lets the new value stand, and No writes code 1 back.
        /// </summary>
        private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (llRecursivo) return;
            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    // The row's bound item is the document line itself, so changes to it go
                    // straight into the document.
                    IDocStockLinea ldi = (IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;

                    // The combo's displayed text is compared, not its code, so these strings must
                    // match the names in _dtValoracion. Choosing "Último coste", or a line with
                    // zero units, never triggers the question.
                    if (ldi._Unidades != 0 && (Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) != "Último coste"))
                    {
                        // True only when a valuation other than the one held on entry is chosen:
                        // P.M. Compra when the old code was not 3, or P.M. Stock when it was not
                        // 1. Picking the blank entry (code 0) does not match either case.
                        if (((lnOldValue != 3) && (Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) == "P.M. Compra")) ||
                            ((lnOldValue != 1) && (Convert.ToString(((ewgrid)sender).CurrentCell.EditedFormattedValue) == "P.M. Stock")))
                        {
                            // The condition holds for lot articles without specific lot cost, and
                            // for any article that uses neither series nor lots. Serial articles, and lot
                            // articles with specific cost, skip the question; CellValueChanged
                            // forces them back to code 1 instead.
                            if ((((StockAlbRegulari.ArticuloStockAlbRegulari)ldi)._oArticulo._Con_Lotes(ldi._Fecha) && !_lcoste_lote) ||
                                (!((StockAlbRegulari.ArticuloStockAlbRegulari)ldi)._oArticulo._UsaSeries && !((StockAlbRegulari.ArticuloStockAlbRegulari)ldi)._oArticulo._Con_Lotes(ldi._Fecha)))
                            {
                                if (FUNCTIONS._MessageBox("Si modifica la valoración del artículo se actualizarán unidades/peso a 0 para un correcto cálculo de precios medios.\r\n\r\n¿Desea continuar con la modificación?", "Albarán de regularización", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    ldi._Cajas = 0;
                                    ldi._Unidades = 0;
                                    ldi._Peso = 0;
                                    ldi._Coste = 0;
                                    return;
                                }


                                llRecursivo = true;
                                // Declining restores the value captured on CellEnter, with
                                // llRecursivo set so this write does not re-enter validation.
                                this.mantegridLinies._Grid.CurrentCell.Value = lnOldValue;
                                llRecursivo = false;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Coste is a whole-column ReadOnly flag, so it is first reset to editable and then locked
        /// again on every entry. It stays locked only for lot articles when _lcoste_lote is on, and
        /// for serial articles. Entering the Valoracion column stores the current code for
        /// CellValidating.
        /// </summary>
        private void _Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()] != null)
            {
                if (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].Index == e.ColumnIndex)
                {
                    IDocStockLinea ldi = (IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;
                    this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].ReadOnly = false;
                    
                    if ((((DocumentStock<StockAlbRegulari.ArticuloStockAlbRegulari>.DocumentStockLinea)ldi)._oArticulo._Con_Lotes(ldi._Fecha) && _lcoste_lote) ||
                        ((DocumentStock<StockAlbRegulari.ArticuloStockAlbRegulari>.DocumentStockLinea)ldi)._oArticulo._UsaSeries)
                    {
                        this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].ReadOnly = true;
                    }
                }
            }
            if (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    // Convert.ToInt32 turns a null cell value into 0, the blank entry.
                    lnOldValue = Convert.ToInt32(this.mantegridLinies._Grid.CurrentCell.Value);
                }
            }
        }
        /// <summary>
        /// Forces valuation back to P.M. Stock (code 1) where the line's cost is taken from its
        /// assigned series or lots, then recomputes the total when a value column changes.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (llRecursivo) return;
            if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null)
            {
                if (mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
                {
                    IDocStockLinea ldi = (IDocStockLinea)this.mantegridLinies._Grid.CurrentRow.DataBoundItem;

                    // Serial articles accept only code 1. Any other choice shows a message and is
                    // overwritten under llRecursivo.
                    if (((DocumentStock<StockAlbRegulari.ArticuloStockAlbRegulari>.DocumentStockLinea)ldi)._oArticulo._UsaSeries && Convert.ToInt32(this.mantegridLinies._Grid.CurrentCell.Value) != 1)
                    {
                        FUNCTIONS._MessageBox("No se puede cambiar la valoración del artículo. El artículo trabaja con series, se informará como valor el precio medio de coste de las series asignadas en el documento." + "\r\n" + "\r\n" + "Opción no disponible.", "Albarán de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        llRecursivo = true;
                        this.mantegridLinies._Grid.CurrentCell.Value = 1;
                        llRecursivo = false;
                    }

                    // Lot articles accept only code 1 while the lot-specific cost option
                    // (_lcoste_lote) is on. Without that option the lot article may change
                    // valuation, as in CellValidating.
                    if (((DocumentStock<StockAlbRegulari.ArticuloStockAlbRegulari>.DocumentStockLinea)ldi)._oArticulo._Con_Lotes(ldi._Fecha) && _lcoste_lote &&
                        Convert.ToInt32(this.mantegridLinies._Grid.CurrentCell.Value) != 1)
                    {
                        FUNCTIONS._MessageBox("No se puede cambiar la valoración del artículo. El artículo trabaja con lotes y costes específicos, se informará como valor el precio medio de coste de los lotes asignados en el documento." + "\r\n" +
                            "\r\n" + "Opción no disponible.", "Albarán de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        llRecursivo = true;
                        this.mantegridLinies._Grid.CurrentCell.Value = 1;
                        llRecursivo = false;
                    }
                }
            }
            // Any change to Valoracion, Valor, Unidades or Peso changes a line's amount, so the
            // total box is refreshed. Each column is checked for null first, because Valoracion
            // and Valor exist only with _llNuevoCalculo.
            if ((this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()] != null
                 && this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Valoracion.ToString()].Index == e.ColumnIndex)
               || (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()] != null
               && this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Coste.ToString()].Index == e.ColumnIndex)
               || (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Unidades.ToString()] != null
               && this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Unidades.ToString()].Index == e.ColumnIndex)
               || (this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Peso.ToString()] != null
               && this.mantegridLinies._Grid.Columns[DefNombreColumnas.NombreColumna.Peso.ToString()].Index == e.ColumnIndex))
            {
                Recalcular_Importe_Total();
            }
        }

        /// <summary>
        /// _oStockAlbRegulari is null when a constructor returned before _Inicializar_Form, hence
        /// the null check.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_oStockAlbRegulari != null) _oStockAlbRegulari.UnSubscribe(this);
        }

        /// <summary>
        /// After showing the document's warning, the date box is rebound to _Fecha when it had a
        /// binding. The new binding reads the document's current date back into the control.
        /// </summary>
        private void _oStockAlbRegulari__Error_Message_After(string tcMissatge)
        {
            _MessageBox(tcMissatge, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            if (this.txtFecha.DataBindings.Count > 0)
            {
                this.txtFecha.DataBindings.RemoveAt(0);
                this.txtFecha.DataBindings.Add("Text", this._oStockAlbRegulari, "_Fecha", true);
            }
        }

        /// <summary>
        /// While a document is open and not loading, setting tlOk to false vetoes a warehouse
        /// change if any line has non-zero units. Lines with zero units do not block the change.
        /// </summary>
        private void Evento_CambiandoAlmacen(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!_oStockAlbRegulari._Documento_Vacio() && !IsLoading())
            {
                if (_oStockAlbRegulari._Lineas.Where(loEle => loEle._Unidades != 0.0m).Count() != 0)
                {
                    string lcMensaje = "No se permite cambiar de almacén cuando hay líneas con unidades informadas.";
                    this._MessageBox(lcMensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);

                    tlOk = false;
                    return;


                }
            }

        }
        /// <summary>
        /// True while a saved document is being read in or the base form is loading a document;
        /// warehouse changes are not checked during that time.
        /// </summary>
        private bool IsLoading()
        {
            return _oStockAlbRegulari._CarregantDocGuardat || _CargandoDocumento;
        }


        /// <summary>
        /// Captured before WriteValue, because pushing the control's code into _Almacen would make
        /// the two always equal afterwards. Stock is refreshed only on a real change of code.
        /// </summary>
        private void txtAlmacen__Codigo_Cambiado()
        {
            //Determina si hi ha canvi real de codi (ja que esdeveniment es tambe es llança des de OnRefresh de base )
            bool lbCodiDiferent = (_oStockAlbRegulari._Almacen != txtAlmacen._Codigo);

            if (txtAlmacen.DataBindings.Count > 0) ((BindingsCollection)txtAlmacen.DataBindings)[0].WriteValue();

            if (lbCodiDiferent)
            {
                _Refrescar_Stock();
            }
        }

        /// <summary>
        /// Turns the warehouse control's empty-value check on or off.
        /// </summary>
        private void controlarAlmacenVacio(bool tlControlar)
        {
            this.txtAlmacen._Control_Valor_Vacio = tlControlar;
        }

        /// <summary>
        /// Called at the start of _Binding. An empty warehouse is accepted with no document, while
        /// entering a new one, or when the document is blocked, and is checked only once a document
        /// is loaded.
        /// </summary>
        private void revisarEstadoDocumento()
        {
            switch (this._EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                case EstadosDocumento.EntrandoNuevo:
                case EstadosDocumento.DocumentoBloqueado:
                    controlarAlmacenVacio(false);
                    break;
                case EstadosDocumento.HayDocumento:
                    controlarAlmacenVacio(true);
                    break;
            }
        }

        /// <summary>
        /// Pressing Return in the number box loads that document.
        /// </summary>
        private void txtNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _Cargar_Documento(false);
            }
        }

        /// <summary>
        /// On leaving the number box, a load happens only when the typed number exists, so typing a
        /// new number does not trigger a load.
        /// </summary>
        private void txtNumero_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtNumero.Text) && (_oStockAlbRegulari != null) && _oStockAlbRegulari._Comprovar_Existeix_Numero(this.txtNumero.Text))
            {
                _Cargar_Documento(false);
            }
        }

        /// <summary>
        /// For a new document with an editable, blank warehouse box, proposes the document's
        /// _lcAlmacen when the box gains focus.
        /// </summary>
        private void txtAlmacen_Enter(object sender, EventArgs e)
        {
            //Si no es un registre ja existent carreguem el codi del almacen per defecte de la seccio si existeix
            if (!_oStockAlbRegulari._llAlmacen && !this.txtAlmacen._ReadOnly && string.IsNullOrWhiteSpace(this.txtAlmacen._Codigo))
            {
                this.txtAlmacen._Codigo = _oStockAlbRegulari._lcAlmacen;
            }
        }

        /// <summary>
        /// The series and lots warehouse checks are attached only when the company works with lots
        /// or series.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_Lotes || _Series)
            {
                this.txtAlmacen._Codigo_Cambiado_Before_Extended += txtAlmacen__Codigo_Cambiado_Before_Extended;
            }
        }

        /// <summary>
        /// Checks run only when lines exist, no saved document is being loaded, and the candidate
        /// code differs from the current warehouse (string.Compare is case-sensitive). The lots
        /// check runs only if the series check left tlOk true.
        /// </summary>
        private void txtAlmacen__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (_oStockAlbRegulari != null && _oStockAlbRegulari._Lineas.Count > 0 && !_oStockAlbRegulari._CarregantDocGuardat && string.Compare(_oStockAlbRegulari._Almacen, tcValorCandidato) != 0)
            {
                if (_Series) validacionNoHaySeries(ref tlOk);
                if (_Lotes && tlOk) validacionNoHayLotes(ref tlOk);
            }
        }

        /// <summary>
        /// Blocks the change when any serial line still has non-zero units. It also returns false
        /// in that case.
        /// </summary>
        private bool validacionNoHaySeries(ref bool tlOk)
        {
            if (_oStockAlbRegulari._Lineas.Where(loLinea => loLinea._UsaSeries && loLinea._Unidades != 0.0m).ToList().Any())
            {
                this._MessageBox("El documento contiene líneas con series asignadas." + Environment.NewLine + "Para cambiar de almacén debe borrar primero esas líneas.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                tlOk = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule as the series check, for lot lines.
        /// </summary>
        private void validacionNoHayLotes(ref bool tlOk)
        {
            if (_oStockAlbRegulari._Lineas.Where(loLinea => loLinea._UsaLotes && loLinea._Unidades != 0.0m).ToList().Any())
            {
                this._MessageBox("El documento contiene líneas con lotes asignados." + Environment.NewLine + "Para cambiar de almacén debe borrar primero esas líneas.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tlOk = false;
            }
        }

        #region Propiedades y metodos publicos

        /// <summary>
        /// A single parameter is taken as a document number and loaded. Any other count does
        /// nothing, and the method always returns true.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams != null && taParams.Length == 1)
            {
                this.txtNumero.Text = taParams[0].ToString();
                _Cargar_Documento(false);
            }
            return true;
        }

        #endregion

        #region metodos heredados de la clase base

        /// <summary>Configuraciones específicas de la pantalla</summary>
        protected override void _Configurar_Documento()
        {
            // The operator label and box are shown only when the wl_operari flag is set.
            base._Configurar_Documento();

            bool llTrabajaOperarios = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
            lbOperario.Visible = llTrabajaOperarios;
            txtOperario.Visible = llTrabajaOperarios;
        }

        /// <summary>Configuraciones específicas de la pantall para las columnas del Grid</summary>
        protected override void _Configurar_Documento_Columnas_Grid()
        {
            // Valuation choices: 0 blank, 1 P.M. Stock, 2 Último coste, 3 P.M. Compra. The codes
            // are stored in the line's _Valoracion, and the names are compared as text in
            // CellValidating.
            DataTable ltValoracion = new DataTable();
            ltValoracion.Columns.Add("codigo", typeof(int));
            ltValoracion.Columns.Add("nombre", typeof(string));

            DataRow nuevaFila = ltValoracion.NewRow();
            nuevaFila["codigo"] = 0;
            nuevaFila["nombre"] = "";
            ltValoracion.Rows.Add(nuevaFila);
            nuevaFila = ltValoracion.NewRow();
            nuevaFila["codigo"] = 1;
            nuevaFila["nombre"] = "P.M. Stock";
            ltValoracion.Rows.Add(nuevaFila);
            nuevaFila = ltValoracion.NewRow();
            nuevaFila["codigo"] = 2;
            nuevaFila["nombre"] = "Último coste";
            ltValoracion.Rows.Add(nuevaFila);
            nuevaFila = ltValoracion.NewRow();
            nuevaFila["codigo"] = 3;
            nuevaFila["nombre"] = "P.M. Compra";
            ltValoracion.Rows.Add(nuevaFila);

            _dtValoracion = ltValoracion;

            base._Configurar_Documento_Columnas_Grid();

            // The two extra columns are added after the base columns. Valoracion is a combo bound
            // to _Valoracion, showing nombre and storing codigo; Valor is a numeric column bound
            // to _Coste and formatted with the price mask.
            if (_llNuevoCalculo)
            {
                using (ewDataGridViewComboBoxColumn ewValoracion = new ewDataGridViewComboBoxColumn())
                {
                    ewValoracion.Name = NombreColumnasAlbRegularizacion.Valoracion.ToString();
                    ewValoracion.DataPropertyName = "_Valoracion";
                    ewValoracion.HeaderText = "Valoración";
                    ewValoracion.Width = 110;
                    ewValoracion.Visible = true;
                    ewValoracion._NoParar = true;
                    ewValoracion.ReadOnly = false;
                    ewValoracion.DisplayMember = "nombre";
                    ewValoracion.ValueMember = "codigo";
                    ewValoracion.FlatStyle = FlatStyle.Flat;
                    ewValoracion.DataSource = _dtValoracion;
                    ewValoracion.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(ewValoracion);
                }
                using (DataGridViewNumericUpDownColumn dgvnUDMuestra = new DataGridViewNumericUpDownColumn())
                {
                    dgvnUDMuestra.Name = NombreColumnasAlbRegularizacion.Coste.ToString();
                    dgvnUDMuestra.HeaderText = "Valor";
                    dgvnUDMuestra.Width = 80;
                    dgvnUDMuestra.DataPropertyName = "_Coste";
                    dgvnUDMuestra.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(dgvnUDMuestra);
                    NumeriUpDownColProperties(dgvnUDMuestra, _MascaraPrecio);
                }
            }
            
        }

        /// <summary>
        /// Focuses the number box only if it can take focus.
        /// </summary>
        protected override void _Pasar_Foco_Numero()
        {
            if (this.txtNumero.CanFocus)
            {
                this.txtNumero.Focus();
            }
        }

        /// <summary>
        /// A null key set clears the number; otherwise it takes the NUMERO key. Whenever a number
        /// results, that document is loaded.
        /// </summary>
        protected override void _Refrescar_Controles(Dictionary<string, object> toClaves = null)
        {
            base._Refrescar_Controles(toClaves);

            if (toClaves == null)
            {
                this.txtNumero.Text = "";
            }
            else
            {
                this.txtNumero.Text = toClaves["NUMERO"].ToString();

            }

            if (!string.IsNullOrWhiteSpace(this.txtNumero.Text))
            {
                this._Cargar_Documento(false);
            }
        }

        /// <summary>
        /// After the base refresh, zero-cost lines are re-marked and the total is recomputed.
        /// </summary>
        protected override internal void _Refrescar_Stock() 
        {
            base._Refrescar_Stock();
            this.ValidacionLineasSinCoste();
        }

        /// <summary>
        /// On the first call each control gets a binding to its document property. Later calls only
        /// ReadValue, re-reading the property into the existing binding. The grid and navigation
        /// are pointed at the document's lines and navigation each time.
        /// </summary>
        protected override void _Binding()
        {
            this.revisarEstadoDocumento();
            base._Binding();

            //Numero
            if (txtNumero.DataBindings["Text"] != null)
            {
                ((BindingsCollection)txtNumero.DataBindings)[0].ReadValue();
            }
            else
            {
                txtNumero.DataBindings.Add("Text", this._oStockAlbRegulari, "_Numero", true);
            }
            //Almacén
            if (txtAlmacen.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)txtAlmacen.DataBindings)[0].ReadValue();
            }
            else
            {
                txtAlmacen.DataBindings.Add("_Codigo", this._oStockAlbRegulari, "_Almacen", true);
            }
            //Tipo regularización
            if (txtTipoRegulari.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)txtTipoRegulari.DataBindings)[0].ReadValue();
            }
            else
            {
                txtTipoRegulari.DataBindings.Add("_Codigo", this._oStockAlbRegulari, "_TipoRegularizacion", true);
            }
            //Operario
            if (txtOperario.DataBindings["_Codigo"] != null)
            {
                ((BindingsCollection)txtOperario.DataBindings)[0].ReadValue();
            }
            else
            {
                txtOperario.DataBindings.Add("_Codigo", this._oStockAlbRegulari, "_Operario", true);
            }

            //Lineas
            this.mantegridLinies._Grid.DataSource = this._oStockAlbRegulari._DocumentLineas;
            this.btNavegacion._Navegacion = this._oStockAlbRegulari._Navegacion;
        }

        /// <summary>
        /// Does nothing without the new cost calculation. Otherwise every row goes back to the
        /// grid's own background colour, then rows whose line has zero cost and a non-blank article
        /// turn orange, and the total is recomputed.
        /// </summary>
        private void ValidacionLineasSinCoste()
        {
            if (!_llNuevoCalculo) return;
            //limpiamos colores
            for (int rowIndex = 0; rowIndex < this.mantegridLinies._Grid.Rows.Count; rowIndex++)
            {
                // Resetting every row first means a line that has gained a cost loses its orange
                // marking.
                mantegridLinies._Grid.Rows[rowIndex].DefaultCellStyle.BackColor = mantegridLinies.BackColor;
            }
            //limpiamos las lineas sin coste ya que hay ocasiones en las que se actualiza
            //pero no se repinta la pantalla y se quedan lineas marcadas sin coste
            _lineasSinCoste.Clear();
            //encontramos las que no tienen coste

            _lineasSinCoste = _oStockAlbRegulari._Lineas
                .Where(l => l._Coste == 0 && !string.IsNullOrWhiteSpace((l._Articulo)))
                .ToList();
            if (_lineasSinCoste.Any())
            {
                _lineasSinCoste.ForEach(l => 
                {
                    MarcarFilaSinCoste(l);
                });
            }
            // Runs even when no line was flagged, so the total always reflects the current lines.
            Recalcular_Importe_Total();
        }

        /// <summary>
        /// Rows not found in the grid are left unmarked.
        /// </summary>
        private void MarcarFilaSinCoste(StockAlbRegulari.ArticuloStockAlbRegulari linea)
        {
            int filaIndex = ObtenerIndiceFila(linea);

            if (filaIndex < 0) return;

            mantegridLinies._Grid.Rows[filaIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 181, 000);
        }

        /// <summary>
        /// A linear search comparing each row's DataBoundItem to the line with Equals. It returns
        /// -1 when no row matches.
        /// </summary>
        private int ObtenerIndiceFila(StockAlbRegulari.ArticuloStockAlbRegulari linea)
        {
            // Recorrer todas las filas del DataGridView para encontrar la que corresponde a la línea
            foreach (DataGridViewRow row in this.mantegridLinies._Grid.Rows)
            {
                // Si la propiedad DataBoundItem coincide con la línea, retornamos el índice
                if (row.DataBoundItem.Equals(linea))
                {
                    return row.Index;
                }
            }

            return -1; // Si no se encuentra, retornamos -1 para indicar que no se encontró
        }
        /// <summary>
        /// Each line adds cost times weight, or times units when weight is 0. Example: cost 2.50
        /// with 4 units and no weight gives 10; cost 3 with 1.5 kg gives 4.5; the total shown is
        /// 14.5. Negative quantities give negative amounts.
        /// </summary>
        private void Recalcular_Importe_Total()
            {
            decimal totalImporte = _oStockAlbRegulari._Lineas.Sum(l => l._Coste * (l._Peso == 0 ? l._Unidades : l._Peso));
            ewtxtImporteTotal.Text = 
                totalImporte.ToString(_MascaraImporte._Mascara_Net);
        }


        /// <summary>
        /// Adds nothing to the base subscription.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            base._SubscripcionEventosMantegrid();
        }

        /// <summary>
        /// A blank number is filled with a new one from the document, then written back to _Numero.
        /// With operators enabled, the company's default operator is set.
        /// </summary>
        protected override void _Cargar_Propiedades_Documento()
        {
            base._Cargar_Propiedades_Documento();

            if (string.IsNullOrWhiteSpace(this.txtNumero.Text))
            {
                this.txtNumero.Text = _oStockAlbRegulari._Obten_Nuevo_Numero();
            }

            _oStockAlbRegulari._Numero = this.txtNumero.Text;

            //Carreguem l'operario predefinit de l'usuari
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
            {
                _oStockAlbRegulari._Operario = EW_GLOBAL._Empresa._CodigoOperarioDefecto;
            }

        }


        /// <summary>
        /// The number box behaves opposite to the header fields. Example: tlEnabled true and
        /// tlBloqueado false makes txtNumero read-only while warehouse, type and operator become
        /// editable.
        /// </summary>
        protected override void _Bloquear_Controles_Especificos(bool tlEnabled, bool tlBloqueado)
        {
            base._Bloquear_Controles_Especificos(tlEnabled, tlBloqueado);
            this.txtNumero.ReadOnly = tlEnabled | tlBloqueado;
            txtAlmacen._ReadOnly = !tlEnabled | tlBloqueado;
            txtTipoRegulari._ReadOnly = !tlEnabled | tlBloqueado;
            txtOperario._ReadOnly = !tlEnabled | tlBloqueado;
            
            // The total is never editable and is shown only with the new cost calculation.
            ewtxtImporteTotal.ReadOnly = true;
            ewtxtImporteTotal.Enabled = false;
            ewtxtImporteTotal.Visible = _llNuevoCalculo;
            ewlblImporteTotal.Visible = _llNuevoCalculo;

            // Each lock or unlock also re-marks zero-cost rows and recomputes the total.
            ValidacionLineasSinCoste();
        }

        /// <summary>
        /// Focus returns to the number box after a new document is started.
        /// </summary>
        protected override void _Nuevo_Documento()
        {
            base._Nuevo_Documento();
            this.txtNumero.Focus();
        }

        /// <summary>
        /// Focus returns to the number box after a document is deleted.
        /// </summary>
        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            base._Borrar_Documento(llPreguntar);
            this.txtNumero.Focus();
        }

        /// <summary>
        /// Records the current document's number as the last code loaded.
        /// </summary>
        protected override void ActualizarUltimoCodigoCargado()
        {
            UltimoCodigoDocumento =
                _oDocumento._Numero;
        }


        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlbaranRegularizacion));
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.lbOperario = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.txtTipoRegulari = new brinoria.txtbox.UserControls.txtTipoRegulari();
            this.ewlblImporteTotal = new brinoria.objetos.ewlabel();
            this.ewtxtImporteTotal = new brinoria.objetos.ewtextbox();
            this.ewpanel1.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btManteFicticio
            // 
            this._btManteFicticio._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btManteFicticio._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btManteFicticio._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btManteFicticio.FlatAppearance.BorderSize = 0;
            // 
            // btBrowArticulo
            // 
            this.btBrowArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorTransparenteImagen = System.Drawing.Color.White;
            this.btBrowArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowArticulo._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.btBrowArticulo.FlatAppearance.BorderSize = 0;
            // 
            // btManteArticulo
            // 
            this.btManteArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btManteArticulo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteArticulo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteArticulo.FlatAppearance.BorderSize = 0;
            // 
            // txtStock
            // 
            this.txtStock._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtStock._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtStock._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtStock.Location = new System.Drawing.Point(895, 20);
            this.txtStock.Size = new System.Drawing.Size(82, 24);
            // 
            // ewlabelStock
            // 
            this.ewlabelStock.Location = new System.Drawing.Point(849, 24);
            // 
            // txtStockPeso
            // 
            this.txtStockPeso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtStockPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtStockPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtStockPeso.Location = new System.Drawing.Point(895, 56);
            this.txtStockPeso.Size = new System.Drawing.Size(82, 24);
            // 
            // ewlabelStockPeso
            // 
            this.ewlabelStockPeso.Location = new System.Drawing.Point(817, 60);
            this.ewlabelStockPeso.Size = new System.Drawing.Size(75, 17);
            this.ewlabelStockPeso.Text = "Stock peso:";
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.toolTipDoc.SetToolTip(this.btSalir, "Salir del documento");
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.txtTipoRegulari);
            this.ewPanelContenido.Controls.Add(this.ewlabel1);
            this.ewPanelContenido.Controls.Add(this.txtAlmacen);
            this.ewPanelContenido.Controls.Add(this.ewlabel2);
            this.ewPanelContenido.Controls.Add(this.txtNumero);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.lbOperario);
            this.ewPanelContenido.Controls.Add(this.txtOperario);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbOperario, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtAlmacen, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabel1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtTipoRegulari, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStock, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelStockPeso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtStockPeso, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(731, 15);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(245, 20);
            this.txtFecha.TabIndex = 3;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(193, 24);
            this.ewlabelFecha.TabIndex = 2;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._MostrarBrowMante = true;
            this.mantegridLinies.Size = new System.Drawing.Size(991, 400);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 400);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 397);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario._Browser_Clave = "CODIGO";
            this.txtOperario._Browser_Database = "COMUNES";
            this.txtOperario._Browser_Tabla = "OPERARIO";
            this.txtOperario._Browser_Titulo = "Listado de operarios";
            this.txtOperario._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Clave = "CODIGO";
            this.txtOperario._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperario._ColumnasMultiLine")));
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Database = "COMUNES";
            this.txtOperario._DescripcionError = "";
            this.txtOperario._DescripcionOpcional = null;
            this.txtOperario._Documento = null;
            this.txtOperario._EditMode = false;
            this.txtOperario._EsOpcionalConfigUser = false;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._Len = 2;
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._Mante = "OPERARIOS";
            this.txtOperario._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._Nombre = "NOMBRE";
            this.txtOperario._PermitirConfigUser = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Relleno = '0';
            this.txtOperario._Tabla = "OPERARIO";
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._UsuarioPermiteConfigUser = false;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario._Valor_Vacio = true;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(501, 56);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(275, 25);
            this.txtOperario.TabIndex = 9;
            // 
            // lbOperario
            // 
            this.lbOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbOperario.AutoSize = true;
            this.lbOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbOperario.Location = new System.Drawing.Point(431, 60);
            this.lbOperario.Name = "lbOperario";
            this.lbOperario.Size = new System.Drawing.Size(64, 17);
            this.lbOperario.TabIndex = 8;
            this.lbOperario.Text = "Operario:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(37, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Tipo:";
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtNumero._SoloNumeros = true;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(75, 20);
            this.txtNumero.MaxLength = 10;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(82, 24);
            this.txtNumero.TabIndex = 1;
            this.txtNumero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumero_KeyDown);
            this.txtNumero.Leave += new System.EventHandler(this.txtNumero_Leave);
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(8, 24);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlabelNumero.TabIndex = 0;
            this.ewlabelNumero.Text = "Número:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(431, 24);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(60, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 294;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAlmacen._ColumnasMultiLine")));
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._Control_Valor_Vacio = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAlmacen.Location = new System.Drawing.Point(501, 20);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(275, 25);
            this.txtAlmacen.TabIndex = 5;
            this.txtAlmacen._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen__Codigo_Cambiado);
            this.txtAlmacen.Enter += new System.EventHandler(this.txtAlmacen_Enter);
            // 
            // txtTipoRegulari
            // 
            this.txtTipoRegulari._Alto_Despleg_Combo = 106;
            this.txtTipoRegulari._Ancho_Despleg_Combo = 197;
            this.txtTipoRegulari._AnchoCombo = 0;
            this.txtTipoRegulari._Autoload_Mante_FirstValue = false;
            this.txtTipoRegulari._Browser_Campo_Predet = "nombre";
            this.txtTipoRegulari._Browser_Campos = "codigo, nombre";
            this.txtTipoRegulari._Browser_Clave = "CODIGO";
            this.txtTipoRegulari._Browser_Database = "comunes";
            this.txtTipoRegulari._Browser_Tabla = "tipo_reg";
            this.txtTipoRegulari._Browser_Titulo = "Listado de tipos de regularización";
            this.txtTipoRegulari._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtTipoRegulari._CaracterAncho = ' ';
            this.txtTipoRegulari._Clave = "codigo ";
            this.txtTipoRegulari._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoRegulari._ColumnasMultiLine")));
            this.txtTipoRegulari._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoRegulari._CrearManteSiCodigoNoExiste = true;
            this.txtTipoRegulari._Database = "comunes";
            this.txtTipoRegulari._DescripcionError = "";
            this.txtTipoRegulari._DescripcionOpcional = null;
            this.txtTipoRegulari._EditMode = false;
            this.txtTipoRegulari._EsOpcionalConfigUser = false;
            this.txtTipoRegulari._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRegulari._Len = 2;
            this.txtTipoRegulari._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoRegulari._ListaTodosCodigos")));
            this.txtTipoRegulari._Mante = "tipo_reg";
            this.txtTipoRegulari._Mensaje_No_Existe = "El código del tipos de regularización no existe";
            this.txtTipoRegulari._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoRegulari._Mostrar_Mensaje = true;
            this.txtTipoRegulari._Nombre = "nombre";
            this.txtTipoRegulari._PermitirConfigUser = true;
            this.txtTipoRegulari._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoRegulari._Relleno = '0';
            this.txtTipoRegulari._Tabla = "tipo_reg";
            this.txtTipoRegulari._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoRegulari._UsuarioPermiteConfigUser = false;
            this.txtTipoRegulari.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoRegulari.Location = new System.Drawing.Point(75, 60);
            this.txtTipoRegulari.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoRegulari.Name = "txtTipoRegulari";
            this.txtTipoRegulari.Size = new System.Drawing.Size(306, 25);
            this.txtTipoRegulari.TabIndex = 7;
            // 
            // ewlblImporteTotal
            // 
            this.ewlblImporteTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImporteTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblImporteTotal.AutoSize = true;
            this.ewlblImporteTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImporteTotal.Location = new System.Drawing.Point(759, 610);
            this.ewlblImporteTotal.Name = "ewlblImporteTotal";
            this.ewlblImporteTotal.Size = new System.Drawing.Size(135, 17);
            this.ewlblImporteTotal.TabIndex = 87;
            this.ewlblImporteTotal.Text = "Importe total albarán:";
            // 
            // ewtxtImporteTotal
            // 
            this.ewtxtImporteTotal._CanChangeStyle = false;
            this.ewtxtImporteTotal._DescripcionError = "";
            this.ewtxtImporteTotal._DescripcionOpcional = null;
            this.ewtxtImporteTotal._EditMode = false;
            this.ewtxtImporteTotal._ErrorValidation = false;
            this.ewtxtImporteTotal._EsOpcionalConfigUser = false;
            this.ewtxtImporteTotal._NoMostrarTecladoTactil = false;
            this.ewtxtImporteTotal._PasswordChar = '\0';
            this.ewtxtImporteTotal._PermitirConfigUser = true;
            this.ewtxtImporteTotal._SoloNumeros = false;
            this.ewtxtImporteTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtImporteTotal._Tooltip = "";
            this.ewtxtImporteTotal._UsuarioPermiteConfigUser = false;
            this.ewtxtImporteTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtImporteTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtImporteTotal.Location = new System.Drawing.Point(902, 607);
            this.ewtxtImporteTotal.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtImporteTotal.Name = "ewtxtImporteTotal";
            this.ewtxtImporteTotal.ReadOnly = true;
            this.ewtxtImporteTotal.Size = new System.Drawing.Size(96, 24);
            this.ewtxtImporteTotal.TabIndex = 88;
            this.ewtxtImporteTotal.TabStop = false;
            this.ewtxtImporteTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _Pantalla
            // 
            this._Pantalla = "ALBAREGU";
            // 
            // frmAlbaranRegularizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 636);
            this.Controls.Add(ewtxtImporteTotal);
            this.Controls.Add(this.ewlblImporteTotal);
            this.Name = "frmAlbaranRegularizacion";
            this.Text = "Albarán de Regularización";
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.panelProgreso, 0);
            this.Controls.SetChildIndex(this.ewlblImporteTotal, 0);
            this.Controls.SetChildIndex(this.ewtxtImporteTotal, 0);
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox txtNumero;
        private brinoria.objetos.ewlabel ewlabelNumero;
        private brinoria.objetos.ewlabel lbOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.txtbox.UserControls.txtTipoRegulari txtTipoRegulari;
        private brinoria.objetos.ewlabel ewlblImporteTotal;
        /// <summary>
        /// Public, unlike the other controls declared here.
        /// </summary>
        public brinoria.objetos.ewtextbox ewtxtImporteTotal;


        /// <summary>
        /// Adds string names for the Coste and Valoracion columns;
        /// _Configurar_Documento_Columnas_Grid uses them to name the columns it adds.
        /// </summary>
        public class DefNombreColumnasAlbRegularizacion : DefNombreColumnas
        {
            public String Coste = DefNombreColumnas.NombreColumna.Coste.ToString();
            public String Valoracion = DefNombreColumnas.NombreColumna.Valoracion.ToString();
        }
        #endregion

    }
}
