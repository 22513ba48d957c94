/*
 * Declares the contract for building entries from previsiones. It holds an account and definition,
 * optional gastos amount and account, a read-only _TotalEntregas and a BindingList of
 * IAsientosPrevisionesGeneradorLinea rows. _Buscar_Previsiones has one overload for a single row
 * and one without arguments.
 */
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface IAsientosPrevisionesGenerador : IDivisaOperable
    {
        // Puntual
        string _Cuenta { get; set; }
        string _CuentaNombre { get; }
        string _Definicion { get; set; }
        bool _PresentarAsiento { get; set; }

        // Gastos
        bool _AsientoPorLinea { get; set; }
        decimal _ImporteGastos { get; set; }
        string _CuentaGastos { get; set; }

        // Calculados
        decimal _TotalEntregas { get; }

        // Grid
        System.ComponentModel.BindingList<IAsientosPrevisionesGeneradorLinea> _Detalle { get; set; }

        bool _FormAsiento { get; set; }
        bool _LinkForm { get; set; }

        bool _Show();
        bool _Generar_Asiento();

        bool _Buscar_Previsiones(IAsientosPrevisionesGeneradorLinea toLinea);
        bool _Buscar_Previsiones();

    }
}
