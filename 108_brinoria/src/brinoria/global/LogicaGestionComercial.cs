/*
 * Works out, for each company group, a solution value (1 or 2) and whether a commercial-management
 * switch should be visible. It derives both from three variables stored in that group's database
 * and one global variable. Static methods go through one lazily created LogicaGestionComercial,
 * which keeps one InfoGestionComercialGrupo per group code. The first call for a code validates
 * the group, reads its VARIABLE table and computes both results, and later calls reuse them.
 * SetValueToWlGestionComercial is the only path that changes an entry afterwards: it updates the
 * cached WL_GESTCOMERCIAL, recomputes, and writes the value back.
 */
using brinoria.db;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.global
{
    public class LogicaGestionComercial
    {
        private static LogicaGestionComercial instance = null;

        /// <summary>
        /// Keyed by the code exactly as passed, while the entry trims it, so "0001" and "0001 " get
        /// separate entries for the same trimmed code. A null code fails in ContainsKey.
        /// </summary>
        private Dictionary<String/*CodigoEmpresaGrupo*/, InfoGestionComercialGrupo> _dicInfoGrupo = new Dictionary<String, InfoGestionComercialGrupo>();

        private LogicaGestionComercial() { }

        private Boolean getVisibilidadActivarGestionComercialDelGrupo(String tcCodigoGrupo)
        {
            garantizarGrupo(tcCodigoGrupo);
            return _dicInfoGrupo[tcCodigoGrupo]._ActivacionGestionComercialVisible;
        }

        private Int32 getValorCalculadoDelGrupo(String tcCodigoGrupo)
        {
            garantizarGrupo(tcCodigoGrupo);
            return _dicInfoGrupo[tcCodigoGrupo]._Solucion;
        }

        /// <summary>
        /// Creates the group's entry on first request, which runs the database checks and queries
        /// in the InfoGestionComercialGrupo constructor. Later requests reuse it, and no entry is
        /// ever removed.
        /// </summary>
        private void garantizarGrupo(String tcCodigoGrupo)
        {
            if (!_dicInfoGrupo.ContainsKey(tcCodigoGrupo))
            {
                _dicInfoGrupo.Add(tcCodigoGrupo, new InfoGestionComercialGrupo(tcCodigoGrupo));
            }
        }

        private Boolean getValueFromWlGestionComercialGrupo(String tcCodigoGrupo)
        {
            garantizarGrupo(tcCodigoGrupo);

            return _dicInfoGrupo[tcCodigoGrupo].GetValueFromWlGestionComercial();
        }

        private void setValueToWlGestionComercialParaElGrupo(Boolean tlValor, String tcCodigoGrupo)
        {
            garantizarGrupo(tcCodigoGrupo);
            _dicInfoGrupo[tcCodigoGrupo].SetValueToWlGestionComercial(tlValor);
        }

        /// <summary>
        /// Creates the one shared instance on the first call and returns that same instance
        /// afterwards.
        /// </summary>
        internal static LogicaGestionComercial GetInstance(String tcCodigoGrupoEmpresa = "")
        {
            if (instance == null)
            {
                instance = new LogicaGestionComercial();
            }

            return instance;
        }

        public static Int32 GetValorParaSolucion(String tcCodigoGrupo)
        {
            return GetInstance().getValorCalculadoDelGrupo(tcCodigoGrupo);
        }

        public static Boolean GetVisibilidadActivarGestionComercial(String tcCodigoGrupo)
        {
            return GetInstance().getVisibilidadActivarGestionComercialDelGrupo(tcCodigoGrupo);
        }

        public static Boolean GetValueFromWlGestionComercial(String tcCodigoGrupo)
        {
            return GetInstance().getValueFromWlGestionComercialGrupo(tcCodigoGrupo);
        }

        public static void SetValueToWlGestionComercial(Boolean tlValor, String tcCodigoGrupo)
        {
            GetInstance().setValueToWlGestionComercialParaElGrupo(tlValor, tcCodigoGrupo);
        }
    }

    /// <summary>
    /// Per-group state: the three variables read from the group's VARIABLE table, each null when
    /// absent or unreadable, plus the solution and visibility derived from them.
    /// </summary>
    internal class InfoGestionComercialGrupo
    {

        Boolean? WL_DTS_LANZADO = null;
        Int32? WN_DTS_TIPO = null;
        Boolean? WL_GESTCOMERCIAL = null;
        Int32 valorCalculado;
        Boolean activarGestionComercialVisible;

        public String _GrupoEmpresa
        {
            get { return _cGrupoEmpresa; }
            set { }
        }

        public Int32 _Solucion
        {
            get { return valorCalculado; }
            set { }
        }

        public Boolean _ActivacionGestionComercialVisible
        {
            get { return activarGestionComercialVisible; }
            set { }
        }

        readonly String _cGrupoEmpresa = "";

        private InfoGestionComercialGrupo() { }

        /// <summary>
        /// A null code fails at Trim. An invalid code or a missing database leaves all three
        /// variables null. Calculation runs in either case, so every entry ends with a solution and
        /// a visibility.
        /// </summary>
        public InfoGestionComercialGrupo(String tcCodigoGrupoEmpresa)
        {
            _cGrupoEmpresa = tcCodigoGrupoEmpresa.Trim();

            if (codigoGrupoEmpresaCorrecto(_cGrupoEmpresa))
            {
                getDataFromVariables();
            }
            else
            {
                setDatoFicticios();
            }

            calcularValoresParaSolucion();
        }

        /// <summary>
        /// Accepts only a non-blank code of exactly four characters, such as "0001", whose COMU
        /// database exists. Existence is first checked through DB.SQLDatabaseExist; if that says
        /// no, a count on sysdatabases must come back as exactly 1.
        /// </summary>
        Boolean codigoGrupoEmpresaCorrecto(String tcCodigo)
        {
            if (String.IsNullOrWhiteSpace(tcCodigo))
            {
                return false;
            }

            if (_cGrupoEmpresa.Length != 4)
            {
                return false;
            }

            if(!DB.SQLDatabaseExist("COMU" + tcCodigo))
            {
                String lcSql = "SELECT COUNT(*) AS CONTA FROM sysdatabases WHERE(name = " + DB.SQLString("COMU" + tcCodigo) + ") ";
                DataTable tmp_curSoftware = new DataTable("tmp_curREQ");
                if (DB.SQLExec(lcSql, ref tmp_curSoftware) && tmp_curSoftware.Rows.Count > 0)
                {
                    return Convert.ToInt32(tmp_curSoftware.Rows[0]["CONTA"]).Equals (1);
                }
                else
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// When the query fails or the table is empty, the variables keep their null defaults.
        /// </summary>
        void getDataFromVariables()
        {
            DataTable lo_Data = new DataTable();
            if (DB.SQLExec("SELECT TIPO, VALOR, VARIABLE FROM " + getSqlTablaVariable(), ref lo_Data) && lo_Data.Rows.Count > 0)
            {
                List<DataRow> listaDataRow = lo_Data.AsEnumerable().Cast<DataRow>().ToList();


                WL_DTS_LANZADO = recuperarValorParaVariableLogica(listaDataRow, "WL_DTS_LANZADO");
                WN_DTS_TIPO = recuperarValorParaVariableEntera(listaDataRow, "WN_DTS_TIPO");
                WL_GESTCOMERCIAL = recuperarValorParaVariableLogica(listaDataRow, "WL_GESTCOMERCIAL"); 
            }
        }


        void setDatoFicticios()
        {
            WL_DTS_LANZADO = null;
            WN_DTS_TIPO = null;
            WL_GESTCOMERCIAL = null;
        }

        /// <summary>
        /// The name match ignores case and surrounding spaces and uses the first matching row.
        /// Values .T., 1, TRUE or SI give true, any other value gives false, and no row gives null;
        /// e.g. " si " is true and ".F." is false.
        /// </summary>
        private Boolean? recuperarValorParaVariableLogica(List<DataRow> lisDataRows, String tcNombreVariable)
        {
            tcNombreVariable = tcNombreVariable.Trim().ToUpper();

            Boolean? valorVariable = null;

            var busqueda = lisDataRows.Where(loRow => loRow.Field<String>("VARIABLE").Trim().ToUpper().Equals(tcNombreVariable));

            if (busqueda.Any())
            {
                String valorEnVariable = busqueda.First().Field<String>("VALOR").Trim().ToUpper();

                if (valorEnVariable == ".T." || valorEnVariable == "1" || valorEnVariable == "TRUE" || valorEnVariable == "SI")
                {
                    valorVariable = true;
                }
                else
                {
                    valorVariable = false;
                }
            }

            return valorVariable;
        }

        /// <summary>
        /// Like the logical reader, but the value must parse as Int32: "3" gives 3, while "abc" or
        /// a missing row gives null.
        /// </summary>
        private Int32? recuperarValorParaVariableEntera(List<DataRow> lisDataRows, String tcNombreVariable)
        {
            tcNombreVariable = tcNombreVariable.Trim().ToUpper();
            Int32? valorVariable = null;

            var busqueda = lisDataRows.Where(loRow => loRow.Field<String>("VARIABLE").Trim().ToUpper().Equals(tcNombreVariable));

            if (busqueda.Any())
            {
                String valorEnVariable = busqueda.First().Field<String>("VALOR").Trim().ToUpper();

                Int32 valorTmep = 0;
                if (Int32.TryParse(valorEnVariable, out valorTmep))
                {
                    valorVariable = valorTmep;
                }
            }

            return valorVariable;
        }


        /// <summary>
        /// Checks in priority order, and every branch sets both results. A positive
        /// wn_AsesorContable forces 1 and hides the switch. Without WL_DTS_LANZADO or WN_DTS_TIPO
        /// the result is 2, hidden. Otherwise the switch shows and WL_GESTCOMERCIAL decides, with
        /// WN_DTS_TIPO as the fallback.
        /// </summary>
        void calcularValoresParaSolucion()
        {
            // 1 -> se esta en tango contabilidad
            // 2 -> no estamos en tango Contabiliad
            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) > 0)
            {
                // Reached only when the global converts to a number above 0; a null global
                // converts to 0 and skips this branch.
                valorCalculado = 1;
                activarGestionComercialVisible = false;
                return;
            }
            
            //se desconoce si el lanzador ya ha corrido por tanto ...
            if (WL_DTS_LANZADO != null)
            {
                //ya ha corrido el lanzador del proceso de la descarga software

                if (WN_DTS_TIPO != null)
                {
                    //WN_DTS_TIPO toma valores
                    // 1 -> DTS cloud excluido (WN_CLD = 2)
                    // 2 -> DTS cloud opcinal  (WN_CLD = 1)
                    // 3 -> DTS tradicional    (WN_CLD = 0)
                    // por tanto si no es un DTS cloud excluido -->es un DTS que ya muestra la ventaja
                    // y activar el interruptor
                    activarGestionComercialVisible = true;

                    // se desconoce si la empresa tiene seleccionado el Modo avanzado del visor de ventajas
                    // en este caso interpretamos por su significado que es desconocido...
                    if (WL_GESTCOMERCIAL != null)
                    {
                        // Example: launched, tipo 3 and WL_GESTCOMERCIAL stored as .T. gives 2
                        // with the switch visible.
                        if (WL_GESTCOMERCIAL.Value)
                        {
                            //si se tiene seleccionado el modo avanzado
                            //-> no es usuario gestioncomercial
                            valorCalculado = 2;
                        }
                        else
                        {
                            //si no se tiene seleccionado el modo avanzado
                            //-> es usuario gestioncomercial
                            valorCalculado = 1;
                        }
                    }
                    else
                    {
                        //para soluviesur los casos en el que la wl_ese variable no exist
                        //que es donde el lanzador de producto nuevo no se ejecuatse aun (pero ya estamos en DTS)
                        switch (WN_DTS_TIPO.Value)
                        {
                            case 1:
                                //DST cloud excluido = DTS inicial
                                //marcamos usuarios tradicioanles para evitar crear incidencias
                                valorCalculado = 1;
                                break;
                            case 2:
                            case 3:
                                valorCalculado = 2;
                                break;
                            default:
                                // An unexpected tipo, e.g. 4, is logged and then treated like 2
                                // and 3.
                                DB.Registrar_Error(new NotSupportedException("Parametro WN_DTS_TIPO con valor no soportado " + WN_DTS_TIPO.Value.ToString()));
                                valorCalculado = 2;
                                break;
                        }


                    }
                }
                else
                {
                    //la variable WN_DTS_TIPO no exite se desconoce entonces la solucion del grupo en cuestion..

                    valorCalculado = 2;
                    activarGestionComercialVisible = false;
                }
            }
            else
            {
                // Only the presence of WL_DTS_LANZADO matters above, so a stored false still
                // counts as launched. This branch means the variable was missing or unreadable, or
                // the group was invalid.
                valorCalculado = 2;
                activarGestionComercialVisible = false;
            }
        }

        String getSqlTablaVariable()
        {
            // E.g. group 0001 gives [COMU0001].dbo.[VARIABLE]; this same table is read at load and
            // written when the value is set.
            return "[COMU" + this._cGrupoEmpresa + "].dbo.[VARIABLE]";
        }

        /// <summary>
        /// Defaults to true, and a stored value wins. Without one, only WN_DTS_TIPO equal to 1
        /// gives false; e.g. no WL_GESTCOMERCIAL with tipo 2 returns true.
        /// </summary>
        public Boolean GetValueFromWlGestionComercial()
        {
            Boolean valor = true;

            if (WL_GESTCOMERCIAL != null)
            {
                valor = WL_GESTCOMERCIAL.Value;
            }
            else
            {
                //si el workloader gestioncomercial no existe, comprobamos 
                //wn_tipodts para ver si es de inicial entonces
                //asumimos que no es usuario gestion comercial
                if (WN_DTS_TIPO != null && WN_DTS_TIPO.Value == 1)
                {
                    valor = false;
                }
            }

            return valor;
        }

        /// <summary>
        /// Does nothing when the value is already stored. Otherwise the cached value and the
        /// recalculated solution change first, whatever the database outcome; e.g. with a launched
        /// group and a known tipo, setting true moves _Solucion to 2. The row is then updated to
        /// .T. or .F., and an INSERT with type L follows only when the UPDATE succeeds with return
        /// code 0.
        /// </summary>
        public void SetValueToWlGestionComercial(Boolean tlValor)
        {
            if (WL_GESTCOMERCIAL != null && WL_GESTCOMERCIAL == tlValor)
            {
                return;
            }
            //copiamos el valor
            WL_GESTCOMERCIAL = tlValor;

            //hacemos el recalculo de los valores ya que cambiar esta variable hace cambiar la solucion
            calcularValoresParaSolucion();

            String tcValor = tlValor ? ".T." : ".F.";

            Int32 aux_codigoRetorno;
            Boolean okUpdate = DB.SQLExec("UPDATE " + getSqlTablaVariable() + " SET VALOR = " + DB.SQLString(tcValor) + " WHERE VARIABLE = 'WL_GESTCOMERCIAL'", out aux_codigoRetorno);
            if (okUpdate)
            {
                if (aux_codigoRetorno == 0)
                {
                    DB.SQLExec("INSERT INTO " + getSqlTablaVariable() + " (tipo,valor,variable) VALUES('L','" + tcValor + " ','WL_GESTCOMERCIAL') ");
                }
            }
        }
        
    }
}
