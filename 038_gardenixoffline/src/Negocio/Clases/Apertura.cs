/*
 * Carries table data from one working year into another for offline control. The constructor fixes
 * an ordered list of entries, each a database, a management table, a control table and a kind, and
 * loads the GESTION field indices once. ProcesarDatosApertura walks that list and calls
 * AperturaTablas for each entry. AperturaTablas fetches origin, destination and key rows, first
 * from a general opening query and otherwise from a kind-specific query: kind 1 by key fields,
 * kind 2 by document. It then hands each row, with the shared index table, to the data-access
 * layer. The year creation, transfer and validation methods are plain pass-throughs that take
 * their own arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using gardenix.offline.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Negocio.Clases
{
    public class Apertura
    {
        #region <CAMPOS>

        /// <summary>
        /// Data-access implementation resolved from the dependency injector in the constructor;
        /// every database read and write in this class goes through it.
        /// </summary>
        private IAperturaDA _aperturaDA;

        /// <summary>
        /// Context strings fixed at construction: all three go to the first opening query, the two
        /// year strings to both fallback queries, and _cComunes also to the document query.
        /// </summary>
        private string _cComunes = string.Empty;
        private string _cEjerAnt = string.Empty;
        private string _cEjerAct = string.Empty;

        #endregion

        #region <constructor>

        /// <summary>
        /// The list and index-table field initializers run before this body, so entries are
        /// appended to an existing list here; each instance builds its own list.
        /// </summary>
        public Apertura(string tcComunes, string tcEjerAnt, string tcEjerAct)
        {
            _aperturaDA = DependencyInjector.Instance.Retrieve<IAperturaDA>();

            _cComunes = tcComunes;
            _cEjerAnt = tcEjerAnt;
            _cEjerAct = tcEjerAct;

            // Each tuple is (database, management table, offline control table, kind); list order
            // is processing order, and the kind picks the fallback query in AperturaTablas.
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CLIENTES", "CTRL_CLI", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CUENTAS", "CTRL_CUE", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "FPAG", "CTRL_FPAG", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "LINEAS", "CTRL_LINEA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "RUTAS", "CTRL_RUTAS", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "VENDEDOR", "CTRL_VEN", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "AGENCIA", "CTRL_AGEN", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "PROVEED", "CTRL_PRO", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "ARTICULO", "CTRL_ART", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "FAMILIAS", "CTRL_FAM", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "SUBFAM", "CTRL_SUBFA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "MARCAS", "CTRL_MARCA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CARAC", "CTRL_CARAC", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "MCAMPOS", "CTRL_MCAM", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TARIFAS", "CTRL_TARIF", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "MONEDA", "CTRL_MON", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TIPO_IVA", "CTRL_TPIVA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "ALMACEN", "CTRL_ALM", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "BANCOS", "CTRL_BANC", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "ENTIDAD", "CTRL_ENTI", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "IDIOMA", "CTRL_IDIOM", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TIPO_RET", "CTRL_TPRET", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "NIVEL1", "CTRL_NIV1", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "NIVEL2", "CTRL_NIV2", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "NIVEL3", "CTRL_NIV3", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "NIVEL4", "CTRL_NIV4", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "PLANS", "CTRL_PLAN", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "SECUNDAR", "CTRL_SECUN", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CONGASING", "CTRL_CONGA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CONIRPF", "CTRL_CIRPF", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "OFERTAS", "CTRL_OFER", 1));

            //Tablas que se procesan con la clave del documento.
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_PRESUV", "CTRL_PRESV", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_PEDIVE", "CTRL_PEDV", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_ALBDEP", "CTRL_DEPV", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_ALBVEN", "CTRL_ALBV", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_FACTUVEN", "CTRL_FACV", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "ASIENTOS", "CTRL_ASIEN", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_PEDICO", "CTRL_PEDC", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_DEPCOM", "CTRL_DEPC", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_ALBCOM", "CTRL_ALBC", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_FACTUCOM", "CTRL_FACC", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_PROD", "CTRL_PROD", 2));

            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "SECCIONES", "CTRL_SEC", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TIPO_COST", "CTRL_TPCOS", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TIPOOPERAC", "CTRL_TPOPE", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "OPERACION", "CTRL_OPERA", 1));

            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_TRANS", "CTRL_TRANS", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "D_PARTES", "CTRL_PARCO", 2));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "ACTIVI", "CTRL_ACTI", 1));

            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "CIA_CRED", "CTRL_CCRED", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "TICREDIT", "CTRL_TCRED", 1));

            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "GTOS_COM", "CTRL_GTOS", 1));

            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "INVENTAR", "CTRL_CINV", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "PRCLIENT", "CTRL_PRCLI", 1));
            _cacheAperturaTablas.Add(Tuple.Create("GESTION", "C_PLANT", "CTRL_PLANT", 1));

            //EWEB
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "G_CONTRI", "CTRL_GCONT", 1));
            // From here on the first item is not GESTION; it reaches only the fallback queries,
            // since the first opening query does not take it.
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "MODREFEC", "CTRL_MREF", 1));
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "PLEFACT_C", "CTRL_PLEFA", 1));
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "TIPO_REG", "CTRL_TPREG", 1));
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "OPERARIO", "CTRL_OPER", 1));
            _cacheAperturaTablas.Add(Tuple.Create("COMUNES", "USUARIOS", "CTRL_USER", 1));

            //PLUGIN TUEFIDIA
            _cacheAperturaTablas.Add(Tuple.Create("TUEFID", "FACTORPTOS", "CTRL_FPTOS", 1));

            // Loads the field-index table for GESTION once per instance; the same table is passed
            // to every ProcesarRegistro call, including entries for other databases.
            _aperturaDA.DbIndicesCampos("GESTION", ref _dtIndices);
        }
        #endregion

        #region <Metodos>

        /// <summary>
        /// Returns true only if every entry in the table list succeeded.
        /// </summary>
        public bool ProcesarDatosApertura()
        {
            bool bResultado = true;

            foreach (Tuple<string, string, string, int> tabla in _cacheAperturaTablas)
            {
                // The non-short-circuit & evaluates AperturaTablas before combining, so one
                // failure does not stop the others; a failure on the second entry still lets the
                // rest run, but the final result is false.
                bResultado = AperturaTablas(tabla.Item1, tabla.Item2, tabla.Item3, tabla.Item4) & bResultado;
            }

            return bResultado;
        }

        /// <summary>
        /// Apertura del ejercicio de trabajo
        /// </summary>
        /// <returns></returns>
        public bool TraspasoEjercicio(string ejercicioAnterior, string ejercicioActual)
        {
            // Forwards directly to the data-access layer; it uses the years passed in, not the
            // constructor strings.
            return _aperturaDA.TraspasoEjercicio(ejercicioAnterior, ejercicioActual);
        }

        /// <summary>
        /// Apertura del ejercicio de trabajo
        /// </summary>
        /// <returns></returns>
        public bool CrearEjercicio(string ejercicioAnterior, string ejercicioActual)
        {
            return _aperturaDA.CrearEjercicio(ejercicioAnterior, ejercicioActual);
        }

        /// <summary>
        /// Comprobar que hemos cerrado el ejercicio anterior
        /// </summary>
        public bool ValidaEjercicio(string ejercicioActual)
        {
            return _aperturaDA.ValidaEjercicio(ejercicioActual);
        }

        /// <summary>
        /// Trata una tabla en cuestion para aplicar el estado correspondiente
        /// </summary>
        /// <param name="tcDataBase">Base de datos a consultar</param>
        /// <param name="tcTabla">Tabla a tratar</param>
        /// <returns></returns>
        private bool AperturaTablas(string tcDataBase, string tcTabla, string tcTablaOffline, int tnTipo = 1)
        {
            // Starts true, so a missing opening table or an entry with no rows counts as success.
            bool bResultado = true;

            bool lTratarDatos = false;

            System.Data.DataTable ldtDatos = new System.Data.DataTable();

            // Nothing is carried over unless the opening table exists in ZALLAVIASYS; in that case
            // the method returns true.
            if (_aperturaDA.SQLExisteTabla("APERTURA", "ZALLAVIASYS"))
            {
                // First source: rows from the general opening query for this table; rows from any
                // source must carry the origen, destino and clave columns read below.
                ldtDatos = _aperturaDA.AperturaObtenerDatos(tcTabla, _cComunes, _cEjerAnt, _cEjerAct);

                if (ldtDatos != null && ldtDatos.Rows.Count > 0)
                {
                    // Key rewriting runs only on rows from this first source, never on rows
                    // returned by the fallback queries.
                    TratamientoEspecial(tcTabla, ldtDatos);

                    lTratarDatos = true;
                }
                else
                {
                    // A kind other than 1 or 2 keeps the null or empty first result, so nothing is
                    // processed and the method returns true.
                    switch (tnTipo)
                    {
                        case 1:
                            ldtDatos = AperturaObtenerDatosMantenimientos(tcDataBase, tcTabla);
                            break;
                        case 2:
                            ldtDatos = AperturaObtenerDatosDocumentos(tcDataBase, tcTabla);
                            break;
                    }

                    lTratarDatos = ldtDatos != null && ldtDatos.Rows.Count > 0;
                }

                if (lTratarDatos)
                {
                    // Only OFERTAS turns off line conversion and only TIPO_REG turns off the year
                    // filter; every other table uses both.
                    bool convertirLinea = tcTabla != "OFERTAS";
                    bool filtroEjercicio = tcTabla != "TIPO_REG";

                    foreach (System.Data.DataRow ldrRegistro in ldtDatos.Rows)
                    {
                        // Each row supplies its own origin, destination and key; the loop stops at
                        // the first failed row, leaves later rows untouched and returns false.
                        bResultado = ProcesarRegistro(Convert.ToString(ldrRegistro["origen"]), Convert.ToString(ldrRegistro["destino"]), Convert.ToString(ldrRegistro["clave"]), tcTabla, tcTablaOffline, convertirLinea, filtroEjercicio);
                        if (!bResultado)
                        {
                            break;
                        }
                    }
                }
            }

            return bResultado;
        }

        /// <summary>
        /// Edits the rows in place, so AperturaTablas reads the rewritten keys from the same
        /// DataTable; only C_FACTUCOM has a rule.
        /// </summary>
        private void TratamientoEspecial(string tcTablaGestion, System.Data.DataTable ldtdatos)
        {
            string[] lcClaves = new string[] { };
            switch (tcTablaGestion)
            {
                case "C_FACTUCOM":
                    foreach (System.Data.DataRow ldrParte in ldtdatos.Rows)
                    {
                        lcClaves = ldrParte.Field<string>("clave").Split('|');

                        // Keys that do not split into exactly three pipe-separated parts are left
                        // unchanged.
                        if (lcClaves.Length == 3)
                        {
                            // Trims the third part and left-pads it with spaces to the configured
                            // series width; PadLeft never shortens, so a longer part stays as is.
                            // With a width of 4, "1|25| A" becomes "1|25|   A".
                            ldrParte["clave"] = lcClaves[0] + "|" + lcClaves[1] + "|" + lcClaves[2].Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_serie)));
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Obtenemos los datos de un mantenimiento concreto para controlar el estado de las tablas gestion a partir de las tablas offline.
        /// Este método se utiliza porque en el aliasado de la consulta se antepone a la clave de las tablas separadas mediante pipes, el nombre
        /// del campo clave correspondiente, problemática para campos clave concatenados como empresa|numero|serie.
        /// </summary>
        /// <param name="tcDataBase"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private System.Data.DataTable AperturaObtenerDatosMantenimientos(string tcDataBase, string tcTabla)
        {
            System.Data.DataTable ldtDatos = new System.Data.DataTable();
            List<string> lstCampos = new List<string>();
            // The list is the ordered key of the table passed to the query; entries may be
            // expressions, as Str(LINEA) for OFERTAS, not only column names.
            switch (tcTabla)
            {
                case "CONIRPF":
                    lstCampos.Add(@"CONIRPF");
                    lstCampos.Add(@"CONGASING");
                    break;
                case "IDIOMA":
                    //Ordenar
                    lstCampos.Add(@"EMPRESA");
                    lstCampos.Add(@"CODIGO");
                    break;
                case "OFERTAS":
                    //Ordenar
                    lstCampos.Add(@"ARTICULO");
                    lstCampos.Add(@"CLIENTE");
                    lstCampos.Add(@"Str(LINEA)");
                    break;
                default:
                    // Every other kind-1 table is keyed by CODIGO alone.
                    lstCampos.Add(@"CODIGO");
                    break;
            }
            ldtDatos = _aperturaDA.AperturaObtenerDatosMantenimientos(_cEjerAnt, _cEjerAct, tcDataBase, tcTabla, lstCampos);
            return ldtDatos;
        }

        /// <summary>
        /// Obtenemos los datos de un documento concreto para controlar el estado de las tablas gestion a partir de las tablas offline.
        /// Este método se utiliza porque en el aliasado de la consulta se antepone a la clave de las tablas separadas mediante pipes, el nombre
        /// del campo clave correspondiente, problemática para campos clave concatenados como empresa|numero|serie.
        /// </summary>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private System.Data.DataTable AperturaObtenerDatosDocumentos(string tcDataBase, string tcTabla)
        {
            // No key-field list is passed here; the document key is left to the data-access layer,
            // which also receives _cComunes.
            return _aperturaDA.AperturaObtenerDatosDocumentos(_cEjerAnt, _cEjerAct, tcDataBase, tcTabla, _cComunes);
        }

        private bool ProcesarRegistro(string tcEjerOrigen, string tcEjerDestino, string tcClave, string tcTablaGestion, string tcTablaOffline, bool convertirLinea = true, bool filtroEjercicio = true)
        {
            // Adds the index table loaded once in the constructor to every row call.
            return _aperturaDA.ProcesarRegistro(tcEjerOrigen, tcEjerDestino, tcClave, tcTablaGestion, tcTablaOffline, _dtIndices, convertirLinea, filtroEjercicio);
        }
        #endregion


        #region <MétodosDA>
        /// <summary>
        /// Ordered table entries filled in the constructor and walked by ProcesarDatosApertura.
        /// </summary>
        System.Collections.Generic.List<System.Tuple<string, string, string, int>> _cacheAperturaTablas = new System.Collections.Generic.List<System.Tuple<string, string, string, int>>();

        /// <summary>
        /// Filled by reference in the constructor and read for every row processed.
        /// </summary>
        System.Data.DataTable _dtIndices = new System.Data.DataTable();
        #endregion
    }
}
