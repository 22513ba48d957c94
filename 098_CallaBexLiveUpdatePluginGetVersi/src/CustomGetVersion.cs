using System;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;

namespace CallaBex.LiveUpdate.Plugin.GetVersion
{
    /// <summary>
    /// Plugin for the update client: answers whether a product and key file belong to this product
    /// line and reports the installed version read from a library next to the application.
    /// </summary>
    public class CustomGetVersion : ICustomGetVersion, IKnowHowToHandle
    {
        public string GetVersion(string productId, string keyFile)
        {
            string tcVersion = "";
            object[] laParametros = new object[] { productId, keyFile };

            // The version comes from the library's own Manager.GetVersion; an empty string results
            // if the file, type or method result is missing.
            tcVersion = CargarDLL("CallaBex.LiveUpdateS50.General.dll", "CallaBex.LiveUpdate.General.Manager", "GetVersion", laParametros);

            return tcVersion;
        }

        public bool KnowHowToHandle(string productId, string keyFile)
        {
            return ResolveEntity.ResolveEntity.IsThisOurs(productId, keyFile);
        }

        private string CargarDLL(string tcLibreria, string tcClase, string tcMetodo, object[] taParam)
        {
            string lcRutaExe = tcLibreria;
            object loResult = null;

            // Devolvemos el Path al Directorio Base de la Aplicacion y construimos la ruta al Assembly
            lcRutaExe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, tcLibreria);

            System.Reflection.Assembly loAssembly = null;

            if (System.IO.File.Exists(lcRutaExe))
            {
                // Cargamos el .exe como un Assembly
                loAssembly = System.Reflection.Assembly.LoadFile(lcRutaExe);

                if (loAssembly != null)                             // El .exe es valido y existe
                {
                    // Cargamos el tipo definido en el Assembly estableciendo la clase a utilizar
                    Type loTipo = loAssembly.GetType(tcClase);
                    if (loTipo != null)
                    {
                        // Obtenemos el método que queremos utilizar
                        System.Reflection.MethodInfo oMethod = loTipo.GetMethod(tcMetodo);
                        System.Reflection.ParameterInfo[] oParam = oMethod.GetParameters();

                        // A method with no parameters is called without the product arguments;
                        // otherwise both values are passed in the order productId, keyFile.
                        if (oParam.Length == 0)
                            loResult = oMethod.Invoke(loTipo, null);    // Invocamos el método
                        else
                            loResult = oMethod.Invoke(null, taParam);   // Invocamos el método
                    }
                }
            }

            // Callers always get a string, never null.
            if (loResult == null)
                loResult = "";

            return loResult.ToString();
        }
    }
}
