/*
 * A typed listing message with TipoInformacionListado, text and a WinForms MessageBoxIcon,
 * renderable as HTML.
 */
namespace brinoria.interficies
{
    using System;

    using System.Windows.Forms;

    using brinoria.enumerations;

    public interface IInformacionListado
    {
        TipoInformacionListado _Tipo { get; set; }
        String _Texto { get; set; }
        System.Windows.Forms.MessageBoxIcon _Icono { get; set; }
        string ToHtml();
    }
}
