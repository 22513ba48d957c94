/*
 * Maintains the grid of per-customer, per-article overrides of a sales template, stored in table
 * PLANCLIART of the GESTION database. CrearEstructura declares the columns, their lookup
 * validations and their browsers. CondicionesBrowse limits the customer and article browsers to
 * the codes already in the template (lstClientes, lstArticulos). The F4 handler chooses which data
 * each browser shows. Browser after-click handlers queue the selected codes, and _RecalcularDatos
 * writes them into the trailing rows. Each PersonalizacionArtCli row validates its own setters
 * against the parent: a rejected value is reverted, an error text goes to the main form, and an
 * article change resets the dependent size, color and quantity fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.botones;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.interficies;
using static brinoria.docsven.PlantillasVenta;
using System.Net.Mail;
using brinoria.docsven;
using brinoria.db;
using static brinoria.docsven.PlantillasVenta.PersonalizacionesArtCli;
using brinoria.@global;
using brinoria.functions;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.docsven
{
    public partial class PlantillasVenta : ewMante
    {
        public partial class PersonalizacionesArtCli : ewManteTRel<PersonalizacionArtCli, Clave>
        {
            /// <summary>
            /// Sets up both browsers, points the maintenance at its table, and registers one TRel
            /// field per grid column; the hidden _Plantilla field carries the template key, so rows
            /// are written under the current template without user input.
            /// </summary>
            private void CrearEstructura()
            {
                // Size browser: lists Codigo and Nombre from the COMUNES tallas table, searches by
                // Nombre by default and returns CODIGO; the F4 handler can replace its rows with
                // the current article's own sizes.
                btBrowTallas._Campos = "Codigo,Nombre";
                btBrowTallas._Campo_Predet = "Nombre";
                btBrowTallas._Clave = "CODIGO";
                btBrowTallas._DataBase = "COMUNES";
                btBrowTallas._Tabla = "tallas";
                btBrowTallas._Titulo = "Buscar Talla";
                btBrowTallas._Titulos_Campos = "Código,Nombre";

                // Color browser, configured the same way over the COMUNES colores table; the F4
                // handler can also swap its rows for the article's own colors.
                btBrowColores._Campos = "Codigo,Nombre";
                btBrowColores._Campo_Predet = "Nombre";
                btBrowColores._Clave = "CODIGO";
                btBrowColores._DataBase = "COMUNES";
                btBrowColores._Tabla = "colores";
                btBrowColores._Titulo = "Buscar Color";
                btBrowColores._Titulos_Campos = "Código,Nombre";

                this._DataBase = "GESTION";
                this._Tabla = "PLANCLIART";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar artículo";

                // Hidden and not editable but updatable, so the template code is saved with each
                // row even though the user never types it.
                _AddCampoTRel("_Plantilla", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);

                // Customer column: a typed code is checked against Clientes in Gestion and the
                // found Nombre is copied into the _Nombre field; its browser's after-click handler
                // turns a multiple selection into rows.
                var cliente = _AddCampoTRel("_Cliente", "Cliente", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cliente", gridColumnsTypes.Texto);
                cliente._PermiteDuplicados = false;
                cliente._Validar_Dato_BaseDatos = "Gestion";
                cliente._Validar_Dato_Tabla = "Clientes";
                cliente._Validar_Dato_Clave = "Codigo";
                cliente._Validar_Dato_Campos = "Nombre";
                cliente._Validar_Asignar_Cargando = false;
                cliente._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                // This second assignment is the one that takes effect, so the same customer may
                // appear on several rows, one for each article.
                cliente._PermiteDuplicados = true;
                cliente._Error_Validar_Dato = "El código de cliente indicado no existe.";
                cliente._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                cliente._Browser = obtBrowCliente;
                cliente._Browser._Click_After += _Browser__Click_After;
                cliente._Mante = new btManteClientes();

                // Not updatable, so it is not written back; it only holds the customer name that
                // the _Cliente validation and the _Cliente setter put into it, and Fill with a
                // 300-pixel minimum takes up the spare grid width.
                var nombreCliente = _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre", gridColumnsTypes.Texto);
                nombreCliente._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                nombreCliente._MinimumWidth = 300;

                // The header reads "Concepto" instead of "Artículo" when esAsesorContable is true;
                // the code is validated against the Articulo table and the found name goes to
                // _Definicion.
                var articulo = _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, esAsesorContable() ? "Concepto" : "Artículo", gridColumnsTypes.Texto);
                articulo._PermiteDuplicados = true;
                articulo._Validar_Dato_BaseDatos = "Gestion";
                articulo._Validar_Dato_Tabla = "Articulo";
                articulo._Validar_Dato_Clave = "Codigo";
                articulo._Validar_Dato_Campos = "Nombre";
                articulo._Validar_Asignar_Cargando = false;
                articulo._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                articulo._PermiteDuplicados = true;
                articulo._Error_Validar_Dato = "El código de artículo indicado no existe.";
                articulo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                articulo._Browser = obtBrowArticulo;
                articulo._Browser._Click_After += _BrowserArt__Click_After;
                articulo._Mante = new btManteArticulos();


                // Receives the article name from the article validation and from the _Articulo
                // setter; it is not updatable, so it is display data only.
                var definArticulo = _AddCampoTRel("_Definicion", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Definición", gridColumnsTypes.Texto);
                definArticulo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                definArticulo._MinimumWidth = 300;

                // Shown only when the maintenance works with sizes and colors; it cannot be typed
                // in the grid, so its value comes from the article defaults in the _Articulo
                // setter or from the _Talla setter.
                var talla = _AddCampoTRel("_Talla", "Talla", this._trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla", gridColumnsTypes.Texto);
                talla._PermiteDuplicados = true;
                talla._Validar_Dato_BaseDatos = "Comunes";
                talla._Validar_Dato_Tabla = "Tallas";
                talla._Validar_Dato_Clave = "Codigo";
                talla._Validar_Dato_Campos = "Nombre";
                talla._Validar_Asignar_Cargando = false;
                talla._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                talla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";
                talla._Browser = btBrowTallas;
                talla._Mante = new btManteTallas();

                // Same rules as the size column, but checked against the Colores table in Comunes.
                var color = _AddCampoTRel("_Color", "Color", this._trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color", gridColumnsTypes.Texto);
                color._PermiteDuplicados = true;
                color._Validar_Dato_BaseDatos = "Comunes";
                color._Validar_Dato_Tabla = "Colores";
                color._Validar_Dato_Clave = "Codigo";
                color._Validar_Dato_Campos = "Nombre";
                color._Validar_Asignar_Cargando = false;
                color._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader;
                color._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";
                color._Browser = btBrowColores;
                color._Mante = new btManteColores();


                // Quantity columns: the box and unit headers come from the global variables
                // wc_descajas and wc_desunidades (trimmed), each column uses its own dictionary
                // mask, and the Cajas and Peso columns are visible only when the maintenance works
                // with boxes or with weight.
                _AddCampoTRel("_Cajas", "Cajas", this._trabajaConCajas ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas")).Trim(), gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas), 0);
                _AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim(), gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades), 0);
                _AddCampoTRel("_Peso", "Peso", this._trabajaConPeso ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Peso", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso), 0);
                // Hidden and updatable, so it is saved with the row without being shown.
                _AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Builds SQL IN lists from the template's codes. For example, articles {"A1", "O'B"}
            /// give "'A1', 'O''B', ", which is trimmed to "'A1', 'O''B'". Doubling the quotes keeps
            /// an apostrophe inside a code from ending the literal, and a null entry becomes ''.
            /// </summary>
            private void CondicionesBrowse()
            {
                string codigosArticulos = "";
                foreach (string articulo in this.lstArticulos)
                {
                    codigosArticulos += "'" + (articulo ?? "").Replace("'", "''") + "', ";
                }

                if (!string.IsNullOrEmpty(codigosArticulos))
                {
                    // Cuts the trailing ", " (two characters) left by the loop; Count() here
                    // counts the characters, so it equals the Length.
                    codigosArticulos = codigosArticulos.Substring(0, codigosArticulos.Count() - 2);
                }

                string codigosClientes = "";
                foreach (string cliente in this.lstClientes)
                {
                    codigosClientes += "'" + (cliente ?? "").Replace("'", "''") + "', ";
                }

                if (!string.IsNullOrEmpty(codigosClientes))
                {
                    codigosClientes = codigosClientes.Substring(0, codigosClientes.Count() - 2);
                }


                // The article browser always hides articles with BAJA set (DB.SQLFalse supplies
                // the literal for the database in use), articles of TIPO_ART 3 and articles with
                // an empty name. The IN clause is added only when the template has articles; with
                // none, every other article is listed.
                obtBrowArticulo._Condicion = " A.BAJA = " + DB.SQLFalse() + " And A.TIPO_ART != 3 AND A.nombre <> '' " + (!string.IsNullOrEmpty(codigosArticulos) ? " And A.CODIGO IN ( " + codigosArticulos + ")" : "");
                // With no customers in the template the condition is empty, so the customer
                // browser is not filtered.
                obtBrowCliente._Condicion = !string.IsNullOrEmpty(codigosClientes) ? " CODIGO IN ( " + codigosClientes + ")" : "";
            }

            /// <summary>
            /// Rebuilds lstArticulosTyC from scratch with the template articles that use sizes and
            /// colors; it loads one Articulo per code, and the Contains check keeps a repeated code
            /// from being added twice.
            /// </summary>
            private void ArticulosTyC()
            {
                lstArticulosTyC.Clear();
                foreach (string codigo in this.lstArticulos)
                {
                    var articuloSel = new articulo.Articulo(codigo);
                    if (articuloSel._Con_TallasyColores && !lstArticulosTyC.Contains(codigo))
                    {
                        lstArticulosTyC.Add(codigo);
                    }
                }
            }

            /// <summary>
            /// A code, size and color triple; the _Articulo setter searches lstInfoLineas, a list
            /// of these, by article code.
            /// </summary>
            public class InformacionLineas
            {
                public string Codigo { get; set; }
                public string Talla { get; set; }
                public string Color { get; set; }
            }

            /// <summary>
            /// The base call has to run first so the _Articulo column exists before its input is
            /// capped at 48 characters and the F4 hook is attached.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                ((brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn)this._Grid._Grid.Columns["_Articulo"]).MaxInputLength = 48;
                _Grid._F4_BeforeClick += new brinoria.objetos.UserControls.Mantegrid._F4_BeforeClick_Handler(PersonalizacionesArtCli__F4_BeforeClick);
            }

            /// <summary>
            /// Only delegates to the base deletion; no extra check is made before a row is removed.
            /// </summary>
            public override bool _DeleteItem(PersonalizacionArtCli toItem)
            {
                return base._DeleteItem(toItem);
            }

            /// <summary>
            /// True when the global _Solucion is 1 or wn_AsesorContable is positive; a missing
            /// variable converts to 0, so then only _Solucion decides.
            /// </summary>
            private bool esAsesorContable()
            {
                int asesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                return EW_GLOBAL._Solucion == 1 || asesorContable > 0;
            }

            /// <summary>
            /// Runs before a browser opens on the current cell. The size and color browsers get the
            /// current row's article tables instead of the whole COMUNES table, and the rgb column
            /// is dropped from the colors table before it is handed over. The customer and article
            /// browsers get their template conditions rebuilt, so codes added to the template since
            /// the last browse are included.
            /// </summary>
            private void PersonalizacionesArtCli__F4_BeforeClick(object sender, ref btBrowser toBrowser)
            {
                PersonalizacionArtCli oItem = (PersonalizacionArtCli)_Grid._Grid.CurrentRow.DataBoundItem;
                DataTable datos = new DataTable();
                string nombreColumna = _Grid._Grid.CurrentCell.OwningColumn.Name;
                if (nombreColumna == "_Talla")
                {
                    datos = oItem._oArticulo._Tallas();
                    this.btBrowTallas._DatatablePersonalizado = datos;
                    return;
                }
                if (nombreColumna == "_Color")
                {
                    datos = oItem._oArticulo._Colores();
                    datos.Columns.Remove("rgb");
                    this.btBrowColores._DatatablePersonalizado = datos;
                    return;
                }
                if (nombreColumna == "_Cliente" || nombreColumna == "_Articulo")
                {
                    this.CondicionesBrowse();
                }
            }


            /// <summary>
            /// After the customer browser closes, each selected code (the keys of _Codigo_List) is
            /// queued and written into rows through _RecalcularDatos, which matches the browser's
            /// NombreMantenimiento against "CLIENTES". The selection is then cleared so the next
            /// browse starts empty, and focus moves to the first cell of the last row.
            /// </summary>
            private void _Browser__Click_After(bool tlAceptar)
            {
                if (this.obtBrowCliente._Codigo_List != null && this.obtBrowCliente._Codigo_List.Count > 0)
                {
                    foreach (string cCodigo in this.obtBrowCliente._Codigo_List.Keys)
                    {
                        _listPersonalizar.Add(cCodigo);
                    }
                    _RecalcularDatos(this.obtBrowCliente.NombreMantenimiento);
                    this.obtBrowCliente._Codigo_List.Clear();
                    _Grid._Grid.CurrentCell = _Grid._Grid[0, _Grid._Grid.Rows.Count - 1];

                }
            }

            /// <summary>
            /// Same flow for the article browser, whose NombreMantenimiento is expected to be
            /// "ARTICULO".
            /// </summary>
            private void _BrowserArt__Click_After(bool tlAceptar)
            {
                if (this.obtBrowArticulo._Codigo_List != null && this.obtBrowArticulo._Codigo_List.Count > 0)
                {
                    foreach (string cCodigo in this.obtBrowArticulo._Codigo_List.Keys)
                    {
                        _listPersonalizar.Add(cCodigo);
                    }

                    _RecalcularDatos(this.obtBrowArticulo.NombreMantenimiento);
                    this.obtBrowArticulo._Codigo_List.Clear();
                    _Grid._Grid.CurrentCell = _Grid._Grid[0, _Grid._Grid.Rows.Count - 1];

                }
            }

            /// <summary>
            /// Writes each queued code into the last row, appending a new row only when that row's
            /// field is already filled. Example: last row (blank customer, A2) and queue {C5, C6}:
            /// C5 fills that row, then C6 finds C5 there, so _NewItem appends a row and C6 goes
            /// into it. Each assignment goes through the row setter, so a rejected code leaves its
            /// row unchanged. Any other cMante only empties the queue.
            /// </summary>
            internal protected void _RecalcularDatos(string cMante = "")
            {
                switch (cMante)
                {
                    case "CLIENTES":
                        foreach(var Cliente in _listPersonalizar)
                        {
                            if (_Items.Count == 0 || !string.IsNullOrWhiteSpace(_Items[_Items.Count-1]._Cliente))
                            {
                                _NewItem();
                            }
                            _Items[_Items.Count-1]._Cliente = Cliente;
                        }
                        break;
                        case "ARTICULO":
                        foreach(var articulo in _listPersonalizar)
                        {
                            if (_Items.Count == 0 || !string.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Articulo))
                            {
                                _NewItem();
                            }
                            _Items[_Items.Count - 1]._Articulo = articulo;
                        }
                        break;
                }
                // Emptied in every case so that codes never carry over into a later browse.
                _listPersonalizar.Clear();
            }

            /// <summary>
            /// Allows a code only if the template's customer or article list contains it exactly
            /// (callers pass it trimmed); any other TipoConsulta is accepted.
            /// </summary>
            public bool _Validar_Codigo(string tcCodigoCandidato, TipoConsulta tipoConsulta)
            {
                var retorno = true;

                switch (tipoConsulta)
                {
                    case TipoConsulta.Cliente:
                        if (!this.lstClientes.Contains(tcCodigoCandidato)) 
                        { 
                            retorno = false;
                        }
                        break;
                    case TipoConsulta.Articulo:
                        if (!this.lstArticulos.Contains(tcCodigoCandidato)) 
                        { 
                            retorno = false; 
                        }
                        break;
                }
                return retorno;
            }

            /// <summary>
            /// True when any row has this customer and article, comparing trimmed stored values
            /// against the trimmed arguments.
            /// </summary>
            bool _Validar_ArticuloPersonalizado(string tcArticulo, string tcCliente, BindingList<PersonalizacionArtCli> Items)
            {
                // When called from the _Articulo setter, the edited row still holds its previous,
                // different article, so it never matches itself; only other rows can report a
                // duplicate.
                return Items.Count(loItem => loItem._Cliente.Trim() == tcCliente.Trim() && loItem._Articulo.Trim() == tcArticulo.Trim()) >= 1;
            }

            #region Clases internas

            /// <summary>
            /// Only _Plantilla is marked as a filter, so rows are selected by template; the other
            /// four parts start empty with their line, filter and key flags off.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Plantilla { get; set; }
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Articulo { get; set; }
                public ClaveTRel _Talla { get; set; }
                public ClaveTRel _Color { get; set; }

                public Clave()
                {
                    this._Plantilla = new ClaveTRel() { _EsFiltro = true, _Valor = "" };

                    this._Cliente = new ClaveTRel() { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = "" };
                    this._Articulo = new ClaveTRel() { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = "" };
                    this._Talla = new ClaveTRel() { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = "" };
                    this._Color = new ClaveTRel() { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = "" };
                }
            }

            public partial class PersonalizacionArtCli : ILinTRel
            {
                internal bool _lSemaforoEscandallo;
                internal bool _lSemaforoArticulo;
                
                /// <summary>
                /// Backing fields for the quantities; _Cajas writes units through _Unidades, so the
                /// two stay linked.
                /// </summary>
                private decimal _privateCajas;
                private decimal _privateUnidades;
                private decimal _privatePeso;
                /// <summary>
                /// The owning maintenance; it supplies validation, the template lists, the loading
                /// flag and the main form that receives the error messages.
                /// </summary>
                PersonalizacionesArtCli loParent;

                /// <summary>
                /// Another name for _Definicion, the article description that the _Articulo setter
                /// fills.
                /// </summary>
                public string _NombreArticulo { get { return _Definicion; } }

                #region Relleno de las propiedades privadas y persistentes

                public string _Plantilla { get { return _cPlantilla; } set { _cPlantilla = value; } }

                /// <summary>
                /// The getter reloads _oArticulo whenever its code no longer equals the stored
                /// code, so anything read through it matches the current article.
                /// </summary>
                public string _Articulo
                {
                    get
                    {
                        if (this._oArticulo == null || !this._oArticulo._Codigo.Equals(this._privateArticulo))
                        {
                            this._oArticulo = new articulo.Articulo(this._privateArticulo);
                        }
                        return _privateArticulo;
                    }
                    // The order matters: validate, possibly revert the value, then write the code
                    // and reload the dependent fields, so a rejected code changes nothing but the
                    // error message.
                    set
                    {
                        _lSemaforoArticulo = false;
                        // A value that differs only by surrounding spaces counts as no change, and
                        // nothing runs.
                        if (_privateArticulo.Trim() != value.Trim())
                        {
                            decimal lnUnidades = 0.0M, lnPeso_Con1Cajas = 0.0M;

                            if (loParent != null)
                            {
                                string cDefinicionOld = this._Definicion;
                                // A true result from the generic column validation is treated as a
                                // rejection: the previous code is kept.
                                if (loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                {
                                    value = _privateArticulo;
                                }
                                else if (!string.IsNullOrWhiteSpace(value)) // EL CAMPO NO CONTIENE DATO ERRÓNE.
                                {
                                    ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = String.Empty;
                                    // Even an existing article is refused if it is not part of the
                                    // template; the description is restored and the message says
                                    // "concepto" instead of "artículo" for accounting setups.
                                    if (!loParent._Validar_Codigo(value.Trim(), TipoConsulta.Articulo))
                                    {
                                        value = _privateArticulo;
                                        this._Definicion = cDefinicionOld;
                                        ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "El " + (!loParent.esAsesorContable() ? "artículo" : "concepto") + " no está añadido a la plantilla, no se pueden personalizar unidades para dicho " + (!loParent.esAsesorContable() ? "artículo." : "concepto.");
                                    }

                                    // The error text was cleared just above, so it now reflects
                                    // only this assignment; the duplicate check runs only if the
                                    // template check passed.
                                    if (string.IsNullOrWhiteSpace(((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message))
                                    {
                                        this._oArticulo = new articulo.Articulo(value);
                                        // The one-row-per-customer-and-article rule applies only
                                        // to articles without sizes and colors, and only when
                                        // sizes and colors are in use, a customer is set and rows
                                        // exist; articles with sizes and colors may repeat for the
                                        // same customer.
                                        if (_trabajaConTallaColor && !this._oArticulo._Con_TallasyColores && !string.IsNullOrEmpty(this._privateCliente) && !string.IsNullOrEmpty(value) && loParent._Items.Count > 0)
                                        { 
                                            var Items = loParent._Items;
                                            if (loParent._Validar_ArticuloPersonalizado(value, this._privateCliente, Items))
                                            {
                                                value = _privateArticulo;
                                                this._Definicion = cDefinicionOld;
                                                ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "El " + (!loParent.esAsesorContable() ? "artículo" : "concepto") + " ya se ha personalizado para el cliente. Imposible añadir otra personalización.";
                                            }
                                        }
                                    }
                                }
                            }
                            string cAnt = string.Empty;
                            // Validation may have put the old code back, so this second comparison
                            // decides whether anything is written.
                            if (_privateArticulo.Trim() != value.Trim()) // VERIFICA SI ES MODIFICACIÓN DE ALGO QUE YA CONTENÍA PARA LIMPIAR EL CÓDIGO DE LA TALLA A BLANCO
                            {
                                cAnt = _privateArticulo.Trim();
                                _privateArticulo = value;
                                // The size and color defaults come from _oArticulo; if it belongs
                                // to another code, it is reloaded and the size, color and box
                                // count are cleared instead.
                                this._Talla = this._oArticulo._Talla;
                                this._Color = this._oArticulo._Color;
                                if (_oArticulo._Codigo.Trim() != value.Trim())
                                {
                                    this._oArticulo = new articulo.Articulo(value);
                                    this._Talla = string.Empty;
                                    this._Color = string.Empty;
                                    this._Cajas = 0.0M;
                                }
                                // The description always follows the article now loaded.
                                this._Definicion = this._oArticulo._Nombre;

                                // Si venimos de un mante. Que carga sus datos (Ej: por copiar en el TXT), no realizamos recálculo.
                                if (loParent._bIsLoading == false && lnUnidades != 0.0M)
                                {
                                    this._Unidades = lnUnidades;
                                    if (this._oArticulo._Peso != 0.0M && lnPeso_Con1Cajas == 0.0M)
                                    {
                                        lnPeso_Con1Cajas = lnUnidades * this._oArticulo._Peso; // Es cnPeso_Con1Cajas, pero sin Cajas.
                                    }
                                    this._Peso = lnPeso_Con1Cajas;
                                }
                                else // Se modifica el artículo. Limpiamos los datos.
                                {
                                    if (!string.IsNullOrEmpty(cAnt) && cAnt != value.Trim() && this._oArticulo._Con_TallasyColores)
                                    {
                                        this._lSemaforoArticulo = true;
                                    }
                                    // Boxes, units and weight are reset so that quantities entered
                                    // for the previous article do not remain on the row.
                                    this._Cajas = 0.0M;
                                    this._Unidades = 0.0M;
                                    this._Peso = 0.0M;
                                    this._lSemaforoArticulo = false;

                                }
                                // The description extension is skipped while the maintenance loads
                                // its saved rows.
                                if (loParent._bIsLoading == false)
                                {
                                    _Ampliacion_Definicion();
                                }
                                var oListaInformacionLiena = loParent.lstInfoLineas.Where(item => item.Codigo == this._oArticulo._Codigo.Trim()).ToList();

                                // For articles whose lcolor field is true, the current color and
                                // units are stored as the old values of their tracking fields.
                                if (loParent != null && loParent._bIsLoading == false && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")))
                                {
                                    this._cColor._OldVal = this._Color;
                                    this._nUnidades._OldVal = this._Unidades;
                                }
                            }
                        }
                    }
                }

                public string _Definicion { get { return _cDefinicion; } set { _cDefinicion = value; } }

                /// <summary>
                /// Same lazy reload as _Articulo, here for the Cliente object that matches the
                /// stored customer code.
                /// </summary>
                public string _Cliente
                {
                    get
                    {
                        if (this._oCliente == null || !this._oCliente._Codigo.Equals(this._privateCliente))
                        {
                            this._oCliente = new cliente.Cliente(this._privateCliente);
                        }
                        return _privateCliente;
                    }
                    set
                    {
                        // Non-blank input is passed through FUNCTIONS._Punto_Por_Ceros before any
                        // comparison, so validation and storage both use the result.
                        if (!string.IsNullOrWhiteSpace(value)) { value = FUNCTIONS._Punto_Por_Ceros(value.ToString()); }

                        // Null or blank input is ignored, so this setter cannot clear a customer
                        // already set.
                        if (!String.IsNullOrWhiteSpace(value))
                        {
                            // Validation runs only when a parent exists and the code really
                            // changes; a rejected code, including one outside the template's
                            // customer list, falls back to the previous code and name.
                            if (_privateCliente.Trim() != value.Trim() && loParent != null)
                            {
                                string cNombreOld = this._Nombre;
                                if (loParent.CamposTRel_Validar_Valor("_Cliente", value, this))
                                {
                                    value = _privateCliente;
                                }
                                else if (!String.IsNullOrWhiteSpace(value)) // EL CAMPO NO CONTIENE DATO ERRÓNE.
                                {
                                    ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = String.Empty;
                                    if (!loParent._Validar_Codigo(value.Trim(), TipoConsulta.Cliente))
                                    {
                                        value = _privateCliente;
                                        this._Nombre = cNombreOld;
                                        ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "El cliente no está añadido a la plantilla, no se pueden personalizar unidades para dicho cliente.";
                                    }
                                }
                            }

                            // Stores the accepted code, reloads the customer and copies its name
                            // into _Nombre.
                            if (_privateCliente.Trim() != value.Trim())
                            {
                                _privateCliente = value;
                                this._oCliente = new cliente.Cliente(value);
                                this._Nombre = this._oCliente._Nombre;
                            }
                        }
                    }
                }

                public string _Nombre { get { return _cNombre; } set { _cNombre = value; } }

                /// <summary>
                /// Validation is skipped without a parent, while loading, or when only trailing
                /// spaces differ; otherwise the size must pass the column validation and appear in
                /// the current article's size table, or the old size is restored and the column
                /// refreshed.
                /// </summary>
                public string _Talla
                {
                    get { return _privateTalla; }
                    set
                    {
                        if (loParent != null && loParent._bIsLoading == false && _privateTalla.TrimEnd() != value.TrimEnd())
                        {
                            if (loParent.CamposTRel_Validar_Valor("_Talla", value, this))
                            {
                                value = _privateTalla;
                                loParent._Refresh("_Talla");
                            }
                            else if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(this._Articulo))
                            {
                                // Compares the codes with trailing spaces removed, so values
                                // padded by the database still match the input.
                                DataTable loTable = this._oArticulo._Tallas();

                                bool lbExisteCodigo = false;
                                foreach (DataRow loRow in loTable.Rows)
                                {
                                    if (loRow.Field<string>("codigo").TrimEnd() == value.TrimEnd())
                                    {
                                        lbExisteCodigo = true;
                                    }
                                }

                                if (!lbExisteCodigo)
                                {
                                    ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "La talla " + value + " no está asignada al artículo " + this._Articulo + ". No se puede asignar.";
                                    value = _privateTalla;
                                    loParent._Refresh("_Talla");
                                }
                            }
                        }
                        // An exact comparison here, so a change in trailing spaces is still
                        // stored; the old and new values are recorded in _cTalla, and the article
                        // object gets the new size.
                        if (_privateTalla != value)
                        {
                            this._cTalla._OldVal = _privateTalla;
                            this._cTalla._NewVal = value;
                            _privateTalla = value;
                            this._oArticulo._Talla = value;

                            // For lcolor articles, the color and units are stored as old values
                            // along with the size change.
                            if (loParent != null && loParent._bIsLoading == false && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor")))
                            {
                                this._cColor._OldVal = this._Color;
                                this._nUnidades._OldVal = this._Unidades;
                            }
                        }
                    }
                }

                /// <summary>
                /// Same rules as _Talla, checked against the article's color table instead.
                /// </summary>
                public string _Color
                {
                    get { return _privateColor; }
                    set {
                        if (loParent != null && loParent._bIsLoading == false && _privateColor.TrimEnd() != value.TrimEnd())
                        {
                            if (loParent.CamposTRel_Validar_Valor("_Color", value, this))
                            {
                                value = _privateColor;
                                loParent._Refresh("_Color");
                            }
                            else if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(this._Articulo))
                            {
                                DataTable loTable = this._oArticulo._Colores();

                                bool lbExisteCodigo = false;
                                foreach (DataRow loRow in loTable.Rows)
                                {
                                    if (loRow.Field<string>("codigo").TrimEnd() == value.TrimEnd())
                                    {
                                        lbExisteCodigo = true;
                                    }
                                }

                                if (!lbExisteCodigo)
                                {
                                    ((PlantillasVenta)loParent._ewMantePrincipal)._Error_Message = "El color " + value + " no está asignado al artículo " + this._Articulo + ". No se puede asignar.";
                                    value = _privateColor;
                                    loParent._Refresh("_Color");
                                }
                            }
                        }
                        if (_privateColor != value) // CUANDO SE MODIFICA UN CAMPO QUE SE PROVOCARA CÁLCULOS O CAMBIA DE VALOR EN EL ARTÍCULO, GUARDAMOS AQUI EN EL ITEM EL NUEVO VALOR, PARA LUEGO COGERLO DESDE EL GRABAR GLOBAL.
                        { 
                            this._cColor._OldVal = _privateColor;
                            this._cColor._NewVal = value;
                            _privateColor = value;
                            // Keeps the loaded article's color in line with the row, as _Talla
                            // does for the size.
                            this._oArticulo._Color = value;
                            // Here the size and units are stored as old values, the reverse of
                            // what the _Talla setter stores.
                            if (loParent != null && loParent._bIsLoading == false && !string.IsNullOrEmpty(this._oArticulo._Codigo) && Convert.ToBoolean(this._oArticulo._Campo("lcolor"))) 
                            { 
                                this._cTalla._OldVal = this._Talla; 
                                this._nUnidades._OldVal = this._Unidades; 
                            } 
                        } 
                    }
                }

                /// <summary>
                /// Setting boxes recalculates units as boxes × the article's unicaja field; for
                /// example, 3 boxes with unicaja 12 give 36 units. Nothing happens when the value
                /// is unchanged, and units are written only when the result differs.
                /// </summary>
                public decimal _Cajas
                {
                    get
                    {
                        return _privateCajas;
                    }
                    set
                    {
                        if (_privateCajas != value)
                        {
                            _privateCajas = value;
                            decimal Unidades = value * Convert.ToDecimal(_oArticulo._Campo("unicaja"));
                            if (Unidades != this._Unidades)
                            {
                                this._Unidades = Unidades;
                            }

                        }
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
