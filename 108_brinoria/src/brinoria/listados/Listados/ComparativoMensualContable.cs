/*
 * Builds the accounting monthly comparison from the ASIENTOS table, pivoted by fiscal year.
 * Recuperar_Opciones picks the account detail: the full account, or its first 1 to 4 characters
 * joined to a matching name table. Recuperar_Filtros collects the string filters and the per-year
 * date filters. _DataTable puts both into a SQL source for DB.SQLPivotEjer. Each pivoted row
 * carries a "Cuenta" text of code, separator and name; two row-indexed dictionaries split it,
 * append the code to any name that repeats, and write the name back. The result is then optionally
 * transposed, totalled, and its navigable columns are tagged with the session currency.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Comparativo mensual contable.
    /// Contiene implementaciones específicas para el listado 
    /// de tipo Contabilidad (Comptabilidad) tanto en la obtención del resultado
    /// como en la validación de entradas.
    /// </summary>
    public class ComparativoMensualContable : ComparativosMensuales
    {
        #region Definiciones privadas

        /// <summary>
        /// Separator placed between code and name in the pivot's "Cuenta" text, so
        /// CrearEntradaDiccionarioParaFila can split them again.
        /// </summary>
        private const string CONCATENADOR = "-xX-Xx-";
        private string lcFiltro = string.Empty;

        /// <summary>
        /// Set per row from the number of pieces the split produces; only a count above 1 is
        /// treated as code plus name.
        /// </summary>
        private int numeroPartesConcatenadas;

        /// <summary>
        /// Matches the integer option "nCuentasNivel1Nive". Cuentas keeps the whole account; NivelN
        /// keeps its first N characters.
        /// </summary>
        private enum eNivelCuentas
        {
            Cuentas = 0,
            Nivel1 = 1,
            Nivel2 = 2,
            Nivel3 = 3,
            Nivel4 = 4
        }

        private eNivelCuentas nivelCuentas;

        /// <summary>
        /// Both dictionaries are keyed by the row's index in the pivoted table and rebuilt on every
        /// call to GarantizarNombresUnicos_MontarDiccionarios.
        /// </summary>
        private Dictionary<int, string> diccionarioDeNombres = new Dictionary<int, string>();
        private Dictionary<int, string> diccionarioDeCodigos = new Dictionary<int, string>();
        #endregion

        public ComparativoMensualContable()
            : base(eTipoComparativa.Contabilidad)
        {
        }

        /// <summary>
        /// Constructor con objetos.
        /// </summary>
        /// <param name="toObjects">Puntero de los objetos del brinoria.main.javascriptobject.</param>
        public ComparativoMensualContable(object[] toObjects)
            : base(eTipoComparativa.Contabilidad, toObjects)
        {
        }


        /// <summary>
        /// Inicializa las propiedades específicas para este tipo de comparativo.
        /// </summary>
        protected override void InitComparativa()
        {
            // _cOpcSumaDe makes each entry add DEBE minus HABER, so an entry with DEBE 100 and
            // HABER 30 contributes 70.
            _cTituloListado        = "Comparativo contable";
            _cOpcFechas            = "FECHA";
            _cOpcSumaDe            = "(ASIENTO.DEBE - ASIENTO.HABER)";
        }

        public override bool _Valid()
        {
            _Eje_X_Graficos = _cTituloListado;
            // Must run first, because nivelCuentas is only set by Recuperar_Opciones.
            Recuperar_Opciones();
            
            // An option value of 0 means account-level detail, which is refused as soon as more
            // than one year is selected.
            if (MultiplesEjercicios() && nivelCuentas == eNivelCuentas.Cuentas)
            {
                _Error_Message = "El detalle a nivel de cuenta y múltiples ejercicios no esta permitido.";
                return false;
            }

            return true;
        }

        private bool MultiplesEjercicios()
        {
            if (_Ejercicios != null && _Ejercicios.Count() > 1)
                return true;
            else
                return false;
        }

        private void Recuperar_Opciones()
        {
            DeterminarTipoAgrupacion();
            // Integer values outside 0 to 4 hit the default branch, which leaves the previous SQL
            // fragments unchanged.
            nivelCuentas = (eNivelCuentas) _Opcion_Entero("nCuentasNivel1Nive");
            switch (nivelCuentas)
            {
                case eNivelCuentas.Nivel1:
                    // LEFT(CUENTA, n) gives the account prefix, and the LEFT JOIN takes its name
                    // from the level table by CODIGO; with n = 2, account "4300" is grouped as
                    // "43". Entries with no matching CODIGO are kept and get no name.
                    _cColumnaDetalle         = "COALESCE(LEFT(ASIENTO.CUENTA,1),'') as [CUENTA], RTRIM(b.NOMBRE) as [NOMBRE], ";
                    _cColumnaDetalleNull     = " '' as [CUENTA], '' as [NOMBRE]";
                    _cCodigoParaLeftJoin     = " COALESCE(LEFT(ASIENTO.CUENTA, 1), '') ";
                    _cTablaNombre            = "NIVEL1";
                    break;
                case eNivelCuentas.Nivel2:
                    _cColumnaDetalle         = "COALESCE(LEFT(ASIENTO.CUENTA,2),'') as [CUENTA],RTRIM(b.NOMBRE)as [NOMBRE], ";
                    _cColumnaDetalleNull     = " '' as [CUENTA], '' as [NOMBRE]";
                    _cCodigoParaLeftJoin     = " COALESCE(LEFT(ASIENTO.CUENTA, 2), '') ";
                    _cTablaNombre            = "NIVEL2";
                    break;
                case eNivelCuentas.Nivel3:
                    _cColumnaDetalle         = "COALESCE(LEFT(ASIENTO.CUENTA,3),'') as [CUENTA], RTRIM(b.NOMBRE) as [NOMBRE], ";
                    _cColumnaDetalleNull     = " '' as [CUENTA], '' as [NOMBRE]";
                    _cCodigoParaLeftJoin     = " COALESCE(LEFT(ASIENTO.CUENTA, 3), '') ";
                    _cTablaNombre            = "NIVEL3";
                    break;
                case eNivelCuentas.Nivel4:
                    _cColumnaDetalle         = "COALESCE(LEFT(ASIENTO.CUENTA,4),'') as [CUENTA], RTRIM(b.NOMBRE) as [NOMBRE], ";
                    _cColumnaDetalleNull     = " '' as [CUENTA], '' as [NOMBRE]";
                    _cCodigoParaLeftJoin     = " COALESCE(LEFT(ASIENTO.CUENTA, 4), '') ";
                    _cTablaNombre            = "NIVEL4";
                    break;
                case eNivelCuentas.Cuentas:
                    _cColumnaDetalle         = "ASIENTO.CUENTA as [CUENTA], RTRIM(b.NOMBRE) as [NOMBRE], ";
                    _cColumnaDetalleNull     = " '' as [CUENTA], '' as [NOMBRE]";
                    _cCodigoParaLeftJoin     = " ASIENTO.CUENTA ";
                    _cTablaNombre            = "CUENTAS";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Obtiene el resultado del comparativo contable - detalle realizado por cuenta.
        /// En función de los parámetros recuperados.
        /// </summary>
        /// <returns>DataTable en función de los parámetros recuperados.</returns>
        public override DataTable _DataTable()
        {
            DataTable ldtResultado  = new DataTable();
            DataTable ldtTraspuesta = new DataTable();
            _Eje_X_Graficos         = _cTituloListado;

            Recuperar_Opciones();
            string ssql             = string.Empty;
            // With no year chosen, the single current year from DB.Ejercicio_EW is used; otherwise
            // the years are sorted ascending with the invariant culture comparer.
            if (_Ejercicios == null || _Ejercicios.Length == 0)
            {
                _Ejercicios = new string[] { DB.Ejercicio_EW };
            }
            else
            {
                Array.Sort(_Ejercicios, StringComparer.InvariantCulture);
                _Ejercicios.Reverse();
            }
            // Runs after _Ejercicios is settled, because the per-year date filters are built from
            // that array.
            Recuperar_Filtros();
            
            CalcularParametrosAgrupacion("ASIENTO.");
            ssql = "SELECT " + _cAgrupacion + ", " + _cOpcSumaDe + " as SumaDe ";
            ssql += " FROM " + brinoria.db.DB.SQLDatabase("", "ASIENTOS") + " ASIENTO ";
            ssql += "LEFT JOIN " + brinoria.db.DB.SQLDatabase("", _cTablaNombre) + " b ON " + _cCodigoParaLeftJoin + " = b.CODIGO ";

            // The consolidation condition opens the WHERE clause, so the currency test and every
            // fragment in lcFiltro can be appended with a leading AND.
            ssql += " WHERE " + brinoria.@global.EW_GLOBAL._Consolida("ASIENTO.Empresa", false);
            if (_DivisaConfig._DivisaEspecifica)
            {
                ssql += " AND ASIENTO.divisa = " + DB.SQLString(_DivisaConfig._DivisaCodigo) + " ";
            }
            ssql += lcFiltro;


            // The pivot sums SumaDe per cell, and its rows are ordered by EJERCICIO ascending.
            string ssqlSUMARIZAR = " Sum(SumaDe) ";
            string ssqlOrderBy = " ORDER BY EJERCICIO ASC ";

            bool lOk = DB.SQLPivotEjer(
                new SqlPivotConfig
                {
                    ColumnasPivot               = _cColumnasPivot,
                    SqlSourcetable              = ssql,
                    AgregadoPivot               = ssqlSUMARIZAR,
                    InPivot                     = _cInPivot,
                    QueryGeneracionFilaFicticia = "",
                    EjerciciosConSusFiltrosEspecificos = FiltrosParaEjercicios,
                    OrderBy                     = ssqlOrderBy
                }, ref ldtResultado);

            ReordenarColumnasEjercicioPartido(ref ldtResultado);

            // The table is only post-processed when the pivot succeeds; otherwise it still gets
            // currency tagging and is returned.
            if (lOk)
            {
                _GarantizarAlmenosUnRegistro(ref ldtResultado);

                ldtResultado = GarantizarNombresUnicos(ldtResultado);

                // On a time scale the table is transposed with the title as header; otherwise the
                // first column's name becomes the chart's X-axis label.
                if (usarEscalaDeTiempo())
                {
                    ldtTraspuesta = ldtResultado.__Trasponer(_cTituloListado);
                }
                else
                {
                    ldtTraspuesta   = ldtResultado;
                    _Eje_X_Graficos = ldtTraspuesta.Columns[0].ColumnName;
                }


                // Column 0 holds the labels and is skipped, so with four columns the indices
                // summed are 1, 2 and 3 under the label "Total".
                List<int> cols = new List<int>();
                for (int i = 1; i < ldtTraspuesta.Columns.Count; i++)
                    cols.Add(i);
                ldtTraspuesta = ldtTraspuesta.__Totalizar(cols, 0, "Total", brinoria.listados.Clases.Listados._Operacion_Calculo.Suma);
            }

            _AddDivisaColumnToDataTable(ldtTraspuesta);


            return ldtTraspuesta;
        }

        protected override string ObtenerColumnasDetalleAdicional() {
            return _cColumnaDetalle;
        }

        protected override string ObtenerColumnasBaseParaPivot() {
            string lcRetorno = string.Empty;
            // With several years each label starts with the year, giving "<year> - <code>",
            // separator, name; with one year the code is left-trimmed and has no year.
            if (_Ejercicios.Count() > 1) {
                lcRetorno = "[EJERCICIO] + ' - ' + [CUENTA] + '" + CONCATENADOR + "' + [NOMBRE] as Cuenta, ";
            }else
            {
                lcRetorno = "LTRIM([CUENTA]) + '" + CONCATENADOR + "' + [NOMBRE] as Cuenta, ";
            }

            return lcRetorno;
        }

        //El PIVOT generado no garantiza que los nombres de las columnas (CUENTAS)
        //no se repitan.
        private DataTable GarantizarNombresUnicos(DataTable tdtDatos)
        {
            // The rows are copied to a list first, and each row's position comes from
            // Rows.IndexOf, which matches the keys used when the dictionaries were built.
            List<DataRow> ldrFilas = tdtDatos.AsEnumerable().Cast<DataRow>().ToList();
            GarantizarNombresUnicos_MontarDiccionarios(tdtDatos);
            
            ldrFilas.ForEach( fila => AsignarNombreComoValorParaFila(fila,tdtDatos.Rows.IndexOf(fila)));

            return tdtDatos;
        }

        private void GarantizarNombresUnicos_MontarDiccionarios(DataTable tdtDatos)
        {
            // The dictionaries are cleared first because Add throws on a key that is already
            // present.
            diccionarioDeCodigos.Clear();
            diccionarioDeNombres.Clear();

            List<DataRow> ldrFilas = tdtDatos.AsEnumerable().Cast<DataRow>().ToList();
            ldrFilas.ForEach(fila => CrearEntradaDiccionarioParaFila(fila, tdtDatos.Rows.IndexOf(fila)));

            CorreccionNombresDuplicadosEnDiccionario();
        }

        private void CrearEntradaDiccionarioParaFila(DataRow filaDeDatos , int posicionFilaEnTabla)
        {
            string lcCuenta = filaDeDatos.Field<string>("Cuenta"), cNombre = string.Empty, cCodigo = string.Empty;

            if(lcCuenta != null)
            {
                // With the separator present, the first piece is the code and the last piece,
                // end-trimmed, is the name. Without it, or when Cuenta is null, the whole value
                // serves as both code and name.
                numeroPartesConcatenadas = lcCuenta.Split(new string[] { CONCATENADOR }, StringSplitOptions.None).Count();
                if (numeroPartesConcatenadas > 1)
                {
                    string[] lasSplittedStrings = lcCuenta.Split(new string[] { CONCATENADOR }, StringSplitOptions.None);
                    cCodigo = lasSplittedStrings[0];
                    cNombre = lasSplittedStrings[lasSplittedStrings.Count() - 1].TrimEnd();
                }
                else
                {
                    cCodigo = filaDeDatos.Field<string>("Cuenta");
                    cNombre = filaDeDatos.Field<string>("Cuenta");
                }
            }else
            {
                cCodigo = filaDeDatos.Field<string>("Cuenta");
                cNombre = filaDeDatos.Field<string>("Cuenta");
            }

            diccionarioDeCodigos.Add(posicionFilaEnTabla, cCodigo);
            diccionarioDeNombres.Add(posicionFilaEnTabla, cNombre);
           
        }

        private void CorreccionNombresDuplicadosEnDiccionario()
        {
            // Groups the dictionary entries by name and keeps only the names held by more than one
            // row.
            var ldclPosiciones = from loEntrada in diccionarioDeNombres
                                 group loEntrada by loEntrada.Value into loGrupos
                                 where loGrupos.Count() > 1
                                 select loGrupos;

            foreach (var loGrupoDuplicados in ldclPosiciones)
                loGrupoDuplicados.AsEnumerable().ToList().ForEach(loItemDuplicado => CorregirNombreDuplicado(loItemDuplicado));
        }

        private void CorregirNombreDuplicado(KeyValuePair<int,string> loItemDuplicado)
        {
            // Every row in a duplicate group gets its code appended, the first one included: two
            // rows named "Caja" with codes 570 and 571 become "Caja (570)" and "Caja (571)".
            diccionarioDeNombres[loItemDuplicado.Key] += " (" +  diccionarioDeCodigos[loItemDuplicado.Key] +")";
        }

        private void AsignarNombreComoValorParaFila(DataRow filaDeDatos, int posicionFilaEnTabla)
        {
            // Replaces the combined code-and-name text with the name alone, or with the name plus
            // its code when that name is shared.
            filaDeDatos.SetField("Cuenta", diccionarioDeNombres[posicionFilaEnTabla]);
        }

        private Dictionary<string, string> ExtraerDatosLeyendas(ref DataTable ldtResultado)
        {
            Dictionary<string, string> leyendas = new Dictionary<string, string>();

            List<DataRow> ldrFilas = ldtResultado.AsEnumerable().Cast<DataRow>().ToList();
            ldrFilas.ForEach(fila => leyendas.Add(fila.Field<string>("CUENTA").TrimEnd(), fila.Field<string>("NOMBRE").TrimEnd()));

            return leyendas;
        }

        private void Recuperar_Filtros()
        {
            // Reset on each call, so filters from an earlier run do not pile up.
            lcFiltro = string.Empty;

            // The date filters stay separate per year and go to the pivot through
            // FiltrosParaEjercicios; they do not go into lcFiltro.
            FiltrosParaEjercicios = _FiltroFechaPorEjercicio(_Filtros, "Fecha", "ASIENTO", "fecha", _Ejercicios);
            lcFiltro          += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Cuenta, "ASIENTO", "cuenta", brinoria.listados.Clases.Listados._Operador_Condicional.And);

            // The level filters test the account prefix, so the expression already names the table
            // and the alias argument is empty.
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Nivel1, "", "LEFT(ASIENTO.cuenta,1)", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Nivel2, "", "LEFT(ASIENTO.cuenta,2)", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Nivel3, "", "LEFT(ASIENTO.cuenta,3)", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
            lcFiltro += _Filtro_String(_Filtros, brinoria.listados.Clases.Listados._Tipo_Filtro_String.Nivel4, "", "LEFT(ASIENTO.cuenta,4)", brinoria.listados.Clases.Listados._Operador_Condicional.And, true);
        }

        // Written from its caller (_DataTable) and the siblings ComparativoMensual and
        // ComparativoMensualCompras, which do the same in place: when amounts in a session
        // currency are shown, each navigable column carries that currency in its "Divisa"
        // extended property.
        private void _AddDivisaColumnToDataTable(DataTable tdtDatos)
        {
            // Only runs when a currency config exists, a specific currency is selected and amounts
            // are being added up. Navigable columns that are not in the table are skipped.
            if (_DivisaConfig?._DivisaEspecifica == true && _lAcumulandoImporte)
            {
                foreach (string lcColumna in _NavigableColumns)
                {
                    if (tdtDatos.Columns.Contains(lcColumna))
                    {
                        tdtDatos.Columns[lcColumna].ExtendedProperties.Add("Divisa", _DivisaConfig);
                    }
                }
            }
        }

        /// <summary>
        ///     <para>
        ///         Añade columnas alpassado el <see cref="DataRow"/> y lo inserta en la tabla pasada como parámetro.
        ///     </para>
        /// </summary>
        /// <param name="ldtResultado"><see cref="DataTable"/> resultado ya inicializado.</param>
        /// <param name="ldrRow">Fila que contendrá las columnas pasadas por parámetro.</param>
        /// <param name="tcColumnName">Nombre de la columna.</param>
        /// <param name="tcValor">Valor de la fila.</param>
        private static void _AddColumnaAlResultado(ref DataTable ldtResultado, DataRow ldrRow, string tcColumnName, string tcValor)
        {
            ldrRow[tcColumnName] = tcValor;
            ldtResultado.Rows.Add(ldrRow.ItemArray);
        }
    }
}
