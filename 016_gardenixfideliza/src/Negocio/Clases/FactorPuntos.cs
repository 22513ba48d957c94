/*
 * Keeps in memory the FACTORPTOS rows whose dates fall in a chosen range, and writes them back.
 * FactorPuntos fixes the range in its constructor. _Load reads the matching rows into
 * _FactorPuntosLinea, one FactorPuntosLinea per row. _Save deletes the rows in that range and then
 * has each line write itself. A line finds its row by nine key columns on the "zallavia"
 * connection, updates it if found and inserts it if not, then restores the previous alias; its
 * code setters check values against GESTION tables and record _Error_Message on a miss.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using System.ComponentModel;
using CallaBex.S50.Addons;

using System.Collections.Generic;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;

namespace gardenix.fideliza.Negocio.Clases
{
    /// <summary>
    /// The date range governs both which rows _Load reads and which rows _Save deletes, so changing
    /// _FechaMin or _FechaMax between _Load and _Save makes the delete cover different rows from
    /// the ones that were loaded.
    /// </summary>
    public class FactorPuntos : ewMante
    {
		/// <summary>
		/// Set by _Carga_Inicial from the add-on manager, and left null when the add-on is not
		/// found; within this class only _Delete reads it, to get the database alias.
		/// </summary>
		public gardenix.fideliza.fideliza _ofideliza;
        /// <summary>
        /// One FACTORPTOS row, identified by Actividad, Cliente, Tarifa, Articulo, Subfamilia,
        /// Familia, Marca, Catalogo and Linea together; the two dates, Definicion, Factor, Sumar
        /// and Revisionf are the values an update overwrites.
        /// </summary>
        public class FactorPuntosLinea
        {
            #region "Propiedades"

            private string _cActividad = string.Empty;
            /// <summary>
            /// Each code setter works the same way: the value is stored only if _Existen_Registros
            /// finds it in the named GESTION table, queried on whichever connection is current at
            /// assignment time; otherwise the previous value is kept.
            /// </summary>
            public string _Actividad
            {
                get { return _cActividad; }
                set
                {
                    if ( _Existen_Registros("GESTION", new List<string>() { "ACTIVI" }, "CODIGO", value ) )
                    {
                        _cActividad = value;
                    }
                    else
                    {
                        // _Error_Message is only ever overwritten, never cleared, so after a
                        // rejected value followed by a valid one it still holds the earlier
                        // message.
                        _Error_Message = "No existe el código de la actividad";
                    }
                }
            }

            private string _cCliente = string.Empty;
            public string _Cliente
            {
                get { return _cCliente; }
                set
                {
                    bool llRetorno = false; string cValor = value;
                    // This follows the wl_torbetro global. When it is set, the value is matched as
                    // given against CLIENTEERP. Otherwise it is first passed through
                    // FUNCTIONS._Punto_Por_Ceros and matched against CODIGO, and that converted
                    // value is what gets stored.
                    if ( _llTorbetro ) { llRetorno = _Existen_Registros("GESTION", new List<string>() { "CLIENTES" }, "CLIENTEERP", cValor ); }
                    else { cValor = FUNCTIONS._Punto_Por_Ceros( value, 0 ); llRetorno = _Existen_Registros("GESTION", new List<string>() { "CLIENTES" }, "CODIGO", cValor ); }

                    if ( llRetorno )
                    {
                        _cCliente = cValor;
                    }
                    else
                    {
                        _Error_Message = "No existe el código del cliente";
                    }
                }
            }

            private string _cTarifa = string.Empty;
            public string _Tarifa
            {
                get { return _cTarifa; }
                set
                {
                    if ( _Existen_Registros("GESTION", new List<string>() { "TARIFAS" }, "CODIGO", value ) )
                    {
                        _cTarifa = value;
                    }
                    else
                    {
                        _Error_Message = "No existe el código de la tarifa";
                    }
                }
            }

            private string _cArticulo = string.Empty;
            public string _Articulo
            {
                get { return _cArticulo; }
                set
                {
                    if ( _Existen_Registros("GESTION", new List<string>() { "ARTICULO" }, "CODIGO", value ) )
                    {
                        _cArticulo = value;
                    }
                    else
                    {
                        _Error_Message = "No existe el código del artículo";
                    }
                }
            }

            private string _cSubfamilia = string.Empty;
            public string _Subfamilia
            {
                get { return _cSubfamilia; }
                set
                {
                    if ( _Existen_Registros("GESTION", new List<string>() { "SUBFAM" }, "CODIGO", value ) )
                    {
                        _cSubfamilia = value;
                    }
                    else
                    {
                        _Error_Message = "No existe el código de la subfamilia";
                    }
                }
            }

            private string _cFamilia = string.Empty;
            public string _Familia
            {
                get { return _cFamilia; }
                set
                {
                    if ( _Existen_Registros("GESTION", new List<string>() { "FAMILIAS" }, "CODIGO", value ) )
                    {
                        _cFamilia = value;
                    }
                    else
                    {
                        _Error_Message = "No existe el código de la família";
                    }
                }
            }

            private string _cMarca = string.Empty;
            public string _Marca
            {
                get { return _cMarca; }
                set
                {
                     if ( _Existen_Registros("GESTION", new List<string>() { "MARCAS" }, "CODIGO", value ) )
                    {
                        _cMarca = value;
                    }
                    else
                    {
                        _Error_Message = "No existe el código de la marca";
                    }
                }
            }

            /// <summary>
            /// _Load turns a NULL FECHAINI into DateTime.MinValue, and _Save writes NULL for any
            /// value not above it, so a missing start date survives a load and save unchanged.
            /// </summary>
            private DateTime _dFechaini;
            public DateTime _Fechaini
            {
                get { return _dFechaini; }
                set { _dFechaini = value; }
            }

            /// <summary>
            /// The mirror of _Fechaini: a NULL FECHAFIN loads as DateTime.MaxValue, and _Save
            /// writes NULL for any value not below it.
            /// </summary>
            private DateTime _dFechafin;
            public DateTime _Fechafin
            {
                get { return _dFechafin; }
                set { _dFechafin = value; }
            }

            /// <summary>
            /// Written to SQL as its ToString() text with commas replaced by dots, not through
            /// DB.SQLString; see _Save.
            /// </summary>
            private decimal _nFactor;
            public decimal _Factor
            {
                get { return _nFactor; }
                set { _nFactor = value; }
            }

            private int _nSumar;
            public int _Sumar
            {
                get { return _nSumar; }
                set { _nSumar = value; }
            }

            /// <summary>
            /// Linea and Catalogo join the seven code properties in the key that _Save and _Delete
            /// match on, but they have no validating setter.
            /// </summary>
            private int _nLinea;
            public int _Linea
            {
                get { return _nLinea; }
                set { _nLinea = value; }
            }

            private int _nCatalogo;
            public int _Catalogo
            {
                get { return _nCatalogo; }
                set { _nCatalogo = value; }
            }

            private string _cDefinicion = string.Empty;
            public string _Definicion
            {
                get { return _cDefinicion; }
                set { _cDefinicion = value; }
            }

            /// <summary>
            /// _Save stores this as the quoted text 'true' or 'false', and _Load reads it back with
            /// Convert.ToBoolean.
            /// </summary>
            private bool _lRevisionf;
            public bool _Revisionf
            {
                get { return _lRevisionf; }
                set { _lRevisionf = value; }
            }

            /// <summary>
            /// Holds the last message from a rejected code assignment; nothing in this class resets
            /// it.
            /// </summary>
            public string _Error_Message;
            /// <summary>
            /// This is read once per line, when the line is constructed, so a later change to
            /// wl_torbetro does not affect lines that already exist.
            /// </summary>
            private bool _llTorbetro = System.Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_torbetro") );

            #endregion

            #region "Métodos"

            /// <summary>
            /// A new line gets the current moment for both dates and a factor of 1, so _Save writes
            /// real dates rather than NULL unless the dates are set to DateTime.MinValue or
            /// DateTime.MaxValue.
            /// </summary>
            public FactorPuntosLinea()
            {
                _Fechaini = DateTime.Now;
                _Fechafin = DateTime.Now;
                _Factor = 1;
            }

            /// <summary>
            /// Fills the backing fields directly and bypasses the setters, so loading runs no
            /// GESTION lookups, sets no _Error_Message and stores CLIENTE as read, without
            /// _Punto_Por_Ceros. The row must contain every named column, and the method always
            /// returns true.
            /// </summary>
            public bool _Load(DataRow tdRowOferta)
            {
                // Convert.ToString turns a DBNull code column into an empty string, which then
                // takes part in the key like any other value.
                _cActividad = Convert.ToString(tdRowOferta["ACTIVIDAD"]);
                _cCliente = Convert.ToString(tdRowOferta["CLIENTE"]);

                _cTarifa = Convert.ToString(tdRowOferta["TARIFA"]);
                _cArticulo = Convert.ToString(tdRowOferta["ARTICULO"]);
                _cSubfamilia = Convert.ToString(tdRowOferta["SUBFAMILIA"]);
                _cFamilia = Convert.ToString(tdRowOferta["FAMILIA"]);
                _cMarca = Convert.ToString(tdRowOferta["MARCA"]);

                _dFechaini = !tdRowOferta.IsNull("FECHAINI") ? Convert.ToDateTime(tdRowOferta["FECHAINI"]) : DateTime.MinValue;
                _dFechafin = !tdRowOferta.IsNull("FECHAFIN") ? Convert.ToDateTime(tdRowOferta["FECHAFIN"]) : DateTime.MaxValue;

                // Convert.ToDecimal, ToInt32 and ToBoolean throw on DBNull, so FACTOR, SUMAR,
                // CATALOGO, LINEA and REVISIONF must be non-null; only the two date columns are
                // null-checked.
                _nFactor = Convert.ToDecimal( tdRowOferta["FACTOR"] );
                _nSumar = Convert.ToInt32(tdRowOferta["SUMAR"]);
                _nCatalogo = Convert.ToInt32(tdRowOferta["CATALOGO"]);
                _nLinea = Convert.ToInt32(tdRowOferta["LINEA"]);

                _cDefinicion = Convert.ToString( tdRowOferta["DEFINICION"] );
                _lRevisionf = Convert.ToBoolean( tdRowOferta["REVISIONF"] );

                return true;
            }

            /// <summary>
            /// Upserts this line into FACTORPTOS of TUEFID: a SELECT on the nine key columns
            /// decides between UPDATE and INSERT. The key is read from the current property values,
            /// so after a key property of a loaded line is edited, a save writes to the row
            /// matching the new values.
            /// </summary>
            public bool _Save()
            {
                string cSQL; DataTable dt = new DataTable();
                string _cAliasFideliza = DB.CurrentAlias;
                DB.SQLChangeConnection("zallavia", false);

                // This existence check runs on "zallavia", whereas the setters' GESTION lookups
                // ran on whatever connection was current when they were assigned.
                cSQL = string.Format( " SELECT * FROM {0} ", DB.SQLDatabase("TUEFID", "FACTORPTOS" ) );
                cSQL += " WHERE ACTIVIDAD = " + DB.SQLString(_Actividad, 0 , ' ', false) + " ";
                cSQL += " AND CLIENTE = " + DB.SQLString( _Cliente, 0, ' ', false ) + " ";
                cSQL += " AND TARIFA = " + DB.SQLString( _Tarifa, 0, ' ', false ) + " ";
                cSQL += " AND ARTICULO = " + DB.SQLString( _Articulo, 0, ' ', false ) + " ";
                cSQL += " AND SUBFAMILIA = " + DB.SQLString( _Subfamilia, 0, ' ', false ) + " ";
                cSQL += " AND FAMILIA = " + DB.SQLString( _Familia, 0, ' ', false ) + " ";
                cSQL += " AND MARCA = " + DB.SQLString( _Marca, 0, ' ', false ) + " ";
                cSQL += " AND CATALOGO = " + DB.SQLString( _Catalogo, 0, ' ', false ) + " ";
                cSQL += " AND LINEA = " + DB.SQLString( _Linea, 0, ' ', false ) + " ";

                DB.SQLExec(cSQL, ref dt);

                if ( dt.Rows.Count > 0 )
                {   // Actualizar
                    cSQL = string.Format(" UPDATE {0} SET ", DB.SQLDatabase("TUEFID", "FACTORPTOS" ) );
                    // A date at its bound becomes NULL; any other date goes through DB.SQLString,
                    // the same formatting the key values use. The INSERT branch does the same.
                    cSQL += string.Format( "FECHAINI = {0}, ", _Fechaini > DateTime.MinValue ? DB.SQLString( _Fechaini, 0, ' ', false ) : "NULL" );
                    cSQL += string.Format( "FECHAFIN = {0}, ", _Fechafin < DateTime.MaxValue ? DB.SQLString( _Fechafin, 0, ' ', false ) : "NULL" );
                    cSQL += string.Format( "DEFINICION = {0}, ", DB.SQLString( _Definicion, 0, ' ', false ) );
                    // The text comes from the current culture, and replacing commas turns a comma
                    // decimal into a dot: a factor of one and a quarter printed as "1,25" becomes
                    // 1.25 in the SQL, while "1.25" under a dot culture is left as it is.
                    cSQL += string.Format( "FACTOR = {0}, ", _Factor.ToString().Replace(",", ".")  );
                    cSQL += string.Format( "SUMAR = {0}, ", DB.SQLString( _Sumar, 0, ' ', false ) );
                    cSQL += string.Format( "REVISIONF = '{0}' ", _Revisionf ? "true" : "false"  );

                    cSQL += " WHERE ACTIVIDAD = " + DB.SQLString(_Actividad, 0 , ' ', false) + " ";
                    cSQL += " AND CLIENTE = " + DB.SQLString( _Cliente, 0, ' ', false ) + " ";
                    cSQL += " AND TARIFA = " + DB.SQLString( _Tarifa, 0, ' ', false ) + " ";
                    cSQL += " AND ARTICULO = " + DB.SQLString( _Articulo, 0, ' ', false ) + " ";
                    cSQL += " AND SUBFAMILIA = " + DB.SQLString( _Subfamilia, 0, ' ', false ) + " ";
                    cSQL += " AND FAMILIA = " + DB.SQLString( _Familia, 0, ' ', false ) + " ";
                    cSQL += " AND MARCA = " + DB.SQLString( _Marca, 0, ' ', false ) + " ";
                    cSQL += " AND CATALOGO = " + DB.SQLString( _Catalogo, 0, ' ', false ) + " ";
                    cSQL += " AND LINEA = " + DB.SQLString( _Linea, 0, ' ', false ) + " ";
                }
                else
                {   // Insertar
                    // The column list and the VALUES below follow the same order, key columns
                    // first, so a new column must go in the same position in both.
                    cSQL = string.Format( "INSERT INTO {0} (" , DB.SQLDatabase( "TUEFID", "FACTORPTOS" ) );
                    cSQL += "ACTIVIDAD,CLIENTE,TARIFA,ARTICULO,SUBFAMILIA,FAMILIA,MARCA,CATALOGO,LINEA,FECHAINI,FECHAFIN,DEFINICION,FACTOR,SUMAR,REVISIONF";
                    cSQL += ") VALUES ( ";

                    cSQL += string.Format( " {0}, ", DB.SQLString( _Actividad, 0 , ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Cliente, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Tarifa, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Articulo, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Subfamilia, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Familia, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Marca, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Catalogo, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Linea, 0, ' ', false ) );

                    cSQL += string.Format( " {0}, ", _Fechaini > DateTime.MinValue ? DB.SQLString( _Fechaini, 0, ' ', false ) : "NULL" );
                    cSQL += string.Format( " {0}, ", _Fechafin < DateTime.MaxValue ? DB.SQLString( _Fechafin, 0, ' ', false ) : "NULL" );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Definicion, 0, ' ', false ) );
                    cSQL += string.Format( " {0}, ", _Factor.ToString().Replace(",", ".")  );
                    cSQL += string.Format( " {0}, ", DB.SQLString( _Sumar, 0, ' ', false ) );
                    cSQL += string.Format( " '{0}' ", _Revisionf ? "true" : "false"  );

                    cSQL += ");";
                }

                // The UPDATE or INSERT runs on "zallavia", like the existence SELECT above, and
                // the previous connection is restored afterwards.
                bool lRetorno = DB.SQLExec(cSQL);
                DB.SQLChangeConnection(_cAliasFideliza, false);
                return lRetorno;
            }

            /// <summary>
            /// Deletes the single row whose nine key columns match this line's current property
            /// values, running on "zallavia" and restoring the previous alias afterwards.
            /// </summary>
            public bool _Delete()
            {
                string _cAliasFideliza = DB.CurrentAlias;
                DB.SQLChangeConnection("zallavia", false);

                string cSQL = string.Concat( string.Format("DELETE FROM {0} ", DB.SQLDatabase( "TUEFID", "FACTORPTOS" ) ),
                " WHERE ACTIVIDAD = " + DB.SQLString(_Actividad, 0 , ' ', false) + " ",
                " AND CLIENTE = ", DB.SQLString( _Cliente, 0, ' ', false ), " ",
                " AND TARIFA = ", DB.SQLString( _Tarifa, 0, ' ', false ), " ",
                " AND ARTICULO = ", DB.SQLString( _Articulo, 0, ' ', false ), " ",
                " AND SUBFAMILIA = ", DB.SQLString( _Subfamilia, 0, ' ', false ), " ",
                " AND FAMILIA = ", DB.SQLString( _Familia, 0, ' ', false ), " ",
                " AND MARCA = ", DB.SQLString( _Marca, 0, ' ', false ), " ",
                " AND CATALOGO = ", DB.SQLString( _Catalogo, 0, ' ', false ), " ",
                " AND LINEA = ", DB.SQLString( _Linea, 0, ' ', false ), " " );

                // The DELETE runs on "zallavia" and the previous alias is restored afterwards.
                bool lRetorno = DB.SQLExec(cSQL);
                DB.SQLChangeConnection(_cAliasFideliza, false);
                return lRetorno;
            }

            /// <summary>
            /// Returns whether tcValor occurs in column tcCampo of any listed table of database
            /// tcDB. It runs on the current connection, and it is virtual so a subclass can replace
            /// the lookup.
            /// </summary>
            protected virtual bool _Existen_Registros( string tcDB, List<string> toList, string tcCampo, string tcValor)
            {
                DataTable dt = new DataTable();
                string cSQL = "";

                // Each table adds one SELECT, and the SELECTs are joined with UNION; for tables A
                // and B the query is SELECT c FROM A WHERE c = v UNION SELECT c FROM B WHERE c =
                // v. Every caller here passes one table.
                foreach ( string cValor in toList )
                {
                    if ( !string.IsNullOrEmpty(cSQL) )
                        cSQL += " UNION ";

                    cSQL += string.Format("SELECT {0} FROM {1} WHERE {2} = {3}", tcCampo, DB.SQLDatabase( tcDB, cValor ), tcCampo, DB.SQLString( tcValor, 0, ' ', false ) );
                }

                // A single returned row from any of the tables is enough to give true.
                DB.SQLExec(cSQL, ref dt);
                return dt.Rows.Count > 0;
            }
            #endregion
        }

        /// <summary>
        /// _Load rebuilds this list and _Save writes each element; as a BindingList it notifies
        /// bound controls of adds and removals.
        /// </summary>
        public BindingList<FactorPuntosLinea> _FactorPuntosLinea = new BindingList<FactorPuntosLinea>();

        /// <summary>
        /// Lower bound on FECHAINI for reading and deleting; DateTime.MinValue means no lower
        /// bound.
        /// </summary>
        private DateTime _dFechaMin;
        public DateTime _FechaMin
        {
            get { return _dFechaMin; }
            set { _dFechaMin = value; }
        }

        /// <summary>
        /// Upper bound on FECHAFIN for reading and deleting; DateTime.MaxValue means no upper
        /// bound.
        /// </summary>
        private DateTime _dFechaMax;
        public DateTime _FechaMax
        {
            get { return _dFechaMax; }
            set { _dFechaMax = value; }
        }

        #region "Métodos"

        /// <summary>
        /// With no bounds, _Load reads every FACTORPTOS row and _Save deletes every row before
        /// writing the list back.
        /// </summary>
        public FactorPuntos() 
        {
            _FechaMin = DateTime.MinValue;
            _FechaMax = DateTime.MaxValue;

            _Carga_Inicial();
        }

        public FactorPuntos( DateTime tdFechaMin, DateTime tdFechaMax )
        {
            // A reversed range collapses to its minimum. For a minimum T and an earlier maximum,
            // both bounds become T, so only rows with FECHAINI >= T and FECHAFIN <= T match.
            if ( tdFechaMax < tdFechaMin ) tdFechaMax = tdFechaMin;

            _FechaMin = tdFechaMin;
            _FechaMax = tdFechaMax;
            _Carga_Inicial();
        }

        /// <summary>
        /// Looks up the add-on by FIDELIZA._NombreAddOn; when it is not registered, _ofideliza
        /// stays null, and _Delete, which reads _ofideliza._AliasDB, depends on it being found.
        /// </summary>
        private void _Carga_Inicial()
        {
            object lo_Addon = AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
            if (lo_Addon != null) _ofideliza = (gardenix.fideliza.fideliza)lo_Addon;
        }

        public bool _Save()
        {
            bool llRetorno = true;
            // Every row in the loaded date range is deleted before any line is written. If a line's save then
            // fails, the rows saved before it stay and the rest are lost. The result is the AND of
            // every line's result, so a single failure returns false while the loop keeps saving
            // the remaining lines.
            _Delete();
            foreach ( FactorPuntosLinea oFactorPuntosLinea in _FactorPuntosLinea )
            {
                llRetorno &= oFactorPuntosLinea._Save();
            }
            return llRetorno;
        }

        /// <summary>
        /// Replaces the whole list with one new line per row from _Consultar_datos, so unsaved
        /// edits and lines added since the last load are discarded.
        /// </summary>
        public void _Load()
        {
            DataTable dt = new DataTable();
            dt = _Consultar_datos();

            _FactorPuntosLinea.Clear();
            FactorPuntosLinea oFactorPuntosLinea;

            foreach ( DataRow dr in dt.Rows )
            {
                oFactorPuntosLinea = new FactorPuntosLinea();
                // The result of the line's _Load is not checked; that method always returns true.
                oFactorPuntosLinea._Load(dr);
                _FactorPuntosLinea.Add( oFactorPuntosLinea );
            }
        }
        #endregion
        #region "Funciones privadas"
        /// <summary>
        /// Deletes the FACTORPTOS rows in the range from the database named by _ofideliza._AliasDB,
        /// on the current connection, passing the bounds as DateTime parameters. With neither bound
        /// set, cWhereAux stays empty and every row of the table is deleted.
        /// </summary>
        private bool _Delete() 
        {
            string cWhereAux = string.Empty;
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            // The conditions match those in _Consultar_datos. Under SQL comparison rules, a row
            // with NULL in FECHAINI or FECHAFIN fails any bound set on that column and is not
            // deleted.
            if ( _FechaMin > DateTime.MinValue )
            {
                cWhereAux = "WHERE FECHAINI >= @fechamin ";
                loParams.Add( new DB.QueryParams( "@fechamin", DB.SQLString( _FechaMin, 0, ' ', false ), SqlDbType.DateTime ) );
            }
            if ( _FechaMax < DateTime.MaxValue )
            {
                // Picks WHERE or AND depending on whether the lower bound was added; with only an
                // upper bound the clause is " WHERE  FECHAFIN <= @fechamax ".
                cWhereAux += string.IsNullOrEmpty(cWhereAux) ? " WHERE " : " AND ";
                cWhereAux += " FECHAFIN <= @fechamax ";
                loParams.Add( new DB.QueryParams( "@fechamax", DB.SQLString( _FechaMax, 0, ' ', false ), SqlDbType.DateTime ) );
            }
            if ( !DB.SQLExecParams( "Delete from " + DB.SQLDatabase( _ofideliza._AliasDB, "FACTORPTOS" ) + " " + cWhereAux, loParams ) )
            {
                return false;
            }

            return true;

        }


        /// <summary>
        /// Reads FACTORPTOS from TUEFID on the current connection. The range is inlined as date
        /// literals here, whereas _Delete uses parameters, and a missing bound leaves that side of
        /// the range open.
        /// </summary>
        private DataTable _Consultar_datos()
        //===>Función que consulta los datos de la tabla FACTORPTOS y los devuelve en un dataTable
        {
            DataTable dt = new DataTable();
            string cWhereAux = string.Empty;

            if ( _FechaMin > DateTime.MinValue )
            {
                cWhereAux = string.Format("WHERE FECHAINI >= {0} ",  DB.SQLString( _FechaMin, 0, ' ', false ) );

            }

            if ( _FechaMax < DateTime.MaxValue )
            {
                cWhereAux += string.IsNullOrEmpty(cWhereAux) ? " WHERE " : " AND ";
                cWhereAux += string.Format(" FECHAFIN <= {0} ",  DB.SQLString( _FechaMax, 0, ' ', false ) );
            }

            DB.SQLExec( string.Format("SELECT * FROM {0} {1} ", DB.SQLDatabase("TUEFID", "FACTORPTOS"), cWhereAux ), ref dt, 0 );
            return dt;
        }
        #endregion
        #region "Imprimir Factores"
        /// <summary>
        /// Runs a fresh query of the stored rows in the range rather than reading
        /// _FactorPuntosLinea, so edits to the list that have not been saved do not appear.
        /// </summary>
        public DataTable _Print()
        {
            //===>Llamar a la función privada que realiza el cálculo
            return _Consultar_datos();
        }
        #endregion
    }    
}
