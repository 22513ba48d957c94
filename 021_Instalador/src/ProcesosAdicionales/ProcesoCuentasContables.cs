/*
 * Brings chart-of-accounts entries from the origin exercise database into the current exercise's
 * destination, widening each account code to the configured length. It then makes sure the four
 * level tables hold every prefix those accounts need. _Execute first lists the origin accounts
 * whose widened code is absent in the destination, joined to the destination NIVEL1–NIVEL4 by
 * their first one to four characters. It inserts those accounts through VerificadorCamposCuentas,
 * which supplies the widened CODIGO and a fixed timestamp. For accounts lacking a level, it copies
 * the level row from the origin when _ExisteNivel finds it and inserts a placeholder otherwise,
 * all in one batch; any failed statement throws with DB.Error_Message.
 */
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.ProcesosAdicionales
{
    public class ProcesoCuentasContables : ProcesoAdicionalBase
    {
        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laListaAccion = new List<AccionProcesoAdicional>();
                laListaAccion.Add(AccionProcesoAdicional.Gestion);
                return laListaAccion;
            }
        }
        public override string _Descripcion { get { return "Actualización de los valores de CUENTAS "; } }

        public override bool _EjecutarSiempre { get { return false; } }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            int lnLong;
            DataTable loOrigen = new DataTable();
            string lcComando, lcDest, lcOrig, lcCodigo;
            StringBuilder lcSQL = new StringBuilder();

            // Stays hidden unless the origin CUENTAS table is found below.
            _MostrarInfoProceso = false;
            try
            {
                lnLong = _GetLongitud(toInfoGrupo);
                // With no current exercise nothing is done, and the method still returns true.
                if (toInfoGrupo._EjercicioActual != null)
                {
                    lcDest = toInfoGrupo._EjercicioActual._bd;
                    lcOrig = toInfoGrupo._EjercicioActual._bdOrigen;
                    if (!string.IsNullOrEmpty(lcDest) && !string.IsNullOrEmpty(lcOrig) && !string.IsNullOrEmpty(lcOrig)  && DB._SQLExisteTabla("CUENTAS", lcOrig))
                    {
                        _MostrarInfoProceso = true;
                        // SQL form of the code widening: the first four characters, then (lnLong -
                        // LEN) zeros, then the rest from position 5. Example: lnLong 10 and CODIGO
                        // '4300123' give '4300' + '000' + '123' = '4300000123'. The collation is
                        // forced on every piece so the comparison with the destination CODIGO uses
                        // a single collation. A code longer than lnLong gives REPLICATE a negative
                        // count, and SQL Server then returns NULL for it.
                        lcCodigo = string.Format("SUBSTRING({0}.CODIGO collate Modern_Spanish_CI_AI, 1, 4) + cast(REPLICATE('0' collate Modern_Spanish_CI_AI, {1} - LEN({0}.CODIGO collate Modern_Spanish_CI_AI)) as varchar) + cast(SUBSTRING({0}.CODIGO collate Modern_Spanish_CI_AI, 5, LEN({0}.CODIGO collate Modern_Spanish_CI_AI)) as varchar)","co", lnLong);
                        
                        // n1..n4 hold the destination level codes that match the account's first
                        // one to four characters, or NULL when that level row is missing.
                        lcComando = string.Format(" SELECT co.*, n1.codigo as n1, n2.codigo as n2, n3.codigo as n3, n4.codigo as n4 ");
                        lcComando += string.Format(" FROM {1} co {2} LEFT JOIN {0} cd ON {3} = cd.CODIGO collate Modern_Spanish_CI_AI {2}",
                            DB.SQLDatabaseReal(lcDest, "CUENTAS"), DB.SQLDatabaseReal(lcOrig, "CUENTAS"), Environment.NewLine, lcCodigo);
                        lcComando += string.Format(" LEFT JOIN {0} n1 ON SUBSTRING(co.CODIGO, 1, 1) = n1.CODIGO {1}", DB.SQLDatabaseReal(lcDest, "NIVEL1"), Environment.NewLine);
                        lcComando += string.Format(" LEFT JOIN {0} n2 ON SUBSTRING(co.CODIGO, 1, 2) = n2.CODIGO {1}", DB.SQLDatabaseReal(lcDest, "NIVEL2"), Environment.NewLine);
                        lcComando += string.Format(" LEFT JOIN {0} n3 ON SUBSTRING(co.CODIGO, 1, 3) = n3.CODIGO {1}", DB.SQLDatabaseReal(lcDest, "NIVEL3"), Environment.NewLine);
                        lcComando += string.Format(" LEFT JOIN {0} n4 ON SUBSTRING(co.CODIGO, 1, 4) = n4.CODIGO {1}", DB.SQLDatabaseReal(lcDest, "NIVEL4"), Environment.NewLine);
                        // Anti-join that keeps only origin accounts whose widened code has no
                        // match in the destination, so accounts already copied are not selected
                        // again.
                        lcComando += " WHERE cd.CODIGO is null";
                        if (DB.SQLExec(lcComando, ref loOrigen, 0, false))
                        {
                            if (loOrigen.Rows.Count > 0)
                            {
                                // The insert repeats the same anti-join, so it covers the rows
                                // just read; the verifier turns CODIGO into the widening
                                // expression.
                                VerificadorCamposCuentas loVerificador = new VerificadorCamposCuentas(lnLong, lcOrig, lcDest);
                                lcComando = string.Format(" SELECT {2} FROM {1} co LEFT JOIN {0} cd ON {3} = cd.CODIGO collate Modern_Spanish_CI_AI WHERE cd.CODIGO is null ", DB.SQLDatabaseReal(lcDest, "CUENTAS"), DB.SQLDatabaseReal(lcOrig, "CUENTAS"), loVerificador._GetValores("co"), lcCodigo);
                                lcComando = string.Format("INSERT INTO {0} ({1}) {2} ", DB.SQLDatabaseReal(lcDest, "CUENTAS"), loVerificador._GetColumnas(""), lcComando);
                                if (DB.SQLExec(lcComando))
                                {
                                    // The level columns come from the first query, run before the
                                    // insert, so they show the destination levels as they were
                                    // then. Only accounts missing at least one level are kept.
                                    List<DataRow> loCuentas = loOrigen.AsEnumerable().Where(loRow => loRow.IsNull("n1") || loRow.IsNull("n2") || loRow.IsNull("n3") || loRow.IsNull("n4")).ToList();
                                    if (loCuentas.Count > 0)
                                    {
                                        lcSQL.Clear();
                                        List<string> loList = new List<string>();
                                        string lcCadena;

                                        // Walks levels 1 to 4, and each account contributes its
                                        // prefix of that length, so Substring needs every such
                                        // CODIGO to have at least four characters. loList is
                                        // shared across levels; prefixes of different levels
                                        // differ in length, and the list stops a prefix shared by
                                        // several accounts from being inserted twice.
                                        for (int lnNivel = 1; lnNivel <= 4; lnNivel++)
                                        {
                                            foreach (DataRow loRow in loCuentas)
                                            {
                                                lcCadena = Convert.ToString(loRow["CODIGO"]).Substring(0, lnNivel);
                                                if (loRow.IsNull(string.Format("n{0}", lnNivel)) && !loList.Contains(lcCadena))
                                                {
                                                    // Copies the origin level row when it exists, with
                                                    // columns chosen by VerificadorCampos for that NIVEL
                                                    // table. Otherwise it inserts a row holding only the
                                                    // code and a fixed name.
                                                    if (_ExisteNivel(lcOrig, lcCadena, lnNivel))
                                                    {
                                                        VerificadorCampos loVerificadorN = new VerificadorCampos(lcOrig, lcDest, string.Format("NIVEL{0}", lnNivel));
                                                        lcSQL.AppendFormat("INSERT INTO {0} ({3})  SELECT {3} FROM {1} WHERE CODIGO = {2};", DB.SQLDatabaseReal(lcDest, string.Format("NIVEL{0}", lnNivel)), DB.SQLDatabaseReal(lcOrig, string.Format("NIVEL{0}", lnNivel)), DB.SQLString(lcCadena), loVerificadorN._GetColumnas(""));
                                                    }
                                                    else
                                                    {
                                                        lcSQL.AppendFormat("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ({1}, 'NIVEL CREADO DESDE ACUALIZACIÓN');", DB.SQLDatabaseReal(lcDest, string.Format("NIVEL{0}", lnNivel)), DB.SQLString(lcCadena));
                                                    }
                                                    loList.Add(lcCadena);
                                                }
                                            }
                                        }
                                        // All level inserts run as one batch of
                                        // semicolon-separated statements.
                                        if (!DB.SQLExec(lcSQL.ToString()))
                                        {
                                            throw new Exception(DB.Error_Message);
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception(DB.Error_Message);
                                }
                            }
                        }
                        else
                        {
                            throw new Exception(DB.Error_Message);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only if the query succeeds and finds the code. A failed query counts as not
        /// found, which leads the caller to the placeholder insert.
        /// </summary>
        private bool _ExisteNivel(string tcDatabaseOrig, string tcCodigo, int tnNivel)
        {
            DataTable loNivel = new DataTable();
            return DB.SQLExec(string.Format("SELECT CODIGO FROM {0} WHERE CODIGO = {1}", DB.SQLDatabaseReal(tcDatabaseOrig, string.Format("NIVEL{0}", tnNivel)), DB.SQLString(tcCodigo)), ref loNivel, 0, false) && loNivel.Rows.Count > 0;
        }

        /// <summary>
        /// Returns the _Longitud of the CUENTAS field keyed LEN_CUENTAS in the first group whose
        /// common databases include this group's. It returns 0 when no such field exists, and when
        /// no group matches, the null from FirstOrDefault makes the next Where throw.
        /// </summary>
        private int _GetLongitud(InfoGrupo toInfoGrupo)
        {
            return _Grupos.Where(loGrupo => loGrupo._Comunes.Contains(toInfoGrupo._ComunesInfo._bd)).Select(loGrupo => loGrupo._Campos).FirstOrDefault().Where(loCampo => loCampo._KeyLen.ToUpper() == "LEN_CUENTAS" && loCampo._Tabla.ToUpper() == "CUENTAS").Select(loCampo=>loCampo._Longitud).FirstOrDefault();
        }
        /// <summary>
        /// C# form of the widening in lcCodigo: a code longer than three characters keeps its first
        /// four and zero-pads the rest to tnLong - 4. Shorter or blank input is returned as given,
        /// untrimmed.
        /// </summary>
        private string _Transform(string tcCodigo, int tnLong)
        {
            string lcCodigo = tcCodigo.Trim();
            if (!string.IsNullOrEmpty(lcCodigo) && lcCodigo.Length > 3)
            {
                tcCodigo = string.Format("{0}{1}", lcCodigo.Substring(0, 4), lcCodigo.Substring(4).PadLeft(tnLong - 4, '0'));
            }
            return tcCodigo;
        }
    }

    /// <summary>
    /// Column verifier for CUENTAS that rewrites some values in the generated SELECT list.
    /// </summary>
    public class VerificadorCamposCuentas : Clases.VerificadorCampos
    {
        private int _nLong;
        /// <summary>
        /// Captured once when the verifier is built, so every row inserted through one verifier
        /// shares the same timestamp.
        /// </summary>
        private string _cCreated = DB.SQLString(DateTime.Now);
        /// <summary>
        /// CODIGO becomes the widening expression over the alias prefix from _TrataAlias. FCREADO,
        /// MODIFIED and CREATED get the fixed timestamp, and any other column goes to the base
        /// handling.
        /// </summary>
        protected override string _TratamientoEspecialValores(string tcCampo, string tcAlias = "")
        {
            switch (tcCampo)
            {
                case "CODIGO":
                    tcCampo = string.Format("SUBSTRING({1}CODIGO collate Modern_Spanish_CI_AI, 1, 4) + cast(REPLICATE('0' collate Modern_Spanish_CI_AI, {0} - LEN({1}CODIGO collate Modern_Spanish_CI_AI)) as varchar) + cast(SUBSTRING({1}CODIGO collate Modern_Spanish_CI_AI, 5, LEN({1}CODIGO collate Modern_Spanish_CI_AI)) as varchar)", _nLong, _TrataAlias(tcAlias));
                    break;
                case "FCREADO":
                case "MODIFIED":
                case "CREATED":
                    tcCampo = _cCreated;
                    break;
                default:
                    tcCampo = base._TratamientoEspecialValores(tcCampo, tcAlias);
                    break;
            }
            return tcCampo;
        }

        /// <summary>
        /// The table is fixed to CUENTAS, and tlnLongitudCuentas is kept for the CODIGO expression.
        /// </summary>
        public VerificadorCamposCuentas(int tlnLongitudCuentas, string tcDatabaseOrig, string tcDatabaseDest) : base(tcDatabaseOrig, tcDatabaseDest, "CUENTAS")
        {
            _nLong = tlnLongitudCuentas;
        }
    }
}
