using System;

namespace CallaBex.S50.NuevoEjercicio.Interficies
{
    /// <summary>
    /// One row of a year-end list: a document (or entry, promissory note, delivery...) of the origin
    /// year that can be ticked (_sel) and carried to the new year. _clave is the kind of data and
    /// _clavedoc the row's own key within it. The grid of AsistenteDatosDetalle binds to these
    /// properties by name.
    /// </summary>
    public interface IDocDetalle
    {
        Config.eTipoDato _clave { get; set; }
        string _clavedoc { get; set; }
        bool _sel { get; set; }
        string _empresa { get; set; }
        string _serie { get; set; }
        string _documento { get; set; }
        DateTime _fecha { get; set; }
        string _cliente { get; set; }
        string _nombre { get; set; }
        string _divisa { get; set; }
        decimal _importe { get; set; }
        string _proveedor { get; set; }
        string _pagare { get; set; }
        bool _facturable { get; set; }
        string _documento_ant { get; set; }
        string _factura { get; set; }
        string _seriefac { get; set; }
        string _tiposepa { get; set; }
        string _banco { get; set; }
        decimal _debe { get; set; }
        decimal _haber { get; set; }
        string _referencia { get; set; }
        string _articulo { get; set; }
        string _descripcion { get; set; }
        decimal _unidades { get; set; }
        string _obra { get; set; }
        string _tipocoste { get; set; }
        bool _enuso { get; set; }
        string _guid_id { get; set; }
        int _certifica_num { get; set; }
    }
}
