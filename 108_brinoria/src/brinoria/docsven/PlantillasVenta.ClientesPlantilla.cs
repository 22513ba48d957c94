/*
 * Extends the sales-template maintenance class with helpers that copy a sales-document line into a
 * template line and collect the distinct article and customer codes of a template. It also defines
 * the ClientesPlantilla grid relation over the GESTION table D_PLANTCLI, whose ClientePlantilla
 * rows each tie one customer to the template. A multi-select customer browser first fills
 * _listClientes, and _RecalcularDatos then turns those codes into rows by assigning _Cliente. The
 * _Cliente setter refuses repeated, _Es_Baja, sales-blocked or other-currency customers by putting
 * a message in the main form's _Error_Message and keeping the previous code. Deleting a row also
 * deletes that customer's PLANCLIART rows. The file ends with the first part of LineasPlantilla:
 * its configuration fields and constructors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace brinoria.docsven
{
    #region Clases
    public partial class PlantillasVenta : brinoria.ewbase.ewMante
    {
        #region Metodos


        /// <summary>
        /// Gets a fresh template line from toLineasPlantilla._NewItem() and copies the document
        /// line into it. The template code comes from this form's _Codigo. Article through weight
        /// are assigned while the relation's _bIsLoading is true. The flag is cleared before the
        /// tax and price fields, so those later assignments run with _bIsLoading false. Nothing is
        /// returned; the caller only sees the line that _NewItem produced.
        /// </summary>
        private void DocumentoToPlantillaLineas(LineasPlantilla toLineasPlantilla,Docsven.IDocVentaLin toLinDoc)
        {    
           

                LineasPlantilla.LineaPlantilla loLinia = toLineasPlantilla._NewItem();

                loLinia._Plantilla = _Codigo;
                toLineasPlantilla._bIsLoading = true;
                loLinia._Articulo = toLinDoc._Articulo;
                loLinia._Definicion  = toLinDoc._Definicion;
                loLinia._Talla  = toLinDoc._Talla; 
                loLinia._Color   = toLinDoc._Color; 
                loLinia._Unidades  = toLinDoc._Unidades;
                loLinia._Dto1  = toLinDoc._Dto1; 
                loLinia._Dto2 = toLinDoc._Dto2;
                loLinia._Cajas  = toLinDoc._Cajas;
                loLinia._Peso  = toLinDoc._Peso;
                toLineasPlantilla._bIsLoading = false;
                // Tax type, cost and account are copied only for lines with no article but with a
                // tax type. For example, a free-text line with a non-blank _TipoIva gets them,
                // while any line with an article keeps whatever defaults the new line already had.
                if (string.IsNullOrEmpty(toLinDoc._Articulo) && !string.IsNullOrEmpty(toLinDoc._TipoIva))
                {
                    loLinia._TipoIVA = toLinDoc._TipoIva;
                    loLinia._Coste = toLinDoc._Coste;
                    loLinia._Cuenta = toLinDoc._Cuenta;
                }
                // All four price variants are copied: currency and base, each with and without
                // tax.
                loLinia._PrecioDivisaIVA = toLinDoc._PrecioDivisaIva;
                loLinia._PrecioDivisa = toLinDoc._PrecioDivisa;
                loLinia._PrecioIVA  = toLinDoc._PrecioIva;
                loLinia._Precio  = toLinDoc._Precio;
                loLinia._Escandallo = toLinDoc._Escandal;
           
        }

        /// <summary>
        /// Returns each distinct article code once, in first-seen order of this._Lineas. The
        /// infolinea list is separate and not deduplicated: it gets one entry for every line whose
        /// size or colour is non-blank after trimming. For example, lines A/size M, A/size L and B
        /// with no size or colour give ["A","B"] and two infolinea entries for A.
        /// </summary>
        private List<string> obtenerArticulos(ref List<PersonalizacionesArtCli.InformacionLineas> infolinea )
        {
            List<string> listaArticulos = new List<string>();
            foreach (LineasPlantilla.LineaPlantilla lineaActual in this._Lineas)
            {
                if (!listaArticulos.Contains(lineaActual._Articulo))
                {
                    listaArticulos.Add(lineaActual._Articulo);
                }
                if (!string.IsNullOrEmpty(lineaActual._Talla.Trim()) || (!string.IsNullOrEmpty(lineaActual._Color.Trim())))
                {
                    PersonalizacionesArtCli.InformacionLineas info = new PersonalizacionesArtCli.InformacionLineas();
                    info.Codigo = lineaActual._Articulo;
                    info.Talla = lineaActual._Talla;
                    info.Color = lineaActual._Color;
                    infolinea.Add(info);
                }
            }
            return listaArticulos;
        }

        /// <summary>
        /// Returns each distinct customer code of this._Clientes once, in the order rows appear;
        /// repeated codes are skipped with a linear Contains check.
        /// </summary>
        private List<string> obtenerClientes()
        {
            List<string> clientes = new List<string>();
            foreach (ClientesPlantilla.ClientePlantilla cliActual in this._Clientes)
            {
                if (!clientes.Contains(cliActual._Cliente))
                {
                    clientes.Add(cliActual._Cliente);
                }

            }
            return clientes;
        }

        #endregion

    }


    #region Composite classes
    public partial class PlantillasVenta
    {
        #region ClientesPlantilla

        /// <summary>
        /// Grid relation of customers attached to a sales template, stored in D_PLANTCLI of the
        /// GESTION database and filtered by the template key. Rows are ClientePlantilla objects,
        /// which do their own business validation in their setters and report problems through the
        /// main form's _Error_Message. Multi-selection in the customer browser is buffered in
        /// _listClientes and materialised by _RecalcularDatos.
        /// </summary>
        public class ClientesPlantilla : brinoria.ewbase.ewManteTRel<ClientesPlantilla.ClientePlantilla, ClientesPlantilla.Clave>
        {
            #region Miembros privados
            /// <summary>
            /// These flags are read from the global variables once per instance, as field
            /// initialisers. They therefore already hold their values when the constructor calls
            /// CrearEstructura, which uses _trabajaConObras for the visibility of the _Obra column.
            /// </summary>
            private Boolean _trabajaConCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_cajas"));
            private Boolean _trabajaConPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
            private Boolean _trabajaConTallaColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
            private Boolean _trabajaConObras = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));
            /// <summary>
            /// The same browser instances are reused for every F4 on the grid.
            /// obtBrowCliente._Condicion is rebuilt on each F4 over the customer column, and its
            /// _Codigo_List is drained after each selection.
            /// </summary>
            private brinoria.botones.btBrowCliente obtBrowCliente = new brinoria.botones.btBrowCliente();
            private brinoria.botones.btBrowObras obtBrowObras = new brinoria.botones.btBrowObras();
            #endregion
            #region Miembros Protected Internal
            /// <summary>
            /// Customer codes waiting to be turned into rows: filled by _Browser__Click_After, and
            /// consumed and emptied by _RecalcularDatos.
            /// </summary>
            protected internal List<string> _listClientes = new List<string>();
            #endregion

            #region Constructores

            /// <summary>
            /// Builds the column definitions. The template key is still the empty string set by
            /// Clave until the other constructor assigns it.
            /// </summary>
            public ClientesPlantilla()
            {
                this.CrearEstructura();

            }
            /// <summary>
            /// Sets the template code into the key marked as a filter, so the relation works on
            /// that template's customers only.
            /// </summary>
            public ClientesPlantilla(string tcCodigo)
                : this()
            {
                this._Claves._Plantilla._Valor = tcCodigo;

            }
            #endregion

            #region Methods
            /// <summary>
            /// Wires the validation-error event, sets the database, table and browser title, and
            /// declares each grid column with its visibility, updatability, editability and
            /// caption.
            /// </summary>
            private void CrearEstructura()
            {
                this._Error_Validar_Valor += new _Error_Validar_Valor_Handler(ClientesPlantilla__Error_Validar_Valor);
                this._DataBase = "GESTION";
                this._Tabla = "D_PLANTCLI";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar cliente";
                
                #region campos
                this._AddCampoTRel("_Plantilla", "Plantilla", ewbase.ewCampoTRel.Visible.No, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Linea", "Linea", ewbase.ewCampoTRel.Visible.No, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si, "", ewbase.gridColumnsTypes.Número);
                ewbase.ewCampoTRel EwCampo;
                // The customer column is checked against Clientes.Codigo. The three source fields
                // Nombre, Nombre2 and Env_cli are listed in the same order as the target
                // properties _Nombre, _NombreComercial and _Env_cli. Duplicates are allowed at
                // this level because the _Cliente setter runs its own duplicate check with a
                // specific message.
                EwCampo = this._AddCampoTRel("_Cliente", "Cliente", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si, "Cliente");
                EwCampo._PermiteDuplicados = true;
                EwCampo._Validar_Dato_BaseDatos = "Gestion";
                EwCampo._Validar_Dato_Tabla = "Clientes";
                EwCampo._Validar_Dato_Clave = "Codigo";
                EwCampo._Validar_Dato_Campos = "Nombre,Nombre2,Env_cli";
                EwCampo._Validar_Asignar_Cargando = false;
                EwCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre, _NombreComercial, _Env_cli";
                EwCampo._Error_Validar_Dato = "El código de cliente indicado no existe.";
                EwCampo._Browser = this.obtBrowCliente;
                // Multiple selection lets one browser pick add several customers at once. The
                // chosen codes are collected in _Codigo_List and handled in _Browser__Click_After.
                EwCampo._Browser._Seleccion_Multiple = true;
                EwCampo._Browser._Click_After += _Browser__Click_After;
                EwCampo._Mante = new botones.btManteClientes();
                EwCampo = this._AddCampoTRel("_Nombre", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No,
                    ewbase.ewCampoTRel.Editable.No, "Nombre");
                EwCampo._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                EwCampo._MinimumWidth = 300;
                // The trade-name column is hidden when esAsesorContable() returns true.
                this._AddCampoTRel("_NombreComercial", "", this.esAsesorContable() == true ? ewbase.ewCampoTRel.Visible.No : ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No
                    , ewbase.ewCampoTRel.Editable.No, "Razón comercial");
                this._AddCampoTRel("_CIF", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "CIF");
                this._AddCampoTRel("_Email", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Email");                
                this._AddCampoTRel("_Remesa", "Remesa", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si, "Remesa", ewbase.gridColumnsTypes.Lógico);

                // Hidden shipping-address index, checked against Env_cli by customer. It fills the
                // address, postcode and town columns, which the _Env_cli setter also loads from
                // the customer's address lines.
                EwCampo = this._AddCampoTRel("_Env_cli", "Env_cli", ewbase.ewCampoTRel.Visible.No, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.No);                
                EwCampo._PermiteDuplicados = true;
                EwCampo._Validar_Dato_BaseDatos = "Gestion";
                EwCampo._Validar_Dato_Tabla = "Env_cli";
                EwCampo._Validar_Dato_Clave = "Cliente";
                EwCampo._Validar_Dato_Campos = "Direccion, Codpos, Poblacion";
                EwCampo._Validar_Asignar_Cargando = false;
                EwCampo._Validar_Dato_CampoTRel_Asignar = "_Direccion, _CodigoPostal, _Poblacion";
               
                this._AddCampoTRel("_Direccion", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Dirección envío");
                this._AddCampoTRel("", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "", ewbase.gridColumnsTypes.Boton, null, 2, null, "...");
                this._AddCampoTRel("_CodigoPostal", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Cod. Postal");
                this._AddCampoTRel("_Poblacion", "", ewbase.ewCampoTRel.Visible.Si, ewbase.ewCampoTRel.Updatable.No, ewbase.ewCampoTRel.Editable.No, "Población");

                ewbase.ewCampoTRel EwObras;
                // The _Obra column is shown only when wl_obra is set. Its caption and error text
                // both use the wc_desobra global, trimmed. Validation uses the Obra table of the
                // Comunes database, and the setter additionally requires the code to belong to the
                // row's customer.
                EwObras = this._AddCampoTRel("_Obra", "Obra", (_trabajaConObras
                    ? ewbase.ewCampoTRel.Visible.Si : ewbase.ewCampoTRel.Visible.No)
                    , ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.Si
                    , Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim());
                EwObras._PermiteDuplicados = false;
                EwObras._Validar_Dato_BaseDatos = "Comunes";
                EwObras._Validar_Dato_Tabla = "Obra";
                EwObras._Validar_Dato_Clave = "Codigo";
                EwObras._Validar_Dato_Campos = "Nombre";
                EwObras._Validar_Asignar_Cargando = false;
                EwObras._Error_Validar_Dato = "El código de " + Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim() + " indicado no existe.";
                EwObras._Browser = this.obtBrowObras;
                EwObras._Mante = new botones.btManteObras();

                // Hidden but saved. Its value defaults to the wc_usuario global followed by
                // "_NET".
                this._AddCampoTRel("_Usuario", "Usuario", ewbase.ewCampoTRel.Visible.No, ewbase.ewCampoTRel.Updatable.Si, ewbase.ewCampoTRel.Editable.No);

                #endregion
            }

            /// <summary>
            /// Receives the relation's validation-error events and does nothing with them. Messages
            /// for the user in this class are set on the main form's _Error_Message instead.
            /// </summary>
            void ClientesPlantilla__Error_Validar_Valor(string tcErrorMessage)
            {
            }

            /// <summary>
            /// After the base grid setup, hooks the F4 before-click so the browser can be prepared
            /// for the current cell. Per-column filtering is enabled only when _ManteGrid exists.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                this._Grid._F4_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F4_BeforeClick_Handler(ClientesPlantilla__F4_BeforeClick);
                if (this._ManteGrid != null)
                {
                    this._ManteGrid._Grid._FiltrarPorColumna = true;
                }
                
                
            }

            /// <summary>
            /// Deletes a customer row and its personalisation rows. If PLANCLIART has rows for this
            /// template and customer, the user must answer Yes before anything is removed; No
            /// returns false and leaves both the row and the PLANCLIART data. The PLANCLIART delete
            /// runs only after base._DeleteItem reports success, so a failed row delete keeps the
            /// personalisation.
            /// </summary>
            public override bool _DeleteItem(ClientesPlantilla.ClientePlantilla toItem)
            {
                // Si el cliente de la plantilla esta añadido en d_plantcliart, preguntar si quiere seguir borrando.
                bool llBorrar = true;
                if (BuscarPlantillaCliente(toItem) == true)
                {
                    llBorrar = functions.FUNCTIONS._MessageBox("El cliente de la línea que se intenta borrar está añadido en personalización de unidades por cliente. " + Environment.NewLine + "Al eliminar la línea se eliminará también la personalización para dicho cliente. " + Environment.NewLine + Environment.NewLine + "¿Desea eliminar la línea de cliente?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes ? true : false;
                }

                if (llBorrar == true)
                {
                    llBorrar = base._DeleteItem(toItem);
                    if (llBorrar == true)
                    {
                        brinoria.db.DB.SQLExec(" DELETE FROM " + brinoria.db.DB.SQLDatabase("GESTION", "PLANCLIART") + " WHERE Plantilla = " + brinoria.db.DB.SQLString(toItem._Plantilla) + " AND Cliente = " + brinoria.db.DB.SQLString(toItem._Cliente));
                    }
                }
                return llBorrar;
            }

            /// <summary>
            /// Returns true when PLANCLIART has at least one row for the row's template and
            /// customer. The selected columns are not used; only the row count matters.
            /// </summary>
            private bool BuscarPlantillaCliente(ClientesPlantilla.ClientePlantilla clientePlantilla)
            {
                DataTable ldt = new DataTable();
                brinoria.db.DB.SQLExec("SELECT CAJAS, UNIDADES, PESO "
                    + " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "PLANCLIART")
                    + " WHERE Plantilla = " + brinoria.db.DB.SQLString(clientePlantilla._Plantilla)
                    + " AND Cliente = " + brinoria.db.DB.SQLString(clientePlantilla._Cliente), ref ldt);
                return ldt.Rows.Count > 0;
            }

            /// <summary>
            /// Prepares the shared browsers before F4 opens them, based on the column of the
            /// current cell. It reads the current grid row's bound ClientePlantilla, so it relies
            /// on a current row existing.
            /// </summary>
            private void ClientesPlantilla__F4_BeforeClick(object sender, ref brinoria.botones.btBrowser toBrowser)
            {
                ClientesPlantilla.ClientePlantilla loItem = (ClientesPlantilla.ClientePlantilla)this._Grid._Grid.CurrentRow.DataBoundItem;

                //Obra
                if (this._Grid._Grid.CurrentCell.OwningColumn.Name == "_Obra")
                {
                    // For the _Obra column, the browser is given the customer's own obras table,
                    // so only that customer's codes are offered.
                    DataTable ldtObras = loItem._oCliente._Obras();
                    this.obtBrowObras._DatatablePersonalizado = ldtObras;
                }

                //Cliente
                if (this._Grid._Grid.CurrentCell.OwningColumn.Name == "_Cliente")
                {
                    // For the _Cliente column, the condition is reset on every F4 so that currency
                    // clauses from earlier calls do not pile up. It always excludes customers with
                    // an empty name.
                    obtBrowCliente._Condicion = " c.nombre <> '' ";
                
                    //Filtro por Divisa
                    if (((PlantillasVenta)this._ewMantePrincipal)._Divisa != "000")
                        obtBrowCliente._Condicion += " And (c.idioma = " + brinoria.db.DB.SQLString(((PlantillasVenta)this._ewMantePrincipal)._Divisa) + " or c.idioma = '000' or c.idioma = '' ) ";
                }
            }

            /// <summary>
            /// Runs after the customer browser closes. tlAceptar is not checked; only a non-empty
            /// _Codigo_List triggers the work. The codes are queued and turned into rows, and the
            /// list is then cleared so the next selection starts empty. Finally, focus moves to the
            /// first column of the last grid row.
            /// </summary>
            void _Browser__Click_After(bool tlAceptar)
            {
                if (this.obtBrowCliente._Codigo_List != null && this.obtBrowCliente._Codigo_List.Count > 0)
                {
                    foreach (string cliente in this.obtBrowCliente._Codigo_List.Keys)
                    {
                        this._listClientes.Add(cliente);
                    }
                    this._RecalcularDatos();
                    this.obtBrowCliente._Codigo_List.Clear();
                    this._Grid._Grid.CurrentCell = this._Grid._Grid[0, this._Grid._Grid.Rows.Count - 1];
                }
               
            }
            /// <summary>
            /// True when the global _Solucion equals 1 or the wn_AsesorContable variable is greater
            /// than zero.
            /// </summary>
            private bool esAsesorContable()
            {
                int asesorContable = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_AsesorContable"));
                return (brinoria.global.EW_GLOBAL._Solucion == 1 || asesorContable > 0);
            }

            /// <summary>
            /// Assigns each queued code to the last element of _Items. A new row is added first
            /// unless the list is empty or the last row's customer is still blank. For example,
            /// with rows [C1, blank] and queue [C2, C3], C2 fills the blank row and a new row is
            /// added for C3. If the setter refuses a code, that row's customer stays blank, so the
            /// next code reuses it.
            /// </summary>
            protected internal void _RecalcularDatos()
            {
                foreach (string cliActual in this._listClientes)
                {
                    if (this._Items.Count == 0 || !string.IsNullOrWhiteSpace(this._Items[this._Items.Count - 1]._Cliente))
                    {
                        this._NewItem();
                    }

                    this._Items[this._Items.Count - 1]._Cliente = cliActual;
                }
                // The queue is emptied even when codes were refused, so they are not retried on
                // the next call.
                this._listClientes.Clear();
            }
            #endregion
            #region Composite classes
            /// <summary>
            /// Key set for the relation, hiding the inherited Clave. _Plantilla is the filter,
            /// starting as the empty string. _Linea starts at 0 and is marked as neither filter,
            /// key nor line field.
            /// </summary>
            public new class Clave : interficies.IClaves
            {

                #region Propiedades

                public ewbase.ClaveTRel _Plantilla { get; set; }
                public ewbase.ClaveTRel _Linea { get; set; }


                #endregion

                #region Constructores

                public Clave()
                {
                    this._Plantilla = new ewbase.ClaveTRel() { _EsFiltro = true, _Valor = "" };
                    this._Linea = new ewbase.ClaveTRel() { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = 0 };
                }

                #endregion
            }
            /// <summary>
            /// One customer row of a template. Its setters load customer data through
            /// cliente.Cliente and refuse invalid values by keeping the previous one. Any error
            /// message is written to the main form reached through _Parent.
            /// </summary>
            public class ClientePlantilla : interficies.ILinTRel
            {



                #region Miembros privados

                private readonly string _empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                private string _cPlantilla = "";
                private string _cCliente = "";
                private string _cNombre = "";
                private string _cNombreComercial = "";
                private string _cCIF = "";
                private string _cEmail = "";
                private string _cDireccion = "";
                private string _cCodigoPostal = "";
                private string _cPoblacion = "";
                private string _cObra = "";
                private string _cUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
                /// <summary>
                /// Cached customer object for _cCliente. It is recreated by the _Cliente getter
                /// whenever it is missing or its code differs. _Env_cli, _Remesa and _Obra
                /// dereference it directly.
                /// </summary>
                internal cliente.Cliente _oCliente;
                private int _nLinea;
                private bool _lRemesa;
                private int _nEnv_cli;
                private ClientesPlantilla loParent;
                #endregion
                #region Constructor
                public ClientePlantilla()
                {
                }
                #endregion
                #region Propiedades
                public string _Plantilla
                {
                    get { return _cPlantilla; }
                    set
                    {
                        _cPlantilla = value;
                    }
                }
                public string _Cliente
                {
                    get
                    {
                        // Reading _Cliente keeps _oCliente in step with the stored code, so
                        // callers that read _Cliente first get a matching customer object.
                        if (_oCliente == null || (! _oCliente._Codigo.Equals(_cCliente)))
                            _oCliente = new cliente.Cliente(_cCliente);
                        return _cCliente; 
                    }
                    set
                    {

                        // Non-blank input goes through functions.FUNCTIONS._Punto_Por_Ceros, and
                        // its result is what gets compared and stored.
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            value = functions.FUNCTIONS._Punto_Por_Ceros(value.ToString());
                        }

                        if (_cCliente != value)
                        {
                            if (loParent != null)
                            {
                                string lcClienteAnterior = this._Nombre;
                                // A true result from CamposTRel_Validar_Valor makes the setter
                                // keep the current code.
                                if (loParent.CamposTRel_Validar_Valor("_Cliente", value, this))
                                {
                                    value = _cCliente;
                                }
                                else
                                {
                                    if (!string.IsNullOrWhiteSpace(value))
                                    {
                                        ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = string.Empty;
                                        string cCliente = value;
                                        if (this.loParent._bIsLoading == false)
                                        {
                                            // This row still holds its old code, so it can only
                                            // match another row. The identical-code case was
                                            // already excluded by the outer comparison.
                                            if (((ClientesPlantilla)_Parent)._Items.Where(x => x._Cliente == cCliente).FirstOrDefault() != null)
                                            {
                                                value = _cCliente;
                                                // lcClienteAnterior holds the previous name, not the
                                                // previous code. Restoring it undoes any name change
                                                // made during validation.
                                                this._Nombre = lcClienteAnterior;
                                                ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "El cliente '" + cCliente + "' ya esta añadido en la plantilla." + System.Environment.NewLine + System.Environment.NewLine + "Imposible añadir el cliente a la plantilla.";
                                            }
                                            // After a duplicate rejection, value already holds the
                                            // old code, but the following checks are skipped
                                            // because the message is set.
                                            cliente.Cliente loClientePlantilla = new cliente.Cliente(value);
                                            if (string.IsNullOrWhiteSpace(((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message))
                                            {
                                                if (loClientePlantilla._Es_Baja())
                                                {
                                                    value = _cCliente;
                                                    this._Nombre = lcClienteAnterior;
                                                    ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "El cliente '" + cCliente + "' está de baja." + System.Environment.NewLine + System.Environment.NewLine + "Imposible añadir el cliente a la plantilla." ;
                                                }
                                            }

                                            if (string.IsNullOrWhiteSpace(((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message))
                                            {
                                                if (loClientePlantilla._Ventas_bloqueadas())
                                                {
                                                    value = _cCliente;
                                                    this._Nombre = lcClienteAnterior;
                                                    ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "El cliente '" + cCliente + "' está bloqueado para la venta." + System.Environment.NewLine + System.Environment.NewLine + "Imposible añadir el cliente a la plantilla.";
                                                }
                                            }

                                            if (string.IsNullOrWhiteSpace(((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message))
                                            {
                                                string lcMonedaCliente = loClientePlantilla._Moneda;
                                                string lcMoneda = ((PlantillasVenta)this.loParent._ewMantePrincipal)._Divisa;
                                                // Currencies clash only when they differ and neither
                                                // is "000". A customer in "001" is refused for a
                                                // template in "002", while a customer in "000" is
                                                // accepted for any template. The message shows both
                                                // names from MONEDA.
                                                if (lcMonedaCliente != lcMoneda && lcMonedaCliente != "000" && lcMoneda != "000")
                                                {                                                                                                        
                                                    value = _cCliente;
                                                    this._Nombre = lcClienteAnterior;
                                                    string lcMonedaPlantilla = brinoria.db.DB.SQLValor("MONEDA", "CODIGO", lcMoneda, "NOMBRE", "GESTION").ToString().TrimEnd();
                                                    lcMonedaCliente = brinoria.db.DB.SQLValor("MONEDA", "CODIGO", lcMonedaCliente, "NOMBRE", "GESTION").ToString().TrimEnd();
                                                    ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "La divisa del cliente '" + cCliente + "' es '" + lcMonedaCliente + "' y la divisa de la plantilla es '" + lcMonedaPlantilla + "'." + System.Environment.NewLine + System.Environment.NewLine + "Imposible añadir el cliente a la plantilla.";
                                                }
                                            }
                                        }                                           
                                    }
                                }
                            }
                                                     
                            // Reached with a new value only if no check reverted it. The customer
                            // data is reloaded and the shipping-address index, address fields and
                            // obra are reset. _Env_cli is set before the address fields are
                            // blanked, so the blanks win over anything that setter loads.
                            if (_cCliente != value)
                            {   
                                _cCliente = value;
                                _oCliente = new cliente.Cliente(value);
                                _Nombre = _oCliente._Nombre;
                                _NombreComercial = _oCliente._RazonComercial;
                                _CIF = _oCliente._NIF;
                                _Email = _oCliente._Email;
                                _Env_cli = 0;
                                _Direccion = string.Empty;
                                _CodigoPostal = string.Empty;
                                _Poblacion = string.Empty;
                                _Obra  = string.Empty;
                            }
                        }
                    }
                }
                public int _Linea
                {
                    get
                    {
                        // A zero line number is replaced, on first read, by the highest _nLinea
                        // among the parent's items plus one. Siblings numbered 1, 2 and 5 give 6.
                        // The number is then kept.
                        if (_nLinea == 0)
                        {
                            _nLinea = ((ClientesPlantilla)this._Parent)._Items.Max(x => x._nLinea);
                            _nLinea++;
                        }
                        return _nLinea;
                    }
                    set { _nLinea = value; }
                }
                public string _Nombre
                {
                    get { return _cNombre; }
                    set
                    {
                        _cNombre = value;
                    }
                }
                public string _NombreComercial
                {
                    get
                    { return _cNombreComercial; }
                    set
                    {
                        _cNombreComercial = value;
                    }
                }
                public string _CIF
                {
                    get { return _cCIF; }
                    set
                    {
                        _cCIF = value;
                    }
                }
                public string _Email
                {
                    get
                    {
                        return _cEmail;
                    }
                    set
                    {
                        _cEmail = value;
                    }
                }
               
                public bool _Remesa
                {
                    get { return _lRemesa; }
                    set
                    {
                        // Only switching on is checked; switching off is always accepted. Both
                        // checks run, so when the template has no remittance bank and the customer
                        // has no SEPA, the SEPA message is the one left in _Error_Message.
                        if (_lRemesa != value && value == true)
                        {
                            if(string.IsNullOrWhiteSpace(((PlantillasVenta)this.loParent._ewMantePrincipal)._Banco))
                            {
                                ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "Para seleccionar la generación de remesa del cliente ha de tener informada la cuenta remesa en la pestaña: Cabecera de la plantilla.";
                                value = _lRemesa;
                            }

                            if (!_oCliente._CSB_Sepa)
                            {
                                ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "Para seleccionar la generación de remesa del cliente ha de tener activada la gestión SEPA en el mantenimiento del cliente.";
                                value = _lRemesa;
                            }
                        }

                        _lRemesa = value;
                    }
                }
                public int _Env_cli
                {
                    get { return _nEnv_cli; }
                    set
                    {
                        // Reassigning the same index does nothing. A new index reloads address,
                        // postcode and town from that line of the customer's _TRelDirecciones.
                        if (_nEnv_cli != value)
                        {
                            _nEnv_cli = value;
                            _Direccion = _oCliente._TRelDirecciones._GetItemByLinea(value)._Direccion;
                            _CodigoPostal = _oCliente._TRelDirecciones._GetItemByLinea(value)._CodPos;
                            _Poblacion = _oCliente._TRelDirecciones._GetItemByLinea(value)._Poblacion;
                        }
                    }
                }
                public string _Direccion
                {
                    get
                    {
                        return _cDireccion;
                    }
                    set
                    {
                        _cDireccion = value;
                    }
                }
                public string _CodigoPostal
                {
                    get
                    {
                        return _cCodigoPostal;
                    }
                    set
                    {
                        _cCodigoPostal = value;
                    }
                }
                public string _Poblacion
                {
                    get
                    { return _cPoblacion; }
                    set
                    {
                        _cPoblacion = value;
                    }
                }

                public string _Obra
                { 
                    get 
                    { 
                        return _cObra; 
                    }
                    set
                    {
                        // Checks run only with a parent, outside loading, and when the trimmed
                        // value actually changes. Loaded values are stored as they come.
                        if (this.loParent != null && this.loParent._bIsLoading == false && _cObra.TrimEnd() != value.TrimEnd())
                        {


                            // A true result from CamposTRel_Validar_Valor keeps the old obra and
                            // refreshes the column so the grid shows it again.
                            if (this.loParent.CamposTRel_Validar_Valor("_Obra", value, this))
                            {
                                value = _cObra;
                                this.loParent._Refresh("_Obra");
                            }
                            else
                            {
                                // A blank obra is accepted. A non-blank one must equal, after
                                // trimming, some "codigo" of the customer's obras table; otherwise
                                // the old value is kept and an error is set.
                                if (!string.IsNullOrWhiteSpace(value))
                                {
                                    DataTable ldtObras = _oCliente._Obras();
                                    bool lbEsObra = false;
                                    foreach (DataRow ldrRow in ldtObras.Rows)
                                    {
                                        string lcObra = ldrRow.Field<string>("codigo").TrimEnd();
                                        if (lcObra == value.TrimEnd())
                                        {
                                            lbEsObra = true;
                                        }
                                    }
                                    if (lbEsObra == false)
                                    {
                                        ((PlantillasVenta)this.loParent._ewMantePrincipal)._Error_Message = "La " + Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim() + " " + value + " no pertenece al cliente " + this._Cliente + ". No se puede asignar.";
                                        value = _cObra;
                                        this.loParent._Refresh("_Obra");
                                    }
                                }
                            }
                        }

                        if (_cObra != value)
                        {
                            _cObra = value;
                        }



                    }
                }
                public string _Usuario
                {
                    get { return _cUsuario; }
                    set
                    {
                        _cUsuario = value;
                    }
                }
                #endregion

                #region ObjetoPadre
                public object _Parent
                {
                    get { return loParent; }
                    // The setter casts to ClientesPlantilla, so assigning a parent of another type
                    // throws InvalidCastException.
                    set { this.loParent = (ClientesPlantilla)value; }
                }
                #endregion

                #region Métodos
                /// <summary>
                /// A row counts as full when both template and customer are non-empty. Reading
                /// _Cliente here also refreshes the cached customer object.
                /// </summary>
                public Boolean Fila_Plena()
                {
                    return (_Plantilla != "" && _Cliente != "");
                }
                #endregion
            }

            #endregion

        }
        #endregion
        #region LineasPlantilla

        /// <summary>
        /// Relación POlantillas vs Artículos. Las líneas representan los artículos que componen la plantilla.
        /// </summary>
        public partial class LineasPlantilla : brinoria.ewbase.ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            #region Miembros Privados
            /// <summary>
            /// Configuration read from the global variables once per instance, before the
            /// constructor body runs. The number of discount columns is converted with
            /// Convert.ToInt16 and stored as an int.
            /// </summary>
            private Boolean _trabajaConCajas = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_cajas"));
            private Boolean _trabajaConPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
            private Boolean _trabajaConTallaColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
            private string _cDesIVAIGIC = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva")).Trim();
            private int _numeroDeColumnasDeDto = Convert.ToInt16(brinoria.global.EW_GLOBAL._GetVariable("wn_vAlbDtos"));
            private brinoria.botones.btBrowArticulo obtBrowArticulo = new brinoria.botones.btBrowArticulo();
            private brinoria.botones.btBrowser btBrowTallas = new brinoria.botones.btBrowser();
            private brinoria.botones.btBrowser btBrowColores = new brinoria.botones.btBrowser();
            #endregion
            #region  Miembros Protected Internal
            /// <summary>
            /// Line codes waiting to be processed, visible to the enclosing form and to derived
            /// classes.
            /// </summary>
            protected internal List<string> _listLineas = new List<string>();
            #endregion
            #region  Constructores

            /// <summary>
            /// Builds the structure of the article relation. The template key is set only by the
            /// overload that receives a code.
            /// </summary>
            public LineasPlantilla()
            {
                this.CrearEstructura();

            }
            /// <summary>
            /// Sets the template code on the key, so the relation works on that template's lines.
            /// </summary>
            public LineasPlantilla(string tcCodigo)
                : this()
            {
                this._Claves._Plantilla._Valor = tcCodigo;

            }
            #endregion
        }
        #endregion

    }




    #endregion
    #endregion
}
