/*
 * Declares one editable guide detail line: its line and column position, target table and field
 * with display names, flags, default value, the ID_RELA link with D1 table data, a bindable list
 * of D2 lines, and members to save it, delete it and load it from a DataRow.
 */
using System.ComponentModel;
using System.Data;

namespace gardenix.idatos.Negocio.Interficies
{
    public interface ILineaPlinterD
    {
        string _Codigo { get; set; }
        int _Linea { get; set; }
        string _Columna { get; set; }
        string _Titulo { get; set; }
        int _IdTabla { get; set; }
        string _TablaNombre { get; set; }
        int _IdCampo { get; set; }
        string _NombreCampo { get; set; }
        bool _Auto { get; set; }
        bool _Detalle { get; set; }
        bool _InfAdi { get; set; }
        string _ValDef { get; set; }
        string _ValDefNombre { get; set; }
        string _Id_rela { get; set; }
        int _IdTabla_D1 { get; set; }
        int _IdCampo_D1 { get; set; }
        string _TablaNombre_D1 { get; set; }
        string _Id_rela_D1 { get; set; }
        BindingList<ILineaPlinterD2> _Plinter_d2 { get; set; }
        string _Valores { get; set; }
        bool _Importable { get; set; }
        bool _ValorDefecto { get; set; }
        bool _Repetir { get; set; }
        string _Descripcion { get; set; }
        string _Tipo_Dato { get; set; }

        bool _Save();
        bool _Delete();
        bool _Load(DataRow ldr);
    }
}
