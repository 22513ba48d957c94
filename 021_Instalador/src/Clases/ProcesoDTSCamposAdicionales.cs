/*
 * Converts the stored values of logical additional fields in the current year database from
 * '.T.'/'.F.' to 'True'/'False'. It reads the codes of fields of type L from MCAMPOS and builds
 * two UPDATEs per code for each of MULTICAM, MULTICA2 and MULTICA3. When those three tables
 * together hold more than one million rows, the statements run one by one as they are built.
 * Otherwise they are joined and sent as a single batch.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSCamposAdicionales: ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion
        {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        #region -- Get/Set --

        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get 
            {
                List<AccionProcesoAdicional> laAccionesProceso = new List<AccionProcesoAdicional>();
                laAccionesProceso.Add(AccionProcesoAdicional.Gestion);
                return laAccionesProceso;
            }
        }

        public override string _Descripcion
        {
            get { return "Conversión de los campos adicionales de tipo lógicos"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }

        #endregion -- Get/Set --

        #region -- Métodos públicos --
        /// <summary>
        /// Stores the group so _cDataBaseGestion can resolve the current year database; toAction is
        /// not used.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            return ConversionCamposAdicionales();
        }
        #endregion -- Métodos públicos --

        #region -- Métodos privados --

        /// <summary>
        /// Convierte los campos adicionales de tipo lógico.
        /// </summary>
        private bool ConversionCamposAdicionales()
        {
            bool llBien = true;
            int lnAfectados = 0;
            string lcSentencia = string.Empty;
            DataTable ldtCamposLogicos = new DataTable();

            // If this query fails or finds no logical fields, nothing is updated and the query's
            // result is returned.
            llBien = DB.SQLExec("SELECT codigo " + Environment.NewLine +
                                " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "MCAMPOS") + Environment.NewLine +
                                " WHERE tipo = " + DB.SQLString("L"), ref ldtCamposLogicos);
            if (llBien && ldtCamposLogicos != null && ldtCamposLogicos.Rows.Count > 0)
            {
                bool llEjecutarSeparado = EjecutarSeparado();

                foreach (DataRow row in ldtCamposLogicos.Rows)
                {
                    // Example: two logical fields give 2 × 3 tables × 2 statements = 12 UPDATEs in
                    // the batch. In separate mode each call runs its own statements and returns an
                    // empty string, so the batch stays empty and is not sent.
                    lcSentencia += PrepararUpdateCampo("MULTICAM", row, llEjecutarSeparado);
                    lcSentencia += PrepararUpdateCampo("MULTICA2", row, llEjecutarSeparado);
                    lcSentencia += PrepararUpdateCampo("MULTICA3", row, llEjecutarSeparado);
                }

                if (!string.IsNullOrWhiteSpace(lcSentencia))
                {
                    // Only a batch failure sets the return value to false; errors in separate mode
                    // are reported but do not change it.
                    llBien = DB.SQLExec(lcSentencia, out lnAfectados);

                    if (!llBien)
                    {
                        NotificarError("ERROR Se ha producido un error durante la conversión de los campos adicionales de tipo lógico. " + Environment.NewLine + DB.Error_Message + ".");
                    }
                }
            }
            Functions._DisposeDatatable(ldtCamposLogicos);

            return llBien;
        }

        /// <summary>
        /// Monta el update para los campos adicionales de tipo .T. y .F.
        /// </summary>
        private string PrepararUpdateCampo(string tcTabla, DataRow toCampo, bool tlEjecutarSeparado)
        {
            string lcReturn = string. Empty;

            // Only exact '.T.' and '.F.' values of this field change. Any other value, including
            // one already converted, is left alone, so a second run changes nothing.
            string lcSentenciaTrue = " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, tcTabla) + Environment.NewLine +
                              "                                      SET valor = " + DB.SQLString("True") + Environment.NewLine +
                              "                                      WHERE campo = " + DB.SQLString(toCampo["codigo"]) + " AND valor = " + DB.SQLString(".T.") + ";";

            string lcSentenciaFalse = " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, tcTabla) + Environment.NewLine +
                                   "                                      SET valor = " + DB.SQLString("False") + Environment.NewLine +
                                   "                                      WHERE campo = " + DB.SQLString(toCampo["codigo"]) + " AND valor = " + DB.SQLString(".F.") + ";";
            // Each failed statement is reported with the field code, and the next statement still
            // runs.
            if (tlEjecutarSeparado)
            {
                if (!DB.SQLExec(lcSentenciaTrue))
                {
                    NotificarError("ERROR Se ha producido un error durante la conversión de los campos adicionales de tipo lógico, campo " + DB.SQLString(toCampo["codigo"]) + ". " + Environment.NewLine + DB.Error_Message + ".");
                }
                if (!DB.SQLExec(lcSentenciaFalse))
                {
                    NotificarError("ERROR Se ha producido un error durante la conversión de los campos adicionales de tipo lógico, campo " + DB.SQLString(toCampo["codigo"]) + ". " + Environment.NewLine + DB.Error_Message + ".");
                }
            }
            else
            {
                lcReturn = lcSentenciaTrue + lcSentenciaFalse;
            }
            return lcReturn;
        }

        /// <summary>
        /// Comprueba si es necesario y conveniente que se ejecute por separado.
        /// </summary>
        private bool EjecutarSeparado()
        {
            long lnRegistros = 0;
            try
            {
                // If any count throws, the assignment never completes, lnRegistros stays 0 and the
                // batch path is chosen. The combined count must be strictly above 1,000,000 to run
                // separately.
                lnRegistros = DB._RegistrosTabla(_cDataBaseGestion, "MULTICAM") + DB._RegistrosTabla(_cDataBaseGestion, "MULTICA2") + DB._RegistrosTabla(_cDataBaseGestion, "MULTICA3");
            }
            catch (Exception)
            {
            }

            return lnRegistros > 1000000;
        }
        #endregion -- Métodos privados --
    }
}
