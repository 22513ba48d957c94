/*
 * Contract for formula data access: article names, formula line detail and column-existence
 * checks, on top of IBaseDA.
 */
using brinoria.interficies;
using System.Data;

namespace gardenix.trazabilidad.DataAccess.Interfaz
{
    public interface IFormulaDA:IBaseDA
    {
        string ObtenerNombreArticulo(string codigoArticulo);
        DataTable ObtenerDetalleFormula(string codigoEmpresa,string codigoFormula);

        bool ExisteCampoEnTabla(string nombreModulo,string nombreTabla,string nombreCampo);
    }
}
