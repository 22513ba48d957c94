/*
 * Maintains a header of pending retail price changes in table C_ACT_PVP of COMUNES, together with
 * its detail lines in D_ACT_PVP. Each line holds an article, an optional size and colour, and a
 * price. The header passes its code to the nested lines collection, which _Lineas loads lazily and
 * reloads whenever the header code changes. Saving writes the header first and writes the lines
 * only after that succeeds. New codes come from a shared counter in CODCOM and are retried until
 * one is free; _ActualizarPreciosABd copies the lines into a Tarifa recalculation and saves it,
 * optionally showing a progress form driven by the recalculation's percentage events.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.interficies;
using System.Threading;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
	/// <summary>
	/// Conjunto de cambios de PVP pendientes de aplicar en la base de datos.
	/// </summary>
	public class CambiosPvpPendientes : brinoria.ewbase.ewMante
	{
        /// <summary>
        /// Clase LineasCambiosPvpPendientes.
        /// </summary>
        public class LineasCambiosPvpPendientes : brinoria.ewbase.ewManteTRel<CambiosPvpPendientes.LineasCambiosPvpPendientes.LineaCambiosPvpPendientes,
                                                                             CambiosPvpPendientes.LineasCambiosPvpPendientes.Clave>
        {
            /// <summary>
            /// Read once for each lines collection from the global variable wl_color; it decides
            /// whether the size and colour columns are shown and editable in the grid.
            /// </summary>
            private readonly bool _lTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            public LineasCambiosPvpPendientes()
            {
                // This constructor leaves the code key at the empty value set in Clave, so the
                // collection is not tied to a header until a code is assigned.
                CrearEstructura();
            }

            /// <summary>
            /// Constructor de la clase LineasCambiosPvpPendientes.
            /// </summary>
            /// <param name="tcCodigo">Código.</param>
            public LineasCambiosPvpPendientes(string tcCodigo)
            {
                CrearEstructura();
                // The code key is the filter for the D_ACT_PVP rows that _Load brings in, which
                // ties this collection to one header.
                this._Claves._Codigo._Valor = tcCodigo;
            }

            /// <summary>
            /// Builds the detail grid: two hidden key columns, then article, size, colour and
            /// price. Article, size and colour each validate against a lookup table by its Codigo
            /// column, show Nombre, and carry a browser and a maintenance button. They allow
            /// repeated values, so the same article can appear on several lines, for example once
            /// per size.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "COMUNES";
                this._Tabla = "D_ACT_PVP";
                this._Condicion = "";
                this._Titulo_Browser = "Buscar Linea";

                this._AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                this._AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número);

                ewCampoTRel _coArt = this._AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo", gridColumnsTypes.Texto);
                _coArt._PermiteDuplicados = true;
                _coArt._Validar_Dato_BaseDatos = "Gestion";
                _coArt._Validar_Dato_Tabla = "Articulo";
                _coArt._Validar_Dato_Clave = "Codigo";
                _coArt._Validar_Dato_Campos = "Nombre";
                _coArt._Validar_Asignar_Cargando = true;
                _coArt._Error_Validar_Dato = "El código de artículo indicado no existe.";
                _coArt._Browser = new btBrowArticulo();
                _coArt._Mante = new btManteArticulos();

                // Size and colour stay updatable even when wl_color hides them and makes them
                // read-only, so their current values are still written.
                ewCampoTRel _coTalla = this._AddCampoTRel("_Talla", "Talla", _lTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, _lTallaColor ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No, "Talla", gridColumnsTypes.Texto);
                _coTalla._PermiteDuplicados = true;
                _coTalla._Validar_Dato_BaseDatos = "Comunes";
                _coTalla._Validar_Dato_Tabla = "Tallas";
                _coTalla._Validar_Dato_Clave = "Codigo";
                _coTalla._Validar_Dato_Campos = "Nombre";
                _coTalla._Validar_Asignar_Cargando = true;
                _coTalla._Error_Validar_Dato = "El código de talla indicada no existe.";
                _coTalla._Browser = new btBrowTalla();
                _coTalla._Mante = new btManteTallas();

                ewCampoTRel _coColor = this._AddCampoTRel("_Color", "Color", _lTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, _lTallaColor ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No, "Color", gridColumnsTypes.Texto);
                _coColor._PermiteDuplicados = true;
                _coColor._Validar_Dato_BaseDatos = "Comunes";
                _coColor._Validar_Dato_Tabla = "Colores";
                _coColor._Validar_Dato_Clave = "Codigo";
                _coColor._Validar_Dato_Campos = "Nombre";
                _coColor._Validar_Asignar_Cargando = true;
                _coColor._Error_Validar_Dato = "El código de color indicado no existe.";
                _coColor._Browser = new btBrowColor();
                _coColor._Mante = new btManteColores();

                // The price column is formatted with the global sale-price mask.
                this._AddCampoTRel("_Precio", "Precio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()), 6);
            }
            /// <summary>
            /// Key of a line: the header code, flagged as a filter, plus the line number, which
            /// starts at 0 and is flagged as the line field.
            /// </summary>
            public class Clave : brinoria.interficies.IClaves
            {
                /// <summary>
                /// Codigo.
                /// </summary>
                public ClaveTRel _Codigo { get; set; }
                /// <summary>
                /// Linea.
                /// </summary>
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = true;
                    _Codigo._Valor = "";

                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._Valor = 0;
                }
            }
            /// <summary>
            /// One detail row. Its _Parent must be set before the article, size and colour setters
            /// validate anything; without a parent, every value is accepted as given.
            /// </summary>
            public class LineaCambiosPvpPendientes : brinoria.interficies.ILinTRel
            {
                private string _cCodigo = "";
                private int _nLinia;
                private string _cArticulo = "";
                /// <summary>
                /// Size and colour start as runs of spaces as long as the configured field lengths,
                /// not as empty strings.
                /// </summary>
                private string _cTalla = new string(' ', Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla)));
                private string _cColor = new string(' ', Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color)));
                private decimal _dPrecio;

                private CambiosPvpPendientes.LineasCambiosPvpPendientes loParent;

                public string _Codigo { get { return _cCodigo; } set { _cCodigo = value; } }
                public int _Linia { get { return _nLinia; } set { _nLinia = value; } }
                public string _Articulo
                {
                    get
                    {
                        return _cArticulo;
                    }
                    set
                    {
                        // A new article is checked only when it differs from the current one and
                        // the line has a parent. When CamposTRel_Validar_Valor returns true, the
                        // previous article is put back and the assignment has no effect.
                        if (_cArticulo != value && loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                        {
                            value = _cArticulo;
                        }
                        if (_cArticulo != value)
                            _cArticulo = value;
                    }
                }
                public string _Talla
                {
                    get
                    {
                        return _cTalla;
                    }
                    set
                    {
                        // Blank sizes skip the check. Any other size must exist in TALLAS and be
                        // linked to this line's article in ART_TALL, so the article has to be
                        // assigned before the size. For example, with article A1 and size M not
                        // listed for A1 in ART_TALL, the old size is kept and the grid, if one is
                        // attached, shows the error.
                        if (_cTalla != value && loParent != null && !string.IsNullOrWhiteSpace(value))
                        {
                            DataTable loDatos = new DataTable();

                            DB.SQLExec("SELECT t.codigo " +
                                             "FROM " + DB.SQLDatabase("COMUNES", "TALLAS") + " AS t " +
                                             "INNER JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " AS at ON t.codigo = at.talla " +
                                             " WHERE at.articulo = " + DB.SQLString(_Articulo) + " " +
                                             "AND t.codigo = " + DB.SQLString(value), ref loDatos);

                            if ((loDatos == null) || (loDatos.Rows.Count == 0))
                            {
                                value = _cTalla;
                                if (loParent._ManteGrid != null)
                                    loParent._ManteGrid._Show_Error_Message("La talla introducida no existe o no pertenece al artículo de la línea.");
                            }
                        }
                        if (_cTalla != value)
                            _cTalla = value;
                    }
                }
                public string _Color
                {
                    get
                    {
                        return _cColor;
                    }
                    set
                    {
                        // Same rule as _Talla, but checked against COLORES and ART_COLO: a
                        // non-blank colour is kept only if it is linked to the line's current
                        // article.
                        if (_cColor != value && loParent != null && !string.IsNullOrWhiteSpace(value))
                        {
                            DataTable loDatos = new DataTable();

                            DB.SQLExec("SELECT t.codigo " +
                                             "FROM " + DB.SQLDatabase("COMUNES", "COLORES") + " AS t " +
                                             "INNER JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " AS at ON t.codigo = at.color " +
                                             " WHERE at.articulo = " + DB.SQLString(_Articulo) + " " +
                                             "AND t.codigo = " + DB.SQLString(value), ref loDatos);

                            if ((loDatos == null) || (loDatos.Rows.Count == 0))
                            {
                                value = _cColor;
                                if (loParent._ManteGrid != null)
                                    loParent._ManteGrid._Show_Error_Message("El color introducido no existe o no pertenece al artículo de la línea");
                            }
                        }
                        if (_cColor != value)
                            _cColor = value;
                    }
                }    
                public decimal _Precio { get { return _dPrecio; } set { _dPrecio = value; } }

                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // The cast throws InvalidCastException if anything other than a
                        // LineasCambiosPvpPendientes or null is assigned.
                        loParent = (CambiosPvpPendientes.LineasCambiosPvpPendientes)value;
                    }
                }

                public LineaCambiosPvpPendientes()
                {
                }

                /// <summary>
                /// A line counts as filled once it has an article; size, colour and price may stay
                /// blank or zero.
                /// </summary>
                public bool Fila_Plena()
                {
                    return _Articulo != "";
                }
            }
        }

        /// <summary>
        /// Each assigned code is left-padded with spaces to the length in _nContadorLen, which
        /// becomes 10 on first use; "42" becomes eight spaces followed by "42". While
        /// _lActualizandoCodigo is set, only the local copy changes; otherwise the base code and
        /// the CODIGO field are updated as well.
        /// </summary>
        public override string _Codigo
        {
            get { return base._Codigo; }
            set
            {
                if (_nContadorLen == -1)
                    _nContadorLen = 10;
                if (_nContadorLen > 0)
                    value = value.PadLeft(_nContadorLen, ' ');
                _cCodigo = value;

                if (!_lActualizandoCodigo)
                {
                    base._Codigo = value;
                    if (_lisCampos.ContainsKey("CODIGO"))
                    {
                        _lisCampos["CODIGO"]._NewVal = value;
                        _Exportar_Null();
                    }
                }
            }
        }
        /// <summary>
        /// These header columns are read from and written to the field list. When a column is
        /// missing, the getter returns a default (empty, false, today or zero) and the setter does
        /// nothing.
        /// </summary>
        public string _Usuario { get { if (!_lisCampos.ContainsKey("USUARIO")) return string.Empty; else return Convert.ToString(_lisCampos["USUARIO"]._NewVal); } set { if (_lisCampos.ContainsKey("USUARIO")) _lisCampos["USUARIO"]._NewVal = value; } }
        public bool _ActualizarTarifasRelacionadas { get { if (!_lisCampos.ContainsKey("ACT_RELA")) return false; else return Convert.ToBoolean(_lisCampos["ACT_RELA"]._NewVal); } set { if (_lisCampos.ContainsKey("ACT_RELA")) _lisCampos["ACT_RELA"]._NewVal = value; } }
        public string _Tarifa { get { if (!_lisCampos.ContainsKey("TARIFA")) return ""; else return Convert.ToString(_lisCampos["TARIFA"]._NewVal); } set { if (_lisCampos.ContainsKey("TARIFA")) _lisCampos["TARIFA"]._NewVal = value; } }
        public DateTime _Fecha { get { if (!_lisCampos.ContainsKey("FECHA")) return DateTime.Today; else return Convert.ToDateTime(_lisCampos["FECHA"]._NewVal); } set { if (_lisCampos.ContainsKey("FECHA")) _lisCampos["FECHA"]._NewVal = value; } }
        public int _Programacion { get { if (!_lisCampos.ContainsKey("PROGRAMADO")) return 0; else return Convert.ToInt32(_lisCampos["PROGRAMADO"]._NewVal); } set { if (_lisCampos.ContainsKey("PROGRAMADO")) _lisCampos["PROGRAMADO"]._NewVal = value; } }
        public int _ColorLetra { get { if (!_lisCampos.ContainsKey("FORECOLOR")) return 0; else return Convert.ToInt32(_lisCampos["FORECOLOR"]._NewVal); } set { if (_lisCampos.ContainsKey("FORECOLOR")) _lisCampos["FORECOLOR"]._NewVal = value; } }

        /// <summary>
        /// Loads the lines on first use. On later calls it reloads only when the stored key no
        /// longer matches the header code, so the lines always follow the current header.
        /// </summary>
        public LineasCambiosPvpPendientes _Lineas
        {
            get
            {
                if (_oLineasCambiosPvp == null)
                {
                    _oLineasCambiosPvp = new LineasCambiosPvpPendientes(_Codigo);
                    _oLineasCambiosPvp._ewMantePrincipal = this;
                    _oLineasCambiosPvp._Load();
                }
                else
                {
                    if (Convert.ToString(_oLineasCambiosPvp._Claves._Codigo._Valor) != _Codigo)
                    {
                        _oLineasCambiosPvp._Claves._Codigo._Valor = _Codigo;
                        _oLineasCambiosPvp._Load();
                    }
                }
                return _oLineasCambiosPvp;
            }
        }
        /// <summary>
        /// Constructor de la clase CambiosPvpPendientes.
        /// </summary>
		public CambiosPvpPendientes()
		{
			inicializarConstructor();
		}
        /// <summary>
        /// Constructor de la clase CambiosPvpPendientes.
        /// </summary>
		/// <param name="tcCodigo">Código.</param>
        public CambiosPvpPendientes(string tcCodigo)
		{
			inicializarConstructor(tcCodigo);
		}
		/// <summary>
		/// Inicializa algunas variables.
		/// </summary>
        private void inicializarConstructor(string tcCodigo = "")
		{
			_Clave = "CODIGO";
			_DataBase = "COMUNES";
			_Tabla = "C_ACT_PVP";
			_TituloMantenimiento = "Mantenimiento de conjuntos de cambios de PVP pendientes de aplicar en la base de datos";
			_Pantalla = "MODIFPVPPENDI";
			_Campo_Nombre = "NOMBRE";
			_Browser_Campos = "codigo,nombre";
			_Browser_Titulos_Campos = "Código,Nombre";
			_Browser_Campo_Predet = "nombre";
			// The code is assigned last, after table and key are set, so even the default empty
			// code goes through the padding setter above.
			_Codigo = tcCodigo;
		}
#region Funciones Sobrecargables
        /// <summary>
        /// Guarda los datos del mantenimiento en la base de datos.
        /// </summary>
        /// <returns>Nos devuelve si no ha habido ningún error.</returns>
		public override bool _Save()
		{
			bool lRes = true;
			// Lines are saved only when the header saves and only if they were ever loaded. The
			// result reflects both the header and the line saves.
			if (base._Save())
			{
				if (_oLineasCambiosPvp != null)
				{
                    // Lines are saved only if they were loaded during this instance's life.
                    lRes = _oLineasCambiosPvp._Save();
                }
			}
			else
				lRes = false;
			return lRes;
		}
        /// <summary>
        /// Borra los datos del mantenimiento de la base de datos.
        /// </summary>
        /// <returns>Nos devuelve si no ha habido ningún error.</returns>
        public override bool _Delete()
        {
            bool lRes = true;
            if (base._Delete())
            {
                // Reading _Lineas here loads the lines if they were never loaded, so they are
                // deleted even when untouched. The returned value reflects only the header delete.
                if (_Lineas != null)
                {
                    _Lineas._Delete();
                }
            }
            else
            {
                _Error_Message = string.Format("Error al borrar el conjunto de cambios de PVP pendientes {0} - {1}", _Codigo, _Nombre);
                lRes = false;
            }
            return lRes;
        }
        /// <summary>
        /// Función que asigna un número consecutivo viable.
        /// </summary>
        /// <returns>Nos devuelve un 'true' si se ha conseguido asignar un número consecutivo.</returns>
        public override bool _Suma_Numero()
        {
            // Runs only for an empty code; a record that already has a code returns false without
            // touching the counter.
            if (_Codigo == string.Empty)
            {
                bool lRes = false;
                int nContador = 0;
                string cNum = string.Empty;
                // The width of the CODIGO column is looked up once per instance and cached.
                // obtenerNumero pads with it, and PadLeft would throw on the initial -1.
                if (_nMaxLongContador == -1)
                    _nMaxLongContador = DB.SQLAnchuraCampo("COMUNES", "C_ACT_PVP", "CODIGO");
                // Draws at most 31 counter values: the loop stops at the first value not found in
                // C_ACT_PVP, or after the attempt that brings nContador to 31. Each attempt
                // consumes a counter value even when that value is rejected.
                do
                {
                    cNum = obtenerNumero();
                    lRes = !existeNumero(cNum);
                    nContador += 1;
                } while (!lRes && nContador <= 30);
                if (lRes)
                {
                    _Codigo = cNum;
                }
                return lRes;
            }
            else
            {
                return false;
            }
        }
#endregion
#region Actualizar PVPs
        /// <summary>
        /// Writes the lines' prices into the header's tariff. With no tariff it returns true and
        /// does nothing. The tlActualizarTariRela argument, not the ACT_RELA column, decides
        /// whether related tariffs are recalculated. On failure, _Error_Message gets the
        /// recalculation's own message after a blank line.
        /// </summary>
        public bool _ActualizarPreciosABd(bool tlActualizarTariRela, bool tlMostrarProgreso = false)
        {
            bool lRes = true;

            if (string.IsNullOrWhiteSpace(_Tarifa))
                return true;

            Tarifa loTarifa = new Tarifa();
            loTarifa._Codigo = _Tarifa;
            // Each line becomes one ArticuloPrecio whose input price is the line price. Reading
            // _Lineas first loads or reloads the lines for the current code.
            loTarifa._PVPs._Articulos = _Lineas._Items.Select(linia => new Tarifa.Recalcular.ArticuloPrecio
            {
                _Articulo = linia._Articulo,
                _PrecioIN = linia._Precio,
                _Talla = linia._Talla,
                _Color = linia._Color
            }).ToList<IArticuloPrecio>();

            loTarifa._PVPs._RecalcularTarifasRelacionadas = tlActualizarTariRela;
            if (tlMostrarProgreso)
            {
                // The progress form is created here, but it is only shown when
                // notificarEstadoProceso receives its first positive percentage.
                progressBarInicializar("Actualizando precios tarifa '" + _Tarifa + "'");
                ((Tarifa.Recalcular)loTarifa._PVPs)._EstadoProceso += notificarEstadoProceso;
            }

            lRes = loTarifa._PVPs._Save();

            // The form is closed whether or not the save succeeded.
            if (tlMostrarProgreso)
                progressBarCerrar();

            if (!lRes)
            {
                _Error_Message = "Atención, no se han podido actualizar los precios correctamente." + System.Environment.NewLine + System.Environment.NewLine + loTarifa._PVPs._Mensaje_Error;
                return lRes;
            }

            return lRes;
        }

        /// <summary>
        /// Removes the article from every pending change set, not only this one: first its
        /// D_ACT_PVP rows, then any header left with no lines. A blank article returns false
        /// without touching the database.
        /// </summary>
        public bool _DeleteArticulo(string tcArticulo)
        {
            if (string.IsNullOrWhiteSpace(tcArticulo))
                return false;
            bool lRes = DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "d_act_pvp") +
                                   " where articulo = " + DB.SQLString(tcArticulo));
            if (lRes)
            {
                lRes = DB.SQLExec("delete from " + DB.SQLDatabase("comunes", "c_act_pvp") +
                                  " where codigo not in (select codigo from " + DB.SQLDatabase("comunes", "d_act_pvp") + ")");
                // Ahora los pendientes que se han quedado sin líneas, ya que el trigger no funciona con los deletes sql!!
            }
            return lRes;
        }
#endregion
#region Metodos Privados
        /// <summary>
        /// Creates a new progress form with a maximum of 100 and resets the last reported
        /// percentage, so each run starts from zero.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso")
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = 100;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            _nValorPrcProgressBar = 0;
        }
        /// <summary>
        /// Fills the bar if it is not full, refreshes it and waits 500 ms before closing the form;
        /// does nothing if no form was created.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso != null)
            {
                ewprogressbar pb = _oFrmProgreso._ewprogressbar;
                if (pb.Value != pb.Maximum)
                {
                    pb.Value = pb.Maximum;
                }
                pb.Refresh();
                Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
        }
        /// <summary>
        /// Ignores zero and repeated percentages. Each new positive value advances the bar by one
        /// _PerformStep, however far the percentage moved, so the reports 10, 10, 25 produce two
        /// steps. The 20 ms pause runs on every accepted report.
        /// </summary>
        private void notificarEstadoProceso(ref int tnTantoPorCiento)
        {
            if (tnTantoPorCiento > 0 && tnTantoPorCiento != _nValorPrcProgressBar)
            {
                // The first accepted report shows the form in normal state and brings it to the
                // front.
                if (!_oFrmProgreso.Visible)
                {
                    _oFrmProgreso.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    _oFrmProgreso._Show();
                    _oFrmProgreso.BringToFront();
                }
                System.Threading.Thread.Sleep(20);
                _nValorPrcProgressBar = tnTantoPorCiento;
                _oFrmProgreso._PerformStep();
            }
        }
        /// <summary>
        /// Increments act_pvp in CODCOM and reads it back inside one transaction, then left-pads
        /// the value to the column width. With counter 7 and width 6, the result is five spaces
        /// followed by "7". Returns an empty string if either statement fails or no row comes back.
        /// </summary>
        private string obtenerNumero()
        {
            bool lRes = false;
            string cContador = string.Empty;
            DataTable loDatos = new DataTable();

            DB.SQLBegin();
            bool lResUpdateContador = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") +
                                                 " SET act_pvp = act_pvp + 1 ");
            lRes = DB.SQLExec("SELECT act_pvp FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref loDatos, 0, false);
            DB.SQLCommit();

            if (lResUpdateContador && lRes && (loDatos.Rows.Count > 0))
            {
                cContador = loDatos.Rows[0]["act_pvp"].ToString().PadLeft(_nMaxLongContador);
            }

            return cContador;
        }
        /// <summary>
        /// Looks for an exact match of the padded code in C_ACT_PVP, so the padding in
        /// obtenerNumero has to produce codes in the stored form.
        /// </summary>
        private bool existeNumero(string tcContador)
        {
            bool lExiste = false;
            DataTable loDatos = new DataTable();
            
            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "C_ACT_PVP") + 
                       " WHERE codigo = " + DB.SQLString(tcContador) + " ", ref loDatos, 0, false);
            if (loDatos.Rows.Count != 0)
            {
                lExiste = true;
            }
            return lExiste;
        }
#endregion
        /// <summary>
        /// A value of -1 means not looked up yet; _Suma_Numero fills it from the column width.
        /// </summary>
        private int _nMaxLongContador = -1;
        /// <summary>
        /// A value of -1 means unset; the _Codigo setter replaces it with 10 on first use.
        /// </summary>
        private int _nContadorLen = -1;
        private string _cCodigo = "";

        /// <summary>
        /// The last percentage shown, used to skip repeated progress reports.
        /// </summary>
        private int _nValorPrcProgressBar;
        private frmProgreso _oFrmProgreso;
        private LineasCambiosPvpPendientes _oLineasCambiosPvp;
    }
}
