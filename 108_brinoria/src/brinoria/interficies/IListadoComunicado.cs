/*
 * Communication listing contract: description, table and listing key fields with a validation
 * flag, default flag and entity definition. It builds its SQL, post-processes the result
 * DataTable, tests visibility for any generic type, and returns a random code switched by a mail
 * flag.
 */
namespace brinoria.interficies
{
    using System;
    using System.Data;

    public interface IListadoComunicado
    {
        string _Descripcion { get; set; }
        string _KeyCampoTabla { get; }
        string _KeyCampoListado { get; set; }
        Boolean _ValidateKeyCampo { get; set; }
        Boolean _Predeterminado { get; set; }
        IDefEntidad _DefinicionEntidad { get; }
        DataTable _TrataResultado(DataTable toDt);
        string GetSQL();
        Boolean _IsVisibleFor<T>(T toTipo);
        String _GetCodigoAleatorio(Boolean tbMail);
    }
}
