/*
 * Fills the holder and registry fields of this book legalization document from the company record
 * in EW_GLOBAL._Empresa. The holder name and surnames are derived from the company's name and
 * surname values, and the registry data is copied across as is.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.Controls;

namespace brinoria.contabilidad
{
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider,
        ISageReportsDataProvider
    {
        [ExcludeFromCodeCoverage]
        public void _CargarDatosComunesTerritorios()
        {
            // A blank or whitespace-only name falls back to the surname string, so a holder with
            // no first name still gets a name.
            if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._NombreTC)) {
                _NombreEmpresario = EW_GLOBAL._Empresa._NombreTC;
            } else {
                _NombreEmpresario = EW_GLOBAL._Empresa._ApellidosTC;
            }

            // When the name is blank, the surname fields keep their earlier values, because the
            // surnames were already used as the name.
            if (!string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._NombreTC)) {
                string apellidos = EW_GLOBAL._Empresa._ApellidosTC.Trim();

                // The split is at the first space, which after trimming cannot be at index 0. For
                // example, "García López Ruiz" gives "García" and "López Ruiz".
                int i = apellidos.IndexOf(' ');
                if (i > 0)
                {
                    _Apellido1Empresario = apellidos.Substring(0, i);
                    _Apellido2Empresario = apellidos.Substring(i + 1);
                }
                else
                {
                    // With no space, the whole string becomes the first surname and the second is
                    // empty.
                    _Apellido1Empresario = apellidos;
                    _Apellido2Empresario = "";
                }
            }

            // The tax ID, registry code, volume, book, section, folio, sheet, registry type and
            // other-registry values are copied without change.
            _CifEmpresario = EW_GLOBAL._Empresa._CifTC;
            _CodigoRegistro = EW_GLOBAL._Empresa._CodigoAdministracion;
            _NumeroTomoRegistro = EW_GLOBAL._Empresa._NumeroTomoRegistro;
            _NumeroLibroRegistro = EW_GLOBAL._Empresa._NumeroLibroRegistro;
            _NumeroSeccionRegistro = EW_GLOBAL._Empresa._NumeroSeccionRegistro;
            _NumeroFolioRegistro = EW_GLOBAL._Empresa._NumeroFolioRegistro;
            _NumeroHojaRegistro = EW_GLOBAL._Empresa._NumeroHojaRegistro;
            _TipoRegistroMercantil = EW_GLOBAL._Empresa._TipoRegistroPublico;
            _OtrosRegistroMercantil = EW_GLOBAL._Empresa._OtrosRegistro;
            _RegistroMercantil = EW_GLOBAL._Empresa._RegistroMercantil;
            _IRUS = EW_GLOBAL._Empresa._IRUS;
        }
    }
}
