/*
 * Fills the legalization document's businessperson and presenter fields from the common-territory
 * data of the global company. The businessperson address is built from its parts and capped at 32
 * characters. The contact's surnames are split in two at the first space. The other values are
 * copied unchanged.
 */
using System;
using System.Windows.Forms;

using brinoria.cliente;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Constructor del Libro registro
    /// </summary>
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void _CargarDatosTerritorioComun()
        {
            // An optional part is appended, with a leading space, only when it holds
            // non-whitespace text, so blank parts leave no double spaces; e.g. sigla "C/", via
            // "Mayor", numero "5" and the rest blank gives "C/ Mayor 5".
            string direccionEmpresario_local = (EW_GLOBAL._Empresa._SiglaTC.Trim() + " ") + EW_GLOBAL._Empresa._NombreViaTC.Trim() +
                                        (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._NumeroTC) ? " " + EW_GLOBAL._Empresa._NumeroTC.Trim() : "") +
                                        (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._EscaleraTC) ? " " + EW_GLOBAL._Empresa._EscaleraTC.Trim() : "") +
                                        (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._PisoTC) ? " " + EW_GLOBAL._Empresa._PisoTC.Trim() : "") +
                                        (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._PuertaTC) ? " " + EW_GLOBAL._Empresa._PuertaTC.Trim() : "");
            // Trimming removes the leading space left by an empty sigla before the length check,
            // so the 32-character cut counts only real text; longer addresses are cut with no
            // marker.
            direccionEmpresario_local = direccionEmpresario_local.Trim();
            //ITED-3498 PRESHIA-32114
            if (direccionEmpresario_local.Length > 32)
                direccionEmpresario_local = direccionEmpresario_local.Substring(0, 32);

            _DireccionEmpresario = direccionEmpresario_local;

            _CodposEmpresario = EW_GLOBAL._Empresa._CodigoPostalTC;

            _CiudadEmpresario = EW_GLOBAL._Empresa._MunicipioTC;

            _ProvinciaEmpresario = EW_GLOBAL._Empresa._ProvinciaTC;

            _TelefonoEmpresario = EW_GLOBAL._Empresa._TelefonoTC;

            _FaxEmpresario = EW_GLOBAL._Empresa._FaxTC;

            _NombrePresentador = EW_GLOBAL._Empresa._NombreContactoTC;

            string ApellidosContacto = EW_GLOBAL._Empresa._ApellidosContactoTC.Trim();
            int numPosEspacio;
            // The string is already trimmed, so a space cannot sit at index 0; -1 means one
            // surname. E.g. "García López Ruiz" gives "García" and "López Ruiz".
            numPosEspacio = ApellidosContacto.IndexOf(' ');
            if (numPosEspacio > 0)
            {
                _Apellido1Presentador = ApellidosContacto.Substring(0, numPosEspacio);
                _Apellido2Presentador = ApellidosContacto.Substring(numPosEspacio + 1);
            }
            else
            {
                _Apellido1Presentador = ApellidosContacto;
                _Apellido2Presentador = "";
            }

            _CifPresentador = EW_GLOBAL._Empresa._CifContactoTC;

            // Only the street name is copied here, unlike the businessperson address built above.
            _DireccionPresentador = EW_GLOBAL._Empresa._NombreViaContactoTC;

            _CodposPresentador = EW_GLOBAL._Empresa._CodigoPostalContactoTC;

            _CiudadPresentador = EW_GLOBAL._Empresa._MunicipioContactoTC;

            _ProvinciaPresentador = EW_GLOBAL._Empresa._ProvinciaContactoTC;

            _TelefonoPresentador = EW_GLOBAL._Empresa._TelefonoContactoTC;

            _FaxPresentador = EW_GLOBAL._Empresa._FaxContactoTC;

            _EmailPresentador = EW_GLOBAL._Empresa._C_emailTC;
        }

    }
}
