using brinoria.ewbase;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.docventatpv;
using brinoria.@global;
using System;
using System.ComponentModel;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IManteEntidadComunicados, IGestionTipoIVA
    {
        /// <summary>
        /// Lanza la pantalla de gestión del mandato del cliente
        /// </summary>
        /// <param name="toDocVenta">Referencia al documento de venta</param>
        public void _Show_Mandato(dynamic toDocVenta)
        {
            int tnOrigen = 1;

            // Origin is 1 only for point-of-sale documents; any other document type opens the
            // screen with origin 2.
            if (toDocVenta.GetType() != typeof(obveVanTPV))
            {
                tnOrigen = 2;
            }
            frmMandatoDoc Frm = new frmMandatoDoc(toDocVenta, tnOrigen);
            Frm._ShowDialog();
            String lcMandato = Frm._Mandato;

            // The mandate chosen in the dialog is written back to the document header even if it
            // is empty.
            toDocVenta._Cabecera._Mandato = lcMandato;
        }

        /// <summary>
        /// Presenta al usuario el campo Observaciones del cliente en caso de que tenga algo escrito.
        /// </summary>
        /// <returns>Servirá para definit si una vez lanzado el método, se desea prosseguir con las siguientes comprobaciones asociadas al mismo.</returns>
        public Boolean _Show_Observaciones()
        {
            Boolean EsReadOnly = true;
            String strObservaciones = "";

            // Returns false without showing anything when there is no customer code or no text in
            // the notes.
            if (String.IsNullOrWhiteSpace(this._Codigo)) return false;

            strObservaciones = Convert.ToString(this._Campo("observacio")).Trim();
            if (String.IsNullOrWhiteSpace(strObservaciones)) return false;

            var Frm = new frmObserv(EsReadOnly);
            Frm._ReadOnly = EsReadOnly;
            Frm._Titulo = "Observaciones del cliente: " + this._Nombre.Trim();
            Frm._Text = strObservaciones;
            Frm._ShowDialog();
            return true;
        }

        /// <summary>Obtiene el cambio pactado</summary>
        /// <param name="tcDivisa">Divisa</param>
        /// <param name="tdtFecha">Fecha</param>
        /// <returns>Cambio pactado</returns>
        public decimal _CambioPactado(string tcDivisa, DateTime tdtFecha)
        {
            eTipoCambio tnTipoCambio = eTipoCambio.Indeterminado;
            return this._CambioPactado(tcDivisa, tdtFecha, out tnTipoCambio);
        }

        /// <summary>Obtiene el cambio pactado</summary>
        /// <param name="tcDivisa">Divisa</param>
        /// <param name="tdtFecha">Fecha</param>
        /// <param name="teTipoCambio">Tipo de cambio</param>
        /// <returns>Cambio pactado</returns>
        public decimal _CambioPactado(string tcDivisa, DateTime tdtFecha, out eTipoCambio teTipoCambio)
        {
            // Loads the company currency lazily from the "wc_moneda" variable the first time it is
            // needed.
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }
            // The company currency always converts at 1 and takes precedence over any rate agreed
            // with the customer.
            if (tcDivisa == EW_GLOBAL._Moneda._Codigo)
            {
                teTipoCambio = eTipoCambio.MonedaEmpresa;
                return 1;
            }
            decimal tnDevolver = this._Cambio;
            // The agreed rate is used only when it is for this currency, is non-zero and either
            // has no limit date or the limit is on or after the requested date.
            if (tcDivisa == this._Moneda && tnDevolver != 0 && (this._FechaLimiteCambio == null || tdtFecha <= this._FechaLimiteCambio))
            {
                teTipoCambio = eTipoCambio.Pactado;
                return tnDevolver;
            }
            DateTime FechaCambioEncontrado = new DateTime();
            tnDevolver = Divisa._Ultima_Cotizacion(tcDivisa, tdtFecha, ref FechaCambioEncontrado);
            // Matches on the calendar day only, so a rate stored with a time of day still counts
            // as exact when its date equals the requested date.
            if (DateTime.Compare(tdtFecha.Date, FechaCambioEncontrado.Date) == 0) teTipoCambio = eTipoCambio.FechaExacta;
            else teTipoCambio = eTipoCambio.FechaAproximada;
            // A zero rate overrides the exact or approximate type, because zero means no quotation
            // exists for the currency up to that date.
            if (tnDevolver == 0.0M) teTipoCambio = eTipoCambio.Inexistente;
            return tnDevolver;
        }
    }


}
