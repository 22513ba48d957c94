using System;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los objetos que operan con divisa.
    /// </summary>
    public interface IDivisaOperable
    {
        /// <summary>
        /// Currency code; _oDivisa is the object it refers to, and both have to stay consistent.
        /// </summary>
        string _Divisa { get; set; }

        Divisa _oDivisa { get; set; }

        /// <summary>
        /// Exchange rate applied on _Fecha to convert amounts in the currency.
        /// </summary>
        decimal _Cambio { get; set; }

        DateTime _Fecha { get; set; }

        /// <summary>
        /// Lets the owner reject a new value; tcMensaje explains why when false is returned.
        /// </summary>
        bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje);
    }

    /// <summary>
    /// Interfaz para los objetos que operan con divisa y tipo de cambio.
    /// </summary>
    public interface IDivisaOperableTipoCambio : IDivisaOperable
    {
        /// <summary>
        /// How the exchange rate is obtained; _Mensaje_Info_Cambio carries the note shown to the
        /// user.
        /// </summary>
        eTipoCambio _TipoCambio { get; set; }

        string _Mensaje_Info_Cambio { get; set; }
    }
}
