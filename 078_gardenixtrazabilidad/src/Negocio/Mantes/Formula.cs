/*
 * Maintains formula headers in table C_FORMUL of the LOTES database, keyed by company and article.
 * It also maintains their detail lines in D_FORMUL through the nested LineasFormula collection.
 * Formula extends ewMante and splits "company|article" codes into its two key fields. When the
 * article changes outside loading, it looks up the article's name through an IFormulaDA data
 * source. The line collection is created on first access and reaches back to its parent through
 * _ewMantePrincipal to get the company and article keys. Lines are saved after the header and
 * deleted after it, and a save is refused when percentage lines sum to neither 0 nor 100. Each
 * LineaDeFormula derives its amount from quantity, type and last cost. Lines can be reordered by
 * renumbering _Linia.
 */
using gardenix.trazabilidad.DataAccess.Interfaz;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using brinoria.db;

namespace gardenix.trazabilidad.Negocio.Mantes
{
    public class Formula : ewMante, IFormula
    {
        /// <summary>
        /// Read once per instance from the global "wc_empresa" variable. It is used for the browser
        /// and navigation filters, as the default company of a new record, and as the prefix added
        /// to duplication codes that carry no company.
        /// </summary>
        internal string _EmpresaActual = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        /// <summary>
        /// Created on demand by Lineas; null means the lines have not been created yet, and _Load
        /// may set it back to null.
        /// </summary>
        private LineasFormula _oLineas;
        /// <summary>
        /// Data source for article names and column checks; the constructor replaces a null
        /// argument with a default FormulaDA, so it is set afterwards.
        /// </summary>
        private IFormulaDA _formulaDA;

        /// <inheritdoc/>  
        public new string _Codigo
        {
            get => base._Codigo;
            set
            {
                // The bar must come after at least one character. For example, "01|ART5" sets
                // company "01" and article "ART5", while "|ART5" is not split. Only the first two
                // segments are used, so "A|B|C" gives company "A" and article "B".
                if (!string.IsNullOrWhiteSpace(value) && value.IndexOf("|") > 0)
                {
                    // Assigning _Articulo here can trigger the article-name lookup, because the
                    // _Articulo setter does so when the value changes outside loading.
                    this._Empresa = value.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim();
                    this._Articulo = value.Split(new string[] { "|" }, StringSplitOptions.None)[1].ToString().Trim();
                }

                if (string.IsNullOrWhiteSpace(this._Empresa))
                {
                    // When neither the code nor an earlier assignment supplied a company, the
                    // company falls back to the global company variable.
                    this._Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                }

                // The base key keeps the full value, including the bar and both parts.
                base._Codigo = value;
            }
        }

