/*
 * Builds the credit-excess listing of customers. It reads customers from CLIENTES with the screen
 * filters and options applied, then gets each customer's pending risk from a cached calculator and
 * marks the row as excluded or exceeded. It then groups or totals the rows by currency and/or
 * salesperson, can insert a summary row for each invoicing customer above its customers, and
 * finally computes the excess percentage. _DataTable drives the whole process and must call
 * RecuperarOpciones before adding the option-dependent WHERE clauses. The remaining overrides
 * supply captions, masks, hidden columns, the row colour rule and the report file.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Drawing;
    using brinoria.db;
    using brinoria.global;
    using brinoria.ewbase;
    using brinoria.listados.Clases;
    using brinoria.interficies;

    /// <summary>
    /// Clase para mostrar el listado "Excedidos en Credito".
    /// </summary>
    public class ExcedidosEnCredito : Listados
	{
        /// <summary>
        /// Option flags are read again from the screen by RecuperarOpciones on every _DataTable
        /// call.
        /// </summary>
        private bool _incluirClientesConLimiteZero;
        private bool _soloExcedidosEnCredito;
        private bool _desglosarClientesDelClienteFactura;
        private bool _agruparPorVendedor;
        /// <summary>
        /// This is true only when neither "include zero limit" nor "only exceeded" is selected;
        /// ConsultarRiesgoCuenta then excludes customers without a credit limit.
        /// </summary>
        private bool _mostrarTodosCreditoInformado;
        /// <summary>
        /// This is the progress step per processed row, 99 divided by the row count, so the per-row
        /// notifications reach at most 99.
        /// </summary>
        private decimal _progresoTotal;
        private int _iteracionProgreso;

        /// <summary>
        /// A new calculator is built on every run from that run's customer codes, precalculated
        /// once, and then queried row by row.
        /// </summary>
        private cliente.Clases.LimiteDeCreditoConCacheClientes _calculadorRiesgo;

        /// <summary>
        /// Read once at construction; it is used as the currency of customers whose IDIOMA is
        /// empty.
        /// </summary>
        private readonly string _monedaEmpresa = Convert.ToString( EW_GLOBAL._GetVariable( "wc_moneda" ) );
        private readonly bool _trabajarConDepositos = Convert.ToBoolean( EW_GLOBAL._GetVariable( "wl_depositos" ) );
        /// <summary>
        /// Accumulated SQL WHERE fragment, each piece starting with AND; it is appended after
        /// "WHERE 1=1" in the main query.
        /// </summary>
        private string _filtros = string.Empty;

        /// <summary>
        /// A new dictionary is returned on each read; its key is matched in _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons => new Dictionary<string, string>
        {
            { Pantalla.LimiteDeCredito.ToString(), "&Ver límite de crédito" }
        };

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ExcedidosEnCredito"/>.
        /// </summary>
        public ExcedidosEnCredito() => _Pantalla = "EXCESO";

        /// <summary>
        /// Acts only for the credit-limit key. It takes the code from the row's "cliente" column
        /// when that column exists, and navigates only if the code is not blank and the customer
        /// record exists. Rows whose code was blanked by DesplazarCodigoAlNombre therefore do
        /// nothing.
        /// </summary>
        public override void _Navigate( string tcKeyNavigate, DataRow trRowList )
        {
            if( tcKeyNavigate == Pantalla.LimiteDeCredito.ToString() )
            {
                string lcCodigoCliente = "";
                if( trRowList.Table.Columns.Contains( "cliente" ) )
                {
                    lcCodigoCliente = Convert.ToString( trRowList[ "cliente" ] );
                }

                if( !string.IsNullOrWhiteSpace( lcCodigoCliente ) && ewbase.ewMante._ExisteRegistro<cliente.Cliente>( lcCodigoCliente ) )
                {
                    _Navegar( Pantalla.LimiteDeCredito, new List<string> { lcCodigoCliente }, null );
                }
            }
        }

        public override DataTable _DataTable()
        {
            string lcSQLCursor = string.Empty;
            DataTable loCursor = new DataTable();

            // The reset stops filters from a previous run being appended twice.
            _filtros = string.Empty;
            RecuperarOpciones();
            RecuperarFiltros( "CLIENTES" );

            // Without the "include zero limit" option, customers with CREDITO 0 are left out in
            // SQL, before any risk is calculated.
            if( !_incluirClientesConLimiteZero )
            {
                _filtros +=
                    " AND CLIENTES.CREDITO != 0 ";
            }

            // Without the breakdown option, only customers with no invoicing customer, or that are
            // their own invoicing customer, are read.
            if( !_desglosarClientesDelClienteFactura )
            {
                _filtros +=
                    " AND (CLIENTES.CLIFINAL = '' OR CLIENTES.CLIFINAL = CLIENTES.CODIGO) ";
            }

			List<string> lcAcumulados;

			string lcCamposMoneda = string.Empty;
            bool llDivisasEmpresa = false;
			// When all currencies or a non-company currency is selected, the currency name and
			// divisa columns are added, and the flag later chooses grouping by currency.
			if( _DivisaConfig._DivisaTodas || !_DivisaConfig._EsDivisaEmpresa() )
			{
                llDivisasEmpresa = true;
				lcCamposMoneda = ", MONEDA.NOMBRE as nombremoneda, " + Divisa._ObtenerSqlDivisa( "MONEDA", "divisa" ) + " ";
			}
            // clifinal falls back to the customer's own code and moneda falls back to the company
            // currency. pendiente, exceso, excluir, excedido and porcentaje are placeholders
            // filled later. The ORDER BY keeps rows of the same currency, salesperson and
            // invoicing customer next to each other.
            if( DB.SQLExec(
                     "SELECT " +
                     "(CASE CLIENTES.CLIFINAL WHEN '' THEN CLIENTES.CODIGO ELSE CLIENTES.CLIFINAL END) AS clifinal, " +
                     "CLIENTES.CODIGO AS cliente, " +
                     "CLIENTES.NOMBRE as nombre, " +
                     "CAST(CLIENTES.CREDITO as DECIMAL) as credito," +
                     ( _agruparPorVendedor ? "COALESCE(VENDEDOR.CODIGO, '') as codigovendedor, COALESCE(VENDEDOR.NOMBRE,'Sin vendedor') as nombrevendedor, " : " " ) +
                     "CAST(0 AS DECIMAL) as pendiente, CAST(0 AS DECIMAL) as exceso, CAST(0 AS BIT) as excluir, CAST(0 AS BIT) as excedido, CAST(0 AS DECIMAL) as porcentaje, " +
                     $"(CASE CLIENTES.CLIFINAL WHEN '' THEN CAST(0 AS BIT) ELSE CAST(1 AS BIT) END) as clientefactura, (CASE CLIENTES.IDIOMA WHEN '' THEN '{_monedaEmpresa}' ELSE CLIENTES.IDIOMA END) AS moneda " + lcCamposMoneda +
                     "FROM " + DB.SQLDatabase( "GESTION", "CLIENTES" ) + " CLIENTES " +
                     "LEFT JOIN " + DB.SQLDatabase( "GESTION", "MONEDA" ) + " MONEDA on CLIENTES.idioma = MONEDA.codigo " +
                     ( _agruparPorVendedor ? "LEFT JOIN " + DB.SQLDatabase( "GESTION", "VENDEDOR" ) + " VENDEDOR on CLIENTES.vendedor = VENDEDOR.CODIGO " : " " ) +
                     "WHERE 1=1 " + _filtros + " " +
                     "ORDER BY CLIENTES.IDIOMA, " + ( _agruparPorVendedor ? "VENDEDOR.CODIGO, " : "" ) +" clifinal ASC, cliente ASC ", ref loCursor ) && loCursor.Rows.Count > 0 )
            {
                var rows = loCursor.AsEnumerable().Cast<DataRow>().ToList();
                int lnItemCount = loCursor.Rows.Count;
                NotificacionProgreso_Iniciar( lnItemCount );

                List<string> codigosClientes =
                    rows
                    .Select( r => r.Field<string>( "cliente" ).TrimEnd() )
                    .ToList();
                // All codes are precalculated in one pass, so the per-row _Calcular calls in
                // ConsultarRiesgoCuenta only switch customer and currency.
                _calculadorRiesgo = new cliente.Clases.LimiteDeCreditoConCacheClientes( codigosClientes );
                _calculadorRiesgo.PreCalcular();

                foreach( DataRow row in rows )
                {
                    ConsultarRiesgoCuenta( row );
                }
            }

            // The filter keeps the rows that ConsultarRiesgoCuenta did not flag, and ToTable
            // copies them into a new table, so the earlier row objects are no longer in loCursor.
            var loAuxiliarView = loCursor.DefaultView;
            loAuxiliarView.RowFilter = "";
            loAuxiliarView.RowFilter = "excluir = 0";
            loCursor = loAuxiliarView.ToTable();

            lcAcumulados = new List<string> { "pendiente", "exceso" };

            if ( llDivisasEmpresa )
			{
                if (_agruparPorVendedor)
                {
                    List<string> loGroupField = new List<string> { "moneda", "codigovendedor" };
                    List<string> loGroupFieldName = new List<string> { "nombremoneda", "nombrevendedor" };

                    // Grouping by currency and salesperson adds title rows, and both group levels
                    // are accumulated on pendiente and exceso.
                    loCursor = loCursor.__Agrupar(loGroupField, loGroupFieldName, lcAcumulados, true, "titulo");

                    // Title handling leaves some rows with a null bold value; setting them to
                    // false lets the Field<bool> reads below and in the breakdown step run on
                    // every row.
                    loCursor.AsEnumerable().Cast<DataRow>().Where(r => r["bold"] == DBNull.Value).ToList().ForEach(r => r["bold"] = false);

                    loCursor.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool>("bold")).ToList().ForEach(r =>
                    {
                        // Group title rows show their title in the code column.
                        r.SetField("cliente", r.Field<string>("titulo"));
                    });
                }
                else
                {
                    // Groups by currency only; each bold total row then shows the currency name in
                    // the code column.
                    loCursor = loCursor.__Agrupar("moneda", "nombremoneda", lcAcumulados, true, true );

                    loCursor.AsEnumerable().Cast<DataRow>().Where( r => r.Field<bool>( "bold" ) ).ToList().ForEach( r =>
                    {
                        r.SetField( "cliente", r.Field<string>( "nombremoneda" ) );
                    } );
                }
			}
            else
            {
                if (_agruparPorVendedor)
                {
                    List<string> loGroupField = new List<string> { "codigovendedor" };
                    List<string> loGroupFieldName = new List<string> { "nombrevendedor" };

                    loCursor = loCursor.__Agrupar(loGroupField, loGroupFieldName, lcAcumulados, true, "titulo");

                    loCursor.AsEnumerable().Cast<DataRow>().Where(r => r["bold"] == DBNull.Value).ToList().ForEach(r => r["bold"] = false);

                    loCursor.AsEnumerable().Cast<DataRow>().Where(r => r.Field<bool>("bold")).ToList().ForEach(r =>
                    {
                        r.SetField("cliente", r.Field<string>("titulo"));
                    });
                }
                else
                {
                    // Without currency or salesperson grouping, only a single "TOTAL PENDIENTE"
                    // row summing pendiente and exceso is added.
                    loCursor = loCursor.__Totalizar( lcAcumulados, 1, "TOTAL PENDIENTE", Listados._Operacion_Calculo.Suma, "" );
                }
            }


            if ( _desglosarClientesDelClienteFactura )
            {
                // The step only runs if at least one row belongs to another invoicing customer,
                // meaning its CLIFINAL was not empty.
                if( loCursor.AsEnumerable().Cast<DataRow>().Any( r => r[ "clientefactura" ] != DBNull.Value && r.Field<bool>( "clientefactura" ) ) )
                {
                    // Non-bold rows are grouped by trimmed clifinal, and only groups of two or
                    // more are kept. For example, A (clifinal A, pendiente 100, exceso 20) and B
                    // (clifinal A, pendiente 50, exceso -10) give group A with pendiente 150 and
                    // exceso 10.
                    var loClientesFactura =
                        loCursor.AsEnumerable().Cast<DataRow>()
                            .Where( r => r[ "bold" ] == DBNull.Value || !r.Field<bool>( "bold" ) )
                            .GroupBy( c => c.Field<string>( "clifinal" ).TrimEnd() )
                            .Where( grp => grp.Count() > 1 )
                            .Select( gcs => new { key = gcs.Key, pendiente = gcs.Sum( x => x.Field<decimal>( "pendiente" ) ), exceso = gcs.Sum( x => x.Field<decimal>( "exceso" ) ), rows = gcs.ToList() } )
                            .ToList();
                    foreach( var odMainGroup in loClientesFactura )
                    {
                        // Each group must contain the invoicing customer's own row, because
                        // ObtenerRowPrincipal uses First(), which throws when nothing matches. The
                        // new row copies that customer's code and name, and its credito is left
                        // empty.
                        DataRow lrNew = ObtenerRowPrincipal( odMainGroup.rows ).Table.NewRow();
                        lrNew[ "cliente" ] = ObtenerRowPrincipal( odMainGroup.rows )[ "cliente" ];
                        lrNew[ "clifinal" ] = ObtenerRowPrincipal( odMainGroup.rows )[ "cliente" ];
                        lrNew[ "nombre" ] = ObtenerRowPrincipal( odMainGroup.rows )[ "nombre" ];
                        lrNew[ "pendiente" ] = odMainGroup.pendiente;
                        lrNew[ "exceso" ] = odMainGroup.exceso;

                        // Every row of the group, including the main customer, becomes a sub-line:
                        // its code moves into the name and its code cell is cleared.
                        odMainGroup.rows.ForEach( r =>
                        {
                            DesplazarCodigoAlNombre( r );
                        } );

                        // La primera row tiene que ser insertada en el principio para dar contexto de subnivel hacia el informe
                        int lnIndice = odMainGroup.rows.Min( r => r.Table.Rows.IndexOf( r ) );
                        // The summary row goes in at the lowest current index of the group; for
                        // rows at 4 and 5 it goes to 4 and pushes them down. Because of the shift,
                        // IndexOf is worked out again for each group.
                        odMainGroup.rows.First().Table.Rows.InsertAt( lrNew, lnIndice );
                    }
                }
            }

            // The percentage is computed for every row, group and total rows included.
            foreach( DataRow row in loCursor.AsEnumerable() )
            {
                CalcularPorcentaje( row );
            }

            NotificacionProgreso_Finalizar();

            return loCursor;
        }

        /// <summary>
        /// Rows with a null exceso or pendiente are skipped. A negative exceso is stored as 0, and
        /// a zero pendiente divides by 1: pendiente 1200 and exceso 200 give 16.67, while pendiente
        /// 0 and exceso 0 give 0.
        /// </summary>
        private void CalcularPorcentaje( DataRow row )
        {
            if( row[ "exceso" ] == DBNull.Value || row[ "pendiente" ] == DBNull.Value )
            {
                return;
            }

            decimal pnExceso = Convert.ToDecimal( row[ "exceso" ] );
            if( pnExceso.CompareTo( 0 ) < 0 )
            {
                row[ "exceso" ] = pnExceso = 0;
            }

            decimal lnPendiente = Convert.ToDecimal( row[ "pendiente" ] );
            if( lnPendiente.Equals( 0m ) )
            {
                lnPendiente = 1;
            }

            row[ "porcentaje" ] = ( pnExceso * 100 ) / lnPendiente;
        }

        /// <summary>
        /// Returns the first row whose code equals its clifinal, which is the invoicing customer
        /// itself.
        /// </summary>
        private DataRow ObtenerRowPrincipal( List<DataRow> registros )
        {
            return
                registros
                    .Where( r => r.Field<string>( "cliente" ).Equals( r.Field<string>( "clifinal" ) ) )
                    .First();
        }

        /// <summary>
        /// For example, cliente "C01" with nombre "Norte" becomes nombre "C01 - Norte" with an
        /// empty code, and the row is marked as a customer of an invoicing customer.
        /// </summary>
        private void DesplazarCodigoAlNombre( DataRow registro )
        {
            registro.SetField( "nombre", registro.Field<string>( "cliente" ) + " - " + registro.Field<string>( "nombre" ) );
            registro.SetField( "cliente", "" );
            registro.SetField( "clientefactura", true );
        }

        /// <summary>
        /// Called once per query row. It sets the calculator's customer and currency, runs it, and
        /// stores _Total as pendiente.
        /// </summary>
        private void ConsultarRiesgoCuenta( DataRow registro )
        {
            NotificacionProgreso_Incrementar();

			string pcCliente = registro.Field<string>( "cliente" ).TrimEnd();
			string pcIdioma = registro.Field<string>( "moneda" ).TrimEnd();
            decimal lnLimiteCliente = registro.Field<decimal>( "credito" );

            _calculadorRiesgo._CodigoCliente = pcCliente;
            _calculadorRiesgo._Idioma = pcIdioma;
            _calculadorRiesgo._Calcular();

            registro.SetField( "pendiente", _calculadorRiesgo._Total );

            // Excess is the total minus the limit, except that a zero total gives 0. A total of
            // 1500 with a limit of 1000 gives 500, and a total of 800 gives -200.
            decimal lnExceso = _calculadorRiesgo._Total.Equals( 0m ) ? 0 : _calculadorRiesgo._Total - lnLimiteCliente;
            registro.SetField( "exceso", lnExceso );

            // In the default mode, only customers with a zero limit are excluded. With just
            // "include zero limit" selected, neither branch runs and no row is excluded.
            if( _mostrarTodosCreditoInformado )
            {
                registro.SetField( "excluir", lnLimiteCliente.Equals( 0m ) );
            }
            else if( _soloExcedidosEnCredito )
            {
                // Rows with excess at or below 0 are excluded. excedido, which drives the pink
                // highlight, is set only when the limit is positive and the excess is positive.
                var loCreditoInformado = lnLimiteCliente.CompareTo( 0 ) > 0;
                var lnCalculoSobrepasado = lnExceso.CompareTo( 0 ) <= 0;

                registro.SetField( "excluir", lnCalculoSobrepasado );
                registro.SetField( "excedido", loCreditoInformado && !lnCalculoSobrepasado );
            }
		}

        private void NotificacionProgreso_Finalizar()
        {
            // This runs even when the query returned no rows and Iniciar was never called.
            _lisObservadores.ForEach( loEle => loEle.OnCompleted() );
        }

        private void NotificacionProgreso_Incrementar()
        {
            _iteracionProgreso++;
            // With 200 rows the step is 0.495, so row 100 gives 49.5 and Convert.ToInt32 rounds it
            // to even, 50; the last row gives 99.
            var lnProgres = Convert.ToInt32( _iteracionProgreso * _progresoTotal );
            _lisObservadores.ForEach(
                loEle => loEle.OnNext( new ProgresoProceso( this, "", lnProgres, "" ) ) );
        }

        private void NotificacionProgreso_Iniciar( int numeroDeRegistros )
        {
            _iteracionProgreso = 0;
            // This is only called when the query returned rows, so the divisor is never zero.
            _progresoTotal = 99.0m / numeroDeRegistros;

            _lisObservadores.ForEach( loEle => loEle.OnStart() );
        }

        /// <summary>
        ///  Contiene los dictionary interno con los colores que se seleccionaran en distintas relaciones de condiciones
        /// </summary>
        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            // The getter always returns this fixed rule, painting rows with excedido true light
            // pink with black text; the setter only forwards to the base.
            get
            {
                return new Dictionary<string, Dictionary<string, object>>()
				{
					{ "[excedido] = true",
						new Dictionary<string, object>()
						{
							{ "backcolor", Color.LightPink },
							{ "forecolor", Color.Black }
						}
					}
				};
            }
            set
            {
                base.AnalisisResultados = value;
            }
        }

		//-----------------------------------------------------------------------------------------
        /// <summary>
        ///  Se encarga de poner a No visible una o mas columnas 
		/// </summary> 
		//-----------------------------------------------------------------------------------------
        public override void _SetVisibilityColumns( List<string> toListColumsNoVisibles = null )
        {
            // The argument is ignored; excedido and clientefactura are always the columns hidden.
            base._SetVisibilityColumns( new List<string> { "excedido", "clientefactura" } );
        }

        public override string _ReportFile
        {
            get { return "list_excedidos_credito.report"; }
        }

		public override List<string> _ReportColumns
		{
			get
			{
				var loIReportColumns = new List<string>();

				loIReportColumns.Add( "cliente" );
				loIReportColumns.Add( "nombre" );
				loIReportColumns.Add( "pendiente" );
				loIReportColumns.Add( "credito" );
				loIReportColumns.Add( "exceso" );
                loIReportColumns.Add( "excedido" );
                loIReportColumns.Add( "clientefactura" );
                loIReportColumns.Add( "porcentaje" );

				// Reading this property also resets _dicDefEntidades, linking the cliente column
				// to CLIENTES.CODIGO.
				_dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    { "cliente", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false } },
                };

				return loIReportColumns;
			}
		}
		#region SetColumnCaptions
		//-----------------------------------------------------------------------------------------
		/// <summary>
		///  Se encarga de colocar los captions a las columnas del informe
		/// </summary>
		//-----------------------------------------------------------------------------------------
		public override void _SetColumnCaptions( Dictionary<string, string> tldTranslate = null )
		{
			// Only these columns get captions, and the tldTranslate argument is not passed on.
			var loDicColumnsDescriptions = new Dictionary<string, string>
			{
				{ "cliente", "Código" },
				{ "nombre", "Cliente" },
				{ "pendiente", "Pendiente" },
				{ "credito", "Crédito" },
				{ "exceso", "Exceso" },
                { "porcentaje", "%" }
			};

			base._SetColumnCaptions( loDicColumnsDescriptions );
		}
		#endregion
		#region SetColumnMasks
		//-----------------------------------------------------------------------------------------
		/// <summary>
		///  Se encarga de colocar las medidas de visualización a las columnas
		/// </summary>
		//-----------------------------------------------------------------------------------------
		public override void _SetColumnMasks()
		{
			// Nothing is done until a result table exists. Each masked column must not already
			// hold a "Mascara" property, because Add throws on a duplicate key.
			if( _Resultados == null ) return;

			foreach( DataColumn loColumna in _Resultados.Columns )
			{
				string lcColumnName = loColumna.ColumnName.ToString().Trim();

				switch( lcColumnName )
				{
                    case "pendiente":
                    case "credito":
                    case "exceso":
                        loColumna.ExtendedProperties.Add( key: "Mascara", value: this._Mascara_Importe );
                        break;
                    case "porcentaje":
                        loColumna.ExtendedProperties.Add( key: "Mascara", value: this._Mascara_TPC );
                        break;
                }
            }

            base._SetColumnMasks();
		}
		#endregion
		#region SetColumnWidth
		//-----------------------------------------------------------------------------------------
		/// <summary>
		///  Se encarga de colocarle el width a las columnas del informe 
		/// </summary>
		//-----------------------------------------------------------------------------------------
		public override void _SetColumnWidth( Dictionary<string, int> tldTranslate = null )
		{
			Dictionary<string, int> loDicColumnsWidth = new Dictionary<string, int>()
			{
				{ "cliente", 60 },
				{ "pendiente", 80 },
				{ "credito", 80 },
                { "exceso", 80 },
                { "porcentaje", 60 }
			};

			base._SetColumnWidth( tldTranslate );
		}
		#endregion

		//-----------------------------------------------------------------------------------------
		/// <summary>
		///  Se encarga de la puesta a punto de la pantalla
		/// </summary>
		//-----------------------------------------------------------------------------------------
		public override void _SetDefaultValues( Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null )
		{
			base._SetDefaultValues( toControlsFiltros, toControlsOpciones );

            // For an accounting advisor, the postal code, route, agency and activity filters are
            // hidden.
            if ( EsAsesorContable() )
			{
				_ModificarControlFiltros( toControlsFiltros, "txtCPostalDesdeHasta", "Visible", false );
				_ModificarControlFiltros( toControlsFiltros, "txtRutaDesdeHasta", "Visible", false );
				_ModificarControlFiltros( toControlsFiltros, "txtAgenciaDesdeHasta", "Visible", false );
				_ModificarControlFiltros( toControlsFiltros, "txtActividadDesdeHasta", "Visible", false );
			}
		}

		#region EsAsesorContable
		//-----------------------------------------------------------------------------------------
		/// <summary>
		///  Se encarga de comportar el filtro como un asesor contable
		/// </summary>
		/// <returns>
		///  True si esta configurado el filtro como un asesor contable, o sea o es solucion 1 o variable mayor que 0
		/// </returns>
		//-----------------------------------------------------------------------------------------

		private bool EsAsesorContable()
		{
            // Returns true when the solution number is 1 or lower, or when the wn_AsesorContable
            // variable is above 0.
            int liAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            return (EW_GLOBAL._Solucion <= 1 || liAsesorContable > 0);
        }
		#endregion

		private void RecuperarOpciones()
        {
            // Each option defaults to false when not set; these strings are the screen's option
            // keys.
            _incluirClientesConLimiteZero = _Opcion_Logico( "lClientesconlimited", false );
            _soloExcedidosEnCredito = _Opcion_Logico( "lSoloexcedidosencre", false );
            _desglosarClientesDelClienteFactura = _Opcion_Logico( "lDesglosarclientesd", false );
            _agruparPorVendedor = _Opcion_Logico( "lAgruparporvendedor", false );
            // For example, with both options unchecked this is true, and ConsultarRiesgoCuenta
            // will exclude zero-limit customers.
            _mostrarTodosCreditoInformado = !_incluirClientesConLimiteZero && !_soloExcedidosEnCredito;
        }

        private void RecuperarFiltros( string alias )
        {
            // Each filter fragment is built on the given table alias, with currency filtered on
            // idioma.
            _filtros += _Filtro_String( _Filtros, _Tipo_Filtro_String.Cliente, alias, "codigo" );
            _filtros += _Filtro_String( _Filtros, _Tipo_Filtro_String.Vendedor, alias, "vendedor" );
            _filtros += _Filtro_String( _Filtros, _Tipo_Filtro_String.Ruta, alias, "ruta" );
            _filtros += _Filtro_String( _Filtros, _Tipo_Filtro_String.CodigoPostal, alias, "codpost" );
            _filtros += _Filtro_String( _Filtros, _Tipo_Filtro_String.Agencia, alias, "agencia" );
            _filtros += _DivisaConfig.ObtenerFiltroDivisa( "idioma", alias );
            
            // The activity filter is built on alias "ac" of acti_cli. If it is exactly the
            // empty-activity condition, customers with any activity rows are left out. Any other
            // non-empty filter keeps only customers with a matching activity row.
            string actividadFiltro = _Filtro_String( _Filtros, _Tipo_Filtro_String.Actividad, "ac", "actividad" );
            if( actividadFiltro.Trim() == "And ac." + "actividad".TrimEnd() + " = ''" )
            {
                _filtros =
                    _filtros + " AND " + alias + "." + "codigo".TrimEnd() + " NOT IN " +
                    "( " +
                        "SELECT ac.cliente as codigo " +
                        "FROM " + DB.SQLDatabase( "acti_cli" ) + " AS ac " +
                        "WHERE 1=1 " +
                    ") ";
            }
            else if( !string.IsNullOrEmpty( actividadFiltro ) )
            {
                _filtros =
                    _filtros + " AND " + alias + "." + "codigo".TrimEnd() + " IN " +
                    "( " +
                        "SELECT ac.cliente as codigo " +
                        "FROM " + DB.SQLDatabase( "acti_cli" ) + " AS ac " +
                        "WHERE 1=1 " + actividadFiltro + " " +
                    ") ";
            }
        }
    }
}
