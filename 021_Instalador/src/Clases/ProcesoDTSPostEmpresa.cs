/*
 * Applies two company-table fixes for the Gestion action. It makes sure series 'SD' exists in the
 * comunes LETRAS table and assigns it to every company with an empty ALBFADI. It then turns
 * plain-text EMPRESA passwords into upper-case MD5 values. _Execute runs both steps whatever the
 * first returns, and returns true only if both succeed.
 */
using Instalador;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace Instalador.Clases
{
    public class ProcesoDTSPostEmpresa : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                return laAcciones;
            }
        }

        public override string _Descripcion => "Revisión factura electrónica";
        public override bool _EjecutarSiempre => true;
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            var lbRet = true;
            _oInfoGrupo = toInfoGrupo;
            lbRet = ActualizarEmpresaSerieFactura();
            lbRet = ActualizarEmpresaPassword() && lbRet;
            return lbRet;

        }


        private bool ActualizarEmpresaSerieFactura()
        {
            string lcSerie = "SD";

            // The conditional insert adds 'SD' once across reruns; only the following UPDATE's
            // result decides this step's outcome.
            DB.SQLExec($@"
                    IF NOT EXISTS(SELECT codigo 
                                  FROM {DB.SQLDatabaseReal(_oInfoGrupo._ComunesInfo._bd, "LETRAS")} 
                                  WHERE codigo = {DB.SQLString(lcSerie)} )                     
                    INSERT INTO {DB.SQLDatabaseReal(_oInfoGrupo._ComunesInfo._bd, "LETRAS")} (codigo, nombre) 
                    VALUES({DB.SQLString(lcSerie)}, {DB.SQLString("SERIE ALBARANES AUTOMATICOS")}) 
                    ");

            // Only companies whose ALBFADI is an empty string change; NULL or an existing series
            // is kept.
            var lbRet = DB.SQLExec($@"
                        UPDATE {DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA")}
                        Set ALBFADI = {DB.SQLString(lcSerie)}
                        Where ALBFADI = ''
                    ");

            if (!lbRet)
            {
                NotificarError($"Se ha producido un error al actualizar la serie de albaranes automticos. (EMPRESA.ALBFADI)");
            }

            return lbRet;
        }



        private bool ActualizarEmpresaPassword()
        {
            bool lbRet = true;
            string lcSql = string.Empty;
            DataTable lotable = new DataTable();

            // Rows with an empty password are never selected, so they stay empty.
            lbRet = DB.SQLExec($@"
                            SELECT codigo, pasword FROM {DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA")}
                            WHERE pasword <> ''", ref lotable);

            if (lotable != null && lotable.Rows.Count > 0)
            {
                foreach (DataRow row in lotable.Rows)
                {
                    // Values that are already 32 upper-case hexadecimal characters are taken as
                    // hashed and skipped, so a rerun does not hash them again.
                    if (Regex.IsMatch(Convert.ToString(row["pasword"]).Trim(), "^[0-9A-F]{32}$"))
                        continue;
                    // The trimmed password is upper-cased before hashing and the digest
                    // upper-cased after. Example: ' abc ' is hashed as 'ABC'.
                    string lcPassword = Functions._Md5(Convert.ToString(row["pasword"]).Trim().ToUpper()).ToUpper();

                    // Updates keyed by codigo are gathered into one batch and sent in a single
                    // call; when every row was skipped the batch stays empty and nothing runs.
                    lcSql = lcSql + $@"
                                  UPDATE {DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA")}
                                        SET pasword = {DB.SQLString(lcPassword)}
                                  WHERE codigo = {DB.SQLString(Convert.ToString(row["codigo"]))} ; " + Environment.NewLine;

                }
                if (!string.IsNullOrWhiteSpace(lcSql))
                {
                    lbRet = DB.SQLExec(lcSql);
                    if (!lbRet)
                    {
                        NotificarError($"Se ha producido un error al actualizar el campo PASWORD de la tabla EMPRESA ({DB.Error_Message}).");
                    }

                }
            }
            Functions._DisposeDatatable(lotable);
            return lbRet;
        }
    }
}
