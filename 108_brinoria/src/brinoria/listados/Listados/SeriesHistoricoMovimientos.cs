/*
 * Builds the serial-number movement history listing. _DataTable reads HISSERIE rows for the
 * consolidated companies, narrowed by date, user, serial and the document-type and movement-type
 * options, and joins warehouse names and, when wl_torbetro is set, client ERP codes. After the
 * query, assembly rows with no number take their model code as the number. Rows with no document
 * date then get one looked up through the nested InfoRegistroHisserie, which picks a query per
 * document type from DOC and NUM. The captions, column list, filter combos and report file tune
 * the base listing, and _Navigate opens the source document of a chosen row from its DOC, NUM,
 * CUENTA and MODELO values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.netvfp;
using System.Collections;
using brinoria.reports;
using brinoria.objetos;

using brinoria.ewbase;

namespace brinoria.listados.Listados
{
    public class SeriesHistoricoMovimientos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Builds the caption map for the listing columns and hands it to the base; the cost and
        /// price captions carry the symbol of the global currency, e.g. "Coste (X)" where X is that
        /// symbol.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            string lcMoneda = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo);

            Dictionary<string, string> olDic = new Dictionary<string, string> {
            {"doc", "Documento"}
            ,{"fechadoc", "Fecha"}
            ,{"fecha", "Fecha movimiento"}
            ,{"observa", "Observaciones"}
            ,{"num", "Número"}
            ,{"cuenta", "Destinatario"}
            ,{"nombre_almacen", "Nombre"}
            ,{"coste", $"Coste ({lcMoneda})"}
            ,{"precio", $"Precio ({lcMoneda})"}
            };
            base._SetColumnCaptions(olDic);
        }

        public override DataTable _DataTable()
        {
            DataTable oloTable = new DataTable();
            string lcWhere = string.Empty;
            object loObjParam = null;

            // The option arrives as a number; when the key is absent lcTipoDoc stays empty and
            // adds nothing to the WHERE clause.
            _Opciones.TryGetValue("nTodosCompraVentaD", out loObjParam);
            int liAltaBajaModi = 0;
            string lcTipoDoc = string.Empty;
            if (loObjParam != null)
            {
                lcTipoDoc = Convert.ToString(loObjParam).ToLower().Trim();
                loObjParam = null;

                // The text is parsed to int and back to a numeric string, so Enum.Parse maps it to
                // the eFiltroTipoDocumento member with that value, e.g. option 3 selects the
                // member whose value is 3; that member's filter literal is appended after the
                // other conditions.
                liAltaBajaModi = Convert.ToInt32(lcTipoDoc);
                lcTipoDoc = ((eFiltroTipoDocumento)Enum.Parse(typeof(eFiltroTipoDocumento), Convert.ToString(liAltaBajaModi))).__GetLiteralFiltro();
            }


            string lcAltaBajaModi = string.Empty;
            _Opciones.TryGetValue("nTodosAltaBajaModi", out loObjParam);
            if (loObjParam != null)
            {
                lcAltaBajaModi = Convert.ToString(loObjParam).ToLower().Trim();
                loObjParam = null;

                // The movement-type option text is parsed as an eFiltroTipoMovimiento and replaced
                // by its filter literal; when the option is absent the string stays empty.
                lcAltaBajaModi = ((eFiltroTipoMovimiento)Enum.Parse(typeof(eFiltroTipoMovimiento), lcAltaBajaModi)).__GetLiteralFiltro();
            }

            //Filtros

            lcWhere += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "hs", "fecha", Clases.Listados._Operador_Condicional.And);
            // Each filter helper returns a fragment on the hs alias joined with And; the fragments
            // are concatenated in order onto the consolidation condition that starts the WHERE
            // clause.
            lcWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Usuario, "hs", "usuario", Clases.Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.SerieArticulo, "hs", "serie", Clases.Listados._Operador_Condicional.And, false);

            // With wl_torbetro set, the client's ERP code replaces the account when a matching client
            // exists, falling back to the stored account.
            string cuentaOrCliente = (_lTorbetro) ? DB.SQLNvl("cl.clienteerp", "hs.cuenta") : " hs.cuenta ";

            // The CASE turns the A/M/B codes into words, and any other code yields NULL. The
            // warehouse join is LEFT, so movements without a matching warehouse keep a null
            // nombre_almacen. The ORDER BY puts each serial's newest movement first, with the time
            // cast to DateTime to order within a day and OBSERVA breaking ties. Post-processing
            // runs only when the query succeeds and returns rows.
            if (DB.SQLExec(
                        "SELECT hs.empresa, hs.serie, hs.fechadoc, hs.fecha, hs.hora, hs.observa, " +
                                "CASE hs.movimiento WHEN 'A' THEN 'Alta' WHEN 'M' THEN 'Modificación' WHEN 'B' THEN 'Baja' END AS movimiento, " +
                                "hs.documento AS doc, hs.numero AS num, " + cuentaOrCliente + " as cuenta " +
                                ",hs.coste,hs.precio,hs.usuario,hs.ordenador, hs.almacen, hs.modelo, al.nombre as nombre_almacen " +
                        "FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " hs " + ((_lTorbetro) ? " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cl ON hs.cuenta = cl.codigo " : "") +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " as al ON hs.almacen = al.codigo " +
                        "WHERE " + EW_GLOBAL._Consolida("hs.Empresa") + lcWhere +
                        lcAltaBajaModi + lcTipoDoc +
                         " ORDER BY SERIE ASC, FECHA DESC,  CAST(HORA AS DateTime) DESC, OBSERVA DESC"
                                   , ref oloTable) && oloTable.Rows.Count > 0)
            {
                // Incomplete assembly rows are gathered first so that num can take the model code.
                // This must happen before the date lookup, because for MONTAJE the lookup matches
                // COSTEMOD.MODELO against the number.
                List<DataRow> modelosInvalidos = oloTable.AsEnumerable()
                    .Cast<DataRow>()
                    .Where(r => MovimientoDeModeloIncompleto(r))
                    .ToList();

                if(modelosInvalidos != null && modelosInvalidos.Any())
                {
                    modelosInvalidos.ForEach(s => s.SetField<string>("num", s.Field<string>("modelo")));
                }

                List<DataRow> results = oloTable.AsEnumerable().Cast<DataRow>().ToList();

                // BuscarFechaDocumento writes fechadoc on the row object itself, so the rows in
                // results carry the change. Each row still lacking a date can run one database
                // query.
                results.ForEach(r =>
                {
                    r = BuscarFechaDocumento(r);
                });

                // CopyToDataTable builds a new table from the rows and needs at least one row,
                // which the Rows.Count > 0 check guarantees.
                oloTable = results.CopyToDataTable();
            }
            // On a failed or empty query the table is returned as the query left it, without the
            // model or date adjustments.
            return oloTable;
        }

        /// <summary>
        /// A document date counts as missing when the column holds DBNull.
        /// </summary>
        private bool RegistroSinFechaDocumento(DataRow row)
        {
            if (row["fechadoc"].Equals(null) || row["fechadoc"].Equals(DBNull.Value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills a missing fechadoc from the source document; when the lookup finds nothing the row
        /// keeps DBNull. The same row is returned.
        /// </summary>
        private DataRow BuscarFechaDocumento(DataRow row)
        {
            if (RegistroSinFechaDocumento(row))
            {
                DateTime fechaDocumento;
                if(new InfoRegistroHisserie(row).ObtenerFecha(out fechaDocumento))
                {
                    row.SetField<DateTime>("fechadoc", fechaDocumento);
                }
            }
            return row;
        }

        /// <summary>
        /// Detects rows from applying a serial to an assembly that were stored without a number but
        /// with a model code. Only trailing padding is trimmed, so the observation must otherwise
        /// match the literal exactly. For example, observa "Aplicar Serie a Montaje   ", num "" and
        /// modelo "M1" give true.
        /// </summary>
        bool MovimientoDeModeloIncompleto(DataRow row)
        {
            string movimientoDeMontajeProgramado = "Aplicar Serie a Montaje";
            string observa = Convert.ToString(row["observa"]).TrimEnd();
            string numero = Convert.ToString(row["num"]).TrimEnd();
            string modelo = Convert.ToString(row["modelo"]).TrimEnd();

            return observa.Equals(movimientoDeMontajeProgramado)
                && string.IsNullOrWhiteSpace(numero)
                && !string.IsNullOrWhiteSpace(modelo);
        }

        /// <summary>
        /// Both flags are read from global variables once, when the listing object is created.
        /// _lDepositos keeps the deposit entry in the document-type combo, and _lTorbetro switches
        /// the account source and trims that combo.
        /// </summary>
        bool _lDepositos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos"));
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// Column list for the report. It is rebuilt on each read together with _dicDefEntidades,
        /// which links the serie column to the SERIE field of COMPRAS in COMUNES.
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "COMUNES", _Tabla = "COMPRAS", _Campo = "SERIE", _Relacion = "", _Empresa = false });

                List<string> toCol = new List<string> {"empresa", "serie", "fechadoc", "fecha", "observa", "movimiento"
                ,"doc", "num", "cuenta"
                ,"coste", "precio", "usuario"
                ,"ordenador", "almacen", "nombre_almacen" };

                // The cost column is dropped unless the current user is a superuser or holds
                // special option "0006"; price stays visible to everyone.
                if (!(brinoria.usuario.Usuario._This._IsSuperUser || brinoria.usuario.Usuario._This._Opcesp("0006")))
                    toCol.Remove("coste"); //cost 
                return toCol;
            }
        }

        /// <summary>
        /// Runs the base defaults first, then edits the document-type combo when it is among the
        /// option controls.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsOpciones.ContainsKey("cmbTodosCompraVentaD"))
            {
                ewcombobox cmbTodosCompraVenta = (ewcombobox)toControlsOpciones["cmbTodosCompraVentaD"];
                // "Depósito" is removed only when deposits are disabled and the entry is present.
                if (!_lDepositos && cmbTodosCompraVenta.Items.Contains("Depósito"))
                    cmbTodosCompraVenta.Items.Remove("Depósito");

                // With wl_torbetro set, these document types are removed from the filter combo.
                if (_lTorbetro)
                {
                    List<string> items = new List<string>();
                    items.Add("Todos");
                    items.Add("Montaje");
                    items.Add("Técnicos");
                    items.Add("Devolución");
                    items.Add("Producción");
                    items.Add("Modelo");

                    // Each entry is removed only if present, so a combo lacking some of them is
                    // handled.
                    foreach (string item in items)
                    {
                        if (cmbTodosCompraVenta.Items.Contains(item))
                            cmbTodosCompraVenta.Items.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Offers one navigation button, keyed "ver"; the &amp; marks the accelerator letter in the
        /// caption.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get { return new Dictionary<string, string> { { "ver", "&Ver documento" } }; }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the source document of a row. tcKeyNavigate is not inspected, so the target
        /// follows from DOC alone. Upper-case column names still resolve, because DataTable column
        /// lookup falls back to case-insensitive matching.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            List<string> ptlEntidadesID = null;

            string lcDoc = Convert.ToString(trRow["DOC"]).Trim();
            string lcEmpresa = Convert.ToString(trRow["EMPRESA"]).Trim();
            // CUENTA holds the client ERP code when _lTorbetro is set and a client matched, since
            // the query aliased that value as cuenta.
            string lcProveedorCliente = Convert.ToString(trRow["CUENTA"]);
            string lcNumeroAlbaran = Convert.ToString(trRow["NUM"]);
            string lcCodAlma = Convert.ToString(trRow["ALMACEN"]);
            string lcFecha = Convert.ToDateTime(trRow["FECHA"]).ToString(EW_GLOBAL._CustomFormatDate);//9/1/2013 00:00:00
            // NUM holds a ten-character document number followed by the letter; a NUM shorter
            // than ten characters is kept whole with an empty letter, e.g. "0000000123AB" gives
            // number "0000000123" and letter "AB".
            string lcLetra = lcNumeroAlbaran.Length >= 10 ? lcNumeroAlbaran.Substring(10).Trim() : string.Empty;
            lcNumeroAlbaran = lcNumeroAlbaran.Length >= 10 ? lcNumeroAlbaran.Substring(0, 10) : lcNumeroAlbaran;
            string lcModelo = Convert.ToString(trRow["MODELO"]);

            if (lcDoc != null)
            {
                // Each screen receives its keys in its own order. COMPRA passes company, number
                // and account, while VENTA passes letter, company and number, so keep each list's
                // order as written.
                switch (lcDoc)
                {
                    case "COMPRA":
                        ptlEntidadesID = new List<string> { lcEmpresa, lcNumeroAlbaran, lcProveedorCliente };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaCom, ptlEntidadesID);
                        break;
                    case "VENTA":
                        ptlEntidadesID = new List<string> { lcLetra, lcEmpresa, lcNumeroAlbaran };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, ptlEntidadesID);
                        break;
                    case "DEPOSITO":
                        ptlEntidadesID = new List<string> { lcEmpresa, lcNumeroAlbaran, lcLetra };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Depositos, ptlEntidadesID);
                        break;
                    case "DEPCOM":
                        ptlEntidadesID = new List<string> { lcEmpresa, lcNumeroAlbaran, lcProveedorCliente };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.DepoCom, ptlEntidadesID);
                        break;//depositos

                    case "TRASPASO":
                        ptlEntidadesID = new List<string> { lcNumeroAlbaran };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaTras, ptlEntidadesID);
                        break;
                    case "ALBAREGU":
                        ptlEntidadesID = new List<string> { lcNumeroAlbaran };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaRegu, ptlEntidadesID);
                        break;
                    case "REGULARI":
                    case "INVENTARIO":
                        // Regularisations and inventories are identified by trimmed number,
                        // warehouse and formatted movement date rather than by company.
                        ptlEntidadesID = new List<string> { lcNumeroAlbaran.Trim(), lcCodAlma.Trim(), lcFecha };
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Regulari, ptlEntidadesID);
                        break;

                    case "TECNICOS":
                        // Al ser una tabla sin relación, no hay quien abra la ventana.
                        break;

                    case "MONTAJE":
                        // Assembly and model documents open in the VFP maintenance by model code,
                        // not by NUM.
                        NETVFP._Abrir_Mante_VFP("MONTAJES", lcModelo);
                        break;
                    case "DEVOLUCION":
                        // An account starting with "43" opens the client returns maintenance; any
                        // other account opens supplier returns.
                        NETVFP._Abrir_Mante_VFP( (lcProveedorCliente.StartsWith("43")) ? "DEV_CLI" : "DEV_PROV", lcProveedorCliente);
                        break;
                    case "PRODUCCION":
                        //No tratado
                        break;
                    case "MODELO":
                        NETVFP._Abrir_Mante_VFP("MODELOS", lcModelo);
                        break;
                }
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "series_historico_movim.report";
            }
        }

        /// <summary>
        /// Recupera la fecha del documento asociado a un registro de HISSERIE sin fecha de documento.
        /// Si el tipo de movimiento no está soportado lanza una excepcion.
        /// </summary>
        private class InfoRegistroHisserie
        {
            /// <summary>
            /// Convert.ToString turns DBNull into an empty string, so these properties stay
            /// non-null and the query builders always get a string.
            /// </summary>
            public string Empresa { get; set; } = string.Empty;
            public string Numero { get; set; } = string.Empty;
            public string Letra { get; set; } = string.Empty;
            public string Serie { get; set; } = string.Empty;
            public string TipoMov { get; set; } = string.Empty;
            public string Cuenta { get; set; } = string.Empty;
            public string Almacen { get; set; } = string.Empty;  

            InfoRegistroHisserie() // ocultar el constructor por defecto
            {
            }

            /// <summary>
            /// Copies the row's values with trailing padding trimmed and splits NUM according to
            /// DOC. Numero stays empty when NUM is blank, which later stops any lookup.
            /// </summary>
            public InfoRegistroHisserie(DataRow row)
                : this()
            {
                Empresa = Convert.ToString(row["EMPRESA"]).TrimEnd();
                Serie = Convert.ToString(row["SERIE"]).TrimEnd();
                TipoMov = Convert.ToString(row["DOC"]).TrimEnd();
                Cuenta = Convert.ToString(row["CUENTA"]).TrimEnd();
                Almacen = Convert.ToString(row["ALMACEN"]).TrimEnd();

                string numero = Convert.ToString(row["NUM"]).TrimEnd();
                ObtenerNumeroDocumento(TipoMov, numero);
            }

            /// <summary>
            /// Returns true with the first matching document date. fecha defaults to today but is
            /// meaningful only when the result is true. Rows without a number, types with no date
            /// source and an empty period list all return false. The check for a number comes
            /// first, so only rows with a number can reach the unsupported-type exception.
            /// </summary>
            public bool ObtenerFecha(out DateTime fecha)
            {
                bool result = false;
                fecha = DateTime.Today;

                if (!this.TengoNumeroDocumento())
                {
                    return false;
                }

                string query = string.Empty;
                DataTable oloTable = new DataTable();
                switch (TipoMov)
                {
                    case "COMPRA":
                        query = GetQuery_BuscarFecha_AlbaranCompra();
                        break;

                    case "DEPCOM":
                        query = GetQuery_BuscarFecha_DepositoCompra();
                        break;

                    case "VENTA":
                    // Returns are looked up as sale delivery notes, using number and letter.
                    case "DEVOLUCION":
                        query = GetQuery_BuscarFecha_AlbaranVenta();
                        break;

                    case "DEPOSITO":
                        query = GetQuery_BuscarFecha_DepositoVenta();
                        break;

                    case "REGULARI":
                        query = GetQuery_BuscarFecha_Regulari();
                        break;
                    case "INICIAL":
                        query = GetQuery_BuscarFecha_Inicial();
                        break;

                    case "TRASPASO":
                        query = GetQuery_BuscarFecha_Traspaso();
                        break;

                    case "ALBAREGU":
                        query = GetQuery_BuscarFecha_AlbaranRegularizacion();
                        break;

                    // These types have no date source, so they return false before any query is
                    // built.
                    case "MODELO":
                    case "ABONO":
                    case "SIN ESPECIFICAR":
                    case "ELIMINACION":
                    case "TECNICOS":
                    case "PRODUCCION":
                    case "INVENTARIO":
                        return false;
                    case "SERVICIO":
                        query = GetQuery_BuscarFecha_Servicio();
                        break;

                    case "SERVICE":
                        query = GetQuery_BuscarFecha_Service();
                        break;

                    case "SERVICEMATERIAL":
                        query = GetQuery_BuscarFecha_Service();
                        break;

                    case "ORDEN":
                    case "ORDENES":
                        query = GetQuery_BuscarFecha_Ordenes();
                        break;

                    case "MONTAJE":
                        query = GetQuery_BuscarFecha_Montaje();
                        break;

                    // Any DOC not listed raises NotSupportedException. Nothing in this class
                    // catches it, so it leaves _DataTable and aborts the listing.
                    default:
                        throw new NotSupportedException($"Tipo movimiento {TipoMov} no soportado.");
                }

                // The exercise of every known period goes to SQLExecEjer together with the query
                // naming [multiples_ejercicios]; with no periods nothing runs and the result stays
                // false.
                IEnumerable<PeriodoItem> pEnumPeriodos = Periodos.Instancia.GetPeriodos();

                if (pEnumPeriodos.Any())
                {
                    string[] pArrayEjercs = pEnumPeriodos.Select(p => p.Ejercicio).ToArray();

                    if (DB.SQLExecEjer(query, ref oloTable, pArrayEjercs) && oloTable.Rows.Count > 0)
                    {
                        result = true;
                        // Only the first returned row is used. Every query aliases its date as
                        // FECHA, which the case-insensitive "Fecha" lookup resolves.
                        fecha = Convert.ToDateTime(oloTable.Rows[0]["Fecha"]);
                    }
                }

                return result;
            }

            bool TengoNumeroDocumento()
            {
                return !String.IsNullOrWhiteSpace(Numero);
            }

            /// <summary>
            /// Splits NUM into Numero and Letra by movement type. The first groups keep NUM whole,
            /// and the document types listed next keep its first ten characters. Any other type,
            /// including VENTA, DEPOSITO, DEVOLUCION and SERVICE, takes ten characters of number
            /// and two of letter, e.g. "0000004567CD" gives Numero "0000004567" and Letra "CD".
            /// </summary>
            void ObtenerNumeroDocumento(string tipoMov, string num)
            {
                // Son tipos de movimiento sin un numero de documento comprensible.
                if (String.IsNullOrWhiteSpace(num))
                {
                    return;
                }

                switch (tipoMov)
                {
                    case "REGULARI":
                    case "INICIAL":
                        Numero = num;
                        break;
                    case "MONTAJE":
                    case "TECNICOS":
                    case "PRODUCCION":
                    case "INVENTARIO":
                        Numero = num;
                        break;
                    case "TRASPASO":
                    case "ALBAREGU":
                    case "SERVICIO":
                    case "ORDENES":
                    case "COMPRA":
                    case "MODELO":
                    case "DEPCOM":
                    case "ORDEN":
                        Numero = num.Substring(0, 10);
                        break;
                    // Clearing Numero makes TengoNumeroDocumento false, so no lookup runs for this
                    // type.
                    case "SIN ESPECIFICAR":
                    {
                        Numero = "";
                        break;
                    }
                    case "SERVICEMATERIAL":
                        default:
                        Numero = num.Substring(0, 10);
                        Letra = num.Substring(10, 2);
                        break;
                }
            }

            /// <summary>
            /// Finds the purchase note of the supplier in Cuenta whose serial lines contain Serie;
            /// the lines join to the note by supplier and number.
            /// </summary>
            string GetQuery_BuscarFecha_AlbaranCompra()
            {
                //COMPRAS
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.C_ALBCOM DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.comser SER on DOC.PROVEEDOR = SER.PROVEEDOR and DOC.NUMERO = SER.ALBARAN " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.NUMERO = " + DB.SQLString(Numero) + "    AND DOC.PROVEEDOR = " + DB.SQLString(Cuenta) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// Deposit purchases join serial lines by company and number, and are still filtered by
            /// supplier and serial.
            /// </summary>
            string GetQuery_BuscarFecha_DepositoCompra()
            {
                //COMPRAS depositos
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.C_DEPCOM DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.depcser SER on DOC.EMPRESA = SER.EMPRESA and DOC.NUMERO = SER.ALBARAN " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.NUMERO = " + DB.SQLString(Numero) + "    AND DOC.PROVEEDOR = " + DB.SQLString(Cuenta) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// Sale notes and their serial lines match on company, number and letter, so Letra must
            /// be split correctly. The serial filter keeps only notes holding this serial.
            /// </summary>
            string GetQuery_BuscarFecha_AlbaranVenta()
            {
                //VENTAS
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.D_ALBVEN DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.VENSER SER on DOC.EMPRESA = SER.EMPRESA and DOC.NUMERO = SER.ALBARAN and DOC.LETRA = SER.LETRA" + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.NUMERO = " + DB.SQLString(Numero) + "    AND DOC.LETRA = " + DB.SQLString(Letra) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// Works like the sale note lookup, except that the serial lines refer to the deposit
            /// number.
            /// </summary>
            string GetQuery_BuscarFecha_DepositoVenta()
            {
                //DEPOSITO
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.D_ALBDEP DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.DEPSER SER on DOC.EMPRESA = SER.EMPRESA and DOC.NUMERO = SER.DEPOSITO and DOC.LETRA = SER.LETRA" + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.NUMERO = " + DB.SQLString(Numero) + "    AND DOC.LETRA = " + DB.SQLString(Letra) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

             /// <summary>
             /// Regularisations join serial lines on company, warehouse, document and date; Numero
             /// is compared with the document code.
             /// </summary>
             string GetQuery_BuscarFecha_Regulari()
            {
                //REGULARI
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.REGULARI DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.REGULARISER SER on DOC.EMPRESA = SER.EMPRESA" +
                                                                             " and DOC.ALMACEN = SER.ALMACEN" +
                                                                             " and DOC.DOCUMENTO = SER.DOCUMENTO" +
                                                                             " and DOC.FECHA = SER.FECHA" + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.DOCUMENTO = " + DB.SQLString(Numero) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// Opening stock is matched only by company and warehouse. Neither number nor serial
            /// narrows it, so the first stock row of that warehouse supplies the date.
            /// </summary>
            string GetQuery_BuscarFecha_Inicial()
            {
                //Saldo inicial
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.STOCKINI DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.INICIALSER SER on DOC.EMPRESA = SER.EMPRESA" +
                                                                            " and DOC.ALMACEN = SER.ALMACEN " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.ALMACEN = " + DB.SQLString(Almacen) + " ";
            }

            /// <summary>
            /// Transfers match by company and number, with Almacen as the origin warehouse; the
            /// serial is not filtered.
            /// </summary>
            string GetQuery_BuscarFecha_Traspaso()
            {
                //traspaso
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.C_ALBATR DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.TRASPSER SER on DOC.EMPRESA = SER.EMPRESA" +
                                                                             " and DOC.NUMERO = SER.ALBARAN " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA   = " + DB.SQLString(Empresa) + "   AND DOC.NUMERO = " + DB.SQLString(Numero) + "   AND DOC.ALMORIG   = " + DB.SQLString(Almacen) + " "; ;
            }

            /// <summary>
            /// Regularisation notes are matched by company and number only.
            /// </summary>
            string GetQuery_BuscarFecha_AlbaranRegularizacion()
            {
                //Alabaran de regularizacion
                return $"SELECT DOC.FECHA FROM [multiples_ejercicios].dbo.C_ALBARE DOC " + System.Environment.NewLine
                        + "INNER JOIN[multiples_ejercicios].dbo.REGUSER SER on DOC.EMPRESA = SER.EMPRESA" +
                                                                             " and DOC.NUMERO = SER.ALBARAN " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA   = " + DB.SQLString(Empresa) + "   AND DOC.NUMERO = " + DB.SQLString(Numero) + " "; ;
            }

            /// <summary>
            /// Each join comparison is forced to a case- and accent-sensitive collation, so values
            /// that differ only in case or accents do not match.
            /// </summary>
            string GetQuery_BuscarFecha_Service()
            {
                //SERVICE(model nuevo)
                return $"SELECT DOC.FECHA FROM " + DB.SQLDatabase("SERVICES", "D_SERVICIOS") + " DOC " + System.Environment.NewLine
                        + "INNER JOIN " + DB.SQLDatabase("SERVICES", "SERSER") + " SER on DOC.EMPRESA = SER.EMPRESA COLLATE Modern_Spanish_CS_AS" +
                                                                             " and DOC.NUMERO = SER.ALBARAN COLLATE Modern_Spanish_CS_AS" +
                                                                             " and DOC.LETRA = SER.LETRA COLLATE Modern_Spanish_CS_AS" + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.NUMERO = " + DB.SQLString(Numero) + "    AND DOC.LETRA = " + DB.SQLString(Letra) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// Old-model services keep the serial on the service record itself, so there is no
            /// join. FECHA_INI is aliased FECHA for ObtenerFecha.
            /// </summary>
            string GetQuery_BuscarFecha_Servicio()
            {
                //SERVICIO(modelo antiguo)
                return $"SELECT DOC.FECHA_INI AS FECHA FROM " + DB.SQLDatabase("SERVEIS", "SERVEIS") + " DOC " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.CODIGO = " + DB.SQLString(Numero) + "    AND DOC.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// The material lines carry the serial and join by order code; DATAENTRA is aliased
            /// FECHA for ObtenerFecha.
            /// </summary>
            string GetQuery_BuscarFecha_Ordenes()
            {
                //ORDENES(model nuevo)
                return $"SELECT DOC.DATAENTRA AS FECHA FROM " + DB.SQLDatabase("SERVEIS", "ORDRES") + " DOC " + System.Environment.NewLine
                        + "INNER JOIN " + DB.SQLDatabase("SERVEIS", "MATERIAL") + " SER on DOC.EMPRESA = SER.EMPRESA and DOC.CODIGO = SER.ORDRE " + System.Environment.NewLine
                        + "WHERE DOC.EMPRESA = " + DB.SQLString(Empresa) + "    AND DOC.CODIGO = " + DB.SQLString(Numero) + "    AND SER.SERIE = " + DB.SQLString(Serie) + " ";
            }

            /// <summary>
            /// The assembly date is the MONTAJE column of COSTEMOD, matched by serial and model.
            /// Numero holds the model code, which _DataTable copied into num for incomplete
            /// assembly rows.
            /// </summary>
            string GetQuery_BuscarFecha_Montaje()
            {
                //MONTAJE                
                return $"SELECT DOC.MONTAJE AS FECHA FROM " + DB.SQLDatabase("COMUNES", "COSTEMOD") + " DOC " + System.Environment.NewLine
                        + "WHERE DOC.SERIE = " + DB.SQLString(Serie) + " AND DOC.MODELO = " + DB.SQLString(Numero) + " ";
            }
        }
    }
}
