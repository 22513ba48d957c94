/*
 * Declares invoice exemption data: two integer exemption causes, a string and a BindingList of
 * exemption breakdowns, whose changes data-bound controls can observe. Unlike its sibling
 * interfaces, it also has _Save.
 */
using brinoria.tpv;
using System.ComponentModel;
using System.Data;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesFacturaExenta
    {
        int _SIICausaExencion { get; set; }
        int _SIICausaExencionCanarias { get; set; }
        string _SIIExenta { get; set; }
        BindingList<IExencionesSII> _SIIDesgloseExenciones { get; set; }

        bool _Load(DataRow toDatos);
        bool _Load(IAsientos toAsiento);
        void _Clonar(IDatosAdicionalesFacturaExenta toDatosExenta);
        void _DescargarDatos();
        void _Save();
    }
}
