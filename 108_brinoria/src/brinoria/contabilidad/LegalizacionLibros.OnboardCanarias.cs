/*
 * Fills this class's employer and presenter fields from the Canary Islands address and contact
 * data on the global company record. The employer address is assembled into a single line of at
 * most 32 characters, and the contact's surnames are split into first and second surname. The
 * other values are copied unchanged.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.VisualBasic;
    using brinoria.@global;

    public partial class LegalizacionLibros
    {
        // BEGIN:SAGE50_CODE_COVERAGE_EXCLUDE:_CargarDatosTerritorioCanarias()
        /// <summary>
        /// Excluido de la medición de cobertura porque solo depende de datos de cabecera
        /// de empresa y variables estáticas, sin dependencia de la base de datos.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void _CargarDatosTerritorioCanarias()
        {
            // Each optional part (number, staircase, floor, door) is added with a leading space
            // only when it holds text, so blank parts leave no double spaces. For example,
            // abbreviation "C/", street "Mayor" and number "12" give "C/ Mayor 12". The outer Trim
            // removes the stray space left when the street name is empty.
            _DireccionEmpresario = Convert.ToString(EW_GLOBAL._Empresa._SiglaCanarias.Trim() + " " + EW_GLOBAL._Empresa._NombreViaCanarias.Trim()
                + (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._NumeroCanarias) ? " " + EW_GLOBAL._Empresa._NumeroCanarias.Trim() : "")
                + (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._EscaleraCanarias) ? " " + EW_GLOBAL._Empresa._EscaleraCanarias.Trim() : "")
                + (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._PisoCanarias) ? " " + EW_GLOBAL._Empresa._PisoCanarias.Trim() : "")
                + (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._PuertaCanarias) ? " " + EW_GLOBAL._Empresa._PuertaCanarias.Trim() : "")).Trim();
            // Longer addresses are cut to their first 32 characters. For example, a 40-character
            // address loses its last 8.
            if (Strings.Len(_DireccionEmpresario) > 32)
            {
                _DireccionEmpresario = Strings.Left(_DireccionEmpresario, 32);
            }
            // The employer's postal code, city, province, phone and fax are copied as stored, with
            // no trimming or length limit.
            _CodposEmpresario = EW_GLOBAL._Empresa._CodigoPostalCanarias;
            _CiudadEmpresario = EW_GLOBAL._Empresa._MunicipioCanarias;
            _ProvinciaEmpresario = EW_GLOBAL._Empresa._ProvinciaCanarias;
            _TelefonoEmpresario = EW_GLOBAL._Empresa._TelefonoCanarias;
            _FaxEmpresario = EW_GLOBAL._Empresa._FaxCanarias;
            _NombrePresentador = EW_GLOBAL._Empresa._NombreContactoCanarias;
            string bNombreAp = EW_GLOBAL._Empresa._ApellidosContactoCanarias.Trim();
            // After Trim the string cannot start with a space, so a match is always past position
            // 0. IndexOf returns -1 when there is no space. For example, "García López Pérez"
            // splits into "García" and "López Pérez".
            var iPosEspacioBNombreAp = bNombreAp.IndexOf(' ');
            if (iPosEspacioBNombreAp > 0)
            {
                _Apellido1Presentador = bNombreAp.Substring(0, iPosEspacioBNombreAp);
                _Apellido2Presentador = bNombreAp.Substring(iPosEspacioBNombreAp + 1);
            }
            else
            {
                // A single word or an empty string becomes the first surname, and the second
                // surname is left empty.
                _Apellido1Presentador = bNombreAp;
                _Apellido2Presentador = "";
            }
            _CifPresentador = EW_GLOBAL._Empresa._CifContactoCanarias;
            _DireccionPresentador = EW_GLOBAL._Empresa._NombreViaContactoCanarias;
            _CodposPresentador = EW_GLOBAL._Empresa._CodigoPostalContactoCanarias;
            _CiudadPresentador = EW_GLOBAL._Empresa._MunicipioContactoCanarias;
            _ProvinciaPresentador = EW_GLOBAL._Empresa._ProvinciaContactoCanarias;
            _TelefonoPresentador = EW_GLOBAL._Empresa._TelefonoContactoCanarias;
            _FaxPresentador = EW_GLOBAL._Empresa._FaxContactoCanarias;
            _EmailPresentador = EW_GLOBAL._Empresa._EmailContactoCanarias;
        }
        // END:SAGE50_CODE_COVERAGE_EXCLUDE
    }
}
