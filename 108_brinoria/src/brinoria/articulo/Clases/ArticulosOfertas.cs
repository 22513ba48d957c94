/*
 * Loads, edits and saves article offer rows from the OFERTAS table of the GESTION database over
 * the "zallavia" connection. ArticulosOfertas holds a date window: _Load selects the offers that
 * overlap it and turns each row into an Ofertas item linked to this object as parent, and _Save
 * saves every item in turn. The code-valued setters of Ofertas store a value only if it exists in
 * a lookup table; otherwise they set _Error_Message, which the parent passes on as a
 * PropertyChanged event. _Load, _Save and _Delete record DB.CurrentAlias, switch to "zallavia",
 * run their SQL and then switch back.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.articulo.Clases
{

    public class ArticulosOfertas : ewMante, INotifyPropertyChanged
    {

        /// <summary>
        /// Public backing field that skips the truncation in the setter. The getter truncates it
        /// again on every read, so any time of day written here directly is dropped on the next
        /// read of _FechaMin.
        /// </summary>
        public DateTime _oFechaMin;
        public DateTime _FechaMin
        {
            get { _oFechaMin = _oFechaMin.Date; return _oFechaMin; }
            set { _oFechaMin = value; _oFechaMin = _oFechaMin.Date; }
        }

        public DateTime _oFechaMax;
        public DateTime _FechaMax { get { _oFechaMax = _oFechaMax.Date; return _oFechaMax; } set { _oFechaMax = value; _oFechaMax = _oFechaMax.Date; } }

        public BindingList<Ofertas> _Ofertas = new BindingList<Ofertas>();

        /// <summary>
        /// The window is open-ended by default: MinValue to MaxValue. The setter truncates MaxValue
        /// to MaxValue.Date, which is midnight of the last day.
        /// </summary>
        public ArticulosOfertas() {
            _FechaMin = DateTime.MinValue;
            _FechaMax = DateTime.MaxValue;
        }
        public ArticulosOfertas(DateTime tdFechaMin, DateTime tdFechaMax) {
            // Clamps a reversed window instead of rejecting it. For example, min = day 10 and max
            // = day 5 gives a one-day window of day 10 to day 10.
            if (tdFechaMax < tdFechaMin)
                tdFechaMax = tdFechaMin;
            _FechaMin = tdFechaMin;
            _FechaMax = tdFechaMax;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Ofertas calls this with the error message text as the "property name", so listeners
        /// receive the message in PropertyName. The handler is copied to a local so that the null
        /// check and the call use the same delegate.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(info));
        }

        public bool _Save()
        {
            bool lbSave = true;

            foreach( Ofertas oItem in _Ofertas) {
                // &= does not short-circuit, so every item's _Save still runs after one fails. The
                // result is true only if all items succeed, and true for an empty list.
                lbSave &= oItem._Save();
            }
            return lbSave;
        }

        public void _Load() {
            string tcAlias, tcWhere;            
            DataTable ldtOfertas = new DataTable();

            tcAlias = DB.CurrentAlias;
            // The caller's alias was captured just above. It is needed to switch back once the
            // query has been read.
            DB.SQLChangeConnection("zallavia", false);

            tcWhere = string.Empty;
            // The range test is ORed without outer brackets, so the first pair binds as "FECHA_IN
            // in range"; a row also matches when its end date falls in range or it covers the whole range.
            tcWhere = string.Format("WHERE FECHA_IN <= {0} AND ", DB.SQLString(_FechaMax) + " ");
            tcWhere += string.Format(" FECHA_IN >= {0} ", DB.SQLString(_FechaMin) + " ");
            tcWhere += " OR ";
            tcWhere += string.Format("( FECHA_FIN <= {0} AND ", DB.SQLString(_FechaMax) + " ");
            tcWhere += string.Format(" FECHA_FIN >= {0} ", DB.SQLString(_FechaMin) + ") ");
            tcWhere += " OR ";
            tcWhere += string.Format("( FECHA_IN <= {0} AND ", DB.SQLString(_FechaMin) + " ");
            tcWhere += string.Format(" FECHA_FIN >= {0} ", DB.SQLString(_FechaMax) + ") ");

            DB.SQLExec(string.Format("SELECT * FROM {0} {1} ", DB.SQLDatabase("GESTION", "OFERTAS"), tcWhere), ref ldtOfertas);
            
            // The list is cleared before it is refilled, so a repeated _Load replaces the items
            // instead of appending to them. Controls bound to the BindingList see the change.
            _Ofertas.Clear();
            Ofertas oOferta;
            foreach (DataRow ldrOferta in ldtOfertas.Rows) {
                oOferta = new Ofertas();
                // The row-based _Load writes the backing fields directly. A loaded row therefore
                // runs none of the setters' existence lookups and raises no error messages.
                oOferta._Load(ldrOferta, this);
                _Ofertas.Add(oOferta);
            }

            // Restores the caller's connection; an exception from SQLExec skips this and leaves
            // "zallavia" selected.
            DB.SQLChangeConnection(tcAlias, false);

        }

        /// <summary>
        /// One offer row. _Save finds its row by LINEA plus ARTICULO, or otherwise by GUID_ID.
        /// Errors reach the parent's PropertyChanged only after _Load has linked a parent.
        /// </summary>
        public class Ofertas
        {
            private ArticulosOfertas _loParent;
            public string _Error_Message {
                get { return _cError_Message; }
                set {
                    // The parent is notified before the field is stored. With no parent, the
                    // message is only stored. Reading _Error_Message afterwards returns the last
                    // message set.
                    if (_loParent != null) _loParent.NotifyPropertyChanged(value);
                    _cError_Message = value;
                }
            }

            private string _cArticulo = string.Empty;
            public string _Articulo { get { return _cArticulo; } 
                set
                {
                    // Found codes are stored. An unknown code that is not blank sets the error and
                    // keeps the old value. A blank value with no matching row changes nothing and
                    // sets no error, so the property can be cleared only if such a row exists.
                    if (_Existen_Registros("GESTION", new List<string> { "ARTICULO" }, "CODIGO", value))
                    {
                        _cArticulo = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigoarticulo", "No existe el codigo del artículo");
                    }
                } }

            private int _iLinea;
            public int _Linea { get { return _iLinea; } set { _iLinea = value; } }

            private DateTime _dFecha_in;
            public DateTime _Fecha_in { get { _dFecha_in = _dFecha_in.Date; return _dFecha_in; } set { _dFecha_in = value; _dFecha_in = _dFecha_in.Date; } }

            private DateTime _dFecha_fin;
            public DateTime _Fecha_fin { get { _dFecha_fin = _dFecha_fin.Date; return _dFecha_fin; } set { _dFecha_fin = value; _dFecha_fin = _dFecha_fin.Date; } }

            private decimal _nPvp;
            public decimal _Pvp { get { return _nPvp; } set { _nPvp = value; } }

            private string _cGuid;
            public string _Guid { get { return _cGuid; } set { _cGuid = value; } }

            private decimal _nRegalo;
            public decimal _Regalo { get { return _nRegalo; } set { _nRegalo = value; } }

            private string _cArticulore = string.Empty;
            public string _Articulore { get { return _cArticulore; } 
                set
                {
                    // Same lookup and error rules as _Articulo, against the ARTICULO table.
                    if (_Existen_Registros("GESTION", new List<string> { "ARTICULO" }, "CODIGO", value))
                    {
                        _cArticulore = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigoarticulo", "No existe el codigo del artículo");
                    }
                } }

            private decimal _nDescuento;
            public decimal _Descuento { get { return _nDescuento; } set { _nDescuento = value; } }

            private decimal _nDesde;
            public decimal _Desde { get { return _nDesde; } set { _nDesde = value; } }

            private decimal _nHasta;
            public decimal _Hasta { get { return _nHasta; } set { _nHasta = value; } }

            private bool _bCajas;
            public bool _Cajas { get { return _bCajas; } set { _bCajas = value; } }

            private string _cTarifa = string.Empty;
            public string _Tarifa { get { return _cTarifa; } 
                set
                {
                    // Besides storing the tariff, this loads it and writes its currency straight
                    // into _cMoneda. That bypasses the _Moneda setter, which refuses changes once
                    // a tariff is set.
                    if (_Existen_Registros("GESTION", new List<string> { "TARIFAS" }, "CODIGO", value))
                    {
                        _cTarifa = value;
                        // Obtenemos la moneda de la tarifa
                        Tarifa tarifa = new Tarifa(value);
                        tarifa._Load();
                        _cMoneda = tarifa._Moneda;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigotarifa", "No existe el código de tarifa");
                    }
                } }

            private string _cCliente = string.Empty;
            public string _Cliente { get { return _cCliente; } 
                set
                {
                    // Same pattern as _Articulo, checked against the CLIENTES table.
                    if (_Existen_Registros("GESTION", new List<string> { "CLIENTES" }, "CODIGO", value))
                    {
                        _cCliente = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigocliente", "No existe el código de cliente");
                    }
                } }

            private string _cColor = string.Empty;
            public string _Color { get { return _cColor; } 
                set
                {
                    // Color and size codes are looked up in the COMUNES database, not GESTION. The
                    // same pattern is repeated for _Talla, _ColorRE and _TallaRE.
                    if (_Existen_Registros("COMUNES", new List<string> { "COLORES" }, "CODIGO", value))
                    {
                        _cColor = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigocolor", "No existe el código del color");
                    }
                } }
            private string _cTalla = string.Empty;
            public string _Talla { get { return _cTalla; } 
                set
                {
                    if (_Existen_Registros("COMUNES", new List<string> { "TALLAS" }, "CODIGO", value))
                    {
                        _cTalla = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigotalla", "No existe el código de la talla");
                    }
                } }

            private string _cColorRe = string.Empty;
            public string _ColorRE { get { return _cColorRe; } 
                set
                {
                    if (_Existen_Registros("COMUNES", new List<string> { "COLORES" }, "CODIGO", value))
                    {
                        _cColorRe = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigocolor", "No existe el código del color");
                    }
                } }
            private string _cTallaRe = string.Empty;
            public string _TallaRE { get { return _cTallaRe; } 
                set
                {
                    if (_Existen_Registros("COMUNES", new List<string> { "TALLAS" }, "CODIGO", value))
                    {
                        _cTallaRe = value;
                    }
                    else if (!string.IsNullOrWhiteSpace(value))
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigotalla", "No existe el código de la talla");
                    }
                } }

            private string _cMoneda = string.Empty;
            public string _Moneda
            {
                get
                {
                    // A blank currency is filled through the setter, which runs a lookup. If a
                    // tariff is already set, the setter rejects the value with an error message,
                    // and the getter can then still return blank.
                    if (string.IsNullOrWhiteSpace(_cMoneda))
                    {
                        _Moneda = brinoria.@global.EW_GLOBAL._Moneda._Codigo;
                    }
                    return _cMoneda;
                }
                set
                {
                    // Unlike the other code setters, a blank or unknown value always sets an error
                    // here. A known code is accepted only while _Tarifa is blank, because the
                    // tariff's currency takes priority.
                    if (_Existen_Registros("GESTION", new List<string> { "MONEDA" }, "CODIGO", value))
                    {
                        if (string.IsNullOrWhiteSpace(_Tarifa))
                        {
                            _cMoneda = value;
                        }
                        else
                        {
                            _Error_Message = Translate._This._Get("error_articulosoferta_tarifadefinida", "No se puede modificar la divisa porque ya se ha defindo una tarifa para la oferta actual.");
                        }

                    }
                    else
                    {
                        _Error_Message = Translate._This._Get("noexiste_codigomoneda", "No existe el código de moneda");
                    }

                }
            }

            private bool _bUnid;
            public bool _Unidades { get { return _bUnid; } set { _bUnid = value; } }

            private String _cHoraIni = string.Empty;
            public string _HoraIni { get { return _cHoraIni; } set { _cHoraIni = value; } }

            private String _cHoraFin = string.Empty;
            public string _HoraFin { get { return _cHoraFin; } set { _cHoraFin = value; } }

            private string _cError_Message = string.Empty;

            public Ofertas()
            {                
                // The setters truncate Now to today's date, so a new offer starts and ends today.
                _Fecha_in = DateTime.Now;
                _Fecha_fin = DateTime.Now;
                // This goes through the setter and so runs a MONEDA lookup. _Tarifa is still blank
                // here, so a known default is stored. No parent is linked yet, so any error is
                // only stored.
                this._Moneda = brinoria.@global.EW_GLOBAL._Moneda._Codigo;                
            }

            /// <summary>
            /// Only links the parent. New items need this before their errors can reach the
            /// parent's PropertyChanged.
            /// </summary>
            public void _Load(ArticulosOfertas toParent)
            {
                _loParent = toParent;
            }

            /// <summary>
            /// Fills the backing fields from the row, so no lookups run and no error messages are
            /// raised. Convert.ToString turns DBNull into an empty string, but Convert.ToInt32,
            /// ToDecimal and ToBoolean throw on DBNull, so those columns must be filled. The method
            /// always returns true.
            /// </summary>
            public bool _Load(DataRow tdRowOferta, ArticulosOfertas toParent)
            {               
                this._Load(toParent);
                this._cArticulo = Convert.ToString(tdRowOferta["ARTICULO"]);
                this._iLinea = Convert.ToInt32(tdRowOferta["LINEA"]);
                // NULL dates map to MinValue and MaxValue. _Save maps them back to NULL, so an
                // open-ended offer keeps its empty dates through a save.
                this._dFecha_in = !tdRowOferta.IsNull("FECHA_IN") ? Convert.ToDateTime(tdRowOferta["FECHA_IN"]) : DateTime.MinValue;
                this._dFecha_fin = !tdRowOferta.IsNull("FECHA_FIN") ? Convert.ToDateTime(tdRowOferta["FECHA_FIN"]) : DateTime.MaxValue;
                this._nPvp = Convert.ToDecimal(tdRowOferta["PVP"]);
                this._nRegalo = Convert.ToDecimal(tdRowOferta["REGALO"]);
                this._cArticulore = Convert.ToString(tdRowOferta["ARTICULORE"]);
                this._nDescuento = Convert.ToDecimal(tdRowOferta["DESCUENTO"]);
                this._nDesde = Convert.ToDecimal(tdRowOferta["DESDE"]);
                this._nHasta = Convert.ToDecimal(tdRowOferta["HASTA"]);
                this._bCajas = Convert.ToBoolean(tdRowOferta["CAJAS"]);
                this._cTarifa = Convert.ToString(tdRowOferta["TARIFA"]);
                this._cCliente = Convert.ToString(tdRowOferta["CLIENTE"]);
                this._cColor = Convert.ToString(tdRowOferta["COLOR"]);
                this._cTalla = Convert.ToString(tdRowOferta["TALLA"]);
                this._cColorRe = Convert.ToString(tdRowOferta["COLORE"]);
                this._cTallaRe = Convert.ToString(tdRowOferta["TALLARE"]);
                this._bUnid = Convert.ToBoolean(tdRowOferta["UNIDADES"]);
                this._cGuid = Convert.ToString(tdRowOferta["GUID_ID"]);

                // Hour columns are read only when wl_torbetro is true, matching _Save, which writes them
                // only then.
                if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    this._cHoraIni = Convert.ToString(tdRowOferta["HORA_INI"]);
                    this._cHoraFin = Convert.ToString(tdRowOferta["HORA_FIN"]);
                }

                // MONEDA is written to the field directly. The stored currency is kept even when a
                // tariff is set, which the setter would refuse.
                this._cMoneda = Convert.ToString(tdRowOferta["MONEDA"]);
                return true;
            }

            /// <summary>Recibe una lista de tablas y comprueba si existe algun registro con ese campo y valor.</summary>
            /// <param name="tcDB">El nombre alias de la DB.</param>
            /// <param name="toList">La lista de tablas a buscar.</param>
            /// <param name="tcCampo">El campoa buscar.</param>
            /// <param name="tcValor">El valor a buscar.</param>
            /// <returns>Boolean que indica si existe algun registro.</returns>
            protected virtual bool _Existen_Registros(string tcDB, List<string> toList, string tcCampo, string tcValor)
            {
                DataTable ldt = new DataTable();
                string tcQuery = "";
                // Builds one SELECT per table and joins them with UNION. For the list
                // {"ARTICULO"}, field CODIGO and value "A1", the result is a single SELECT CODIGO
                // from the GESTION ARTICULO table WHERE CODIGO equals the quoted "A1".
                foreach (string lcTable in toList)
                {
                    if (!String.IsNullOrEmpty(tcQuery))
                    {
                        tcQuery += " UNION ";
                    }
                    tcQuery += string.Format("SELECT {0} FROM {1} WHERE {2} = {3}", tcCampo, DB.SQLDatabase(tcDB, lcTable), tcCampo, DB.SQLString(tcValor, 0, ' ', false));
                }

                // This runs on whatever connection is current; it does not switch to "zallavia"
                // first. The answer depends only on whether any row came back.
                DB.SQLExec(tcQuery, ref ldt);
                return ldt.Rows.Count > 0;
            }
            public bool _Save()
            {
                String lcSQL;
                DataTable temp = new DataTable();
                bool lbUpdateArticle = false;

                string tcAlias = DB.CurrentAlias;
                DB.SQLChangeConnection("zallavia");

                // Upsert lookup. It first looks for the row by the LINEA and ARTICULO key.
                lcSQL = String.Format(" SELECT * FROM {0} WHERE LINEA = {1} AND ARTICULO = {2} ", DB.SQLDatabase("GESTION", "OFERTAS"), this._Linea, DB.SQLString(this._Articulo));
                DB.SQLExec(lcSQL, ref temp);

                if (temp.Rows.Count == 0)
                {
                    // Runs only when no row matched the key. A match by GUID_ID means the article
                    // code was changed on a row that already exists.
                    lcSQL = String.Format(" SELECT * FROM {0} WHERE GUID_ID = {1} ", DB.SQLDatabase("GESTION", "OFERTAS"), DB.SQLString(this._Guid));
                    DB.SQLExec(lcSQL, ref temp);
                    // When true, the UPDATE also rewrites ARTICULO and filters by GUID_ID.
                    // Filtering by the new article code would miss the stored row.
                    lbUpdateArticle = temp.Rows.Count > 0;
                }

                if (temp.Rows.Count > 0)
                {
                    lcSQL = String.Format(" UPDATE {0} SET ", DB.SQLDatabase("GESTION", "OFERTAS"));

                    if (lbUpdateArticle)
                        lcSQL += String.Format("ARTICULO = {0}, ", DB.SQLString(this._Articulo));
                    // MinValue is stored as NULL, the reverse of the mapping in _Load. FECHA_FIN
                    // is compared with MaxValue.Date because the getter truncates, so a loaded
                    // MaxValue reads back as MaxValue.Date.
                    lcSQL += String.Format("FECHA_IN = {0}, ", this._Fecha_in <= DateTime.MinValue ? "NULL" : DB.SQLString(this._Fecha_in));
                    lcSQL += String.Format("FECHA_FIN = {0}, ", this._Fecha_fin >= DateTime.MaxValue.Date ? "NULL" : DB.SQLString(this._Fecha_fin));
                    // decimal.ToString follows the current culture, so a comma decimal separator
                    // is turned into a dot for SQL. For example, "12,50" becomes 12.50.
                    lcSQL += String.Format("PVP = {0}, ", this._Pvp.ToString().Replace(",", "."));
                    lcSQL += String.Format("REGALO = {0}, ", this._Regalo.ToString().Replace(",", "."));
                    lcSQL += String.Format("ARTICULORE = {0}, ", DB.SQLString(this._Articulore));
                    lcSQL += String.Format("DESCUENTO = {0}, ", this._Descuento.ToString().Replace(",", "."));
                    lcSQL += String.Format("DESDE = {0}, ", this._Desde.ToString().Replace(",", "."));
                    lcSQL += String.Format("HASTA = {0}, ", this._Hasta.ToString().Replace(",", "."));
                    // Booleans are written as the quoted text 'true' or 'false'.
                    lcSQL += String.Format("CAJAS = '{0}', ", this._Cajas ? "true" : "false");
                    lcSQL += String.Format("TARIFA = {0}, ", DB.SQLString(this._Tarifa));
                    lcSQL += String.Format("CLIENTE = {0}, ", DB.SQLString(this._Cliente));
                    lcSQL += String.Format("COLOR = {0}, ", DB.SQLString(this._Color));
                    lcSQL += String.Format("TALLA = {0}, ", DB.SQLString(this._Talla));
                    lcSQL += String.Format("COLORE = {0}, ", DB.SQLString(this._ColorRE));
                    lcSQL += String.Format("TALLARE = {0}, ", DB.SQLString(this._TallaRE));
                    // This reads through the getter, so a blank currency may first be replaced by
                    // the global default.
                    lcSQL += String.Format("MONEDA = {0}, ", DB.SQLString(this._Moneda));
                    lcSQL += String.Format("UNIDADES = '{0}' ", this._Unidades ? "true" : "false");
                    // The fragment starts with its own comma because the UNIDADES fragment has no
                    // trailing comma. The INSERT branch below does the same.
                    if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        lcSQL += String.Format(", HORA_INI = {0}, ", DB.SQLString(this._HoraIni));
                        lcSQL += String.Format("HORA_FIN = {0}", DB.SQLString(this._HoraFin));
                    }
                    if (lbUpdateArticle)
                    {
                        lcSQL += String.Format(" WHERE  GUID_ID = {0} ", DB.SQLString(this._Guid));
                    }
                    else
                    {
                        lcSQL += String.Format(" WHERE  LINEA = {0} AND  ARTICULO = {1} ", this._Linea, DB.SQLString(this._Articulo));
                    }

                }
                else
                {
                    // When nothing matched by key or GUID, a new row is inserted. The hour columns
                    // are added to both the column list and the values only when wl_torbetro is
                    // true, in the same order as the values.
                    lcSQL = String.Format("INSERT INTO {0} ( LINEA, ARTICULO, FECHA_IN, FECHA_FIN, PVP, REGALO, ARTICULORE, DESCUENTO, DESDE, HASTA,  CAJAS, TARIFA, CLIENTE, COLOR, TALLA, COLORE, TALLARE, MONEDA, UNIDADES", DB.SQLDatabase("GESTION", "OFERTAS"));
                    if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        lcSQL += ", HORA_INI, HORA_FIN ";
                    }

                    lcSQL += ") VALUES ( ";
                    lcSQL += String.Format(" {0}, ", this._Linea);
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Articulo));
                    lcSQL += String.Format(" {0}, ", this._Fecha_in <= DateTime.MinValue ? "NULL" : DB.SQLString(this._Fecha_in));
                    lcSQL += String.Format(" {0}, ", this._Fecha_fin >= DateTime.MaxValue.Date ? "NULL" : DB.SQLString(this._Fecha_fin));
                    lcSQL += String.Format(" {0}, ", this._Pvp.ToString().Replace(",", "."));
                    lcSQL += String.Format(" {0}, ", this._Regalo.ToString().Replace(",", "."));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Articulore));
                    lcSQL += String.Format(" {0}, ", this._Descuento.ToString().Replace(",", "."));
                    lcSQL += String.Format(" {0}, ", this._Desde.ToString().Replace(",", "."));
                    lcSQL += String.Format(" {0}, ", this._Hasta.ToString().Replace(",", "."));
                    lcSQL += String.Format(" '{0}', ", this._Cajas ? "true" : "false");
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Tarifa));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Cliente));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Color));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Talla));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._ColorRE));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._TallaRE));
                    lcSQL += String.Format(" {0}, ", DB.SQLString(this._Moneda));
                    lcSQL += String.Format(" '{0}' ", this._Unidades ? "true" : "false");
                    // Must test the same flag as the column list above. Otherwise the number of
                    // columns and values differs.
                    if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        lcSQL += String.Format(", {0}, ", DB.SQLString(this._HoraIni));
                        lcSQL += String.Format(" {0}", DB.SQLString(this._HoraFin));
                    }

                    lcSQL += ");";
                }

                // The statement runs on "zallavia"; the caller's connection is restored afterwards.
                bool lbResult = DB.SQLExec(lcSQL);
                DB.SQLChangeConnection(tcAlias);

                return lbResult;
            }

            /// <summary>
            /// Deletes by the in-memory _Linea and _Articulo. If _Articulo has changed since the
            /// last save, this targets the new code and not the stored row.
            /// </summary>
            public bool _Delete()
            {
                string tcAlias = DB.CurrentAlias;
                DB.SQLChangeConnection("zallavia");
                string tcQuery = string.Format("DELETE FROM {0} WHERE LINEA = {1} AND ARTICULO = {2}  ", DB.SQLDatabase("GESTION", "OFERTAS"), this._Linea, DB.SQLString(this._Articulo));

                // As in _Save, the DELETE runs before switching back to the caller's connection.
                bool lbResult = DB.SQLExec(tcQuery);
                DB.SQLChangeConnection(tcAlias);
                return lbResult;
            }
        }


    }
}
