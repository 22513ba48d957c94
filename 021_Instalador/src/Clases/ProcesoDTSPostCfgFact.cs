/*
 * Copies each company's bank details from MODCONFI into its CFGFACT row, as a post-process run for
 * the Gestion action every time. The details are IBAN, SWIFT, account type and the bank, branch,
 * check-digit and account parts.
 */
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class ProcesoDTSPostCfgFact : ProcesoDTSPostBase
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
            _oInfoGrupo = toInfoGrupo;
            return ActualizarFacturaElectronica();
        }


        private bool ActualizarFacturaElectronica()
        {
            // The inner join on empresa leaves CFGFACT rows unchanged when their company has no
            // MODCONFI row. Matching rows are overwritten unconditionally, so a rerun repeats the
            // same copy.
            bool lbRet = DB.SQLExec($@"
                    UPDATE {DB.SQLDatabaseReal(_cDataBaseGestion, "CFGFACT")}
                    Set cfgfact.iban = mod.iban, cfgfact.cuentaiban = mod.cuentaiban , cfgfact.swift = mod.swift, cfgfact.tipocta = mod.tipocta, 
                        cfgfact.ctabanco = mod.ctabanco, cfgfact.ctasucur = mod.ctasucur, cfgfact.ctadigcon = mod.ctadigcon, cfgfact.ctacuenta = mod.ctacuenta
                    From {DB.SQLDatabaseReal(_cDataBaseGestion, "CFGFACT")} cfgfact 
                    Inner Join {DB.SQLDatabaseReal(_cDataBaseGestion, "MODCONFI")} mod on cfgfact.empresa = mod.empresa 
                ");

            if (!lbRet) { NotificarError("ERROR Se ha producido un error al actualizar la tabla CFGFACT."); }

            return lbRet;
        }
    }
}
