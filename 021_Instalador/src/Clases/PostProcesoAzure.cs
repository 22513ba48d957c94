// Written from its caller (Params._EjecutarPostProcesoAzure): the check after an install for the
// Azure alliance, that its data folder (Params._GetAzureFolderLOG) exists and can be written.
using System;
using System.IO;

namespace Instalador.Clases
{
    public class PostProcesoAzure : VerificarBase
    {
        public bool _Ejecutar()
        {
            if (!Functions._EsEmpresaAlianza(Params.eAlianzas.Azure)) return true;
            string lcCarpeta = Params._GetAzureFolderLOG("");
            NotificarProgreso("Comprobando la carpeta de datos " + lcCarpeta + " ...");
            if (string.IsNullOrWhiteSpace(lcCarpeta) || !Functions._CheckRutaServidor(lcCarpeta))
            {
                NotificarError("No se puede usar la carpeta de datos de Azure (" + Functions._MsgError + ").");
                return false;
            }
            return true;
        }
    }
}
