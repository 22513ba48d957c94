using System;
using CallaBex.S50.NuevoEjercicio.Interficies;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// A row of a year-end list (see IDocDetalle). Each kind of data fills the fields it uses; the
    /// others stay empty.
    /// </summary>
    public class DocDetalle : IDocDetalle
    {
        public Config.eTipoDato _clave { get; set; }
        public string _clavedoc { get; set; } = string.Empty;
        public bool _sel { get; set; }
        public string _empresa { get; set; } = string.Empty;
        public string _serie { get; set; } = string.Empty;
        public string _documento { get; set; } = string.Empty;
        public DateTime _fecha { get; set; }
        public string _cliente { get; set; } = string.Empty;
        public string _nombre { get; set; } = string.Empty;
        public string _divisa { get; set; } = string.Empty;
        public decimal _importe { get; set; }
        public string _proveedor { get; set; } = string.Empty;
        public string _pagare { get; set; } = string.Empty;
        public bool _facturable { get; set; }
        public string _documento_ant { get; set; } = string.Empty;
        public string _factura { get; set; } = string.Empty;
        public string _seriefac { get; set; } = string.Empty;
        public string _tiposepa { get; set; } = string.Empty;
        public string _banco { get; set; } = string.Empty;
        public decimal _debe { get; set; }
        public decimal _haber { get; set; }
        public string _referencia { get; set; } = string.Empty;
        public string _articulo { get; set; } = string.Empty;
        public string _descripcion { get; set; } = string.Empty;
        public decimal _unidades { get; set; }
        public string _obra { get; set; } = string.Empty;
        public string _tipocoste { get; set; } = string.Empty;
        public bool _enuso { get; set; }
        public string _guid_id { get; set; } = string.Empty;
        public int _certifica_num { get; set; }
    }
}
