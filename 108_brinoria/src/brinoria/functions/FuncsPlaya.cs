/*
 * Works out from the licence modules how many company groups may exist, then compares that limit
 * with the number of groups already present, and reads a global variable to tell whether the
 * program runs in an Azure environment.
 */
using System;
using brinoria.ewbase;
using brinoria.global;
using brinoria.db;
using System.Diagnostics.CodeAnalysis;


namespace brinoria.functions
{
    public static class FuncsPlaya
    {
        const string _ArticuloLicensingNumMaxGruposCrear = "ASF50LIMITGROUPS";

        [ExcludeFromCodeCoverage]
        public static string _AzureAlliance { get { return "9"; } }

        /// <summary>
        /// With no licence module under that key the limit stays 1; otherwise the module's
        /// _Usuarios count becomes the limit.
        /// </summary>
        public static int _NumeroMaximoGruposEmpresaPermitidos()
        {
            int nNumMaxGruposCrear = 1;
            if (LICENCIAS._Modulos.ContainsKey(_ArticuloLicensingNumMaxGruposCrear))
            {
                nNumMaxGruposCrear = LICENCIAS._Modulos[_ArticuloLicensingNumMaxGruposCrear]._Usuarios;
            }
            return nNumMaxGruposCrear;
        }

        public static bool _PuedeCrearNuevoGrupoEmpresa(out int tnNumMaxGruposCrear)
        {
            tnNumMaxGruposCrear = 0;
            tnNumMaxGruposCrear = _NumeroMaximoGruposEmpresaPermitidos();

            var lExistingGroups = new System.Collections.Generic.List<string>();
            var lstrErrorText = "";
            var lstrErrorMessage = "";
            // The error text and message outputs are ignored; only the returned group list is
            // counted.
            GrupoempTools._Obtener_Numero_Grupos(out lstrErrorText, out lstrErrorMessage, out lExistingGroups);

            // Strictly less: with a limit of 3, three existing groups give false.
            return lExistingGroups.Count < tnNumMaxGruposCrear;
        }


        [ExcludeFromCodeCoverage]
        public static bool _EsAzureEntorno()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment"));
        }

    }
}
