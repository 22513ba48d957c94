/*
 * Blocks the update while modified screens remain in PRGS_MOD folders. The folder under the server
 * path is checked first, then the one under each add-on's MODULOS subfolder, and each folder with
 * files adds an error. ValidateFiles looks only at files directly inside a PRGS_MOD folder.
 */
using System;
using System.Linq;
using System.IO;

namespace Instalador.Clases
{
    public class ProcesoDTSPrgs_Mod : ProcesoDTSValidacionBase
    {
        public ProcesoDTSPrgs_Mod(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }

        public override string _Proceso
        {
            get { return "Validación de modificaciones (PRGS_MOD)"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Modificaciones;

        public override bool _Validate()
        {
            bool lValida = true;

            // The server folder is checked first and the add-ons always run after it, even when
            // the first check fails. Putting lValida on the right of && lets every add-on still be
            // scanned and reported.
            lValida = ValidatePrgs_Mod();
            lValida = ValidatePrgs_ModModulos() && lValida;

            return lValida;
        }

        private bool ValidatePrgs_Mod()
        {
            bool lValida = ValidateFiles(_oProcesosActuaDTS._cRutaservidor);

            if (!lValida)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Se han detectado pantallas modificadas en la carpeta PRGS_MOD. Estos ficheros se deben eliminar manualmente en " + Params._NombreProducto + " y volver a ejecutar el proceso."));
            }

            return lValida;
        }

        private bool ValidatePrgs_ModModulos()
        {
            bool lValida = true;
            // The add-on list comes from the controller. When it is null, the add-on check passes.
            var toAddons = _oProcesosActuaDTS._DeserializeAddons();

            if (toAddons != null)
            {
                toAddons.AsEnumerable().ToList().ForEach(add =>
                {
                    // This call reports the error for the add-on, and the next line checks the
                    // same folder again only to compute the result.
                    ValidateFilesModulo(add);
                    lValida = ValidateFiles(Path.Combine(_oProcesosActuaDTS._cRutaservidor, "MODULOS", add.Nombre)) && lValida;
                });
            }

            // Every add-on is checked and reported; any add-on with files makes the result false.
            return lValida;
        }


        private void ValidateFilesModulo(ClassAddon toClassAddon)
        {
            string cRuta = Path.Combine(_oProcesosActuaDTS._cRutaservidor, "MODULOS");
            // Add-on folders live at <server>/MODULOS/<Nombre>, while the message names the add-on
            // by Nombre2.
            cRuta = Path.Combine(cRuta, toClassAddon.Nombre);

            if (!ValidateFiles(cRuta))
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Se han detectado pantallas modificadas en la carpeta PRGS_MOD en el módulo de " + toClassAddon.Nombre2 + ". Estos ficheros se deben eliminar manualmente en " + Params._NombreProducto + " y volver a ejecutar el proceso."));
            }
        }

        private bool ValidateFiles(string tcRuta)
        {
            bool lValida = true;

            string lcRuta = Path.Combine(tcRuta, "PRGS_MOD");

            // A missing PRGS_MOD folder counts as valid, and so does an empty one. Subfolders are
            // not counted, because GetFiles only lists files at the top level.
            if (Directory.Exists(lcRuta))
            {
                var files = new DirectoryInfo(lcRuta).GetFiles("*.*");
                lValida = files.Count()==0;
            }
  
            return lValida;
        }

  
    }
}
