/*
 * Assigns fourteen guide-line fields fixed indices from 0 to 13. Most names mirror ILineaPlinterD
 * properties, though _Idtabla and _Inf_adi are spelled differently from _IdTabla and _InfAdi.
 */
using gardenix.idatos.Negocio.Interficies;
using gardenix.idatos.Visual.UserControls;
using brinoria;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.Forms
{
    public enum ColumnasGuia
    {
        _Columna = 0,
        _Titulo = 1,
        _IdCampo = 2,
        _IdCampo_D1 = 3,
        _TablaNombre_D1 = 4,
        _ValDef = 5,
        _ValDefNombre = 6,
        _Codigo = 7,
        _Linea = 8,
        _Idtabla = 9,
        _Auto = 10,
        _Detalle = 11,
        _Inf_adi = 12,
        _Importable = 13
    }

}