        [FieldName("ARTICULO")]
        [DisplayName("Artículo")]
        [Required]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Articulo
        {
            get
            {
                // The value comes from the field dictionary of the base maintenance; an
                // unregistered field reads as an empty string.
                if (this._lisCampos.ContainsKey("ARTICULO"))
                {
                    return Convert.ToString(this._lisCampos["ARTICULO"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (this._lisCampos.ContainsKey("ARTICULO"))
                {
                    // Trailing blanks are trimmed before the comparison, so "ART5 " counts as
                    // equal to a stored "ART5" and does not trigger a lookup.
                    value = value?.TrimEnd();
                    var cambio = Convert.ToString(this._lisCampos["ARTICULO"]._NewVal) != value;
                    this._lisCampos["ARTICULO"]._NewVal = value;

                    // The name lookup runs only for a real change made outside loading, so values
                    // coming from the database do not overwrite the stored name.
                    if (!this._IsLoading & cambio)
                    {
                        this.ObtenerNombre();
                    }
                }
            }
        }

        [FieldName("Empresa")]
        [DisplayName("Código de empresa")]
        [Required]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            get
            {
                // Reads the "EMPRESA" entry; the setter silently ignores assignments when that
                // entry is not registered.
                if (this._lisCampos.ContainsKey("EMPRESA"))
                {
                    return Convert.ToString(this._lisCampos["EMPRESA"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (this._lisCampos.ContainsKey("EMPRESA"))
                {
                    this._lisCampos["EMPRESA"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// The collection is created with the current article, and _ewMantePrincipal is set before
        /// _Load. This order matters because LineasFormula._Load casts the parent to Formula and
        /// reads the company and article from it.
        /// </summary>
        public LineasFormula Lineas
        {
            get
            {
                if (this._oLineas == null)
                {
                    this._oLineas = new LineasFormula(this._Articulo) { _ewMantePrincipal = this };
                    this._oLineas._Load();
                }

                return this._oLineas;
            }
        }

        /// <summary>
        /// The explicit interface property shares the same cached instance as Lineas, so both views
        /// see the same lines and pending edits.
        /// </summary>
        object IFormula.Lineas
        {
            get
            {
                if (this._oLineas == null)
                {
                    this._oLineas = new LineasFormula(this._Articulo) { _ewMantePrincipal = this };
                    this._oLineas._Load();
                }

                return this._oLineas;
            }
        }

        /// <summary>
        /// Crea una instancia del mantenimiento.
        /// </summary>
        public Formula() : this(null, new DataAccess.Classes.FormulaDA())
        {
        }

        /// <summary>
        /// Crea una instancia del mantenimiento.
        /// </summary>
        /// <param name="codigo">Código del registro de mantenimiento.</param>
        public Formula(string codigo) : this(codigo, new DataAccess.Classes.FormulaDA())
        {
        }

        /// <summary>
        /// Crea una instancia del mantenimiento con una fuente de datos específica.
        /// </summary>
        /// <param name="formulaDA">Fuente de datos.</param>
        public Formula(IFormulaDA formulaDA) : this(null, formulaDA)
        {
        }

        /// <summary>
        /// Crea una instancia del mantenimiento con una fuente de datos específica.
        /// </summary>
        /// <param name="codigo">Código del registro de mantenimiento.</param>
        /// <param name="formulaDA">Fuente de datos.</param>
        public Formula(string codigo, IFormulaDA formulaDA) : base(false, formulaDA)
        {
            // The base constructor receives the argument as given; only this class's own reference
            // gets the null fallback.
            this._formulaDA = formulaDA ?? new DataAccess.Classes.FormulaDA();
            // The properties are configured first, setting the default company to _EmpresaActual.
            // A company part inside codigo can then override that default through the _Codigo
            // setter.
            this._CargaPropiedades();
            this._Codigo = codigo;
        }

        private void _CargaPropiedades()
        {
            // The key is composite, and both the browser and navigation are filtered to the
            // current company, so only that company's formulas are listed.
            this._Clave = "EMPRESA,ARTICULO";
            this._DataBase = "LOTES";
            this._Tabla = "C_FORMUL";
            this._FormManteBaseType = typeof(Visual.Forms.frmFormula);
            this._TituloMantenimiento = "Mantenimiento de fórmulas";
            this._Pantalla = "M_FORM";
            this._Codigo = string.Empty;
            this._Browser_Campos = "ARTICULO,NOMBRE";
            this._Browser_Campos_No_Visibles = "EMPRESA";
            this._Browser_Clave = "EMPRESA,ARTICULO";
            this._Browser_Campo_Predet = "ARTICULO";
            this._Browser_Titulos_Campos = "Fórmula,Definición";
            // Both filters are built from the company captured at construction, not from the
            // company of the loaded record.
            this._Browser_Condicion = "EMPRESA = " + DB.SQLString(this._EmpresaActual, 0, ' ', false);
            this.Navegacion._Condicion = "EMPRESA = " + DB.SQLString(this._EmpresaActual, 0, ' ', false);
            this._Empresa = this._EmpresaActual;
        }

        /// <inheritdoc/>
        public override ewMante _Clonar(ewMante manteOrigen)
        {
            // Walks the source's public properties by reflection. Any property whose type derives
            // from a type named with the ewManteTRel prefix is treated as a related line
            // collection. Only the prefix is compared, so generic arguments appended to the type
            // name do not prevent a match.
            foreach (var pi in manteOrigen.GetType().GetProperties())
            {
                if (pi.PropertyType.BaseType != null)
                {
                    // Clonaje de mantenimientos relacionados, aunque la relación no sea tipo User.
                    if (pi.PropertyType.BaseType.ToString().Length >= "brinoria.ewbase.ewManteTRel".Length &&
                        pi.PropertyType.BaseType.ToString().Substring(0, "brinoria.ewbase.ewManteTRel".Length) == "brinoria.ewbase.ewManteTRel")
                    {
                        // Reading the Lineas property through reflection runs its on-demand
                        // getter, so the lines of both records are created and loaded here.
                        var origenTRel = (IManteTRel)pi.GetValue(manteOrigen, null);

                        var destinoTrel = (IManteTRel)pi.GetValue(this, null);

                        // The destination lines are cleared before copying, so the clone holds
                        // only the source's lines.
                        destinoTrel?._Clear();

                        if (origenTRel != null)
                        {
                            destinoTrel._Clonar(origenTRel);
                        }
                    }
                }

                // Among writable properties, only the identity and timestamp fields are reset: the
                // clone gets a new uppercase GUID and the current time. Other properties are not
                // touched in this loop.
                if (pi.CanWrite)
                {
                    switch (pi.Name)
                    {
                        case "_Guid_Id":
                            pi.SetValue(this, Guid.NewGuid().ToString().ToUpper(), null);
                            break;
                        case "_Created":
                        case "_Modified":
                            pi.SetValue(this, DateTime.Now, null);
                            break;
                        default:
                            break;
                    }
                }
            }

            // The name is copied explicitly.
            this._Nombre = manteOrigen._Nombre;

            return this._ClonarAjustesFinales(manteOrigen, this);
        }

        /// <inheritdoc/>
        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            // Formato válido: Empres|artic1, siendo artic1 el artículo origen y Empres la empresa para la que se creará la fórmula. 
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {

                // The existence check runs on the article part of the code, without any company
                // prefix.
                bool existeArticulo = ewMante._ExisteRegistro<brinoria.articulo.Articulo>(tcCodigo.Split('|').Last().Trim());
                // For example, "01|ART9" checks "ART9". A missing article returns a failed result
                // before base._Duplicar runs, so nothing is copied.
                if (!existeArticulo)
                {
                    var m = ("El código de artículo destino para crear la fórmula no existe. No se puede iniciar el proceso de copiado.");
                    // Se devuelve un resultado para mostrar un mensaje de error en frmDuplicar
                    return ResultadoDuplicacion.Fallida(m);
                }

                // A code without a bar gets the current company prepended. For example, with
                // company "01", "ART9" becomes "01|ART9".
                var partes = tcCodigo.Split('|').Count();
                if (partes < 2)
                {
                    tcCodigo = this._EmpresaActual + '|' + tcCodigo.TrimEnd();
                }
            }

            var r = base._Duplicar(tcCodigo);

            if (r.EjecucionCorrecta)
            {
                // The new record is reopened through its code, whose setter splits it into company
                // and article. This instance uses a default FormulaDA created by the
                // single-argument constructor, not this instance's data source.
                var f = new Formula(tcCodigo);
                var artic = "";
                string[] parts = tcCodigo.Split('|');
                // The name is looked up only when the code has exactly two parts; otherwise the
                // article is empty and the lookup receives "".
                if (parts.Count() == 2)
                {
                    artic = parts[1];
                }
               
                f._Nombre = f._formulaDA?.ObtenerNombreArticulo(artic) ?? string.Empty;
                f._Save();
                f.Dispose();
            }

            return r;
        }

        /// <inheritdoc/>
        public override void _Load()
        {
            // The base load fills the fields first. A null code stops here, before company
            // defaulting and before any line handling.
            base._Load();
            if (this._Codigo == null)
            {
                return;
            }

            // Si la empresa es vacío o en blanco, en lugar de generar un error, asignamos el valor por defecto.
            if (string.IsNullOrWhiteSpace(this._Empresa))
            {
                this._Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            }


            // Lines already shown in a grid are reloaded for the new key. Lines without a grid are
            // dropped, so the next Lineas access rebuilds them for the loaded record.
            if (this._oLineas != null)
            {
                if (this._oLineas._Grid != null)
                {
                    this._oLineas._Load();
                }
                else
                {
                    //En este caso se empezaron a cargar las líneas desde codígo por lo que las líneas NO se cargarán ya que el grid todavía no está cargado(línea anterior)
                    //por lo tanto el _oLineas no tiene reflejo en pantalla y no podemos cargarlo, así pues todo lo que se ha modificado del _oLineas se pierde.
                    this._oLineas = null;//Las bordamos y esperamos que al acceder a las líneas del pedido se cargue con todos los datos.
                }
            }
        }

        /// <inheritdoc/>
        public override bool _Save_Before()
        {
            // The check runs only when the lines were created. Percentage lines must add up to
            // exactly 100 or to 0. For example, 60 + 40 passes, while 60 + 30 sets the error
            // message and blocks the save.
            if (this._oLineas != null && !this._oLineas.FormulaCompleta())
            {
                this._Error_Message = "El total porcentaje no es un 100%";
                return false;
            }

            return base._Save_Before();
        }

        /// <inheritdoc/>
        public override bool _Save()
        {
            // The header is written first. Lines are saved only if the header save succeeded and
            // the line collection exists.
            var resultado = base._Save();
            if (resultado && this._oLineas != null)
            {
                this._oLineas._Save();
            }

            return resultado;
        }

        /// <inheritdoc/>
        public override bool _Delete()
        {
            // Lines are deleted through _oLineas only after the header deletion succeeds and only
            // when the collection has been created.
            var resultado = base._Delete();
            if (resultado)
            {
                this._oLineas?._Delete();
            }

            return resultado;
        }

        /// <summary>
        /// A blank article clears the name. Otherwise the name comes from the data source, and a
        /// null answer becomes an empty string.
        /// </summary>
        private void ObtenerNombre()
        {
            if (string.IsNullOrWhiteSpace(this._Articulo))
            {
                this._Nombre = "";
                return;
            }

            this._Nombre = this._formulaDA?.ObtenerNombreArticulo(_Articulo)?? string.Empty;
        }

        /// <summary>
        /// Grid-backed collection of formula lines, keyed by company, formula and line number
        /// through Clave and stored in D_FORMUL.
        /// </summary>
        public class LineasFormula : ewManteTRel<LineasFormula.LineaDeFormula, LineasFormula.Clave>
        {
            /// <summary>
            /// Formats the string returned by TotalImporte; _oMascaraTpc below formats
            /// TotalPorcentaje.
            /// </summary>
            private ewMascara _oMascaraImport = new ewMascara((brinoria.@global.Diccionarios.KeyDiccionarioMascara)1);

            private ewMascara _oMascaraTpc = new ewMascara((brinoria.@global.Diccionarios.KeyDiccionarioMascara)8);

            /// <inheritdoc/>
            public LineasFormula()
            {
                // The table and column structure are defined in the constructor, before any key
                // value is assigned.
                this.CrearEstructura();
            }

            /// <inheritdoc/>
            public LineasFormula(string codigoArticulo) : this()
            {
                // These key values are provisional, because _Load replaces them with the parent's
                // company and article.
                this._Claves._Empresa._Valor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                this._Claves._Formula._Valor = codigoArticulo;
            }

            /// <summary>
            /// Highest _Linia in the list. It is recomputed on load, after an insertion shifts
            /// numbers and after each line move.
            /// </summary>
            internal int _nLinMax;

            /// <summary>
            /// While true, the line setters skip amount recalculation, so values loaded from the
            /// table are kept as stored.
            /// </summary>
            public bool _IsLoading { get; private set; }

            /// <inheritdoc/>
            public override void _Load()
            {
                // Precondition: _ewMantePrincipal must be a Formula, or the cast throws.
                var oFormula = (Formula)this._ewMantePrincipal;

                this._IsLoading = true;

                this._Claves._Empresa._Valor = oFormula._Empresa;
                this._Claves._Formula._Valor = oFormula._Articulo;

                // Rows are read only when both keys are filled; otherwise the list is cleared.
                if (!string.IsNullOrWhiteSpace(oFormula._Empresa) && !string.IsNullOrWhiteSpace(oFormula._Articulo))
                {
                    base._Load();
                }
                else
                {
                    this._Clear();
                    this._nLinMax = 0;
                }

                // For example, lines numbered 1, 2 and 5 give 5, and an empty list gives 0.
                this._nLinMax = this._Items.Any() ? this._Items.Max(i => i._Linia) : 0;

                this._IsLoading = false;
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                // New grid rows are routed to LineasFormula_Row_New_Event, which initializes the
                // grid's current item.
                this._ManteGrid._DataSource_Row_New_Event += LineasFormula_Row_New_Event;
            }

            /// <summary>
            /// Subscribers receive line validation messages. With no subscriber, the message goes
            /// to the parent's _Error_Message instead.
            /// </summary>
            public event ErrorValidarLineaDeFormula_Handler ErrorValidarLineaDeFormula;

            public delegate void ErrorValidarLineaDeFormula_Handler(string tcErrorMessage);

            public string TotalImporte()
            {
                // Adds the amounts of all lines, whatever their type. An empty list gives 0,
                // formatted with the import mask.
                decimal totalEuros = 0;
                if (this._Items != null && this._Items.Count() > 0)
                {
                    totalEuros = this._Items.Sum(l => l._Importe);
                }
                return totalEuros.ToString(this._oMascaraImport._Mascara_Net);
            }

            /// <summary>
            /// Sums the quantities of lines whose type is exactly "%" and formats the result with
            /// the percentage mask.
            /// </summary>
            public string TotalPorcentaje()
            {
                var lcPorcEsperado = this.CantidadPorTipo(this._Items, "%", this._oMascaraTpc);
                return lcPorcEsperado;
            }

            /// <summary>
            /// Uses exact decimal equality, so a total of 99.99 fails. A total of 0, meaning no
            /// percentage quantities at all, is accepted. Unit lines ("*") are not counted.
            /// </summary>
            internal bool FormulaCompleta()
            {
                decimal suma = 0;
                foreach (var l in this._Items)
                {
                    if (l._Tipo.Equals("%"))
                    {
                        suma += l._Cantidad;
                    }
                }

                return suma.Equals(100) || suma.Equals(0);
            }

            /// <summary>
            /// A static helper that queries through a newly created default FormulaDA, not through
            /// any instance's data source.
            /// </summary>
            public static DataTable ObtenerDetalle(string codigoEmpresa, string codigoFormula)
            {
                var fDa = new DataAccess.Classes.FormulaDA();
                var data = fDa.ObtenerDetalleFormula(codigoEmpresa, codigoFormula);
                return data;
            }

            /// <summary>
            /// Retorna el número de la última línea.
            /// </summary>
            internal int _Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
            {
                var lnLinea = -1;
                if (this._Items == null || this._Items.Count < 1)
                {
                    return 0;
                }

                if (tlSinLineasEnBlanco)
                {
                    IEnumerable<LineaDeFormula> lineas = this._Items.ToList().Where(l => !string.IsNullOrEmpty(l._Articulo.Trim()) || !string.IsNullOrEmpty(l._Nombre.Trim()));
                    if (lineas.Count() != 0)
                    {
                        lnLinea = lineas.Max(l => l._Linia);
                    }
                }
                else
                {
                    lnLinea = this._Items.ToList().Max(l => l._Linia);
                }

                return lnLinea;
            }

            /// <summary>
            /// Inserta una línea en el listado <see cref="LineaDeFormula"/> en la posición pasada
            /// por parámetro.
            /// </summary>
            internal void _Insertar_Linea_Posicion(int tnLinea, LineaDeFormula lineaDeFormula, bool tlInsertar = true, bool tlForzarLineasMov = false)
            {
                // The search may renumber lines to open a gap. On an empty list it returns 0, so
                // the line is placed only when tlForzarLineasMov is true. On a non-empty list the
                // index is never negative, so the line is always placed.
                var indiceBuscado = this._Buscar_Indice_Lineas(tnLinea, tlInsertar, tlForzarLineasMov);
                if ((this._Items == null || this._Items.Count < 1 ? indiceBuscado > 0 : indiceBuscado >= 0) || tlForzarLineasMov)
                {
                    // The line takes the requested number and is either inserted at the index or
                    // replaces the item there.
                    lineaDeFormula._Linia = tnLinea;
                    if (tlInsertar)
                    {
                        this._Items.Insert(indiceBuscado, lineaDeFormula);
                    }
                    else
                    {
                        this._Items[indiceBuscado] = lineaDeFormula;
                    }
                }
            }

            /// <summary>
            /// Busca el índice de la lista <see cref="LineaDeFormula"/> para posicionar una línea en concreto.
            /// </summary>
            internal int _Buscar_Indice_Lineas(int tnInserLinea, bool tlInsertar = true, bool tlForzarLineasMov = false)
            {
                var lnIndiceScreen = 0;
                var lnIndiceLinia = 0;
                var lbLineaEncontrada = false;
                if (this._Items.FirstOrDefault(l => l._Linia == tnInserLinea) != null)
                {
                    for (var d = this._Items.Count - 1; d >= 0; d--) // La búsqueda se hace del final hacia arriba para buscar el error de duplicação una vez encontrado.
                    {
                        if (this._Items[d]._Linia == tnInserLinea)
                        {
                            lnIndiceLinia = d;
                            // A blank existing line (no article and no name) is not shifted unless
                            // the move is forced, so it keeps its number and its slot is reused.
                            if (!tlForzarLineasMov && string.IsNullOrWhiteSpace(this._Items[lnIndiceLinia]._Articulo) && string.IsNullOrWhiteSpace(this._Items[lnIndiceLinia]._Nombre))
                            {
                                lbLineaEncontrada = false;
                            }
                            else
                            {
                                lbLineaEncontrada = true;
                            }
                            break;
                        }
                    }

                    if (lbLineaEncontrada & tlInsertar)
                    {
                        // Renumbering goes from the end down to the found index, adding 1 to each
                        // line.
                        for (var d = this._Items.Count - 1; d >= lnIndiceLinia; d--)
                        {
                            var lnLinia = this._Items[d]._Linia;
                            this._Items[d]._Linia = this._Items[d]._Linia + 1;
                        }
                        // Asigna la posición en la propia lista todas las líneas siguientes
                        this._nLinMax = this._Items[this._Items.Count - 1]._Linia;
                    }
                }

                // Returns the first list index whose number is at least the target. When no line
                // qualifies, 0 is returned.
                foreach (var l in this._Items)
                {
                    if (l._Linia >= tnInserLinea)
                    {
                        lnIndiceScreen = this._Items.IndexOf(l);
                        break;
                    }
                }

                return lnIndiceScreen;
            }

            private string CantidadPorTipo(BindingList<LineaDeFormula> items, string tipo, brinoria.ewbase.ewMascara mascara)
            {
                decimal totalTipoFormula = 0;
                // Iterates this._Items and matches the type text exactly.
                foreach (var l in this._Items)
                {
                    if (l._Tipo.Equals(tipo))
                    {
                        totalTipoFormula += l._Cantidad;
                    }
                }

                return totalTipoFormula.ToString(mascara._Mascara_Net);
            }

            /// <summary>
            /// Carga las líneas de la fórmula y actualiza su último coste.
            /// </summary>
            /// <param name="datatableinicial">Data que contendrá las líneas a cargar.</param>
            public override void _LoadItems(DataTable datatableinicial)
            {
                // After the rows are loaded, costs are refreshed with grabarCambios true, so any
                // line whose cost changed is written back through _UpdateItem.
                base._LoadItems(datatableinicial);
                this.ActualizarCostes(true);
            }

            /// <summary>
            /// For each line that has an article, the article's current last cost is fetched and
            /// compared with the cost stored on the line. Only differing costs are applied;
            /// applying a cost recalculates the amount. Lines with a blank article are skipped.
            /// </summary>
            private void ActualizarCostes(bool grabarCambios)
            {
                if (this._Items == null || this._Items.Count == 0)
                {
                    return;
                }

                decimal c, costeAnterior = default;

                foreach (var l in this._Items)
                {
                    if (string.IsNullOrWhiteSpace(l._Articulo))
                    {
                        continue;
                    }

                    var a = new brinoria.articulo.Articulo(l._Articulo);
                    c = a._Coste_Ultimo(out costeAnterior);
                    // The comparison is made against the cost already stored on the line.
                    costeAnterior = l._Cost_ult1;

                    if (costeAnterior.Equals(c))
                    {
                        continue;
                    }

                    // The new cost is applied with forced recalculation, so the amount updates
                    // even while the collection is loading.
                    l.AplicarNuevoUltimoCoste(c);
                    if (grabarCambios)
                    {
                        base._UpdateItem(l);
                    }
                }
            }

            private void CrearEstructura()
            {
                // Company, formula and line number are hidden, read-only key columns.
                this._DataBase = "Lotes";

                this._Tabla = "D_FORMUL";

                this._Condicion = "";

                // Estructura de campos
                this._AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Formula", "Formula", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                this._AddCampoTRel("_Linia", "Linia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                // The article is validated against the Articulo table of the Gestion database. Its
                // Nombre and Cost_ult1 are copied into the line's _Nombre and _Cost_ult1.
                // Duplicates are refused, so an article can appear only once per formula.
                ewCampoTRel campo = this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo");
                {
                    campo._PermiteDuplicados = false;
                    campo._Validar_Dato_BaseDatos = "Gestion";
                    campo._Validar_Dato_Tabla = "Articulo";
                    campo._Validar_Dato_Clave = "Codigo";
                    campo._Validar_Dato_Campos = "Nombre,Cost_ult1";
                    campo._Validar_Asignar_Cargando = true;
                    campo._ExpandirPunto = false;
                    campo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                    campo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";
                    campo._Validar_Dato_CampoTRel_Asignar = "_Nombre,_Cost_ult1";

                    campo._Browser = new brinoria.botones.btBrowArticulo();
                    campo._Mante = new brinoria.botones.btManteArticulos();
                }

                // The name column is optional and is added only if the table contains a Nombre
                // field.
                this.AddCampoTRel("Nombre", "_Nombre", "Nombre", gridColumnsTypes.Texto, DataGridViewAutoSizeColumnMode.AllCells);
                var maskTotal = new ewMascara();
                ewMascara maskMaxima = null;
                // Fills maskTotal, replacing the instance created above; that mask formats cost
                // and amount, while maskd0 formats quantity.
                brinoria.ewbase.Divisa._obtenerMascarasMaximas(out maskTotal, out maskMaxima, "");
                var maskd0 = new ewMascara((brinoria.@global.Diccionarios.KeyDiccionarioMascara)4);
                this._AddCampoTRel("_Cantidad", "Cantidad", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cantidad", gridColumnsTypes.Número, maskd0);
                // The raw type code stays hidden. Users edit it through the combo bound to
                // _TipoDescripcion, which offers only "Porcentaje" and "Unidades".
                this._AddCampoTRel("_Tipo", "Tipo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Tipo");
                List<object> values = new List<object> { "Porcentaje", "Unidades" };
                this._AddCampoTRel("_TipoDescripcion", "", DataGridViewAutoSizeColumnMode.DisplayedCells, true, false, true, "Tipo", gridColumnsTypes.Combo, null, values);
                this._AddCampoTRel("_Cost_ult1", "Cost_ult1", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Último coste", gridColumnsTypes.Número, maskTotal);
                this._AddCampoTRel("_Importe", "Importe", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Importe", gridColumnsTypes.Número, maskTotal);
            }

            /// <summary>
            /// Adds a visible, editable and updatable column only when the data source reports the
            /// field in this table. During the constructor the parent is not yet assigned, so the
            /// default FormulaDA answers the check.
            /// </summary>
            private void AddCampoTRel(string tcCampo, string tcPropiedad, string tcTitulo, gridColumnsTypes toTipoColumna, DataGridViewAutoSizeColumnMode teModo = DataGridViewAutoSizeColumnMode.AllCells)
            {
                var servicio = ((Formula)this._ewMantePrincipal)?._formulaDA ?? new DataAccess.Classes.FormulaDA();
                // Optional columns are added only if the data source reports them in the table;
                // before the parent is assigned the default data source is used.
                var existeCampo = servicio != null && servicio.ExisteCampoEnTabla(this._DataBase, this._Tabla, tcCampo);

                if (existeCampo)
                {
                    this._AddCampoTRel(tcPropiedad, tcCampo, true, true, true, tcTitulo, toTipoColumna);
                }
            }

            /// <summary>
            /// A subscriber receives the message and the grid is refreshed. Otherwise the parent's
            /// message is set only when empty, so the first error is kept.
            /// </summary>
            private void LineasFormula__Error_Validar_Valor(string tcErrorMessage)
            {
                if (this.ErrorValidarLineaDeFormula is { } methodHandler)
                {
                    methodHandler(tcErrorMessage);
                    this._Refresh();
                }
                else if (string.IsNullOrWhiteSpace(this._ewMantePrincipal._Error_Message))
                {
                    this._ewMantePrincipal._Error_Message = tcErrorMessage;
                }
            }

            private void LineasFormula_Row_New_Event(int tnInsertLinea)
            {
                this._InicializarNuevaLinea(this._CurrentItem);
            }

            private void _InicializarNuevaLinea(LineaDeFormula nuevaLinea)
            {
            }

            /// <summary>
            ///  Claves del mantenimiento trel
            /// </summary>
            public new class Clave : IClaves
            {
                /// <summary>
                /// Clave de la línea, ClaveTRel
                /// </summary>
                public ClaveTRel _Formula { get; set; }

                /// <summary>
                /// Clave de la línea, ClaveTRel
                /// </summary>
                public ClaveTRel _Empresa { get; set; }

                /// <summary>
                /// Clave de la línea, ClaveTRel
                /// </summary>
                public ClaveTRel _Linia { get; set; }

                /// <summary>
                /// Construye una instancia de <see cref=" Clave"/>.
                /// </summary>
                public Clave()
                {
                    // Company and formula act as filters for loading, while _Linia is marked as
                    // the line-number field; both filter values start empty.
                    this._Formula = new ClaveTRel { _EsFiltro = true };
                    this._Empresa = new ClaveTRel { _EsFiltro = true };
                    this._Linia = new ClaveTRel { _EsCampoLinea = true };
                    this._Formula._Valor = "";
                    this._Empresa._Valor = "";
                }
            }

            /// <summary>
            /// Representa una línea de fórmula. 
            /// </summary>
            public class LineaDeFormula : ILinTRel, ILineaOrdenable
            {
                /// <summary>
                /// New lines start with an empty article and type "%", so they count as percentages
                /// by default; the name starts as null.
                /// </summary>
                private string _cArticulo = string.Empty;
                private string _cNombre;
                private string _cTipo = "%";
                private decimal _nCantidad;
                private decimal _nImporte;
                private decimal _nCost_ult1;
                private int _nLinia;
                private LineasFormula _oParent;

                public string _Formula { get; set; }

                public string _Empresa { get; set; }

                [FieldName("Articulo")]
                [DisplayName("Artículo")]
                [Required]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public string _Articulo
                {
                    get
                    {
                        return this._cArticulo;
                    }

                    set
                    {
                        // The value is trimmed before comparing, and a null value passes through
                        // unchanged.
                        if (value != null)
                        {
                            value = value.TrimEnd();
                        }

                        if (this._cArticulo != value)
                        {
                            // When the parent's validation call returns true, the previous article
                            // is kept. Without a parent, any value is accepted without validation.
                            if (this._oParent != null && this._oParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = this._cArticulo;
                            }

                            this._cArticulo = value;
                            this.CalcularImporte();
                        }

                        this._cArticulo = value;
                    }
                }

                [FieldName("Nombre")]
                [DisplayName("Nombre")]
                [DefaultValue("")]
                [DataType(DataType.Text)]
                public string _Nombre
                {
                    get
                    {
                        return this._cNombre;
                    }

                    set
                    {
                        this._cNombre = value;
                    }
                }

                /// <summary>
                /// Tipo de magnitud (unidades o porcentaje)
                /// </summary>
                [FieldName("Tipo")]
                [DisplayName("Tipo")]
                [DefaultValue("%")]
                [StringLength(1)]
                [DataType(DataType.Text)]
                public string _Tipo
                {
                    get
                    {
                        return this._cTipo;
                    }

                    set
                    {
                        // The amount is recalculated only when the type actually changes.
                        var change = this._cTipo != value;
                        this._cTipo = value;

                        if (change)
                        {
                            this.CalcularImporte();
                        }
                    }
                }

                public string _TipoDescripcion
                {
                    get
                    {
                        // The stored code is trimmed before the check. "*" means units, and any
                        // other code reads as a percentage.
                        if (this._cTipo.Trim().Equals("*"))
                        {
                            return "Unidades";
                        }
                        else
                        {
                            return "Porcentaje";
                        }
                    }

                    set
                    {
                        switch (value)
                        {
                            case "Unidades":
                                this._Tipo = "*";
                                break;
                            case "Porcentaje":
                                this._Tipo = "%";
                                break;
                            default:
                                // Any text other than the two combo values throws, so unexpected
                                // grid input surfaces as an exception.
                                throw new NotSupportedException("Valor de tipo " + value + " no reconocido");
                        }
                    }
                }

                /// <summary>
                /// Cantidad de la línea.
                /// </summary>
                [FieldName("Cantidad")]
                [DisplayName("Cantidad")]
                [DefaultValue(0d)]
                public decimal _Cantidad
                {
                    get
                    {
                        return this._nCantidad;
                    }

                    set
                    {
                        // The amount is recalculated only on a real change.
                        var change = this._nCantidad != value;
                        this._nCantidad = value;

                        if (change)
                        {
                            this.CalcularImporte();
                        }
                    }
                }

                /// <summary>
                /// Importe de la línea.
                /// </summary>
                [FieldName("Importe")]
                [DisplayName("Importe")]
                [DefaultValue(0d)]
                public decimal _Importe
                {
                    get
                    {
                        return this._nImporte;
                    }

                    set
                    {
                        this._nImporte = value;
                    }
                }

                [FieldName("Cost_ult1")]
                [DisplayName("Último coste")]
                [DefaultValue(0d)]
                [Range(0, double.MaxValue, ErrorMessage = "No se admiten costes negativos")]
                public decimal _Cost_ult1
                {
                    get
                    {
                        return this._nCost_ult1;
                    }

                    set
                    {
                        this._nCost_ult1 = value;
                    }
                }

                /// <summary>
                /// Número de la línea (dinámico).
                /// </summary>
                [FieldName("Linia")]
                [DisplayName("Línea")]
                public int _Linia
                {
                    // The line number is a key and sort value, separate from the item's index in
                    // the list.
                    get
                    {
                        return this._nLinia;
                    }

                    set
                    {
                        this._nLinia = value;
                    }
                }

                public object _Parent
                {
                    get
                    {
                        return this._oParent;
                    }

                    set
                    {
                        // A value that is not a LineasFormula throws InvalidCastException; null is
                        // accepted.
                        this._oParent = (LineasFormula)value;
                    }
                }

                private void CalcularImporte(bool forzado = false)
                {
                    // Runs only when the line has a parent and the parent is not loading, unless
                    // forzado is set.
                    if (this._oParent != null && (!this._oParent._IsLoading || forzado))
                    {
                        // A blank article or a zero quantity gives an amount of 0.
                        if (string.IsNullOrWhiteSpace(this._Articulo) || this._Cantidad.Equals(decimal.Zero))
                        {
                            this._Importe = 0;
                            return;
                        }
                        else if (this._Tipo.Equals("*"))
                        {
                            // Units: for example, 3 × 2.50 gives 7.50.
                            this._Importe = this._Cantidad * this._Cost_ult1;
                        }
                        else
                        {
                            // Percentage: for example, 25 / 100 × 8.00 gives 2.00. Any type other
                            // than exactly "*" takes this branch.
                            this._Importe = this._Cantidad / 100 * this._Cost_ult1;
                        }
                    }
                }

                public void AplicarNuevoUltimoCoste(decimal nuevoUltimoCoste)
                {
                    // An unchanged cost leaves both the cost and the amount untouched.
                    if (this._Cost_ult1.Equals(nuevoUltimoCoste))
                    {
                        return;
                    }

                    this._Cost_ult1 = nuevoUltimoCoste;
                    this.CalcularImporte(true);
                }

                /// <summary>
                /// Indica si la fila tiene informados los campos obligatorios.
                /// </summary>
                /// <returns>True si está completa la fila.</returns>
                public bool Fila_Plena()
                {
                    // The line counts as complete only when both the formula key and the article
                    // are filled.
                    return !string.IsNullOrWhiteSpace(this._Formula) && !string.IsNullOrWhiteSpace(this._Articulo);
                }

                public bool _LineaSubir()
                {
                    // A line at index 0, or one not found in the list (index -1), cannot move up.
                    var lnLinea = this._oParent._Items.IndexOf(this);
                    return lnLinea > 0 && this._LineaMover(lnLinea - 1);
                }

                public bool _LineaBajar()
                {
                    var lnLinea = this._oParent._Items.IndexOf(this);
                    // The check lnLinea + 2 <= Count ensures a next item exists. For example, with
                    // 3 lines, index 1 may move down, but index 2 may not.
                    return lnLinea >= 0 && lnLinea + 1 + 1 <= this._oParent._Items.Count && this._LineaMover(lnLinea + 1);
                }

                public bool _LineaMover(int indiceLineaDestino)
                {
                    return this.MoverLineas(indiceLineaDestino);
                }

                public bool _LineaPrincipio()
                {
                    return this._LineaMover(0);
                }

                public bool _LineaFinal()
                {
                    var index = this._oParent._Items.Count - 1;
                    return this._LineaMover(index);
                }

                public bool _EsLineaMovible()
                {
                    return true;
                }

                private bool MoverLineas(int indiceLineaDestino, bool tlValidar = true)
                {
                    var indicenew = indiceLineaDestino;
                    // Moving to the last index takes the append path; any other destination takes
                    // the insert path.
                    var tlInsertar = !((indicenew + 1) == this._oParent._Items.Count);
                    var tnLineaDestino = this.LineaDestino(tlInsertar, ref indicenew);
                    // Before moving, the line is parked on a free number so that renumbering
                    // cannot collide with it.
                    var tnLineaAnt = this.MoverLineaPosicionTemporal(tlInsertar);
                    this.MoverLiniaADestino(tnLineaAnt, tnLineaDestino, tlInsertar);
                    // Numbers are not compacted after a move, so gaps can remain. For example,
                    // moving the first of lines [1,2,3,4] to index 2 yields numbers [2,3,4,5],
                    // with the moved line as 4.
                    this._oParent._nLinMax = this._oParent._Maximo_Numero_Linea(false);

                    return true;
                }

                private int LineaDestino(bool tlInsertar, ref int indiceLineaDestino)
                {
                    // The append path takes the number one above the current maximum. For example,
                    // moving the first of [1,2,3] to the end gives [2,3,4].
                    var tnLineaDestino = this._oParent._Maximo_Numero_Linea(false) + 1;
                    if (tlInsertar)
                    {
                        tnLineaDestino = this._oParent._Items[indiceLineaDestino]._Linia;
                        if (tnLineaDestino > this._Linia)
                        {
                            indiceLineaDestino = indiceLineaDestino + 1;
                            tnLineaDestino = this._oParent._Items[indiceLineaDestino]._Linia;
                        }
                    }

                    return tnLineaDestino;
                }

                private int MoverLineaPosicionTemporal(bool tlInsertar)
                {
                    var tnLineaAnt = this._Linia;
                    if (tlInsertar)
                    {
                        var _ = this._Linia;

                        // Como estaremos en un supuesto de inserción además de moverse la línea habrá solapamiento, por lo cuál hay que desmontar el grid antes de empezar
                        // me aseguro previamente de posicionarme en una línea que seguro no este ocupada.
                        tnLineaAnt = this._oParent._Maximo_Numero_Linea(false) + this._oParent._Items.Count + 1;
                        this._Linia = tnLineaAnt;
                    }

                    return tnLineaAnt;
                }

                private void MoverLiniaADestino(int tnLineaAnt, int tnLineaDestino, bool tlInsertar)
                {
                    // The line leaves the list first, so the search and renumbering only see the
                    // other lines.
                    this.RemoveLineaLista();
                    if (!tlInsertar)
                    {
                        this._Linia = tnLineaDestino;
                        this._oParent._Items.Add(this);
                        return;
                    }

                    // The forced insert shifts even a blank target line, opening the destination
                    // number for this line.
                    this._oParent._Insertar_Linea_Posicion(tnLineaDestino, this, true, true);
                    this._Linia = tnLineaDestino;
                }

                private void RemoveLineaLista()
                {
                    // A line that is not in the list leaves the list unchanged.
                    var remindex = this._oParent._Items.IndexOf(this);
                    if (remindex > -1)
                    {
                        this._oParent._Items.RemoveAt(remindex);
                    }
                }
            }
        }
    }
}
