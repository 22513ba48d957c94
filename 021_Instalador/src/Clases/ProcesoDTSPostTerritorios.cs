/*
 * Sets the TERRITORIO of MODREFEC rows in the comunes database from the first two characters of
 * their postal code. It uses a fixed table of six prefix-to-value pairs and runs as a post-process
 * for the Comunes action.
 */
using System;
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class ProcesoDTSPostTerritorios : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Comunes);
                return laAcciones;
            }
        }

        public override string _Descripcion => "Revisión territorios";
        public override bool _EjecutarSiempre => true;
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return RevisarTerritorio();
        }

        private bool RevisarTerritorio()
        {
            bool lbRet = true;
            // Indexes start at 1 in both dimensions; row 0 and column 0 stay null and are never
            // read, so a GetLength(0) of 7 gives loop values 1 to 6.
            String[,] lcaTerritorio = new String[7, 3];
            string lcSql = "";
            lcaTerritorio[1, 1] = "01";
            lcaTerritorio[1, 2] = "2";
            lcaTerritorio[2, 1] = "20";
            lcaTerritorio[2, 2] = "3";
            lcaTerritorio[3, 1] = "48";
            lcaTerritorio[3, 2] = "4";
            lcaTerritorio[4, 1] = "31";
            lcaTerritorio[4, 2] = "5";
            lcaTerritorio[5, 1] = "35";
            lcaTerritorio[5, 2] = "6";
            lcaTerritorio[6, 1] = "38";
            lcaTerritorio[6, 2] = "6";

            int lnLen = lcaTerritorio.GetLength(0);
            for (int i = 1; i < lnLen; i++)
            {
                // Example: a cpostal of '20001' has prefix '20' and gets TERRITORIO 3; prefixes
                // outside the table are not touched. The value is written unquoted and the prefix
                // quoted.
                lcSql +=
                        $@"UPDATE {DB.SQLDatabaseReal(_cDataBaseComunes, "MODREFEC")}" +
                        $@" SET TERRITORIO = {lcaTerritorio[i, 2]}" +
                        $@" WHERE LEFT(cpostal,2)  = '{lcaTerritorio[i, 1]}'; ";
            }

            if (!string.IsNullOrWhiteSpace(lcSql))
            {
                // All six UPDATEs go in one batch under a single result flag; with the fixed table
                // the text is never empty here.
                lbRet = DB.SQLExec(lcSql);
            }

            if (!lbRet)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el territorio en la tabla MODREFEC de COMUNES.");
            }

            return lbRet;
        }
    }
}
