/*
 * Declares a label definition with a default flag, name, printer, label-printer flag and type. It
 * also declares delete, save, design, check and print actions.
 */
namespace brinoria.interficies
{
    public interface IEtiquetasPropiedades
    {
        bool _Predeterminada { get; set; }

        string _Nombre { get; set; }

        string _Impresora { get; set; }

        bool _ImpresoraEtiqueta { get; set; }

        string _TipoEtiqueta { get; set; }
        void _Delete();

        void _Save();
        void _Design();
        bool _Comprobar();
        void _Print();
    }
}
