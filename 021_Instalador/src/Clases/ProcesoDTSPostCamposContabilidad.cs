/*
 * Repairs accounting columns and acts differently per action. For Comunes it zero-pads
 * three-character CNAE codes. For Gestion it first refreshes IVA_EXEN.FECHA_ASI from the linked
 * ASIENTOS entry, then fills missing SIIFREGIS dates in IVASOPOR and IVA_EXEN from FECHA_ASI.
 * _Execute records the InfoGrupo and the action before ActualizarCampos dispatches on that action.
 */
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class ProcesoDTSPostCamposContabilidad : ProcesoDTSPostBase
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
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                return laAcciones;
            }
        }

        public override string _Descripcion => "Revisión campos contabilidad";
        public override bool _EjecutarSiempre => true;
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;
            return ActualizarCampos();
        }


        private bool ActualizarCampos()
        {
            bool lbRet = true;

            if (_oAction == AccionProcesoAdicional.Comunes)
            {
                // Example: a code stored as ' 123 ' trims to '123', three bytes, and becomes
                // '0123'. Four-character codes no longer match, so a rerun changes nothing.
                lbRet = ActualizarCampoTablaWhere(_cDataBaseComunes, "CNAE", "CODIGO", " SET codigo = '0' + ltrim(rtrim(codigo)) ", " WHERE datalength(ltrim(rtrim(codigo))) = 3 ");
            }
            else if (_oAction == AccionProcesoAdicional.Gestion)
            {
                // Runs first so the SIIFREGIS copies below take the refreshed FECHA_ASI. Its
                // result is not part of the returned value, and lbRet ends up holding only the
                // IVA_EXEN update's result.
                ActualizarFechaAsi(_cDataBaseGestion);
                lbRet = ActualizarCampoTablaWhere(_cDataBaseGestion, "IVASOPOR", "SIIFREGIS", " SET SIIFREGIS = FECHA_ASI ", " WHERE SIIFREGIS IS NULL ");
                lbRet = ActualizarCampoTablaWhere(_cDataBaseGestion, "IVA_EXEN", "SIIFREGIS", " SET SIIFREGIS = FECHA_ASI ", " WHERE SIIFREGIS IS NULL ");
            }

            return lbRet;
        }


        private bool ActualizarCampoTablaWhere(string tcNomBD, string tcTabla, string tcCampo, string tcInstSet, string tcInstWhere)
        {
            bool lbRet = true;

            // A missing table is reported and returns false without running the UPDATE.
            if (!DB._SQLExisteTabla(tcTabla, tcNomBD))
            {
                NotificarError($"ERROR No se ha encontrado la tabla {tcTabla} en {tcNomBD}.");
                return false;
            }
            //Realizar el update
            lbRet = DB.SQLExec($@"UPDATE {DB.SQLDatabaseReal(tcNomBD, tcTabla)} {tcInstSet} {tcInstWhere}");
            if (!lbRet)
            {
                NotificarError($"ERROR Se ha producido un error al actualizar el campo {tcCampo} de la tabla {tcTabla} en {tcNomBD}.");
            }
            return lbRet;
        }


        private bool ActualizarFechaAsi(string tcNomBD)
        {
            // Each IVA_EXEN row with an ASIENTOS row of the same company and entry number takes
            // that entry's date; rows without a matching entry keep their FECHA_ASI.
            bool lbRet = DB.SQLExec($@"
                    update {DB.SQLDatabaseReal(tcNomBD, "iva_exen")} set fecha_asi = asiento.fecha 
                    from {DB.SQLDatabaseReal(tcNomBD, "iva_exen")} iva
                    inner join {DB.SQLDatabaseReal(tcNomBD, "asientos")} asiento on iva.empresa = asiento.empresa and iva.asi = asiento.asi");
            if (!lbRet)
            {
                NotificarError($"ERROR Se ha producido un error al actualizar de la tabla 'iva_exen' en {tcNomBD}.");
            }
            return lbRet;
        }
    }
}
