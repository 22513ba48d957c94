/*
 * Shared base for two ledger listings, one over supported-tax tables and one over charged-tax
 * tables, each producing a DataTable that is printed or exported in a standard or an official
 * layout. _InicializarPropiedadesFiltros and _Valid read the screen options that fix the layout,
 * the excluded-record mode and the date fields. SQL helpers such as _WhereFiltros, FiltroCJAND,
 * FiltroFechas and _ObtenerTipoMovimiento shape the queries. Protected post-processing steps
 * (_TratamientoDatos and the ModoOficial_/ModoEstandar_ methods) regroup rows, negate corrective
 * invoices, add retention and IRPF data and drop helper columns. Shared state includes
 * _TipoDeListado, _MostrarRegistros, the CONT counter and _InformacionDeExportacionParaElUsuario,
 * whose notices are shown before an official XLSX or CSV export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.formul;
using brinoria.interficies;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Inherits from IVA the state it reads but does not declare, such as _cEjercicio,
    /// _cEjercicios, _dFinal, _Opciones and _Resultados. The ListadoDe value given to the protected
    /// constructor fixes every table name for the lifetime of the instance.
    /// </summary>
    public abstract class LibroGastosIngresosBase : IVA
    {
        /// <summary>
        /// Por defecto incluimos todos los registros, este comportamiento puede ser modificado
        /// por los parámetros del listado.
        /// </summary>
        protected bool _IncluirOperacionesNoSujetas { get; set; } = true;

        /// <summary>
        /// Chooses which tables and columns the instance works on. Every value other than Gastos,
        /// Indeterminado included, follows the income path in the constructor and in each
        /// Gastos/Ingresos branch below.
        /// </summary>
        protected enum ListadoDe { Indeterminado, Gastos, Ingresos }

        /// <summary>
        /// Estandard maps to option value 0 of nEstandarOficialco, and any other value maps to
        /// Oficial (see EstablecerTipoDeListado).
        /// </summary>
        protected enum TipoDeListado { Estandard, Oficial }

        /// <summary>
        /// Maps options 0, 1 and 2 of nNoexcluidosExclui. CrearFiltroOpcionExcluidos turns the
        /// chosen value into the EXCLUIR condition that opens the WHERE clause.
        /// </summary>
        protected enum MostrarRegistros { NoExcluidos, Excluidos, Todos }

        /// <summary>
        /// Private, so an instance can only be built through the ListadoDe constructor, which
        /// chains to this one before it sets the table names.
        /// </summary>
        private LibroGastosIngresosBase() { }

        protected LibroGastosIngresosBase(ListadoDe tipo)
            : this()
        {
            // Expedition-date field names used as defaults. _InicializarPropiedadesFiltros sets
            // these three fields again from the nExpedicionOperaci option on every run.
            _listadoDe = tipo;
            _cCampoFecha = "fecha_asi";
            _cCampoLiquidacion = "liquidacio";
            _cCampoEjer_Liq = "ejer_liq";

            // Gastos reads the supported-tax tables and the payment date, and the else branch
            // reads the charged-tax tables and the collection date. The CJ table chosen here is
            // the one GetEjerciciosFiltradosIvaCj queries.
            if (tipo == ListadoDe.Gastos)
            {
                _cLibro = "gastos";
                _tablaIva = "IVASOPOR";
                _tablaIVAAuxiliar = "IVASOPOR";
                _tablaIvaCj = "IVACJSOPOR";
                _cCampoFechaCJ = "fechapago";
            }
            else {
                _cLibro = "ingresos";
                _tablaIVAAuxiliar = "IVAREPER";
                _tablaIvaCj = "IVACJREPER";
                _cCampoFechaCJ = "fechacobro";
            }

            // Runs after the branch, so _tablaIva holds "EOS" for both kinds of listing and
            // replaces the value set in the Gastos branch. GetAliasTablaIva therefore returns
            // "EOS" in every case.
            _tablaIva = "EOS";
        }

        /// <summary>
        /// Este Id apareció de forma accidental en el código original de este listado donde se usa en algunos métodos, seguramente se pueda usar el aliax pero hay además que calcular el filtro de tipo de gasto o ingreso, mientras no lo revisemos dejo esta variable con el literal original.
        /// </summary>
        private readonly string _tablaIva = string.Empty;

        /// <summary>
        /// Cash-criterion tax table, IVACJSOPOR or IVACJREPER. GetEjerciciosFiltradosIvaCj reads it
        /// to find which exercises hold matching records.
        /// </summary>
        private readonly string _tablaIvaCj = string.Empty;

        /// <summary>
        /// Per-listing tax table, IVASOPOR or IVAREPER, returned by GetAliasTablaIvaAuxiliar for
        /// queries in derived classes.
        /// </summary>
        private readonly string _tablaIVAAuxiliar = string.Empty;

        protected readonly ListadoDe _listadoDe;

        /// <summary>
        /// Read once at construction from the global configuration. It decides whether
        /// _TratamientoDatos inserts payment rows and whether the payment columns stay visible.
        /// </summary>
        protected bool _CriterioCaja = FUNCTIONS._UtilizaCriterioCaja();

        /// <summary>
        /// Read once at construction. It adds TIPOREG to the sort in _TratamientoDatos (together
        /// with lSepararFacturasDeTickets) and checks the separation checkbox by default in
        /// _SetDefaultValues.
        /// </summary>
        protected bool lTPV = EW_GLOBAL._ModuloActivo("TPV");

        /// <summary>
        /// Set from the lSepararfacturasdet option in _InicializarPropiedadesFiltros. It is false
        /// unless that option exists and is true.
        /// </summary>
        protected bool lSepararFacturasDeTickets;

        protected bool _IncluirIvaFacturasInternasAutorepercutidas = false;

        /// <summary>
        /// Lazy caches for AjustarOperativaDeTipoImpuesto. null means not yet asked, so each
        /// TipoIVA check runs at most once per instance.
        /// </summary>
        private bool? SoloTipoIVA;

        private bool? SoloTipoIGIC;

        private bool? SoloTipoIPSI;

        /// <summary>
        /// Running value written into CONT. _InicializarPropiedadesFiltros resets it to 1, and each
        /// call to _TratamientoDatos keeps counting from where the last call stopped. Two tables
        /// processed in one run therefore get CONT 1..n and then n+1..m.
        /// </summary>
        private int _contadorDeOrden = 1;

        public string[] vaciarSiCero1 = new string[] { "" };

        public string[] vaciarSiCero2 = new string[] { "" };

        public string _Nivel3EntregasClientes
        {
            // First three characters of the configured customer-advance account, for example
            // "4380000" gives "438". Substring throws if the configured value is shorter than
            // three characters.
            get { return _ctaAnticiposClientes.Substring(0, 3); }
        }

        public string _Nivel3EntregasProveedores
        {
            get { return _ctaAnticiposProveedores.Substring(0, 3); }
        }

        /// <summary>
        /// Both advance accounts are read once, when the instance is created, so later changes to
        /// the global variable are not seen by this instance.
        /// </summary>
        private readonly string _ctaAnticiposClientes = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEnt"));

        private readonly string _ctaAnticiposProveedores = Convert.ToString(EW_GLOBAL._GetVariable("wc_CtaEntP"));

        /// <summary>
        /// When the tax-type combo stays visible, this flag picks its default item: index 1 if
        /// true, index 0 if false.
        /// </summary>
        private readonly bool TrabajarConIGIC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic"));

        protected readonly bool TrabajaConSeriesDeFacturas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));

        /// <summary>
        /// Notice text built up during official processing. Each message is appended only if the
        /// text does not already contain it, so repeated runs do not duplicate it.
        /// MostrarAvisosParaElUsuario shows it before XLSX or CSV export.
        /// </summary>
        protected string _InformacionDeExportacionParaElUsuario = string.Empty;

        protected Boolean _lImprimirVertical;
        /// <summary>
        /// Added once to _Informacion while the listing is official and removed again when it
        /// switches to standard.
        /// </summary>
        private const string EXPLICACION_MODO_OFICIAL = "Para una correcta exportación del listado en formato oficial, deberá exportar la información" +
                                                        " a CSV(Excel) o XLS(Excel), ya que dichos formatos son los aceptados por la agencia tributaria para" +
                                                        " la presentación electrónica de dicho libro.";
        /// <summary>
        /// Together with CAMBIO_EPIGRAFE, appended by ModoOficial_InformarEpigrafes when the
        /// activity query returns more than one row.
        /// </summary>
        private const string MULTIPLES_EPIGRAFES = "Se han definido varias actividades en la configuración de modelos del mantenimiento de empresas, se usará el valor de ‘Código de actividad’ para el Código y Tipo, así como el epígrafe de la actividad principal de la empresa para el Grupo o Epígrafe del IAE. ";
        private const string CAMBIO_EPIGRAFE = "Si lo desea se puede cambiar manualmente dicho epígrafe en el fichero de presentación una vez realizada la exportación. ";
        /// <summary>
        /// Together with CREAR_EPIGRAFE, appended when the activity query fails or returns no rows.
        /// </summary>
        private const string FALTA_EPIGRAFE = "No se ha definido una actividad principal en la configuración de modelos del mantenimiento de empresas, sin esta información no se podrán informar las columnas de Tipo (Actividad) y Grupo o Epígrafe del IAE (Actividad) y no se podrá realizar la presentación del libro. ";
        private const string CREAR_EPIGRAFE = "Se puede informar el Tipo (Actividad) y Grupo o Epígrafe del IAE (Actividad) en la configuración de modelos del mantenimiento de empresa. ";
        /// <summary>
        /// _Valid joins this with REVISAR_CLAVE_EPIGRAFE as the error when the first activity has
        /// CLAVE 6.
        /// </summary>
        private const string CLAVE_EPIGRAFE_INCOMPATIBLE = "Según la clave definida para la actividad principal de la empresa no debería presentar el libro. El listado no se ejecutará.";
        private const string REVISAR_CLAVE_EPIGRAFE = "Se puede revisar la configuración relativa al Epígrafe del IAE de la actividad en la configuración de modelos del mantenimiento de empresa. ";

        /// <summary>
        /// Passed to the concept range control in _SetDefaultValues, so the control offers only
        /// expense or only income concepts.
        /// </summary>
        public abstract txtConceptoGastoIngresoDesdeHasta.TipoConceptosMostrar _TipoGastoIngreso { get; }

        /// <summary>
        /// Column lists supplied by derived classes. _ReportColumns picks one of them depending on
        /// the layout and then appends the hidden columns.
        /// </summary>
        protected abstract List<string> ColumnasReportEstandar();

        protected abstract List<string> ColumnasReportOficial();

        public override List<string> _ReportColumns
        {
            // Each read rebuilds _dicDefEntidades, which maps result columns to the table and
            // field used to look them up. Income also maps numfra to PREVI_CL.FACTURA, and
            // nombre_expedidor points to CLIENTES for income and PROVEED for expenses.
            get
            {
                if (_listadoDe == ListadoDe.Ingresos)
                {
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>
                    {
                        { "numfra", new DefEntidad { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true } },
                        { "numero", new DefEntidad { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "", _Empresa = true } },
                        { "nombre_expedidor", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "NOMBRE", _Relacion = "", _Empresa = false } },
                        { "tipo_iva", new DefEntidad { _DB = "GESTION", _Tabla = "TIPO_IVA", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                    };
                }
                else
                {
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>
                    {
                        { "numero", new DefEntidad { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "", _Empresa = true } },
                        { "nombre_expedidor", new DefEntidad { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "NOMBRE", _Relacion = "", _Empresa = false } },
                        { "tipo_iva", new DefEntidad { _DB = "GESTION", _Tabla = "TIPO_IVA", _Campo = "CODIGO", _Relacion = "", _Empresa = false } }
                    };
                }

                // The layout is read on every access, so the column list follows the current value
                // of _TipoDeListado. Hidden columns are added at the end unless they are already
                // in the list.
                if (EsUnListadoOficial())
                {
                    return CombinarConColumnasNoVisibles(ColumnasReportOficial());
                }
                else
                {
                    return CombinarConColumnasNoVisibles(ColumnasReportEstandar());
                }
            }
            // Assigned values are not stored. The getter always recomputes the list.
            set
            {

            }
        }

        /// <summary>
        /// Lists the exercises that hold cash-criterion records which pass FiltroCJ. With two or
        /// more exercises it returns them all. With one exercise it returns that one plus the
        /// current exercise if they differ, for example {"prev","cur"}. With none, or after a
        /// failed query that leaves no single row, it returns only _cEjercicio.
        /// </summary>
        protected IEnumerable<string> GetEjerciciosFiltradosIvaCj()
        {
            var tdtResult = new DataTable();
            if (DB.SQLExec("SELECT EJERCICIO FROM " + DB.SQLDatabase("comunes", _tablaIvaCj) + " datosicj " + FiltroCJ("datosicj", true) + " GROUP BY EJERCICIO", ref tdtResult) && tdtResult.Rows.Count > 1)
            {
                return tdtResult.AsEnumerable().Select(r => Convert.ToString(r.Field<int>("EJERCICIO"))).ToList();
            }
            else if (tdtResult != null && tdtResult.Rows.Count == 1)
            {
                var filtradoPorEjercicios = tdtResult.AsEnumerable().Select(r => Convert.ToString(r.Field<int>("EJERCICIO"))).ToList();

                if (filtradoPorEjercicios[0] != _cEjercicio)
                {
                    return new List<string>() { filtradoPorEjercicios[0], _cEjercicio };
                }
                else
                {
                    return new List<string>() { _cEjercicio };
                }
            }
            else
            {
                return new List<string>() { _cEjercicio };
            }
        }

        /// <summary>
        /// "AND" + el filtrado de lo que antes se filtraba en WHERE con el FiltroCJ.
        /// </summary>
        /// <param name="tcAliasIva"></param>
        /// <param name="tlIVACJ"></param>
        /// <param name="tlIvaExen"></param>
        /// <returns></returns>
        protected string FiltroCJAND(string tcAliasIva, bool tlIVACJ, bool tlIvaExen = false) 
            => FiltroCJBase(tcAliasIva, tlIVACJ,"AND", tlIvaExen);

        /// <summary>
        /// WHERE + el filtrado de lo que antes se filtraba en WHERE con el  FiltroCJ
        /// Se utiliza en consulta sentencias sin parte de la consulta con join, si lo estan se utiliza FiltroCJAND
        /// </summary>
        /// <param name="tcAliasIva"></param>
        /// <param name="tlIVACJ"></param>
        /// <param name="tlIvaExen"></param>
        /// <returns></returns>
        private string FiltroCJ(string tcAliasIva, bool tlIVACJ, bool tlIvaExen = false) 
            => FiltroCJBase(tcAliasIva, tlIVACJ, "WHERE", tlIvaExen);

        /// <summary>
        /// Concatenates the liquidation and tax filters, plus the movement-type filter when the
        /// source is not the CJ table. It prefixes the result with the given WHERE or AND keyword
        /// only when something was produced, so an empty filter adds nothing to the SQL.
        /// </summary>
        private string FiltroCJBase(string tcAliasIva, bool tlIVACJ, string filterUnion, bool tlIvaExen = false)
        {
            string lcRetorno = FiltroLiquidacion(tlIVACJ, tcAliasIva)
                               + _FiltroIVA(tcAliasIva, tlIVACJ);

            if (!tlIVACJ)
            {
                lcRetorno += _FiltroTipoMovimiento(tlIvaExen);
            }

            if (lcRetorno.Length > 0)
            {
                lcRetorno = $" {filterUnion} {lcRetorno} ";
            }

            return lcRetorno;
        }

        /// <summary>
        /// The asisDeIva values are inserted as given inside IN (...), so callers pass them already
        /// quoted. For example ["'a'","'b'"] with EOS and ASI gives "... AND ( EOS.ASI IN
        /// ('a','b')) ". A null or empty list returns "", which drops the base filters as well.
        /// </summary>
        protected string GenerarWhereDesdeDatos(List<string> asisDeIva, string aliasTabla, string campo)
        {
            string lcRetorno = "";

            if (asisDeIva != null && asisDeIva.Count > 0)
            {
                lcRetorno = _WhereFiltros("EOS", false, false);

                lcRetorno += " AND ( " + aliasTabla + "." + campo + " IN (" + string.Join(",", asisDeIva.ToArray()) + ")) ";
            }

            return lcRetorno;
        }

        /// <summary>
        /// Returns the inherited exercise array itself, not a copy, so any change made through the
        /// result changes _cExercicios too.
        /// </summary>
        private string[] GetDefaultEjercicios()
        {
            return _cEjercicios;
        }

        private string GetDefaultFiltroWhereIva()
        {
            // Base filter for queries that alias the tax table as "i", without the CJ or exempt
            // variants.
            return _WhereFiltros("i", false, false);
        }

        /// <summary>
        /// En el modo oficial se deben mostrar las facturas rectificativas y de sustitución teniendo en cuenta que serán negativas aunque ellas no lo sean.
        /// Este proceso funciona de forma distinta para libros de gastos e ingresos.
        /// 1) Se coge la cuota deducible de la rectificativa o sustitución
        /// 2) Esta cuota deducible se pone negativa.
        /// </summary>
        /// <param name="tdtResult"></param>
        protected void ModoOficial_IncluirFacturasRectificativasSustitucion(ref DataTable tdtResult)
        {
            // Clone copies only the schema. Every row of the result is either imported unchanged
            // or rebuilt from the original invoice below, and at the end the clone replaces the
            // caller's table through the ref parameter.
            var data = tdtResult.Clone();
            var tablaIvaDatos = new DataTable();
            string tabla_iva = string.Empty;
            string tabla_ret = string.Empty;
            string cuota_deducible = string.Empty;

            if (_listadoDe == ListadoDe.Gastos)
            {
                tabla_iva = "IVASOPOR";
                tabla_ret = "RETREPER";
                cuota_deducible = $"SUM(CASE WHEN DATOSIVA.PRONODEDUC = 0 THEN (DATOSIVA.iva + DATOSIVA.recargo) ELSE CAST(0 as decimal) END) as CUOTA_DEDUCIBLE";
            }
            else
            {
                tabla_iva = "IVAREPER";
                tabla_ret = "RETSOPOR";
                cuota_deducible = $"SUM(DATOSIVA.iva + DATOSIVA.recargo) as CUOTA_DEDUCIBLE";
            }

            int posicionNuevaFila;

            var facturasTratadas = new List<string>();

            foreach (DataRow row in tdtResult.Rows)
            {
                // Only rows whose siioritip is "S" and whose baseimp is positive are rebuilt.
                // Every other row is copied unchanged and keeps its place in the order of the
                // source rows.
                if(Convert.ToString(row["siioritip"]).Trim() != "S" || Convert.ToDecimal(row["baseimp"]) <= 0.0m)
                {
                    data.ImportRow(row);
                    continue;
                }

                //esta es una factura R o S, obtenemos el Iva de la factura
                var empresa = Convert.ToString(row["empresa"]);
                var facturaOriginal = Convert.ToString(row["siiorifra"]);
                var cuenta = Convert.ToString(row["CUENTA_IVA"]);

                // Reads the original invoice (siiorifra) in its own exercise (siiorieje), grouped
                // by tax code and rate, with retentions joined on invoice and account. For
                // expenses, CUOTA_DEDUCIBLE counts only lines with PRONODEDUC 0. For income it
                // counts every line.
                string consulta = $@"SELECT DATOSIVA.numfra, DATOSIVA.tipo_iva, DATOSIVA.porcen_iva, SUM(DATOSIVA.bimpo) AS bimpo, SUM(DATOSIVA.iva) as IVA,
       SUM(DATOSIVA.recargo) as recargo, {cuota_deducible},
       SUM(Coalesce(DATOSRET.retencio, Cast(0 as decimal))) as retencio FROM {DB.SQLDatabase("",tabla_iva)} DATOSIVA
 LEFT JOIN   {DB.SQLDatabase("", tabla_ret)} DATOSRET ON DATOSIVA.numfra = DATOSRET.NUMFRA AND DATOSIVA.CUENTA = DATOSRET.CUENTA 
 WHERE DATOSIVA.empresa = {DB.SQLString(empresa)} AND DATOSIVA.numfra ={DB.SQLString(facturaOriginal)}
  AND DATOSIVA.cuenta = {DB.SQLString(cuenta)}
 GROUP BY DATOSIVA.numfra, DATOSIVA.tipo_iva, DATOSIVA.porcen_iva
 ORDER BY DATOSIVA.porcen_iva asc";
                //Debido a que dentro de una misma facutra puede haber Iva's con diferentes tipos de Iva,
                //debemos de respetar estas diferencias.

                //Hacemos una consulta con los campos necesarios de la factura original, agrupados
                //por el tipo de Iva (que viene implícito dentro de la agrupación "IVA.TIPO_IVA, PORCENTAJE_IVA".
                DB.SQLExecEjer(consulta, ref tablaIvaDatos, row["siiorieje"].ToString().Trim());
                //Iitaremos la factura ya que al tener un Iva multitipo, Usamos la tabla de Ivas de la factura original para obtener donde colocarnos con losresultados y repetimos la misma línea tantas veces como tipo de Iva tengamos diferente

                //como ahora vamos a generar registros por cada tipo de Iva
                //tendremos que comprobar antes si ya hilimos esa factura
                if (tablaIvaDatos != null && tablaIvaDatos.Rows.Count > 0 && !facturasTratadas.Contains(Convert.ToString(row["factura"])))
                {
                    //Si es una de estas facturas, ponemos el Iva a negativo y dependiendo del tipo de Iva ponemos cada cosa en una línea diente.
                    //Ejemplo: 100 factura original tipo de Iva al 21%, iva = 21, Recargo 0,5, resultante -100 factura R o S, tipo de Iva al 21, iva = -21, Recargo = -0,5
                    foreach (DataRow rowTables in tablaIvaDatos.Rows)
                    {
                        
                        //Aquí iremos metiendo en cada fila de ls tabla en crudo de consulta, la información correcta acorde a los valores negativos
                        //de las facturas rectificativas o de sustitución. Aplicando el tipo de Iva original.
                        data.ImportRow(row);
                        // One output row per rate of the original invoice. An original with 200 at
                        // 21% and 50 at 10% becomes two rows: baseimp -200 with cuotaiva -42, and
                        // baseimp -50 with cuotaiva -5. totaldoc is set to 0 and ORDENTIPO to 2.
                        posicionNuevaFila = data.Rows.Count - 1;
                        data.Rows[posicionNuevaFila]["factura"] = row["factura"];
                        data.Rows[posicionNuevaFila]["codiva"] = rowTables["tipo_iva"];
                        data.Rows[posicionNuevaFila]["tpciva"] = rowTables["porcen_iva"];
                        
                        data.Rows[posicionNuevaFila]["ORDENTIPO"] = 2m;
                        data.Rows[posicionNuevaFila]["totaldoc"] = 0m;
                        //no tiene sentido sumar la base de Importe con las columnas referentes a la base imponible "exenta de iva", ya que las suma automaticamente provocando fallo.
                        data.Rows[posicionNuevaFila]["baseimpde"] = (Convert.ToDecimal(rowTables["bimpo"]) * -1m);
                        data.Rows[posicionNuevaFila]["baseimp"] = (Convert.ToDecimal(rowTables["bimpo"]) * -1m);
                        data.Rows[posicionNuevaFila]["cuotaiva"] = (Convert.ToDecimal(rowTables["iva"]) * -1m);
                        data.Rows[posicionNuevaFila]["cuotarec"] = (Convert.ToDecimal(rowTables["recargo"]) * -1m);
                        data.Rows[posicionNuevaFila]["CUOTA_DEDUCIBLE"] = (Convert.ToDecimal(rowTables["CUOTA_DEDUCIBLE"]) * -1m);
                        data.Rows[posicionNuevaFila]["TIPO_RET"] = row["TIPO_RET"];
                        data.Rows[posicionNuevaFila]["IMPORTE_RETENCION"] = (Convert.ToDecimal(rowTables["retencio"]) * -1m);
                    }
                    // The invoice number is recorded, so later source rows of the same corrective
                    // invoice are not rebuilt again and are not imported either. They drop out of
                    // the result.
                    facturasTratadas.Add(Convert.ToString(row["factura"]));
                }
                //Este caso es cuando tenemos una factura negativa, R o S, pero con tipo de iva exento.
                //Estos casos son especiales ya que dentro de la tabla de IVA solo salden con IVA e IVA_REC con valores de 0,
                // y en la tabla de IVA_EXEN si sale información del valor de esas facturas
                //Por lo tanto deberemos de rellenar estas filas con la información de la B0 en vez de hacerlo con la iformación de la primera consulta.
                else if (tablaIvaDatos != null && tablaIvaDatos.Rows.Count == 0)
                {
                    //Realizamos una consulta sobre la tabla de ivaexentos, seleccionando importe y tipo de IVA (CÓDIGO 03), este último no sale en consulta anterior porque no saldría un valor correcto.
                    consulta = $@"SELECT factura, importe, tipo_iva 
 FROM {DB.SQLDatabase("", "IVA_EXEN")} 
 WHERE empresa = {DB.SQLString(Convert.ToString(row["empresa"]))}
   AND factura = {DB.SQLString(Convert.ToString(row["siiorifra"]))} 
   AND cuenta = {DB.SQLString(Convert.ToString(row["cuenta"]))}";

                    // Fallback when the original has no taxed lines. Its exempt amount from
                    // IVA_EXEN becomes a negative baseimp with zero tax. An exempt original of 80
                    // gives baseimp -80 and cuotaiva, cuotarec and CUOTA_DEDUCIBLE of 0.
                    DB.SQLExecEjer(consulta, ref tablaIvaDatos, row["siiorieje"].ToString().Trim());
                    if (tablaIvaDatos != null && tablaIvaDatos.Rows.Count > 0 && !facturasTratadas.Contains(Convert.ToString(row["factura"])))
                    {
                        foreach (DataRow rowTables in tablaIvaDatos.Rows)
                        {
                            //Ahora volvemos a realizar la misma operación pero con los valores específicos para este caso
                            data.ImportRow(row);
                            posicionNuevaFila = data.Rows.Count - 1;
                            data.Rows[posicionNuevaFila]["factura"] = row["factura"];
                            data.Rows[posicionNuevaFila]["totaldoc"] = 0m;
                            data.Rows[posicionNuevaFila]["baseimp"] = (Convert.ToDecimal(rowTables["importe"]) * -1m);
                            data.Rows[posicionNuevaFila]["cuotaiva"] = decimal.Zero;
                            data.Rows[posicionNuevaFila]["cuotarec"] = decimal.Zero;
                            data.Rows[posicionNuevaFila]["CUOTA_DEDUCIBLE"] = decimal.Zero;
                        }
                        facturasTratadas.Add(Convert.ToString(row["factura"]));
                    }
                }

            }
            // Replaces the caller's reference with the rebuilt table. Callers that kept the old
            // reference elsewhere still see the unrebuilt rows.
            tdtResult = null;
            tdtResult = data;
        }

        /// <summary>
        /// Cálculo de la información relativa al epígrafe para los listados en modo oficial.
        /// Se añaden tres columnas, se carga la información correspondiente a la clave de la actividad local,
        /// salvo que se hayan definido varias actividades lo que implicará informar el epígrafe de la actividad
        /// local principal con un valor para ser informado de forma manual posteriormente.
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="ejercicios"></param>
        protected void ModoOficial_InformarEpigrafes(ref DataTable datos, string[] ejercicios = null)
        {
            // Standard listings get no activity columns at all. Code that reads CODIGOACTIVIDAD,
            // TIPOACTIVIDAD or EPIGRAFE, such as the insert in _TratamientoDatos, runs only in
            // official mode.
            if (!EsUnListadoOficial())
            {
                return;
            }

            // ConsultarModa390 supplies one value per column. They are set as column defaults
            // rather than written row by row.
            ConsultarModa390(out var CODIGOACTIVIDAD,out var TIPOACTIVIDAD,out var EPIGRAFE);

            var colCODIGOACTIVIDAD = new DataColumn("CODIGOACTIVIDAD", typeof(string)) { DefaultValue = CODIGOACTIVIDAD };
            var colTIPOACTIVIDAD = new DataColumn("TIPOACTIVIDAD", typeof(string)) { DefaultValue = TIPOACTIVIDAD };
            var colEPIGRAFE = new DataColumn("EPIGRAFE", typeof(string)) { DefaultValue = EPIGRAFE };

            datos.Columns.AddRange(new DataColumn[] { colCODIGOACTIVIDAD, colTIPOACTIVIDAD, colEPIGRAFE });

            // When no exercises are given, it falls back to all selected exercises, or to the
            // current one if none are selected.
            if (ejercicios == null)
            {
                ejercicios = _cEjercicios.Count() > 0 ? _cEjercicios : new string[] { _cEjercicio };
            }

            // Ver si se ha configurado más de un código para saber si informar Epigrafe como N/A y avisar en mensaje final.
            string consulta = $"SELECT CLAVE, EPIGRAFE, ACTIVIDAD " +
                              $"FROM {DB.SQLDatabase("GESTION", _tiposIvaIgic == TipoIvaIgic.IVA ? "MODA390" : "MODA417")} " +
                              $"WHERE EMPRESA = {DB.SQLString(_lcEmpresa)} " +
                              $"order by ACTIVIDAD ";

            DataTable actTre = new DataTable();
            // The MODA390/MODA417 query only decides which notice is added. More than one activity
            // row adds the multiple-activity notice. No rows, or a failed query, adds the
            // missing-activity notice.
            if (DB.SQLExecEjer(consulta, ref actTre, _cEjercicios) && actTre.Rows.Count > 0)
            {
                if (actTre.Rows.Count > 1 && !_InformacionDeExportacionParaElUsuario.Contains(MULTIPLES_EPIGRAFES))
                {
                    _InformacionDeExportacionParaElUsuario += MULTIPLES_EPIGRAFES + Environment.NewLine +
                                                              CAMBIO_EPIGRAFE + Environment.NewLine + Environment.NewLine;
                }
            }
            else if(!_InformacionDeExportacionParaElUsuario.Contains(FALTA_EPIGRAFE))
            {
                _InformacionDeExportacionParaElUsuario += FALTA_EPIGRAFE + Environment.NewLine +
                                                          CREAR_EPIGRAFE + Environment.NewLine + Environment.NewLine;
            }
        }

        /// <summary>
        /// En los listados en criterio de caja habrá tantas líneas como movimientos de pago o cobro.
        /// En un mismo ejercicio se tendrán en cuenta pagos o cobros parciales de la factura pese a que
        /// sin cerrar y liquidar el periodo, podrán aparecer facturas que primero no aparecieron y se crearon sus registros 
        /// parciales de cobro o pago y se ha cerrado y liquidado el periodo con un listado.
        /// el filtro siempre estará acotado a los registros de la tabla cobros o pagos de fecha menor o igual a la fecha de emisión del listado(Fecha hasta)Ç
        /// </summary>
        /// <param name="datosCriterioCajaEjercicio"></param>
        /// <returns></returns>
        protected DataTable FiltrarRegistrosReccDeFechaFutura(DataTable datosCriterioCajaEjercicio)
        {
            // ToList materialises the matches before any row is removed, so the table is not
            // changed while it is being enumerated. Every row must have a non-null FECHAPAGOCOBRO,
            // because Field<DateTime> cannot read DBNull.
            datosCriterioCajaEjercicio.AsEnumerable().Cast<DataRow>()
                                      .Where(r => r.Field<DateTime>("FECHAPAGOCOBRO").CompareTo(_dFinal) > 0)
                                      .ToList().ForEach(r => datosCriterioCajaEjercicio.Rows.Remove(r));
            return datosCriterioCajaEjercicio;
        }

        /// <summary>
        /// Maps the activity key to the activity type code: 1 and 3 give "1", 2 gives "4", 4 gives
        /// "2", 5 gives "5", and 6 gives an empty string. Any other key throws
        /// NotSupportedException.
        /// </summary>
        private string CodificarTipoEpigrafe(int claveValue)
        {
            string retorno = string.Empty;

            switch(claveValue)
            {
                case 1:
                    retorno = "1";
                    break;
                case 2:
                    retorno = "4";
                    break;
                case 3:
                    retorno = "1";
                    break;
                case 4:
                    retorno = "2";
                    break;
                case 5:
                    retorno = "5";
                    break;
                case 6:
                    retorno = "";
                    break;
                default:
                    throw new NotSupportedException("Tipo de clave para tipo de epírafe IAE no soportada");
            }

            return retorno;
        }

        /// <summary>
        /// Checks run in order, and the first failure returns false with _Error_Message set. The
        /// base validation runs first, then the checkbox is synchronised with the layout, then the
        /// activity key is checked, then vertical printing is allowed only for standard layout.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
            {
                return false;
            }

            // This also refreshes _TipoDeListado from the current option, so the checks that
            // follow see the layout the user has just chosen.
            RevisarEstadoCheckbox("chSepararfacturasdet");

            if (!TipoEpigrafeValidoParaLibros())
            {
                _Error_Message = CLAVE_EPIGRAFE_INCOMPATIBLE + Environment.NewLine + Environment.NewLine + REVISAR_CLAVE_EPIGRAFE;
                return false;
            }

            // Stored in a field so the printing code can read the orientation after validation.
            _lImprimirVertical = _Opcion_Logico("lImprimirenvertical", false);

            if (_lImprimirVertical && EsUnListadoOficial())
            {
                _Error_Message = "Únicamente se permite imprimir en vertical el formato estándar.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only acts when the control is registered in diccionarioControlesOpciones and not null.
        /// For the separation checkbox it re-reads the layout, enables the box in standard mode,
        /// and in official mode disables it and forces it unchecked.
        /// </summary>
        private void RevisarEstadoCheckbox(string tcControlName)
        {
            if (diccionarioControlesOpciones.ContainsKey(tcControlName))
            {
                Control loControl = (Control)diccionarioControlesOpciones[tcControlName];
                if (loControl != null)
                {
                    ewcheckbox loCheckbox = (ewcheckbox)loControl;

                    if (tcControlName == "chSepararfacturasdet")
                    {
                        EstablecerTipoDeListado();
                        _ModificarControlOpciones(tcControlName, "Enabled", !EsUnListadoOficial());

                        if (EsUnListadoOficial())
                        {
                            _ModificarControlOpciones(tcControlName, "Checked", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Standard listings always pass. In official mode the tax-type option chooses MODA390
        /// (IVA) or MODA417 (any other type), and the listing is rejected only when the
        /// lowest-ordered activity has CLAVE 6. No row, or a failed query, lets the listing run.
        /// </summary>
        private bool TipoEpigrafeValidoParaLibros()
        {
            EstablecerTipoDeListado();
            if (!EsUnListadoOficial())
            {
                return true;
            }


            // Reads the tax type here because _Valid can run before _InicializarPropiedadesFiltros
            // has set _tiposIvaIgic.
            _tiposIvaIgic = (TipoIvaIgic)_Opcion_Entero("nIVAIGICIPSIcombo", 0);

            string tabla = _tiposIvaIgic == TipoIvaIgic.IVA ? "MODA390" : "MODA417";

            string consulta = $"SELECT TOP (1) CLAVE " +
                              $"FROM {DB.SQLDatabase("GESTION", tabla)} " +
                              $"WHERE EMPRESA = {DB.SQLString(_lcEmpresa)} " +
                              $"order by ACTIVIDAD asc ";

            DataTable datosClaveDeActividad = new DataTable();
            if (DB.SQLExec(consulta, ref datosClaveDeActividad, 0) && datosClaveDeActividad.Rows.Count > 0)
            {
                return !Convert.ToInt32(datosClaveDeActividad.Rows[0]["CLAVE"]).Equals(6);
            }

            //Si no hay datos también validamos el listado.
            return true;
        }

        /// <summary>
        /// Ajuste en el listado en modo oficial para información incompleta y ajustes en los datos que faltan
        /// </summary>
        /// <param name="datos"></param>
        protected void ModoOficial_OperacionesAjustesFinalesComunes(ref DataTable datos)
        {
            // LA AGENCIA TRIBUTARIA ACEPTA FECHA_OPERACION Y PERIODO_LIQ COMO 0 EN CASO DE NO SER NECESARIAS, LAS RELLENA AUTOMÁTICAMENTE
            ConvertirColumnaPeriodoLiq(ref datos);

            // datosLibros is a lazy row collection, so each Where below reads the rows as the
            // previous step left them. IDFISCALNUM 1 blanks ID_FISCAL, IDFISCALNUM 1 or 2 blanks
            // PAIS, and fecha_operacion becomes DBNull when it equals fecha_fac. IDFISCALNUM must
            // be non-null for Field<int>.
            EnumerableRowCollection<DataRow> datosLibros = datos.AsEnumerable().Cast<DataRow>();

            //columna COL9 sólo debe ser rellenada por Oficios Judiciales o Militares para NIFs, no debe ser informado en ninguno de los demás casos, por lo tanto rellenamos a blancos cuando en la columna de identificador(2) informamos Numeros(1)
            datosLibros.Where(r => r.Field<int>("IDFISCALNUM").Equals(1))
                 .ToList().ForEach(r => r.SetField<string>("ID_FISCAL", ""));

            //PAIS (B8) sólo debe ser rellenado cuando la Clave de Identificación Fiscal (C9) sea 01 - Operador Extracomunitario, 04 - Documento Oficial en otro Estado, 05 – Certificado Residencia (aún en proceso de desarrollo) , en caso de otros valores de la Clave de Identificación Fiscal (C9) no se debe informar dicho campo (dejar en blanco)
            datosLibros.Where(r => r.Field<int>("IDFISCALNUM").Equals(1) ||
                             r.Field<int>("IDFISCALNUM").Equals(2))
                    .ToList().ForEach(r => r.SetField<string>("PAIS", ""));


            //Fecha operación E2 sólo se informará cuando la fecha de operación es diferente a la de la factura .Se informará únicamente en facturas emitidas y será obligatoria cuando la Fecha de Operación sea distinta a la Fecha en la Factura. 
            datosLibros.Where(r => SonLaMismaFecha(r, "fecha_fac", "fecha_operacion"))
                .ToList().ForEach(r => r["fecha_operacion"] = DBNull.Value); // En la agencia tributaria hay que dejar blanco esta columna si es la misma, pero en nuestra query de auxiliares ponemos la fecha de factura automáticamente si no existe

            // This check runs before the account-2 rows get their CONIRPF blanked below, so only
            // concepts that were already blank trigger the notice.
            if (datosLibros.Where(r => string.IsNullOrWhiteSpace(r.Field<string>("CONIRPF"))).ToList().Any())
            {
                string tcTipoDato = _listadoDe == ListadoDe.Gastos ? "gasto" : "ingreso";
                string mensaje = $"Existen registros en los que no se ha informado el concepto de {tcTipoDato}.";
                if (!_InformacionDeExportacionParaElUsuario.Contains(mensaje))
                {
                    _InformacionDeExportacionParaElUsuario += mensaje + Environment.NewLine + Environment.NewLine;
                }
            }

            //En los listados está contemplado mostrar en color negro y letra negrita el concepto agrupado de operaciones no sujetas
            //y por otro lado el desglose de cada factura, que tendrán los conceptos a blanco.
            //Estas filas del desglose deberán quedar sin valor en el concepto IRPF, detalle de la factura(para estandar y exenta de iva).
            //si viene denro del agrupado no sujetas el concepto siempre debe de ser el valor N.
            datosLibros.Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("CUENTA")) && r.Field<string>("CUENTA").StartsWith("2"))
                .ToList().ForEach(r => r.SetField<string>("CONIRPF", ""));

            //Agrupados de exentos e inversión del sujeto pasivo, aparte de definir negrita y color negro, deberán borrar los importes(base Imponible, cuota IVA y cuota DEDUCIBLE) y borrar el concepto IRPF. 
            //en el auxiliar de consulta este tipo de filas salen sin factura(se la cargamos con el valor de este código exento o I.S.P. y en la pantalla del listado usamos para poner en negrita y color negro para su distinción y deben sacar los importes a cero y borrar lel concepto IRPF. Los identifica la columna BOLD que está rellena con valor a 1 para ponerlos en negro.
            //Las ponemos a cero porque de lo contrario importe de estas agrupaciones se sumarían automáticamente afectando al cálculo final.
            datosLibros.Where(r => string.IsNullOrWhiteSpace(r.Field<string>("FACTURA")))
                .ToList().ForEach(rsf =>
                {
                    // Rows with no FACTURA are group headings. Their amounts are set to 0 so the
                    // report's automatic column totals do not count them twice. CUOTA_DEDUCIBLE is
                    // touched only if that column exists.
                    rsf.SetField<string>("PAIS", "");

                    rsf.SetField<decimal>("BASEIMP", 0m);
                    rsf.SetField<decimal>("TOTALDOC", 0m);
                    rsf.SetField<decimal>("CUOTAIVA", 0m);
                    if (rsf.Table.Columns.Contains("CUOTA_DEDUCIBLE"))
                        rsf.SetField<decimal>("CUOTA_DEDUCIBLE", 0m);
                    rsf.SetField<string>("CONIRPF", "");
                });
        }


        /// <summary>
        /// Returns false if either value is null or DBNull. Otherwise it compares the boxed values
        /// with Equals, so two DateTime values must match down to the time part to count as the
        /// same date.
        /// </summary>
        private bool SonLaMismaFecha(DataRow row, string nombreCampoFecha1, string nombreCampoFecha2)
        {
            if (!(row[nombreCampoFecha1] != null && row[nombreCampoFecha1] != DBNull.Value))
                return false;


            if (!(row[nombreCampoFecha2] != null && row[nombreCampoFecha2] != DBNull.Value))
                return false;

            return row[nombreCampoFecha1].Equals(row[nombreCampoFecha2]);
        }

        /// <summary>
        /// Proceso previo a ModoOficial_TratamientoReferenciasCatastrales que se basa en la forma de agrupar en la consulta.
        /// El control es para tratar de elimnar del método anterior la parte relativa a la supresión del Concepto IRPF y las letras
        /// existentes en el campo numérico del número de factura.
        /// </summary>
        /// <param name="datos"></param>
        protected void ModoOficial_AgruparDatos(DataTable datos)
        {
            // Standard listings are left as they are. Rows with a blank factura stay untouched,
            // because they are excluded from the grouping.
            if (!EsUnListadoOficial())
            {
                return;
            }

            var lista = datos.AsEnumerable().Cast<DataRow>().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("factura"))).ToList();

            if (!lista.Any())
            {
                return;
            }

            // Rows of the same factura, numero, conirpf, tpciva and referenciacatastral are
            // merged. Two rows at 21% with baseimp 100 and 50 become one row with 150.
            // CUOTA_DEDUCIBLE adds only rows whose PRONODEDU is false.
            var agrupacion = lista.GroupBy(c =>
                                new
                                {
                                    factura = c.Field<string>("factura"),
                                    numero = c.Field<int>("numero"),
                                    conirpf = c.Field<string>("conirpf"),
                                    tpciva = c.Field<decimal>("tpciva"),
                                    referenciacatastral = c.Field<string>("referenciacatastral"),
                                }).Select(gcs => new
                                {
                                    factura = gcs.Key.factura,
                                    numero= gcs.Key.numero,
                                    conirpf= gcs.Key.conirpf,
                                    tpciva = gcs.Key.tpciva,
                                    totaldoc = gcs.Sum(x => x.Field<decimal>("totaldoc")),
                                    baseimp = gcs.Sum(x => x.Field<decimal>("baseimp")),
                                    cuotaiva = gcs.Sum(x => x.Field<decimal>("cuotaiva")),
                                    cuotarec = gcs.Sum(x => x.Field<decimal>("cuotarec")),
                                    baseimpnd = gcs.Sum(x => x.Field<decimal>("BASEIMPND")),
                                    baseimpde = gcs.Sum(x => x.Field<decimal>("BASEIMPDE")),
                                    importeretencion = gcs.Sum(x => x.Field<decimal>("IMPORTE_RETENCION")),
                                    cuotadeducible = gcs.Sum(x => x.Field<bool>("PRONODEDU") ? 0m : x.Field<decimal>("CUOTA_DEDUCIBLE")),
                                    rows = gcs.ToList()
                                });

            // The first row of each group keeps all its other columns and takes the sums. The rest
            // of the group's rows are removed from the table, so row count and order change.
            foreach (var group in agrupacion)
            {
                var first = group.rows.First();
                first["totaldoc"] = group.totaldoc;
                first["baseimp"] = group.baseimp;
                first["cuotaiva"] = group.cuotaiva;
                first["cuotarec"] = group.cuotarec;
                first["BASEIMPND"] = group.baseimpnd;
                first["BASEIMPDE"] = group.baseimpde;
                first["IMPORTE_RETENCION"] = group.importeretencion;
                first["CUOTA_DEDUCIBLE"] = group.cuotadeducible;

                group.rows.Remove(first);
                group.rows.ForEach(r => datos.Rows.Remove(r));
            }

            // Runs after merging because rows that differ only in conirpf or referenciacatastral
            // are still separate, and their totaldoc must still be folded per rate.
            ModoOficial_TotalFacturaEnPrimeraFilaPorTipoDeIVA(datos);

        }

        /// <summary>
        /// For each factura, numero and rate, the first row takes the summed totaldoc and the
        /// others are set to 0. Rows of 121 and 60.5 become 181.5 and 0, so the document total is
        /// counted once per rate. Rows with a blank factura are skipped.
        /// </summary>
        protected void ModoOficial_TotalFacturaEnPrimeraFilaPorTipoDeIVA(DataTable datos)
        {
            var lista = datos.AsEnumerable()
                             .Cast<DataRow>()
                             .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("factura"))).ToList();

            if (!lista.Any())
            {
                return;
            }

            var agrupacion = lista.GroupBy(c =>
                                new
                                {
                                    factura = c.Field<string>("factura"),
                                    numero = c.Field<int>("numero"),
                                    tpciva = c.Field<decimal>("tpciva"),
                                })
                                .Select(gcs => new
                                {
                                    factura = gcs.Key.factura,
                                    tpciva = gcs.Key.tpciva,
                                    totaldoc = gcs.Sum(x => x.Field<decimal>("totaldoc")),
                                    rows = gcs.ToList()
                                });

            foreach (var group in agrupacion)
            {
                var first = group.rows.First();
                first["totaldoc"] = group.totaldoc;

                group.rows.Remove(first);

                foreach (var r in group.rows)
                {
                    r["totaldoc"] = 0m;
                }
            }
        }

        /// <summary>
        /// The caller's list is reversed in place and is left reversed. Each column in turn is
        /// moved to position 0, so [A,B,C] is processed as C, B, A and the table ends up with A, B,
        /// C in front. Every name must exist in the table, or the indexer returns null and
        /// SetOrdinal fails.
        /// </summary>
        protected void OrdenarColumnas(DataTable datos, List<string> listaColumnasOrdenadas)
        {
            listaColumnasOrdenadas.Reverse();
            listaColumnasOrdenadas.ForEach(c => { datos.Columns[c].SetOrdinal(0); });
        }

        /// <summary>
        /// Standard mode drops only the two helper columns. SuprimirColumna ignores names that are
        /// not in the table.
        /// </summary>
        protected void ModoEstandar_BorrarColumnasTemporales(DataTable datos)
        {
            SuprimirColumna(datos, "ASI_IVA");
            SuprimirColumna(datos, "IDFISCALNUM");
        }

        /// <summary>
        /// In standard mode the placeholder concept "SC" is blanked, together with its name.
        /// </summary>
        protected void ModoEstandar_BorrarConceptosSinConcepto(ref DataTable datos)
        {            
            BorrarConceptosSinConcepto(ref datos);
        }

        protected void ModoOficial_BorrarConceptosSinConcepto(ref DataTable datos)
        {
            
        }

        /// <summary>
        /// Rows whose CONCEPTO is exactly "SC" get CONCEPTO and NOMBRE_CONCEPTO set to empty
        /// strings. Blank concepts and every other code are left as they are.
        /// </summary>
        private void BorrarConceptosSinConcepto(ref DataTable datos)
        {
            datos.AsEnumerable().Cast<DataRow>().Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("CONCEPTO")) && r.Field<string>("CONCEPTO").Equals("SC")).ToList().ForEach(rsc =>
            {
                rsc.SetField<string>("CONCEPTO", "");
                rsc.SetField<string>("NOMBRE_CONCEPTO", "");
            });
        }

        /// <summary>
        /// Drops the helper columns used while building the official rows (accounts, SII
        /// references, internal flags, ordering keys). This must come after every step that reads
        /// them, such as AgruparDatos with PRONODEDU or ORDENTIPO sorting.
        /// </summary>
        protected void ModoOficial_BorrarColumnasTemporales(DataTable datos)
        {
            SuprimirColumna(datos, "CUENTA");
            SuprimirColumna(datos, "CUENTA_IVA");
            SuprimirColumna(datos, "FECHA");
            SuprimirColumna(datos, "SIINUMINI");
            SuprimirColumna(datos, "SIINUMFIN");
            SuprimirColumna(datos, "SIIF2");
            SuprimirColumna(datos, "iva_igic");

            SuprimirColumna(datos, "siiduaclc");
            SuprimirColumna(datos, "siidualc");
            SuprimirColumna(datos, "siiduaori");
            SuprimirColumna(datos, "siidua599");
            SuprimirColumna(datos, "siioritip");
            SuprimirColumna(datos, "siiorifra");
            SuprimirColumna(datos, "siiorieje");

            SuprimirColumna(datos, "concepto");
            SuprimirColumna(datos, "NOMBRE_CONCEPTO");
            SuprimirColumna(datos, "NOMBRE_CONIRPF");
            SuprimirColumna(datos, "EXCLUIDO");
            SuprimirColumna(datos, "PRONODEDU");
            SuprimirColumna(datos, "NOMBRE_CUENTA");


            SuprimirColumna(datos, "CODIVA");
            SuprimirColumna(datos, "FECHAOFICIAL");
            SuprimirColumna(datos, "BASEIMPND"); //EN LA COLUMNA ANTERIOR PONEMOS COALESCE(CALCULOIVA.BASEIMPND, CALCULORIV.BASEIMPND) PORQUE SINO SI LA FACTURA TIENE SOLO IVA RECARGO NO HA PISO EN NINGÚN REGISTRO Y NO APARECE EN EL DETALLE
            SuprimirColumna(datos, "DEDUCE");
            SuprimirColumna(datos, "ASI_IVA");
            SuprimirColumna(datos, "ASIIVA");
            SuprimirColumna(datos, "IDFISCALNUM");
            SuprimirColumna(datos, "ORDENTIPO");

            SuprimirColumna(datos, "tipoOperacionModelos");
            SuprimirColumna(datos, "tipoOperacionModelosEntero");
        }

        /// <summary>
        /// Removes the column only if it exists, so the drop lists above can name columns that a
        /// given query does not produce.
        /// </summary>
        private static void SuprimirColumna(DataTable datos, string nombreColumna)
        {
            if (datos.Columns.Contains(nombreColumna))
            {
                datos.Columns.Remove(nombreColumna);
            }
        }

        /// <summary>
        /// Asks TipoIVA at most once for each of the three checks. If the configured types are all
        /// of one kind, the combo is hidden and set to 0 for IVA, 1 for IGIC or 2 for IPSI, checked
        /// in that order. Otherwise it is shown and set from TrabajarConIGIC. The return value
        /// drives the visibility of the label.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        /// <summary>
        /// Si su sistema tiene establecido globalmente posibles valores en el tipo de igic o iva se ignorará esta molestia al usuario y se operará con dicho juicio.
        /// </summary>
        /// <param name="controlCombo"></param>
        /// <returns></returns>
        private bool AjustarOperativaDeTipoImpuesto(ewcombobox controlCombo)
        {
            if (!SoloTipoIVA.HasValue)
            {
                SoloTipoIVA = brinoria.articulo.TipoIVA.ContieneUnicamenteTiposParaIVA();
            }

            if (!SoloTipoIGIC.HasValue)
            {
                SoloTipoIGIC = brinoria.articulo.TipoIVA.ContieneUnicamenteTiposParaIGIC();
            }

            if (!SoloTipoIPSI.HasValue)
            {
                SoloTipoIPSI = brinoria.articulo.TipoIVA.ContieneUnicamenteTiposParaIPSI();
            }

            if (SoloTipoIVA.Value || SoloTipoIGIC.Value || SoloTipoIPSI.Value)
            {
                controlCombo.Visible = false;

                controlCombo.SelectedIndex = SoloTipoIVA.Value ? 0 : (SoloTipoIGIC.Value ? 1 : 2);
            }
            else
            {
                controlCombo.Visible = true;
                controlCombo.SelectedIndex = TrabajarConIGIC ? 1 : 0;
            }

            return controlCombo.Visible;
        }
        
        /// <summary>
        /// Reads every option the queries depend on. The order matters: the CONT counter is reset
        /// before _TratamientoDatos runs, and the date fields, tax type and layout are set before
        /// any filter is built.
        /// </summary>
        protected override void _InicializarPropiedadesFiltros()
        {
            base._InicializarPropiedadesFiltros();

            // ContainsKey is checked first, so a screen without the control leaves the flag false
            // instead of depending on _Opcion_Logico's fallback.
            lSepararFacturasDeTickets = (_Opciones.ContainsKey("lSepararfacturasdet") && _Opcion_Logico("lSepararfacturasdet", false));

            _IncluirIvaFacturasInternasAutorepercutidas = (_Opciones.ContainsKey("lIncluirIVAfacturas") && _Opcion_Logico("lIncluirIVAfacturas", false));

            _contadorDeOrden = 1;

            PeriodosFechasIVA();
            // Expedition dates are used only when the option exists and equals 0. A missing option
            // therefore selects the operation-date fields fechaoper, liq_op and ejerliq_op.
            _lFechaExpedicion = _Opciones.ContainsKey("nExpedicionOperaci") && _Opcion_Entero("nExpedicionOperaci", 0) == 0; // Expedicion

            if (_lFechaExpedicion)
            {
                _cCampoFecha = "fecha_asi";
                _cCampoLiquidacion = "liquidacio";
                _cCampoEjer_Liq = "ejer_liq";
            }
            else
            {
                _cCampoFecha = "fechaoper";
                _cCampoLiquidacion = "liq_op";
                _cCampoEjer_Liq = "ejerliq_op";
            }

            // Only IGIC changes the label to "IGIC". IPSI and every other value keep "IVA".
            _tiposIvaIgic = (TipoIvaIgic)_Opcion_Entero("nIVAIGICIPSIcombo", 0);
            _cIVA = _tiposIvaIgic == TipoIvaIgic.IGIC ? "IGIC" : "IVA";

            EstablecerTipoDeListado();

            EstablecerUsoDeOperacionesNoSujetas();

            EstablecerTipoRegistros();
        }

        protected bool EsUnListadoOficial()
        {
            return _TipoDeListado == TipoDeListado.Oficial;
        }

        /// <summary>
        /// Any nonzero value of nEstandarOficialco means official. Callers that need the current
        /// choice run this again before calling EsUnListadoOficial.
        /// </summary>
        private void EstablecerTipoDeListado()
        {
            int valor = _Opcion_Entero("nEstandarOficialco", 0);
            _TipoDeListado = (valor == 0) ? TipoDeListado.Estandard : TipoDeListado.Oficial;
        }

        /// <summary>
        /// When the option is missing, non-subject operations are included, matching the field's
        /// default of true.
        /// </summary>
        private void EstablecerUsoDeOperacionesNoSujetas()
        {
            if (_Opciones.ContainsKey("lIncluirregistrosde"))
            {
                _IncluirOperacionesNoSujetas = Convert.ToBoolean(_Opciones["lIncluirregistrosde"]);
            }
            else
            {
                _IncluirOperacionesNoSujetas = true;
            }
        }

        /// <summary>
        /// Any value other than 0, 1 or 2 throws NotSupportedException with the unexpected value in
        /// the message.
        /// </summary>
        private void EstablecerTipoRegistros()
        {
            int valor = _Opcion_Entero("nNoexcluidosExclui", 0);

            switch (valor)
            {
                case 0:
                    _MostrarRegistros = MostrarRegistros.NoExcluidos;
                    break;
                case 1:
                    _MostrarRegistros = MostrarRegistros.Excluidos;
                    break;
                case 2:
                    _MostrarRegistros = MostrarRegistros.Todos;
                    break;
                default:
                    throw new NotSupportedException(string.Format("Tipo de selección de registros no contemplada {0}", valor));
            }
        }

        /// <summary>
        /// Tratamiento específico del listado en el modo oficial referente a las referencias catastrales.
        /// Los datos están cargados de forma predefinida (http://www.catastro.meh.es/XML/Mod11DF_CRC.zip)
        /// se abre cada vez que se ejecuta el listado porque supensos que la agencia tributaria podría
        /// actualizar los datos a pesar de que hasta ese momento varían muy poco.
        /// </summary>
        /// <param name="datos"></param>
        protected void ModoOficial_TratamientoReferenciasCatastrales(DataTable datos)
        {
            // Only official listings are adjusted. The reference table is reloaded into
            // ldtReferCatastral on every call, before any row is handled.
            if (!EsUnListadoOficial())
            {
                return;
            }

            ldtReferCatastral = ObtenerReferenciasCatastrales();

            // Handles rows with a company, a non-blank cadastral reference and operacion 2.
            // Convert.ToInt32 throws if operacion holds something that is not a number.
            List<DataRow> lista = datos.AsEnumerable().Cast<DataRow>()
            .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["empresa"])) &&
                   !string.IsNullOrWhiteSpace(Convert.ToString(row["REFERENCIACATASTRAL"])) &&
                   Convert.ToInt32(row["operacion"]) == 2).ToList();

            if (lista.Any())
            {
                foreach (var f in lista)
                {
                    bool calcular = false;
                    Dictionary<string, decimal> valores = TratamientoOficialReferenciaCatastral(f, ref calcular);

                    if (calcular)
                    {
                        foreach (var kvp in valores)
                        {
                            // A zero from the calculation keeps the row's existing value. For
                            // example {"BASEIMP":0,"CUOTAIVA":12} leaves BASEIMP as it was and
                            // sets CUOTAIVA to 12. Nothing is written unless calcular came back
                            // true.
                            f[kvp.Key] = kvp.Value != 0 ? kvp.Value : f[kvp.Key];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns "EOS" for both listings, as set at the end of the constructor.
        /// </summary>
        protected override string GetAliasTablaIva()
        {
            return _tablaIva;
        }

        protected string GetAliasTablaIvaAuxiliar()
        {
            return _tablaIVAAuxiliar;
        }

        /// <summary>
        /// Returns true when period rows are loaded. Otherwise it sets a message naming the current
        /// tax label, for example "No hay periodos de IGIC definidos.", and returns false.
        /// </summary>
        private bool ControlPeriodos()
        {
            if (_dtPeriodos != null && _dtPeriodos.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                _Error_Message = "No hay periodos de " + _cIVA + " definidos." + Environment.NewLine
                                 + "Por favor defina antes los periodos de " + _cIVA + Environment.NewLine
                                 + "en la opción de periodos de " + _cIVA + " en el menú" + Environment.NewLine
                                 + "archivos de contabilidad.";
                return false;
            }
        }

        /// <summary>
        /// Merges the VAT periods of the current exercise with those of the neighbouring exercises,
        /// when they exist. This lets dates that fall near a year boundary find a period.
        /// </summary>
        protected DataTable ObtenerTramosPeriodosIva()
        {
            DataTable periodos = CONTABILIDAD._PeriodosIVA(true);

            // Each neighbouring exercise is read by switching the active exercise, loading its
            // periods and restoring the previous one. _Restablecer must run before the next query,
            // or that query would read the wrong exercise.
            if (Periodos.Instancia.ExisteEjercicioAnteriorAl(_cEjercicio))
            {
                var cambio = new brinoria.functions.Clases.CambioEjercicio();
                var periodoAnterior = Periodos.Instancia.GetPeriodoAnteriorAl(_cEjercicio);
                cambio._Cambiar(periodoAnterior.Ejercicio);
                DataTable ejercicioAnteriorTemporal = CONTABILIDAD._PeriodosIVA(true);
                cambio._Restablecer();
                periodos.Merge(ejercicioAnteriorTemporal);
            }

            if (Periodos.Instancia.ExisteEjercicioPosteriorAl(_cEjercicio))
            {
                var cambio = new brinoria.functions.Clases.CambioEjercicio();
                var periodoSiguiente = Periodos.Instancia.GetPeriodoPosteriorAl(_cEjercicio);
                cambio._Cambiar(periodoSiguiente.Ejercicio);
                DataTable ejercicioPosteriorTemporal = CONTABILIDAD._PeriodosIVA(true);
                cambio._Restablecer();
                periodos.Merge(ejercicioPosteriorTemporal);
            }

            // Sorting by the end date column (sopor for expenses, reper for income) is what lets
            // ModoOficial_InformarPeriodo take the first matching row as the period that contains
            // a date.
            string ordenSort = _listadoDe == ListadoDe.Gastos ? "sopor asc" : "reper asc";
            DataView dataRows = periodos.DefaultView;
            dataRows.Sort = ordenSort;
            periodos = dataRows.ToTable();

            return periodos;
        }

        /// <summary>
        /// Procedimiento que busca el periodo al que pertenece la fecha de cada factura.
        /// </summary>
        /// <param name="datosPeriodos">Datos de los tramos de los periodos de IVA</param>
        /// <param name="rowDatos">Fila del listado en modo oficial en la que se informa el periodo</param>
        protected void ModoOficial_InformarPeriodo(DataTable datosPeriodos, DataRow rowDatos, string campo = "FECHA_OPERACION")
        {
            // Only official listings get PERIODO_LIQ. Standard rows are left without it.
            if (!EsUnListadoOficial())
            {
                return;
            }
            string columna = _listadoDe == ListadoDe.Gastos ? "sopor" : "reper";

            // Takes the first period whose end date is on or after the row's date. If no period
            // ends that late, DefaultIfEmpty yields null and PERIODO_LIQ is left unchanged. The
            // row's date must convert to DateTime.
            DataRow row = datosPeriodos.AsEnumerable()
                                              .Where(p => p.Field<DateTime>(columna) >= Convert.ToDateTime(rowDatos[campo]))
                                              .DefaultIfEmpty()
                                              .FirstOrDefault();
            if (row != null)
            {
                string periodo = row["periodo"].ToString();

                // The period text is cut down to the part after the slash, for example "1/4" gives
                // 4 and a plain "4" is used as is. Convert.ToInt32 throws if what remains is not
                // numeric.
                if (periodo.Contains("/"))
                {
                    periodo = periodo.Split(new string[] { "/" }, StringSplitOptions.None)[1].ToString().Trim();
                }

                rowDatos["PERIODO_LIQ"] = Convert.ToInt32(periodo);
            }
        }

        /// <summary>
        /// Rows with NUMERO 0 come from other exercises. InformarNumeroAsientoDeOtroEjercicio looks
        /// up their entry number so that navigation and grouping have a value.
        /// </summary>
        protected void ModoOficial_BuscarNumerosAsientoNavegacionVariosEjercicios(DataTable datosCriterioCajaEjercicio)
        {
            List<DataRow> datosFaltanNumeros = datosCriterioCajaEjercicio.AsEnumerable().Cast<DataRow>().Where(r => Convert.ToInt32(r["NUMERO"]).Equals(0)).ToList();

            if (datosFaltanNumeros.Any())
            {
                datosFaltanNumeros.ForEach(InformarNumeroAsientoDeOtroEjercicio);
            }
        }

        protected DataTable _TratamientoDatos(DataTable loDt, DataTable loDtIC)
        {
            // bold is always added, so the incoming table must not already have it. The four
            // cash-criterion columns are added only if they are missing, so the inserts below can
            // write to them.
            loDt.Columns.Add("bold", typeof(bool));
            if (!loDt.Columns.Contains("CLAVE_OPE"))
            {
                loDt.Columns.Add("CLAVE_OPE", typeof(string));
            }
            if (!loDt.Columns.Contains("FECHAPAGOCOBRO"))
            {
                loDt.Columns.Add("FECHAPAGOCOBRO", typeof(DateTime));
            }
            if (!loDt.Columns.Contains("TOTAL_PAGO"))
            {
                loDt.Columns.Add("TOTAL_PAGO", typeof(decimal));
            }
            if (!loDt.Columns.Contains("CLAVEPAGO"))
            {
                loDt.Columns.Add("CLAVEPAGO", typeof(String));
            }
            if (!loDt.Columns.Contains("NOMCLAVEPG"))
            {
                loDt.Columns.Add("NOMCLAVEPG", typeof(String));
            }

            // Periods are loaded only in official mode, because only there do the inserted payment
            // rows get PERIODO_LIQ.
            DataTable periodos = new DataTable();

            if (EsUnListadoOficial())
            {
                periodos = ObtenerTramosPeriodosIva();
            }

            if (loDt.Columns.Contains("EJERCICIO"))
            {
                int liFecha = _Opcion_Entero("nFechaasientoFecha", 0); // 0 = expedicion, 1 = operacion
                DataView dv = new DataView(loDt);
                // Sorts by company, then by ticket type when TPV and separation are both active,
                // then by expedition date (FECHA) or invoice date (FECHA_FAC), entry, ORDENTIPO
                // descending, tax code and line. This order decides which row is last in each
                // entry.
                dv.Sort = "EMPRESA, " + (lTPV && lSepararFacturasDeTickets ? "TIPOREG, " : "") + " " + (liFecha == 0 ? " FECHA" : " FECHA_FAC") + ", NUMERO, ORDENTIPO DESC, CODIVA, LINEA";
                loDt = dv.ToTable();
            }

            // CONT numbers rows in the sorted order and continues from _contadorDeOrden, so the
            // counter carries over between calls in one run.
            foreach (DataRow loRow in loDt.Rows)
            {
                loRow["CONT"] = _contadorDeOrden++;
            }

            loDt.AsEnumerable().Where(loRow => !String.IsNullOrEmpty(Convert.ToString(loRow["CIF"]).Trim()))
                               .ToList().ForEach(r => 
                               {
                                   // Hyphens, slashes, whitespace, dots and backslashes are
                                   // removed, so "B-12.345/678" becomes "B12345678". Rows with a
                                   // blank CIF are skipped.
                                   r["CIF"] = Regex.Replace(r["CIF"].ToString(), @"[\-/\s.\\]", "");
                               });

            // In cash-criterion mode, each entry whose last tax hash has payment records in loDtIC
            // gets one extra row per payment, inserted after the entry's last row.
            if (_CriterioCaja)
            {
                var listaGrupoPorAsiento = from loRow in loDt.AsEnumerable()
                                           group loRow by new
                                           {
                                               NumASi = Convert.ToString(loRow["NUMERO"])
                                           } into g
                                           select new
                                           {
                                               NumASi = g.Key.NumASi,
                                               Rows = g.ToList()
                                           };

                bool noEsModoOficial = !EsUnListadoOficial();

                // The grouping is buffered the first time it is enumerated, so the rows inserted
                // into loDt below do not change the groups being walked.
                foreach (var grupoPorAsiento in listaGrupoPorAsiento)
                {
                    var perAsientoPorHashAsiento = from loRow in grupoPorAsiento.Rows
                                                   group loRow by new
                                                   {
                                                       EOSAsi = Convert.ToString(loRow["ASI"])
                                                   } into g
                                                   select new
                                                   {
                                                       EOSAsi = g.Key.EOSAsi,
                                                       Rows = g.ToList()
                                                   };
                    if (perAsientoPorHashAsiento.Any())
                    {
                        // Only the hash of the last ASI group in the entry is matched against
                        // EOSASI. Payments linked to an earlier hash in the same entry are not
                        // inserted.
                        string lcESOASi = perAsientoPorHashAsiento.Last().EOSAsi;

                        List<DataRow> loIC = loDtIC.AsEnumerable().Where(loRow => lcESOASi == Convert.ToString(loRow["EOSASI"])).ToList();
                        if (loIC.Count > 0)
                        {
                            // Every row of an entry that has payments gets CLAVE_OPE "07", not
                            // only the inserted payment rows.
                            grupoPorAsiento.Rows.ForEach(r => r["CLAVE_OPE"] = "07");
                            DataRow lastRow = grupoPorAsiento.Rows.Last();
                            int cont = Convert.ToInt32(lastRow["CONT"]);
                            // The index is computed after earlier entries have inserted rows, so
                            // the new rows land right after this entry's last row.
                            int liIndice = loDt.Rows.IndexOf(lastRow) + 1;
                            int liAgrup = 1;
                            // Read from the last row when the column exists, otherwise false. It
                            // decides whether the payment total includes the tax amounts.
                            bool comunitario = loDt.Columns.Contains("COMUNITARI") ? Convert.ToBoolean(lastRow["COMUNITARI"]) : false;
                            lastRow["AGRUP"] = liAgrup++;

                            // The invoice's last row gets AGRUP 1 and each payment row gets 2, 3
                            // and so on, all sharing the last row's CONT so they print as one
                            // group.
                            foreach (DataRow loRow in loIC)
                            {
                                DataRow loRowICinsert = loDt.NewRow();
                                loRowICinsert["EJERCICIO"] = loRow["EJERCICIO"];

                                // Official-only columns are copied only in official mode, because
                                // the standard table may not have them. COMUNITARI, TIPO and
                                // SIIFREGIS are also checked for existence.
                                if (!noEsModoOficial)
                                {
                                    loRowICinsert["EJERCICIO_LIQ"] = loRow["EJERCICIO_LIQ"];
                                    loRowICinsert["TIPO_FACTURA"] = lastRow["TIPO_FACTURA"];
                                    loRowICinsert["IDFISCALNUM"] = lastRow["IDFISCALNUM"];
                                    loRowICinsert["CODIGOACTIVIDAD"] = lastRow["CODIGOACTIVIDAD"];
                                    loRowICinsert["TIPOACTIVIDAD"] = lastRow["TIPOACTIVIDAD"];
                                    loRowICinsert["EPIGRAFE"] = lastRow["EPIGRAFE"];

                                    if (loDt.Columns.Contains("COMUNITARI"))
                                    {
                                        loRowICinsert["COMUNITARI"] = lastRow["COMUNITARI"];
                                    }

                                    if (loDt.Columns.Contains("TIPO"))
                                    {
                                        loRowICinsert["TIPO"] = lastRow["TIPO"];
                                    }
                                }
                                loRowICinsert["NUMERO"] = loRow["NUMERO"];
                                loRowICinsert["ASI"] = lastRow["ASI"];
                                loRowICinsert["EMPRESA"] = lastRow["EMPRESA"];
                                loRowICinsert["FECHA"] = lastRow["FECHA"];
                                loRowICinsert["FECHA_FAC"] = lastRow["FECHA_FAC"];
                                loRowICinsert["FECHA_OPERACION"] = lastRow["FECHA_OPERACION"];
                                if (!noEsModoOficial && loDt.Columns.Contains("SIIFREGIS"))
                                {
                                    loRowICinsert["SIIFREGIS"] = lastRow["SIIFREGIS"];
                                }
                                loRowICinsert["FACTURA"] = lastRow["FACTURA"];
                                loRowICinsert["PAIS"] = lastRow["PAIS"];
                                loRowICinsert["ID_FISCAL"] = lastRow["ID_FISCAL"];
                                loRowICinsert["CIF"] = lastRow["CIF"];
                                loRowICinsert["NOMBRE_EXPEDIDOR"] = lastRow["NOMBRE_EXPEDIDOR"];
                                loRowICinsert["CONCEPTO"] = EsUnListadoOficial() ? "" : lastRow["CONCEPTO"];
                                loRowICinsert["NOMBRE_CONCEPTO"] = EsUnListadoOficial() ? "" : lastRow["NOMBRE_CONCEPTO"];
                                loRowICinsert["CONIRPF"] = EsUnListadoOficial() ? "" : lastRow["CONIRPF"];
                                loRowICinsert["NOMBRE_CONIRPF"] = EsUnListadoOficial() ? "" : lastRow["NOMBRE_CONIRPF"];
                                loRowICinsert["EXCLUIDO"] = false;
                                if (noEsModoOficial)
                                {
                                    loRowICinsert["CUENTA"] = "";
                                    loRowICinsert["NOMBRE_CUENTA"] = "";
                                }
                                // Amount columns are zeroed so the report totals are not inflated.
                                // The payment amount goes only into TOTAL_PAGO.
                                loRowICinsert["AGRUP"] = liAgrup++;
                                loRowICinsert["CONT"] = cont;
                                loRowICinsert["TOTALDOC"] = 0;
                                loRowICinsert["BASEIMP"] = 0;
                                loRowICinsert["BASEIMPDE"] = 0;
                                loRowICinsert["BASEIMPND"] = 0;
                                loRowICinsert["CUOTAIVA"] = 0;
                                loRowICinsert["TPCREC"] = 0;
                                loRowICinsert["CUOTAREC"] = 0;
                                loRowICinsert["CUOTA_DEDUCIBLE"] = 0;
                                loRowICinsert["TIPO_RET"] = 0;
                                loRowICinsert["IMPORTE_RETENCION"] = 0;
                                loRowICinsert["CLAVE_OPE"] = "07"; // C8 atributo: vale 07 para inversión del sujeto pasivo
                                loRowICinsert["FECHAPAGOCOBRO"] = loRow["FECHA"];
                                loRowICinsert["CODIVA"] = loRow["TIPO_IVA"];
                                // Community invoices count only the taxable base. BIMPO 100, IVA
                                // 21 and RECARGO 5.2 gives TOTAL_PAGO 100 when comunitario is true
                                // and 126.2 otherwise.
                                if (comunitario)
                                {
                                    loRowICinsert["TOTAL_PAGO"] = Convert.ToDecimal(loRow["BIMPO"]);
                                }
                                else
                                {
                                    loRowICinsert["TOTAL_PAGO"] = (Convert.ToDecimal(loRow["BIMPO"]) +
                                        Convert.ToDecimal(loRow["IVA"]) +
                                        Convert.ToDecimal(loRow["RECARGO"]));
                                }
                                loRowICinsert["NOMCLAVEPG"] = Convert.ToString(loRow["NOMCLAVEPG"]).Trim();
                                loRowICinsert["CLAVEPAGO"] = Convert.ToString(loRow["CLAVEPAGO"]).Trim();
                                loRowICinsert["OPERACION"] = 0;

                                // Official payment rows take their period from the payment date,
                                // not from the invoice date.
                                if (EsUnListadoOficial())
                                {
                                    ModoOficial_InformarPeriodo(periodos, loRowICinsert, "FECHAPAGOCOBRO");
                                }

                                loDt.Rows.InsertAt(loRowICinsert, liIndice++);
                            }

                            if (grupoPorAsiento.Rows.Count > 0)
                            {
                                // Then CUOTA_DEDUCIBLE is recalculated on each original row of the
                                // entry. It is 0 for non-deductible rows. In standard mode it is
                                // the sum of payment IVA with the same tax code and PRONODEDUC
                                // false. In official mode it is the sum of all payments'
                                // CUOTA_DEDUCIBLE.
                                foreach (DataRow loRowProrrata in grupoPorAsiento.Rows)
                                {
                                    if (Convert.ToBoolean(loRowProrrata["PRONODEDU"]))//no podra deducir IVA
                                    {
                                        loRowProrrata["CUOTA_DEDUCIBLE"] = 0; //QUIERE DECIR CERO
                                    }
                                    else if (!EsUnListadoOficial())
                                    {
                                        // Payments of tax code 21 with IVA 10 and 11, plus code 10
                                        // with IVA 5, give 21 on a row whose CODIVA is 21 and 5 on
                                        // a row with code 10. Payments with null IVA count as 0.
                                        decimal importededucido = loIC.Where(loRow => Convert.ToString(loRowProrrata["CODIVA"]).Trim() == Convert.ToString(loRow["TIPO_IVA"]).Trim() && !Convert.ToBoolean(loRow["PRONODEDUC"]))
                                                                      .Select(loRow => loRow.IsNull("IVA") ? 0m : Convert.ToDecimal(loRow["IVA"])).Sum();
                                        loRowProrrata["CUOTA_DEDUCIBLE"] = importededucido;
                                    }
                                    else
                                    {
                                        loRowProrrata["CUOTA_DEDUCIBLE"] = loIC.Sum(r => Convert.ToDecimal(r["CUOTA_DEDUCIBLE"]));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return loDt;
        }

        /// <summary>
        /// Every invoice row gets CLAVE_OPE "07". Then each invoice whose ASIIVA matches a
        /// payment's ASI_IVA takes its CONT from the first matching payment and gets AGRUP 0.
        /// </summary>
        protected void CumplimetarPagosReccConDatosFacturasOtrosEjercicios(DataTable datosPagos, DataTable datos)
        {
            List<DataRow> lista = datos.AsEnumerable().Cast<DataRow>().ToList();
            List<DataRow> listaPagos = datosPagos.AsEnumerable().Cast<DataRow>().ToList();

            if (!lista.Any())
            {
                return;
            }
            lista.ForEach(f =>
            {
                f.SetField<string>("CLAVE_OPE", "07"); // C8 atributo: vale 07 para inversión del sujeto pasivo
            });


            foreach (DataRow factura in lista)
            {
                // Links the invoice to its payments through the tax hash (ASIIVA in the invoice,
                // ASI_IVA in the payments). ASI_IVA must be non-null, because Equals is called on
                // it.
                var recibos = listaPagos.Where(r => r.Field<string>("ASI_IVA").Equals(factura.Field<string>("ASIIVA"))).ToList();

                if (recibos.Any())
                {
                    // The first matching payment's ASI selects all the payments of the same entry.
                    // These are ordered by fecha so AGRUP follows the payment dates: 1, 2, 3 after
                    // the invoice's 0.
                    var asiFactura = recibos.First().Field<string>("ASI");
                    var cont = recibos.First().Field<int>("CONT");
                    factura["Cont"] = cont;
                    int liAgrup = 0;
                    factura["AGRUP"] = liAgrup++;

                    var pagosDeUnaFactura = listaPagos.Where(r => r.Field<string>("ASI").Equals(asiFactura));

                    if (pagosDeUnaFactura.Any())
                    {
                        pagosDeUnaFactura = pagosDeUnaFactura.OrderBy(y => y.Field<DateTime>("fecha"));
                    }

                    foreach (DataRow recepcion in pagosDeUnaFactura)
                    {
                        recepcion["AGRUP"] = liAgrup++;


                        if (EsUnListadoOficial())
                        {
                            recepcion["TIPO_FACTURA"] = factura["TIPO_FACTURA"];
                        }

                        // Payments take the invoice's dates, identification and concepts, so each
                        // payment line can stand alone in the listing. TIPO_FACTURA is copied only
                        // in official mode.
                        recepcion["FECHA_FAC"] = factura["FECHA_FAC"];
                        recepcion["FECHA_OPERACION"] = factura["FECHA_OPERACION"];
                        recepcion["ID_FISCAL"] = factura["ID_FISCAL"];
                        recepcion["CIF"] = factura["CIF"];
                        recepcion["NOMBRE_EXPEDIDOR"] = factura["NOMBRE_EXPEDIDOR"];
                        recepcion["CONCEPTO"] = factura["CONCEPTO"];
                        recepcion["NOMBRE_CONCEPTO"] = factura["NOMBRE_CONCEPTO"];
                        recepcion["CONIRPF"] = factura["CONIRPF"];
                        recepcion["NOMBRE_CONIRPF"] = factura["NOMBRE_CONIRPF"];
                    }
                }
            }
        }

        /// <summary>
        /// Copies the field only when both rows' tables have the column. Otherwise neither row
        /// changes.
        /// </summary>
        private void InformarCampoDatarow(DataRow origen, DataRow destino, string campo)
        {
            if (origen.Table.Columns.Contains(campo) && destino.Table.Columns.Contains(campo))
            {
                destino[campo] = origen[campo];
            }
        }

        /// <summary>
        /// Standard final grouping by invoice and entry. The combined key, for example "F001 - 25",
        /// keeps invoices that share a number but belong to different entries apart.
        /// </summary>
        protected DataTable ModoEstandar_AgrupacionFinalConAjustes(DataTable loDt)
        {
            string tcColunagrupada = "asientoMasFactura";
            string textoGroup = "factura + ' - ' + numero";
            CrearColumnaAgrupacion(tcColunagrupada, textoGroup, ref loDt);
            loDt = brinoria.listados.Clases.ExtensionesListados.__Agrupar(loDt,
                tcColunagrupada,
                "FACTURA",
                new List<string>() { "TOTALDOC", "BASEIMP", "BASEIMPDE", "BASEIMPND", "CUOTAIVA", "CUOTAREC", "CUOTA_DEDUCIBLE", "IMPORTE_RETENCION" },
                true,
                false,
                false,
                "");

            // Columns.Remove throws if a column is missing, so the table returned by __Agrupar
            // must contain CODTITULO.
            loDt.Columns.Remove("CODTITULO");
            loDt.Columns.Remove(tcColunagrupada);

            // Rows flagged bold have FACTURA cut before the first hyphen, so "F001 - 25" becomes
            // "F001 " (the trailing space stays). Values without a hyphen are kept as they are.
            foreach (DataRow loRow in loDt.AsEnumerable().Where(loRow => (!loRow.IsNull("bold") && Convert.ToBoolean(loRow["bold"]))).ToList())
            {
                string lccnumfra = Convert.ToString(loRow["FACTURA"]);
                if (lccnumfra.Contains("-"))
                {
                    loRow["FACTURA"] = lccnumfra.Substring(0, lccnumfra.IndexOf("-"));
                }
                
            }

            return loDt;
        }

        /// <summary>
        /// The expression is evaluated in a temporary computed column and copied into a plain
        /// string column, and then the temporary column is removed. This way the key keeps its
        /// values even if the source columns change later.
        /// </summary>
        private void CrearColumnaAgrupacion(string tcNomreColumna, string tcExpresion, ref DataTable tdtResultados)
        {
            DataColumn loColumnaFake = new DataColumn("__colfake__", typeof(string), tcExpresion);
            DataColumn lccolumnaAAgrupar = new DataColumn(tcNomreColumna, typeof(string));

            tdtResultados.Columns.Add(loColumnaFake);
            tdtResultados.Columns.Add(lccolumnaAAgrupar);

            foreach (DataRow loRow in tdtResultados.Rows)
            {
                loRow[tcNomreColumna] = loRow["__colfake__"];
            }

            tdtResultados.Columns.Remove(loColumnaFake);
        }

        /// <summary>
        /// Both columns must exist. The date moves into FECHAPAGOCOBRO and the source column is
        /// then removed.
        /// </summary>
        protected void RecodificarClavesDePago(DataTable dtPagosSueltos)
        {
            foreach (DataRow row in dtPagosSueltos.AsEnumerable())
            {
                row["FECHAPAGOCOBRO"] = row["FECHAPAGOCOBRODATE"];
            }

            //Ya está informado de forma correcta con "FECHAPAGOCOBRO", mantenemos la otra por posibilidad de incorporar nuevo uso.
            dtPagosSueltos.Columns.Remove("FECHAPAGOCOBRODATE");
        }

        /// <summary>
        /// For Excel export, official mode drops the bold column and any export drops _ids50. CONT
        /// values are then renumbered so rows without CONT get their own number and the following
        /// rows shift up to make room.
        /// </summary>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            int liValor = 0;
            int liIncremento = 0;

            if (_oTipoExportacion == Listados.ExportType.xls || _oTipoExportacion == Listados.ExportType.xlsx)
            {
                if (tdtDataTableListado.Columns.Contains("bold") && EsUnListadoOficial())
                {
                    tdtDataTableListado.Columns.Remove("bold");
                }

                if (tdtDataTableListado.Columns.Contains("_ids50"))
                {
                    tdtDataTableListado.Columns.Remove("_ids50");
                }
            }

            if (tdtDataTableListado.Columns.Contains("CONT"))
            {
                foreach (DataRow dr in tdtDataTableListado.AsEnumerable())
                {
                    // Trace for CONT 1, null, 2: the first row stays 1 and liValor becomes 1; the
                    // null row gets 1 + 1 = 2; the last row gets 2 + 1 = 3. The result is 1, 2, 3.
                    if (dr.IsNull("CONT"))
                    {
                        dr["CONT"] = liValor + ++liIncremento;
                    }
                    else
                    {
                        dr["CONT"] = Convert.ToInt32(dr["CONT"]) + liIncremento;
                        liValor = Convert.ToInt32(dr["CONT"]) + liIncremento;
                    }
                }
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }

        /// <summary>
        /// Shown only for official listings with something to report. It is called before both XLSX
        /// and CSV export, before the file is written.
        /// </summary>
        private void MostrarAvisosParaElUsuario()
        {
            if (!string.IsNullOrWhiteSpace(_InformacionDeExportacionParaElUsuario) && EsUnListadoOficial())
            {
                FUNCTIONS._MessageBox(_InformacionDeExportacionParaElUsuario, 
                    "Información de exportación", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Uses the company's country code, or "034" when none is set, and returns that country's
        /// LETRA from PAISES in the common database.
        /// </summary>
        protected string _GetPaisXDefecto()
        {
            string lcPais = EW_GLOBAL._Empresa._Pais;
            if (string.IsNullOrWhiteSpace(lcPais))
            {
                lcPais = "034"; //España por defecto
            }

            return Convert.ToString(DB.SQLValor("PAISES", "CODIGO", lcPais, "LETRA", "COMUNES"));
        }

        /// <summary>
        /// Both dictionaries map the numeric value of each TipoIdentificacionFiscal to a SQL-quoted
        /// literal, ready to be placed in a query. Standard mode uses the enum's description,
        /// official mode uses a two-digit code.
        /// </summary>
        protected Dictionary<string, string> _GetDescripcionesIdentificacionFiscal()
        {
            Dictionary<string, string> ldc = new Dictionary<string, string>();

            if (EsUnListadoOficial())
            {
                ldc = ModoOficial_CrearDiccionarioIdentificacionFiscal();
            }
            else
            {
                ldc = ModoEstandar_CrearDiccionarioIdentificacionFiscal();
            }

            return ldc;
        }

        private Dictionary<string, string> ModoEstandar_CrearDiccionarioIdentificacionFiscal()
        {
            Dictionary<string, string> ldc = new Dictionary<string, string>();
            foreach (TipoIdentificacionFiscal value in Enum.GetValues(typeof(TipoIdentificacionFiscal)))
            {
                ldc.Add(Convert.ToInt32(value).ToString(), DB.SQLString(value.__GetDescription()));
            }

            return ldc;
        }

        private Dictionary<string, string> ModoOficial_CrearDiccionarioIdentificacionFiscal()
        {
            Dictionary<string, string> ldc = new Dictionary<string, string>();
            foreach (TipoIdentificacionFiscal value in Enum.GetValues(typeof(TipoIdentificacionFiscal)))
            {
                string tcTipo = Convert.ToInt32(value).ToString();
                ldc.Add(tcTipo, DB.SQLString(TipoDocumento(Convert.ToInt32(value))));
            }

            return ldc;
        }

        /// <summary>
        /// Values 3 to 6 map to "03" to "06". 1, and every other value including 2, map to "02".
        /// </summary>
        private string TipoDocumento(int tnTipo)
        {
            string lcRetorno = string.Empty;

            switch (tnTipo)
            {
                case 6:
                    lcRetorno = "06";
                    break;
                case 5:
                    lcRetorno = "05";
                    break;
                case 4:
                    lcRetorno = "04";
                    break;
                case 3:
                    lcRetorno = "03";
                    break;
                case 1:
                default:
                    lcRetorno = "02";
                    break;
            }

            return lcRetorno;
        }

        /// <summary>
        /// Builds the full WHERE clause: excluded-record filter, expense/income filter, tax-code
        /// filter on CODIVA, supplier origin, and the fixed movement-type exclusion. The query must
        /// expose ASIENTOS and PROVEED under those names, because the last two filters use them
        /// directly.
        /// </summary>
        protected override string _WhereFiltros(string tcAliasIva, bool tlIVACJ, bool tlIvaExen = false)
        {
            string lcRetorno = string.Empty;

            lcRetorno = " WHERE " + CrearFiltroOpcionExcluidos(tcAliasIva) + " " 
                        + _ObtenerFiltroGastoIngreso(tcAliasIva) 
                        + _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoIVA, tcAliasIva, "CODIVA", 
                                        _Operador_Condicional.And, false)
                        + _ObtenerTipoMovimiento()
                        + FiltroTiposMovimientos();

            return lcRetorno;
        }

        private string FiltroTiposMovimientos()
        {
            // S49-42067:	6.2 - En los libros de IVA de los informes que no están en modo Oficial, debemos evitar que aparezcan facturas en la que el Tipo de Movimiento sea: Pago con efecto, Cobro con efecto, Pago por reafnzme, Letra pagada, Pago adelantado o Cobro adelantado
            return " AND ASIENTOS.TIPO NOT IN( 1, 2, 3, 5, 6, 7) ";
        }

        private string CrearFiltroOpcionExcluidos(string alias)
        {
            string filtro = string.Empty;

            switch (_MostrarRegistros)
            {
                case MostrarRegistros.NoExcluidos:
                    filtro = $" {alias}.EXCLUIR = 0";
                    break;
                case MostrarRegistros.Excluidos:
                    filtro = $" {alias}.EXCLUIR = 1";
                    break;
                default:
                case MostrarRegistros.Todos:
                    filtro = $" 1 = 1";
                    break;
            }

            return filtro;
        }

        /// <summary>
        /// One bracketed condition per consolidated company, joined with OR. Two companies give "(
        /// T.EMPRESA = 'A' AND T.FECHA &gt;= ... AND T.FECHA &lt;= ... ) OR ( ... 'B' ... )",
        /// prefixed with AND.
        /// </summary>
        protected string FiltroFechas(string tabla)
        {
            string tcWhere = "";
            foreach (string lcEmpresa in _aConsolid)
            {
                if (!string.IsNullOrEmpty(tcWhere)) { tcWhere += " OR "; }
                tcWhere = tcWhere + "( " + tabla + ".EMPRESA = " +
                    DB.SQLString(lcEmpresa) + " AND " + tabla + ".FECHA >= " +
                    DB.SQLString(_dInicial) + " AND  " + tabla + ".FECHA <= " +
                    DB.SQLString(_dFinal) + " )";
            }
            return " AND " + tcWhere + " ";
        }

        /// <summary>
        /// The ivaok column is removed even when the table has no rows. The table must therefore be
        /// non-null and must contain ivaok.
        /// </summary>
        protected DataTable FiltradoPorTipoDeIva(DataTable datos)
        {
            if (datos != null && datos.Rows.Count > 0)
            {
                datos = DescartarPorTipoDeIva(datos);
                datos = EvaluarNoProcedentesDeFactura(datos);
            }

            datos.Columns.Remove("ivaok");
            return datos;
        }

        /// <summary>
        /// Removes rows marked Descartar. When non-deductible rates are excluded, it also removes
        /// rows whose DEDUCE is false.
        /// </summary>
        private DataTable DescartarPorTipoDeIva(DataTable datos)
        {
            datos.AsEnumerable().Where(r => r["ivaok"].ToString().TrimEnd().Equals(eIVAOK.Descartar.ToString())).ToList().ForEach(r => datos.Rows.Remove(r));

            if (!_lIncluirNoDeducibles)
            {
                datos.AsEnumerable().Where(r => Convert.ToBoolean(r["DEDUCE"]).Equals(false)).ToList().ForEach(r => datos.Rows.Remove(r));
            }

            return datos;
        }

        /// <summary>
        /// SQL form of the DEDUCE filter above. It returns "" when non-deductible rates are
        /// included, otherwise " AND TIPO_IVA.DEDUCE = 1 " for the default alias.
        /// </summary>
        protected string CondicionTipoDeIvaDeduce(string alias = "TIPO_IVA")
        {
            if (_lIncluirNoDeducibles)
            {
                return "";
            }

            return " AND " + alias + ".DEDUCE = 1 ";
        }

        /// <summary>
        /// Rows with ivaok SinFactura or Nomina are removed when an invoice-state filter is active
        /// and EstimarCumplimientoCriterioLiquidacionPorFecha returns true. The matches are
        /// collected first, so the table is changed only after the search.
        /// </summary>
        private DataTable EvaluarNoProcedentesDeFactura(DataTable datos)
        {
            var filasNoIvaEnRepercutida = datos.AsEnumerable().Where(r => r["ivaok"].ToString().TrimEnd().Equals(eIVAOK.SinFactura.ToString()) || r["ivaok"].ToString().TrimEnd().Equals(eIVAOK.Nomina.ToString())).ToList();

            if (filasNoIvaEnRepercutida.Any())
            {
                foreach (var fila in filasNoIvaEnRepercutida)
                {

                    string tcempresa = Convert.ToString(fila["empresa"]).TrimEnd();
                    DateTime ldfecha = Convert.ToDateTime(fila["fecha"]);
                    Int16 lnliquidacion = Convert.ToInt16(fila["liquidacio"]);
                    if (_estadoFacturas != IVA.EstadoFacturas.Todas && EstimarCumplimientoCriterioLiquidacionPorFecha(tcempresa, ldfecha, lnliquidacion))
                    {
                        datos.Rows.Remove(fila);
                    }

                }
            }

            return datos;
        }

        /// <summary>
        /// Finds the company's first VAT period ending on or after the date and reads its number
        /// (periodoew when _lParti is set) and its liquidated flag. The method returns true when
        /// the row should leave the listing.
        /// </summary>
        private bool EstimarCumplimientoCriterioLiquidacionPorFecha(string empresa, DateTime fecha, int periodoLiquidado)
        {
            if (_estadoFacturas == EstadoFacturas.Todas)
            {
                return true;
            }

            string campo = _listadoDe == ListadoDe.Gastos ? "sopor" : "reper";

            var fechaMayorOIgualASoporInsertas = _dtPeriodos.AsEnumerable()
                                                            .Where(r => r.Field<string>("empresa").Equals(empresa) && !(Convert.ToDateTime(r[campo]).CompareTo(fecha) < 0))
                                                            .OrderBy(r => r[campo])
                                                            .FirstOrDefault();

            int lnPeriodoValido;

            if (_lParti)
            {
                lnPeriodoValido = Convert.ToInt16(fechaMayorOIgualASoporInsertas["periodoew"]);
            }
            else
            {
                lnPeriodoValido = Convert.ToInt16(fechaMayorOIgualASoporInsertas["periodo"]);
            }

            bool tlLiquidadoFecha = Convert.ToBoolean(fechaMayorOIgualASoporInsertas["liquidado"]);
            bool tlCumpleCriterioLiquidar = false;

            // Liquidadas: the row is removed if the period is not liquidated, or if the row's
            // period is 0 or differs from it. NoLiquidadas: the row is removed only if the period
            // is liquidated and the row carries a nonzero period. For example, NoLiquidadas with a
            // liquidated period and row period 3 removes the row, while row period 0 keeps it.
            switch (_estadoFacturas)
            {
                case(EstadoFacturas.Liquidadas):

                    if (tlLiquidadoFecha)
                    {
                        if (periodoLiquidado == 0 || periodoLiquidado != lnPeriodoValido) //si es 0, es que no se ha liquidado el IVA, no se ha liquidado
                        {
                            tlCumpleCriterioLiquidar = true;
                        }
                        else
                        {
                            tlCumpleCriterioLiquidar = false;
                        }
                    }
                    else
                    {
                        tlCumpleCriterioLiquidar = false;
                    }

                    break;

                case (EstadoFacturas.NoLiquidadas):

                    if (tlLiquidadoFecha)
                    {
                        if (periodoLiquidado == 0)
                        {
                            tlCumpleCriterioLiquidar = false;
                        }
                        else
                        {
                            tlCumpleCriterioLiquidar = true;
                        }
                    }
                    else
                    {
                        tlCumpleCriterioLiquidar = true;
                    }
                    break;
                case (EstadoFacturas.Todas):
                    tlCumpleCriterioLiquidar = tlLiquidadoFecha;
                    break;
                default:
                    throw new NotImplementedException("Estado de factura no contemplado");
            }

            // Equality of the two flags turns each case's result into a removal decision.
            // Liquidadas with an unliquidated period gives false == false, which is true, so the
            // row is removed.
            return tlLiquidadoFecha.Equals(tlCumpleCriterioLiquidar);
        }

        /// <summary>
        /// The argument is ignored. The hidden columns always come from ObtenerColumnasNoVisibles.
        /// </summary>
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            var listaColumnasNoVisibles = ObtenerColumnasNoVisibles();

            base._SetVisibilityColumns(listaColumnasNoVisibles);
        }

        /// <summary>
        /// Changes and returns the same list object, adding each hidden column that is not already
        /// in it.
        /// </summary>
        protected List<string> CombinarConColumnasNoVisibles(List<string> columnas)
        {
            ObtenerColumnasNoVisibles().ForEach(c =>
            {
                if (!columnas.Contains(c))
                {
                    columnas.Add(c);
                }
            });
            return columnas;
        }

        /// <summary>
        /// Seven base columns are always hidden. Income adds PRONODEDU, standard expense adds
        /// CUOTA_DEDUCIBLE, non-cash mode adds four payment columns, and official adds NUMERO and
        /// EJERCICIO. Official income without cash criterion therefore hides 14 columns.
        /// </summary>
        private List<string> ObtenerColumnasNoVisibles()
        {
            //Verificar Columnas que en el modo Estandar no deben ser visibles
            List<string> listaColumnasNoVisibles = new List<string>() { "LINEA", "AGRUP", "CONT", "EMPRESA", "ASI", "IVA", "BIMPO" };

            if (_listadoDe == ListadoDe.Ingresos)
            {
                listaColumnasNoVisibles.Add("PRONODEDU");
            }

            if (_listadoDe == ListadoDe.Gastos && !EsUnListadoOficial())
            {
                listaColumnasNoVisibles.Add("CUOTA_DEDUCIBLE");
            }

            if (!_CriterioCaja)
            {
                listaColumnasNoVisibles.Add("FECHAPAGOCOBRO");
                listaColumnasNoVisibles.Add("TOTAL_PAGO");
                listaColumnasNoVisibles.Add("CLAVEPAGO");
                listaColumnasNoVisibles.Add("NOMCLAVEPG");
            }

            if (EsUnListadoOficial())
            {
                listaColumnasNoVisibles.Add("NUMERO");
                listaColumnasNoVisibles.Add("EJERCICIO");
            }

            return listaColumnasNoVisibles;
        }

        /// <summary>
        /// Official mode sets fixed two-decimal masks, replacing any mask already there, plus a
        /// whole-number mask limited to 1000–9999 for EJERPERDED, and then stops. Standard mode
        /// adds the amount mask to the three tax columns with ExtendedProperties.Add, which throws
        /// if a mask is already set.
        /// </summary>
        public override void _SetColumnMasks()
        {
            base._SetColumnMasks();

            if (EsUnListadoOficial())
            {
                SetExtendedProperty("cuota_deducible", "Mascara", "##0.00");
                SetExtendedProperty("cuotaiva", "Mascara", "##0.00");
                SetExtendedProperty("cuotarec", "Mascara", "##0.00");
                SetExtendedProperty("BASEIMPDE", "Mascara", "##0.00");
                SetExtendedProperty("TOTALDOC", "Mascara", "##0.00");
                SetExtendedProperty("BASEIMP", "Mascara", "##0.00");
                SetExtendedProperty("TOTAL_PAGO", "Mascara", "##0.00");
                SetExtendedProperty("IMPORTE_RETENCION", "Mascara", "##0.00");
                SetExtendedProperty("TIPO_RET", "Mascara", "##0.00");

                ewMascara lcMascara;
                lcMascara = new ewMascara();
                lcMascara._Num_Decimales = 0;
                lcMascara._Rango_Min = 1000;
                lcMascara._Rango_Max = 9999;
                lcMascara._Mascara_Net = "#0";
                AddMascaraColumnaResultados("EJERPERDED", lcMascara._Mascara_Net, lcMascara, true);

                return; //Se interrumpe la ejecución para que no se tengan en cuenta las que vienen a continuación
            }

            if (_Resultados.Columns.Contains("cuota_deducible"))
                _Resultados.Columns["cuota_deducible"].ExtendedProperties.Add("Mascara", _Mascara_Importe);

            if (_Resultados.Columns.Contains("cuotaiva"))
                _Resultados.Columns["cuotaiva"].ExtendedProperties.Add("Mascara", _Mascara_Importe);

            if (_Resultados.Columns.Contains("cuotarec"))
                _Resultados.Columns["cuotarec"].ExtendedProperties.Add("Mascara", _Mascara_Importe);

        }

        /// <summary>
        /// Updates the property if it exists and adds it otherwise. Columns not in _Resultados are
        /// skipped.
        /// </summary>
        private void SetExtendedProperty(string columna, string prop, string val)
        {
            if (_Resultados.Columns.Contains(columna))
            {
                if (_Resultados.Columns[columna].ExtendedProperties.Contains(prop))
                {
                    _Resultados.Columns[columna].ExtendedProperties[prop] = val;
                    return;
                }

                _Resultados.Columns[columna].ExtendedProperties.Add(prop, val);
            }
        }

        /// <summary>
        /// The getter always builds a new dictionary with only the "asiento" button, so values
        /// passed to the setter are not returned here.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string> { { "asiento", "&Ver asiento" } }; } set { base._NavigateButtons = value; } }

        /// <summary>
        /// Opens the entry only when the row has a number and its exercise is the active one.
        /// EJERCICIO_LIQ takes precedence over EJERCICIO when both columns exist, and rows from
        /// other exercises get a message instead.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            if (tcKeyNavigate == "asiento")
            {
                string tcAsiento = Convert.ToString(trRow["NUMERO"]);
                string tcEjercicio = trRow.Table.Columns.Contains("EJERCICIO") ? Convert.ToString(trRow["EJERCICIO"]) : DB.Ejercicio_EW;

                if (trRow.Table.Columns.Contains("EJERCICIO_LIQ"))
                {
                    tcEjercicio = Convert.ToString(trRow["EJERCICIO_LIQ"]);
                }

                if (!string.IsNullOrEmpty(tcAsiento))
                {
                    if (tcEjercicio == DB.Ejercicio_EW)
                    {
                        _Navegar(Listados.Pantalla.Asientos, new List<string> { Convert.ToString(trRow["EMPRESA"]), tcAsiento }, null);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("No se puede navegar a asientos de otros ejercicios");
                    }
                }
            }
        }

        /// <summary>
        /// Adds the official export explanation only when the list is empty and the layout is
        /// official. When the layout is standard, every copy of it is removed. A list that already
        /// holds other items does not get the explanation added.
        /// </summary>
        public override List<IInformacionListado> _Informacion
        {
            get
            {
                if (_oInformaciones.Count == 0)
                {
                    if (EsUnListadoOficial())
                    {
                        _oInformaciones.Add(new InformacionListado(EXPLICACION_MODO_OFICIAL, enumerations.TipoInformacionListado.Exportar, MessageBoxIcon.Asterisk));
                    }
                }
                else if (!EsUnListadoOficial())
                {
                    var datos = _oInformaciones.Where(i => i._Texto.Equals(EXPLICACION_MODO_OFICIAL)).ToList();
                    foreach (var item in datos.ToList())
                    {
                        _oInformaciones.Remove(item);
                    }
                }

                return _oInformaciones;
            }
        }

        /// <summary>
        /// Official listings use the fixed .xlsx name built by GetNombreOficialFicheroComun.
        /// Standard listings keep the base name.
        /// </summary>
        public override string _NombreFicheroExportar
        {
            get
            {
                if (EsUnListadoOficial())
                {
                    return GetNombreOficialFicheroExcel();
                }

                return base._NombreFicheroExportar;
            }
        }

        public override bool _ExportarXLSX(ref string tcNombreFichero)
        {
            MostrarAvisosParaElUsuario();
            return base._ExportarXLSX(ref tcNombreFichero);
        }

        /// <summary>
        /// Official CSV goes through ExportacionEnFormatoOficialCSV with the official column
        /// definitions and file name. Standard CSV uses the generic exporter with the name the
        /// caller gave.
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            MostrarAvisosParaElUsuario();
            if (EsUnListadoOficial())
            {
                return ExportacionEnFormatoOficialCSV(ref tcNombreFichero);
            }
            else 
            {
                return ExportacionCSVGenerica(tcNombreFichero);
            }
        }

        /// <summary>
        /// For each hidden column, only the first export definition with that source name is
        /// removed.
        /// </summary>
        protected override List<DefinicionCampoExportable> CrearDefinicionesExportacion()
        {
            var listaDefinicionesExportacion = base.CrearDefinicionesExportacion();

            foreach (var item in ObtenerColumnasNoVisibles())
            {
                var conflictivas = listaDefinicionesExportacion.Where(l => l.NombreOrigen.Equals(item)).ToList();
                if (conflictivas.Any())
                {
                    listaDefinicionesExportacion.Remove(conflictivas.First());
                }
            }

            return listaDefinicionesExportacion;
        }

        /// <summary>
        /// Keeps the folder the user chose but replaces the file name with the official one. The
        /// caller sees the new path through the ref parameter.
        /// </summary>
        private bool ExportacionEnFormatoOficialCSV(ref string tcNombreFichero)
        {
            var listaDefinicionesExportacion = CrearDefinicionesExportacionOficiales();
            string dirName = Path.GetDirectoryName(tcNombreFichero);
            string ficheroOficialCSV = GetNombreOficialFicheroCSV();
            tcNombreFichero = Path.Combine(dirName, ficheroOficialCSV);

            ExportadorCSV exportador = new ExportadorCSV(_Resultados, listaDefinicionesExportacion, tcNombreFichero);
            return exportador.Exportar();
        }

        protected abstract List<DefinicionCampoExportable> CrearDefinicionesExportacionOficiales();

        private string GetNombreOficialFicheroCSV()
        {
            return GetNombreOficialFicheroComun() + ".csv";
        }

        private string GetNombreOficialFicheroExcel()
        {
            return GetNombreOficialFicheroComun() + ".xlsx";
        }

        /// <summary>
        /// Concatenates wc_any, the cleaned CIF, "V" for expenses or "U" for income, and the
        /// cleaned alias, or the company name when no alias is set. Year value Y, CIF B12345678 and
        /// name EMPRESA give "YB12345678VEMPRESA" for expenses.
        /// </summary>
        private string GetNombreOficialFicheroComun()
        {
            var lccWorkYearDate = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            var lccCodFiscal = EW_GLOBAL._Empresa._Cif;
            lccCodFiscal = RemoveSpecialCharacters(lccCodFiscal);
            string tipoLibro = _listadoDe == ListadoDe.Gastos ? "V" : "U";
            var lccAliasCompany = EW_GLOBAL._Empresa._Nombre2;
            if (string.IsNullOrWhiteSpace(lccAliasCompany))
            {
                lccAliasCompany = EW_GLOBAL._Empresa._Nombre;
            }

            lccAliasCompany = RemoveSpecialCharacters(lccAliasCompany);
            return lccWorkYearDate + lccCodFiscal + tipoLibro + lccAliasCompany;
        }

        /// <summary>
        /// _FiltroTipoOperacion runs before the three flags are read. With all three selected, no
        /// filter is added.
        /// </summary>
        protected string _ObtenerTipoMovimiento()
        {
            _FiltroTipoOperacion();
            string lcRetorno = string.Empty;
            string tcExpresion = "PROVEED" + ".comunitari";

            // Each selected origin adds one condition, joined with OR. National uses the
            // null-replaced comunitari value <= 1, community uses = 2 and extra-community uses =
            // 3. National plus extra-community gives "AND ( ... <= 1 OR PROVEED.comunitari = 3 )
            // ". With none selected the result is empty.
            if (!_lIVANacional || !_lIVAComunitario || !_lIVAExtracomunitario)
            {
                if (_lIVANacional)
                {
                    lcRetorno = " " + DB.SQLNvl(tcExpresion, 0) + " <= 1 ";
                }

                if (_lIVAComunitario)
                {
                    lcRetorno = lcRetorno + " " + (string.IsNullOrWhiteSpace(lcRetorno) ? "" : "OR ") + " " + tcExpresion + " = 2 " ;
                }

                if (_lIVAExtracomunitario)
                {
                    lcRetorno = lcRetorno + " " + (string.IsNullOrWhiteSpace(lcRetorno) ? "" : "OR ") + " " + tcExpresion + " = 3 " ;
                }

                if (!string.IsNullOrWhiteSpace(lcRetorno))
                    lcRetorno = "AND (" + lcRetorno + ") ";
            }

            return lcRetorno;
        }

        /// <summary>
        /// toControlsFiltros and toControlsOpciones are read without null checks, so both must be
        /// passed. The tax combo's visibility also decides ewlabelTipo's visibility, and that label
        /// must be present whenever the combo is.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsFiltros.ContainsKey("txtConceptoGastoIngresoDesdeHasta"))
            {
                ((txtConceptoGastoIngresoDesdeHasta)toControlsFiltros["txtConceptoGastoIngresoDesdeHasta"])._TipoConceptosMostrar = _TipoGastoIngreso;
            }

            if (toControlsOpciones.ContainsKey("cmbIVAIGICIPSIcombo"))
            {
                bool visible = AjustarOperativaDeTipoImpuesto((ewcombobox)toControlsOpciones["cmbIVAIGICIPSIcombo"]);

                ((Control)toControlsOpciones["ewlabelTipo"]).Visible = visible;
            }

            if (toControlsOpciones.ContainsKey("chSepararfacturasdet"))
            {
                // With TPV the separation checkbox starts checked. Without TPV it is hidden, and
                // lSepararFacturasDeTickets stays false unless the option says otherwise.
                if (lTPV)
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasdet", "Checked", true);
                }
                else
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasdet", "Visible", false);
                }
            }

            // The label and the deductibility combo are shown only when _lProrrataAplicar is true.
            if (toControlsOpciones.ContainsKey("ewlabelIncluirregist"))
            {
                ((Control)toControlsOpciones["ewlabelIncluirregist"]).Visible = _lProrrataAplicar;
            }

            if (toControlsOpciones.ContainsKey("cmbTodosDeducibleNod"))
            {
                ((Control)toControlsOpciones["cmbTodosDeducibleNod"]).Visible = _lProrrataAplicar;
            }
        }

        public abstract string _ObtenerFiltroGastoIngreso(string tcAlias);

        /// <summary>
        /// Runs only for rows from another exercise. It looks up the entry by the ASIIVACJ hash in
        /// that exercise and writes its number. When nothing is found, NUMERO stays 0.
        /// </summary>
        private void InformarNumeroAsientoDeOtroEjercicio(DataRow r)
        {
            if (!Convert.ToString(r["EJERCICIO"]).Equals(_cEjercicio))
            {
                string hashASI = Convert.ToString(r["ASIIVACJ"]).TrimEnd();
                string query = $@"SELECT COALESCE(NUMERO,CAST(0 as decimal)) as NUMERO FROM [multiples_ejercicios].dbo.ASIENTOS WHERE ASI = {DB.SQLString(hashASI)} ";
                DataTable numerosDeAsientosOtrosEjercicios = new DataTable();
                if (DB.SQLExecEjer(query, ref numerosDeAsientosOtrosEjercicios, Convert.ToString(r["EJERCICIO"])) && numerosDeAsientosOtrosEjercicios.Rows.Count > 0)
                {
                    r["NUMERO"] = Convert.ToInt32(numerosDeAsientosOtrosEjercicios.Rows[0]["NUMERO"]);
                }
            }
        }

        /// <summary>
        /// One account's IRPF concept, repeated for each requested exercise so rows can be matched
        /// by exercise and account.
        /// </summary>
        private struct ConceptosIrpfDto
        {
            public string Ejercicio;
            public string Cuenta;
            public string Conirpf;
            public string Congasing;
            public string Nombre;
        }

        /// <summary>
        /// An iterator, so the query runs only when enumeration starts. Each account takes its own
        /// CONGASING/CONIRPF, or those of its three-character NIVEL3 prefix when its own value is
        /// empty. Only pairs that exist in CONIRPF are kept.
        /// </summary>
        private IEnumerable<ConceptosIrpfDto> ConsularConceptosIrpf(string[] ejercicios = null)
        {
            if (ejercicios == null)
            {
                ejercicios = _cEjercicios.Count() > 0 ? _cEjercicios : new string[] { _cEjercicio };
            }

            DataTable datosConceptosIrpfPorCuentaBbdd = new DataTable();

            if (!DB.SQLExecEjer(@"SELECT DATOSCUENTA.CODIGO AS CUENTA, CONIRPF.CONIRPF, CONIRPF.CONGASING, CONIRPF.NOMBRE FROM [multiples_ejercicios].dbo.CONIRPF INNER JOIN (
    " +
    @"SELECT CUENTAS.CODIGO,
    (CASE WHEN COALESCE(CUENTAS.CONGASING,'') = '' THEN NIVEL3.CONGASING ELSE CUENTAS.CONGASING END) AS CONGASING,
    (CASE WHEN COALESCE(CUENTAS.CONIRPF, '')  = '' THEN NIVEL3.CONIRPF ELSE CUENTAS.CONIRPF END) AS CONIRPF
    FROM [multiples_ejercicios].dbo.CUENTAS CUENTAS
    LEFT JOIN [multiples_ejercicios].dbo.NIVEL3 NIVEL3 ON NIVEL3.CODIGO = LEFT(CUENTAS.CODIGO, 3)" +
@") 
DATOSCUENTA ON DATOSCUENTA.CONIRPF = CONIRPF.CONIRPF and DATOSCUENTA.CONGASING = CONIRPF.CONGASING ", ref datosConceptosIrpfPorCuentaBbdd, _cEjercicios) || datosConceptosIrpfPorCuentaBbdd.Rows.Count == 0)
            {
                yield break;
            }

            // Every result row is emitted once per requested exercise, so 2 exercises and 50
            // accounts give 100 entries. A failed or empty query yields nothing.
            foreach (var ejercicio in ejercicios)
            {
                foreach (DataRow fila in datosConceptosIrpfPorCuentaBbdd.Rows)
                {
                    ConceptosIrpfDto concepto = new ConceptosIrpfDto()
                    {
                        Ejercicio = ejercicio,
                        Cuenta = Convert.ToString(fila["CUENTA"]).TrimEnd(),
                        Conirpf = Convert.ToString(fila["CONIRPF"]).TrimEnd(),
                        Congasing = Convert.ToString(fila["CONGASING"]).TrimEnd(),
                        Nombre = Convert.ToString(fila["NOMBRE"]).TrimEnd(),
                    };

                    yield return concepto;
                }
            }

        }

        /// <summary>
        /// Writes CONIRPF and its name into every row whose exercise and account match a concept.
        /// The table is scanned once per concept, so the work grows with concepts times rows.
        /// </summary>
        protected DataTable IncorporarDatosConceptoIrpf (DataTable datos, string[] ejercicios = null)
        {
            if (datos.Rows.Count == 0)
            {
                return datos;
            }

            if (ejercicios == null)
            {
                ejercicios = _cEjercicios.Count() > 0 ? _cEjercicios : new string[] { _cEjercicio };
            }

            foreach (var concepto in ConsularConceptosIrpf(ejercicios))
            {
                var filas = datos.AsEnumerable().Cast<DataRow>().Where(r => MismaCuentaEjercicio(r, concepto));

                if(filas.Any())
                {
                    foreach (var row in filas)
                    {
                        AsignarConceptoIrpf(row, concepto);
                    }
                }
                
            }

            // When the IRPF range filter produces an expression, datos is replaced by a filtered
            // copy. Rows outside the range are dropped from the table that is returned.
            if (diccionarioControlesFiltros.ContainsKey("txtConceptoIRPFDesdeHasta"))
            {
                var filtroTexto = ((brinoria.txtbox.UserControls.txtConceptoIRPFDesdeHasta)diccionarioControlesFiltros["txtConceptoIRPFDesdeHasta"])._ToRowFilterString("CONIRPF");
                if (!string.IsNullOrWhiteSpace(filtroTexto))
                {
                    datos.DefaultView.RowFilter = filtroTexto;
                    datos = datos.DefaultView.ToTable();
                }
            }

            // In standard mode, accounts starting with "2" have their IRPF concept and name
            // blanked, after filtering, so those rows survive the range filter first.
            if (!EsUnListadoOficial())
            {
                datos.AsEnumerable().Cast<DataRow>()
                        .Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("CUENTA")) && r.Field<string>("CUENTA").StartsWith("2"))
                        .ToList().ForEach(r => {
                            r.SetField<string>("CONIRPF", "");
                            r.SetField<string>("NOMBRE_CONIRPF", "");
                        });
            }

            return datos;

        }

        /// <summary>
        /// Values are wrapped in single quotes as given. ["A","B"] on CAMPO gives " CAMPO IN ('A',
        /// 'B' ) ". A null or empty list returns "".
        /// </summary>
        protected string _ToRowFilterStringInClause(string nombreCampo, List<string> lista)
        {
            string lcFiltro = "";

            if (lista != null && lista.Count > 0)
            {
                lcFiltro = " " + nombreCampo + " IN (";
                string separador = "";

                foreach (string valor in lista)
                {
                    lcFiltro = lcFiltro + separador + "'" + valor + "'";
                    separador = ", ";
                }

                lcFiltro += " ) ";
            }

            return lcFiltro;
        }

        /// <summary>
        /// Matches each retention to rows with the same exercise, company, invoice and ASI. In
        /// official mode only the first matching row gets the type and the whole retention amount.
        /// </summary>
        protected DataTable IncorporarDatosRetenciones(DataTable datos, string tablaRetenciones, string[] ejercicios = null)
        {
            if (datos.Rows.Count == 0)
            {
                return datos;
            }

            foreach (var retencionEntry in ConsularRetenciones(tablaRetenciones, ejercicios))
            {
                var retencion = retencionEntry.Retencion;
                var filas = datos.AsEnumerable().Cast<DataRow>().Where(r => MismaFacturaEmpresa(r, retencion));

                if (filas.Any())
                {
                    if (EsUnListadoOficial())
                    {
                        var fila = filas.First();
                        fila["TIPO_RET"] = retencion.Tipo_ret;

                        var importeBase = filas.Sum(r => Convert.ToDecimal(r["BASEIMPDE"]));
                        fila["IMPORTE_RETENCION"] = retencion.Retencion;
                    }
                    else
                    {
                        foreach (var row in filas)
                        {
                            // In standard mode, an invoice with several EOS records gets each
                            // row's retention recomputed from its own base: 15% on a BASEIMPDE of
                            // 200 gives 30. Single-record invoices copy the summed amount to every
                            // matching row.
                            if (retencionEntry.MultiplesRegistros)
                            {
                                row["TIPO_RET"] = retencion.Tipo_ret;
                                decimal bimpo = Convert.ToDecimal(row["BASEIMPDE"]); //T0305874156
                                row["IMPORTE_RETENCION"] = retencion.Tipo_ret * bimpo / 100M;
                            }
                            else
                            {
                                AsignarRetencion(row, retencion);
                            }
                        }
                    }
                }
            }

            return datos;
        }

        /// <summary>
        /// Writes the retention type and the retention amount as given. The row's BASEIMPDE does
        /// not affect the amount.
        /// </summary>
        private void AsignarRetencion(DataRow row, RetencionDto retencion)
        {
            row["TIPO_RET"] = retencion.Tipo_ret;

            decimal bimpo = Convert.ToDecimal(row["BASEIMPDE"]);
            row["IMPORTE_RETENCION"] = retencion.Retencion;
        }

        /// <summary>
        /// All four keys are compared after trimming trailing spaces. A row that differs in any of
        /// them gets no retention.
        /// </summary>
        private bool MismaFacturaEmpresa(DataRow row, RetencionDto retencion)
        {
            var ejercicio = row["EJERCICIO"].ToString().TrimEnd();
            var empresa = row["EMPRESA"].ToString().TrimEnd();
            var factura = row["FACTURA"].ToString().TrimEnd();
            var asi = row["ASI"].ToString().TrimEnd();

            return retencion.Ejercicio.Equals(ejercicio) && retencion.Empresa.Equals(empresa) && retencion.Factura.Equals(factura) && retencion.Asi.Equals(asi);
        }

        /// <summary>
        /// Like MismaFacturaEmpresa but without the invoice number, and only for accounts that
        /// CONTABILIDAD._EsSueldoSalario accepts.
        /// </summary>
        private bool GastoDeNomimas(DataRow row, RetencionDto retencion)
        {
            var ejercicio = row["EJERCICIO"].ToString().TrimEnd();
            var empresa = row["EMPRESA"].ToString().TrimEnd();
            var factura = row["FACTURA"].ToString().TrimEnd();
            var asi = row["ASI"].ToString().TrimEnd();

            return CONTABILIDAD._EsSueldoSalario(row["CUENTA"].ToString().TrimEnd()) 
                   && retencion.Ejercicio.Equals(ejercicio) && retencion.Empresa.Equals(empresa) && retencion.Asi.Equals(asi);
        }

        /// <summary>
        /// Compares exercise and account after trimming trailing spaces, so codes padded by the
        /// database still match.
        /// </summary>
        private bool MismaCuentaEjercicio(DataRow row, ConceptosIrpfDto concepto)
        {
            var ejercicio = row["EJERCICIO"].ToString().TrimEnd();
            var cuenta = row["Cuenta"].ToString().TrimEnd();

            return concepto.Ejercicio.Equals(ejercicio) && concepto.Cuenta.Equals(cuenta);
        }

        private void AsignarConceptoIrpf(DataRow row, ConceptosIrpfDto concepto)
        {
            row["CONIRPF"] = concepto.Conirpf;
            row["NOMBRE_CONIRPF"] = concepto.Nombre;
        }

        /// <summary>
        /// An iterator. The query joins EOS to the retention table by company and invoice number,
        /// keeps nonzero types, requires both entries to share NUMERO, and flags MULTIPLESREGISTROS
        /// when the invoice has more than one EOS record.
        /// </summary>
        private IEnumerable<RetencionEosDto> ConsularRetenciones(string tablaRetenciones, string[] ejercicios = null)
        {
            if (ejercicios == null)
            {
                ejercicios = _cEjercicios.Count() > 0 ? _cEjercicios : new string[] { _cEjercicio };
            }

            DataTable datosRetencionesIvaPorFacturaBbdd = new DataTable();

            string consulta = $@"SELECT EOS.EMPRESA, EOS.FACTURA, EOS.ASI, RETENCIONES.TIPO_RET, RETENCIONES.RETENCIO, CASE EOSDATA.REGISTROS WHEN 1 THEN CAST(0 as bit) ELSE CAST(1 as bit) END AS MULTIPLESREGISTROS
FROM [multiples_ejercicios].dbo.EOS EOS " +
$@"
INNER JOIN [multiples_ejercicios].dbo.{tablaRetenciones} RETENCIONES " +
$@"
 ON RETENCIONES.EMPRESA = EOS.EMPRESA AND RETENCIONES.NUMFRA = EOS.FACTURA AND RETENCIONES.TIPO_RET <> 0 " +
$@"
 INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS ON ASIENTOS.ASI = EOS.ASI " +
$@"
 INNER JOIN [multiples_ejercicios].dbo.ASIENTOS ASIENTOS2 ON RETENCIONES.ASI = ASIENTOS2.ASI " +
$@"
 INNER JOIN ( " +
$@"
              SELECT EOS.EMPRESA, EOS.FACTURA, COUNT(*) AS REGISTROS FROM [multiples_ejercicios].dbo.EOS EOS " +
$@"
              GROUP BY EOS.EMPRESA, EOS.FACTURA " +
$@"
) AS EOSDATA ON EOS.EMPRESA = EOSDATA.EMPRESA AND EOS.FACTURA = EOSDATA.FACTURA " +
$@"
 WHERE ASIENTOS.NUMERO = ASIENTOS2.NUMERO ";

            if (!DB.SQLExecEjer(consulta, ref datosRetencionesIvaPorFacturaBbdd, ejercicios) || datosRetencionesIvaPorFacturaBbdd.Rows.Count == 0)
            {
                yield break;
            }

            // Multi-record rows are kept one per retention. Single-record rows are summed per
            // exercise, company, invoice and ASI, taking the first type. One EOS record with
            // retentions of 10 and 5 becomes one entry with 15.
            var multiplesRegistros = new DataView(datosRetencionesIvaPorFacturaBbdd);
            multiplesRegistros.RowFilter = "multiplesregistros = true";
            var ret_multiple = multiplesRegistros.ToTable();

            var unSoloRegistro = new DataView(datosRetencionesIvaPorFacturaBbdd);
            unSoloRegistro.RowFilter = "multiplesregistros = false";
            var ret_el_resto = unSoloRegistro.ToTable().AsEnumerable()
                    .GroupBy(r =>new {
                        EJERCICIO = r.Field<string>("EJERCICIO"),
                        empresa = r.Field<string>("empresa"),
                        factura = r.Field<string>("factura"),
                        asi = r.Field<string>("asi")
                    })
                    .Select(grp => new
                    {
                        EJERCICIO = grp.Key.EJERCICIO,
                        empresa = grp.Key.empresa,
                        factura = grp.Key.factura,
                        asi = grp.Key.asi,

                        tipo_ret = grp.Select(d => d.Field<decimal>("tipo_ret")).First(),
                        retencio = grp.Sum(d => d.Field<decimal>("retencio")),
                        multiplesregistros = grp.Select(d => d.Field<bool>("multiplesregistros")).First()
                    })
                    .Select(selection => selection).__CopyToDataTable();

            // The two sets are merged into one table and each row is emitted as an entry. A failed
            // or empty query yields nothing.
            ret_multiple.Merge(ret_el_resto);

            foreach (DataRow r in ret_multiple.Rows)
            {
                RetencionDto retencion = new RetencionDto()
                {
                    Ejercicio = Convert.ToString(r["EJERCICIO"]).TrimEnd(),
                    Empresa = Convert.ToString(r["EMPRESA"]).TrimEnd(),
                    Factura = Convert.ToString(r["FACTURA"]).TrimEnd(),
                    Asi = Convert.ToString(r["ASI"]).TrimEnd(),
                    Tipo_ret = Convert.ToDecimal(r["TIPO_RET"]),
                    Retencion = Convert.ToDecimal(r["RETENCIO"])
                };

                RetencionEosDto entry = new RetencionEosDto()
                {
                    MultiplesRegistros = Convert.ToBoolean(r["MULTIPLESREGISTROS"]),
                    Retencion = retencion
                };

                yield return entry;
            }
        }

        /// <summary>
        /// Key and amounts of one retention. Tipo_ret is the percentage and Retencion is the
        /// amount.
        /// </summary>
        private struct RetencionDto
        {
            public string Ejercicio;
            public string Empresa;
            public string Factura;
            public string Asi;
            public decimal Tipo_ret;
            public decimal Retencion;
        }

        /// <summary>
        /// Pairs a retention with whether its invoice has several EOS records. This flag decides
        /// between per-row recalculation and copying the total.
        /// </summary>
        private struct RetencionEosDto
        {
            public bool MultiplesRegistros;
            public RetencionDto Retencion;
        }

        /// <summary>
        /// Set by EstablecerTipoDeListado, and read by EsUnListadoOficial throughout the class.
        /// </summary>
        protected TipoDeListado _TipoDeListado { get; set; }

        protected MostrarRegistros _MostrarRegistros { get; set; }
    }
}
