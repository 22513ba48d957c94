/*
 * Declares a second-level detail row that references its D and D1 parents through _Id_d and
 * _Id_d1, with members to save, delete and load from a DataRow.
 */
using System.Data;

namespace gardenix.idatos.Negocio.Interficies
{
    public interface ILineaPlinterD2
    {
        string _Codigo { get; set; }
        string _Id_d { get; set; }
        string _Id_d1 { get; set; }
        int _IdTabla { get; set; }
        int _IdCampo { get; set; }
        string _ValDef { get; set; }
        string _Guid_id { get; set; }

        bool _Save();
        bool _Delete();
        bool _Load(DataRow ldr);
    }
}
