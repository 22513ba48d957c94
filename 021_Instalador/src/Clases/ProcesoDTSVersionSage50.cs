/*
 * Checks that the update being installed is new enough, using the dot-separated text in
 * Params._versionCd. A first part of 2026 or more passes. A first part of exactly 50 passes only
 * when the second part is at least 7720. Any other value fails and adds an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSVersionSage50 : ProcesoDTSValidacionBase
    {
        public override string _Proceso
        {
            get { return "Validación de la versión de la actualización"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.RequisitosMinimos;

        public override bool _Validate()
        {
            bool lValida = ValidateVersion();

            if (!lValida)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Para poder actualizar a " + Params._NombreProducto + " la versión de la actualización debe ser igual o superior a la 50.0.7720, actual " + Params._versionCd + "."));
            }

            return lValida;
        }

        private bool ValidateVersion()
        {
            // Any part that is missing or not numeric reads as 0, so an unreadable version fails.
            int lnPart1 = GetPart(0);

            if (lnPart1 >= 2026)
            {
                return true;
            }
            else if (lnPart1 == 50)
            {
                int lnPart2 = GetPart(1);

                return lnPart2 >= 7720;
            }

            return false;
        }

        private int GetPart(int tnPart)
        {
            string lcNpart = "0";
            // Empty pieces are removed, so "50..7720" splits into two parts, "50" and "7720".
            List<string> lcVersions = Params._versionCd.Split(new string[]{"."},StringSplitOptions.RemoveEmptyEntries).ToList();

            if (lcVersions == null)
                return 0;

            // Asking for a part beyond the end gives 0; for example, part 1 of "2026" is 0.
            if (lcVersions.Count <= tnPart)
            {
                return 0;
            }
            
            lcNpart = lcVersions[tnPart];

            int lnResult = 0;

            try
            {
                // A non-numeric or overflowing part is caught and left at 0.
                lnResult = Int32.Parse(lcNpart);
            }
            catch {}
           
            return lnResult;
    
        }

        public ProcesoDTSVersionSage50(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }
    }
}
