/*
 * Adds cash movement handling to IExtensionMante: it holds a MovCaja, parks and unparks it, and
 * prints it. It classifies payment method codes as card, cash or voucher, checks integrated card
 * payments, and assigns or resets collections by method.
 */
using brinoria.tpv.Clases;

namespace brinoria.interficies
{
    public interface IExtensionMovcaja : IExtensionMante
    {
        #region Propiedades

        MovCaja _Documento { get; set; }

        #endregion

        # region Metodos
        void _Aparcar();

        void _Desaparcar();

        void _Print();

        bool _EsTarjeta(string tcCodigoFormaCobro = "");

        bool _EsEfectivo(string tcCodigoFormaCobro);

        bool _EsVale(string tcCodigoFormaCobro);

        bool _Admite_Cobro_PayTef();
        bool _Hay_Cobro_Tarjeta_PayTef_Efectuado();
        #endregion

        #region Metodos PropiedadesDespliegueFormasPago

        void _CobrosAsignar(string tcCodigoFormaCobro, decimal tnImporte, bool tlCambio = true);

        void _CobrosReset();
        #endregion
    }
}
