/*
 * Copies account-code settings from an origin common database's CODCOM table into the
 * destination's, as a post-process for the common database. _Execute reads the same columns,
 * chosen by VerificadorCamposCodCom, from both tables. When the destination is empty it copies the
 * origin rows as they are. Otherwise it fills blank destination columns from the first origin row,
 * widening each value with _Transform to the account length. A missing origin database or table
 * only hides the step, while a failed query or statement throws with DB.Error_Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Instalador.Clases;
using static Instalador.Clases.VerificarGrupos;

namespace Instalador.ProcesosAdicionales
{
    public class ProcesoCODCOM : ProcesoAdicionalBase
    {
        public override TipoProcesoAdicional _TipoProceso { get { return TipoProcesoAdicional.PostProceso; } }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> laListaAccion = new List<AccionProcesoAdicional>();
                laListaAccion.Add(AccionProcesoAdicional.Comunes);
                return laListaAccion;
            }
        }
        public override string _Descripcion { get { return "Actualización de los valores de CODCOM"; } }

        public override bool _EjecutarSiempre { get { return false; } }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            int lnLong;
            DataTable loOrigen = new DataTable();
            DataTable loDestino = new DataTable();

            string lcComando, lcCamposOrigen, lcCamposDestino, lcDestino, lcOrigen;
            List<string> loValores = new List<string>();
            List<string> loColumnas = new List<string>();

            // Account length for the LEN_CUENTAS key; _Transform pads codes to this width.
            lnLong = _GetLongitud(toInfoGrupo, "LEN_CUENTAS");
            lcDestino = toInfoGrupo._ComunesInfo._bd;
            lcOrigen = toInfoGrupo._ComunesInfo._bdOrigen;

            if (!string.IsNullOrEmpty(lcOrigen) && DB._SQLExisteTabla("CODCOM", lcOrigen))
            {
                VerificadorCamposCodCom loVerificador = new VerificadorCamposCodCom(lcOrigen, lcDestino, "CODCOM");
                // Both selects use one column list, so origin and destination can be matched
                // column by column below.
                lcComando = string.Format("SELECT {1} FROM {0}", DB.SQLDatabaseReal(lcOrigen, "CODCOM"), loVerificador._GetColumnas(""));
                lcCamposDestino = string.Format("SELECT {1} FROM {0}", DB.SQLDatabaseReal(lcDestino, "CODCOM"), loVerificador._GetColumnas(""));
                bool llConsultas = DB.SQLExec(lcComando, ref loOrigen, 0, false) && DB.SQLExec(lcCamposDestino, ref loDestino, 0, false);
                if (llConsultas && loOrigen.Rows.Count > 0)
                {
                    // Only the first origin row supplies values in the update path; any further
                    // origin rows are not read.
                    DataRow loFila = loOrigen.Rows[0];
                    if (loDestino.Rows.Count > 0)
                    {
                        foreach (DataRow loFilaDestino in loDestino.Rows)
                        {
                            foreach (DataColumn loColumna in loOrigen.Columns)
                            {
                                if (loDestino.Columns.Contains(loColumna.ColumnName))
                                {
                                    // A destination column counts as missing when it is null or
                                    // only whitespace. loColumnas stops a column from being added
                                    // twice when several destination rows are blank in it.
                                    if (loFilaDestino.IsNull(loColumna.ColumnName) || string.IsNullOrEmpty(Convert.ToString(loFilaDestino[loColumna.ColumnName]).Trim()))
                                    {
                                        if(!string.IsNullOrEmpty(Convert.ToString(loFila[loColumna.ColumnName]).Trim()) && !loColumnas.Contains(loColumna.ColumnName))
                                        {
                                            // Example: an origin value '4300123' with lnLong 10 is
                                            // written as 4300000123.
                                            lcCamposOrigen = string.Format("{0} = {1}", loColumna.ColumnName, DB.SQLString(_Transform(Convert.ToString(loFila[loColumna.ColumnName]), lnLong)));
                                            loValores.Add(lcCamposOrigen);
                                            loColumnas.Add(loColumna.ColumnName);
                                        }
                                    }

                                }
                            }
                        }
                        // A single UPDATE with no WHERE sets the gathered columns on every
                        // destination row. Nothing runs when no column was missing.
                        if (loValores.Count > 0 && !DB.SQLExec(string.Format("UPDATE {0} SET {1} ", DB.SQLDatabaseReal(lcDestino, "CODCOM"), string.Join(",", loValores))))
                        {
                            throw new Exception(DB.Error_Message);
                        }
                    }
                    else if (!DB.SQLExec(string.Format("INSERT INTO {0} ({1}) SELECT  {1} FROM {2} ", DB.SQLDatabaseReal(lcDestino, "CODCOM"), loVerificador._GetColumnas(""), DB.SQLDatabaseReal(lcOrigen, "CODCOM"))))
                    {
                        throw new Exception(DB.Error_Message);
                    }
                }
                else if (!llConsultas)
                {
                    // Reached when either query fails.
                    throw new Exception(DB.Error_Message);
                }
            }
            else
            {
                // With no origin database, or no CODCOM table in it, the step hides its info and
                // still reports success.
                _MostrarInfoProceso = false;
            }
            return true;
        }
        /// <summary>
        /// Returns the fields of the first group whose common databases include the destination,
        /// filtered to the COMUNES alias, the CODCOM table and the LEN_CUENTAS key. If no group
        /// matches, FirstOrDefault yields null and the following Where throws.
        /// </summary>
        private List<Campo> _GetCampos(InfoGrupo toInfoGrupo)
        {
            return _Grupos.Where(loGrupo => loGrupo._Comunes.Contains(toInfoGrupo._ComunesInfo._bd)).Select(loGrupo => loGrupo._Campos).FirstOrDefault().Where(loCampo => loCampo._DBAlias.ToUpper() == "COMUNES" && loCampo._Tabla.ToUpper() == "CODCOM" && loCampo._KeyLen.ToUpper() == "LEN_CUENTAS").ToList();
        }


        /// <summary>
        /// Trims the code, keeps its first four characters and left-pads the rest with zeros to
        /// tnLong - 4. Example: ' 4300123 ' with 10 gives '4300' + '000123'. Codes of three
        /// characters or fewer come back trimmed but otherwise unchanged. A tnLong below 4 makes
        /// PadLeft throw, and a tail already longer than tnLong - 4 is not cut.
        /// </summary>
        private string _Transform(string tcCodigo, int tnLong)
        {
            tcCodigo = tcCodigo.Trim();
            if (string.IsNullOrEmpty(tcCodigo) || tcCodigo.Length <= 3)
            {
                return tcCodigo;
            }
            return string.Format("{0}{1}", tcCodigo.Substring(0, 4), tcCodigo.Substring(4).PadLeft(tnLong - 4, '0'));
        }
    }
}
