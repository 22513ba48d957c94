/*
 * Declares a record that pairs a field id and column with their values, a guide code and a
 * bindable list of D2 lines.
 */
using System.ComponentModel;

namespace gardenix.idatos.Negocio.Interficies
{
    public interface IInforadi
    {
        int _Idcampo { get; set; }
        string _Columna { get; set; }
        string _Valores { get; set; }
        string _CodigoGuia { get; set; }
        BindingList<ILineaPlinterD2> _Plinter_d2 { get; set; }
    }
}
