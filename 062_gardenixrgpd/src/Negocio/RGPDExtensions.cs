/*
 * Each `eTipoPlantilla` member carries a `TipoPlantillaInfoAttribute` with three strings: an
 * origin name, a default template code and the name of a column in `DELEGADOS`. The extensions
 * read that attribute by reflection. They use it to find the template for the current company,
 * falling back to the default code. They then build an `RgpdSolicitudComunicado` from the resolved
 * template and origin.
 */
using brinoria.@global;
using gardenix.rgpd.Negocio;
using System;
using System.Data;
using System.Linq;
using gardenix.rgpd.Negocio.Mantes;

namespace gardenix.rgpd.Negocio
{
    /// <summary>
    /// The third value names a column whose content, when not empty, replaces the default template
    /// for a company.
    /// </summary>
    internal class TipoPlantillaInfoAttribute : System.Attribute
    {
        public TipoPlantillaInfoAttribute(string tcNombreOrigen, string tcPlantillaPorDefecto, string tcCampoPlantilla)
        {
            SetProperties(tcNombreOrigen, tcPlantillaPorDefecto, tcCampoPlantilla);
        }

        private void SetProperties(string tcNombreOrigen, string tcPlantillaPorDefecto, string tcCampoPlantilla)
        {
            _NombreOrigen = tcNombreOrigen;
            _PlantillaPorDefecto = tcPlantillaPorDefecto;
            _CampoPlantillaEspecifica = tcCampoPlantilla;
        }

        public string _NombreOrigen { get; private set; }
        public string _PlantillaPorDefecto { get; private set; }
        public string _CampoPlantillaEspecifica { get; private set; }
    }

    internal static class EnumExtensions
    {
        public static TAttribute __GetAttribute<TAttribute>(this eTipoPlantilla value)
            where TAttribute : Attribute
        {
            var enumType = value.GetType();
            var name = Enum.GetName(enumType, value);
            // An enum value with no member name makes `GetField` fail. A member without the
            // attribute yields null, and more than one matching attribute makes `SingleOrDefault`
            // throw.
            TAttribute loResult = enumType.GetField(name).GetCustomAttributes(false).OfType<TAttribute>().SingleOrDefault();
            return loResult;
        }
    }

    internal static class TipoPlantillaExtensions
    {
        public static string __ObtenerNombreOrigen(this eTipoPlantilla p)
        {
            // The result is dereferenced directly, so these helpers throw for any member lacking
            // the attribute.
            return p.__GetAttribute<TipoPlantillaInfoAttribute>()._NombreOrigen;
        }

        public static string __ObtenerNombreCampoPlantilla(this eTipoPlantilla p)
        {
            return p.__GetAttribute<TipoPlantillaInfoAttribute>()._CampoPlantillaEspecifica;
        }

        public static string __ObtenerCodigoPlantillaPorDefecto(this eTipoPlantilla p)
        {
            return p.__GetAttribute<TipoPlantillaInfoAttribute>()._PlantillaPorDefecto;
        }

        public static string __ObtenerPlantilla(this eTipoPlantilla p)
        {
            // The company code comes from the global variable `wc_empresa`, with an empty default,
            // and is quoted for SQL before use.
            string lcEmpresa = brinoria.db.DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable(@"wc_empresa", @"")));
            string lcCampoPlantilla = p.__ObtenerNombreCampoPlantilla();
            string lcPlantillaDefecto = p.__ObtenerCodigoPlantillaPorDefecto();
            DataTable loResult = new DataTable();
            // The first branch returns the company's own template when its column is filled. The
            // second returns the quoted default code when that column is empty. A company with no
            // `DELEGADOS` row gets no row back.
            if (brinoria.db.DB.SQLExec(
                        @"SELECT TOP(1) " + lcCampoPlantilla + @" AS PLANTILLA FROM " + brinoria.db.DB.SQLDatabase("RGPD", "DELEGADOS") +
                        @" WHERE EMPRESA = " + lcEmpresa + @" AND " + lcCampoPlantilla + @" != '' " +
                        @" UNION " +
                        @"SELECT TOP(1) " + brinoria.db.DB.SQLString(lcPlantillaDefecto) + @" AS PLANTILLA FROM " + brinoria.db.DB.SQLDatabase("RGPD", "DELEGADOS") +
                        @" WHERE EMPRESA = " + lcEmpresa + @" AND " + lcCampoPlantilla + @" = '' ",
                        ref loResult) && loResult.Rows.Count > 0)
            {
                // Trailing spaces are trimmed from the value read back.
                return Convert.ToString(loResult.Rows[0][@"PLANTILLA"]).TrimEnd();
            }
            // Reached when the query call fails or returns no rows, and returns the default code.
            return lcPlantillaDefecto;
        }

        public static brinoria.interficies.ISolicitudComunicado __ToSolicitudComunicado(this eTipoPlantilla tePlantilla, object toSender, string tcRutaFichero = "")
        {
            // The sender is cast with `as`, and the constructor reads `_Mante` from it. A sender
            // that is not a `ManteExtEntidades` therefore ends in a null dereference.
            RgpdSolicitudComunicado loSolicitud = new RgpdSolicitudComunicado(toSender as ManteExtEntidades);
            loSolicitud._CodigoPlantilla = tePlantilla.__ObtenerPlantilla();
            loSolicitud._NombreOrigen = tePlantilla.__ObtenerNombreOrigen();
            
            // A blank path leaves the request's default empty path list in place.
            if (!string.IsNullOrWhiteSpace(tcRutaFichero)) loSolicitud._RutasFicheros = new System.Collections.Generic.List<string> { tcRutaFichero };
            
            return loSolicitud;
        }
    }
}
