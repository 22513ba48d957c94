/*
 * Exposes static pricing operations (sales price, offers, discount updates, linear discounts and
 * purchase price) that all forward to one IPrecios engine held in _oPrecios. That engine is
 * PreciosZallavia when _llTorbetro is false and PreciosMurano otherwise. Overloads that take codes
 * first build Cliente, Articulo or Proveedor objects, then delegate with the other arguments
 * unchanged. Sales-side calls copy three static settings into the engine beforehand and copy the
 * engine's error text back into _cMensajeError afterwards, so those statics act as shared in/out
 * state across calls. Purchase-price calls by supplier code keep the last Proveedor built for
 * reuse.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using Sage.XBRL;
using System;
using System.Data;


namespace brinoria.docsven
{
    /// <summary>
    /// Static entry point for pricing calls. Every method lazily creates one shared engine, chosen
    /// once by the wl_torbetro flag, and reuses it for the rest of the process.
    /// </summary>
    public static class EW_PRECIOS
    {
        #region variables
        /// <summary>
        /// Builds a new Cliente and Articulo from the codes on every call, with no check for blank
        /// codes, and passes all other arguments unchanged to the engine. tdtResposta and tdtRegalo
        /// are passed by ref so the engine may replace them, and the int returned is the engine's
        /// own result.
        /// </summary>
        public static int _PrecioVenta(string tcCliente, string tcArticulo, DateTime tdFecha,
            ref System.Data.DataTable tdtResposta, ref DataTable tdtRegalo,
            string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "",
              bool tlEsCaja = false, decimal tnCajasReales = 0, System.Data.DataTable tdtCurTc = null, string tcCodAgrupa = "")

        {
            // The engine is created only once. Changing _llTorbetro after the first call has no effect
            // on which engine is used.
            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }
            // The settings are pushed on every call, not only at creation, because the engine is
            // shared and callers may change the statics between calls. Sending _cMensajeError in
            // means text left by an earlier call is still present unless the engine clears it.
            _oPrecios._SinAvisoArticulosBaja = _lSinAvisoArticulosBaja;
            _oPrecios._MostrarMensajes = _lMostrarMensajes;
            _oPrecios._MensajeError = _cMensajeError;
            Cliente _oCliente = new Cliente(tcCliente);
            Articulo _oArticulo = new Articulo(tcArticulo, "", "");

            int nRetorno = _oPrecios._PrecioVenta(_oCliente, _oArticulo, tdFecha,
                     ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran,
                     tlEsCaja, tnCajasReales, tdtCurTc, tcCodAgrupa);

            // Copied back so callers read the engine's message from EW_PRECIOS._cMensajeError once
            // the call returns.
            _cMensajeError = _oPrecios._MensajeError;

            return nRetorno;
        }


        /// <summary>
        /// Works like the code-based overload but uses the caller's Cliente and Articulo objects as
        /// given, without building new ones.
        /// </summary>
        public static int _PrecioVenta(Cliente toCliente, Articulo toArticulo, DateTime tdFecha,
            ref System.Data.DataTable tdtResposta, ref DataTable tdtRegalo,
            string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "",
              bool tlEsCaja = false, decimal tnCajasReales = 0, System.Data.DataTable tdtCurTc = null, string tcCodAgrupa = "")

        {
            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }
            _oPrecios._SinAvisoArticulosBaja = _lSinAvisoArticulosBaja;
            _oPrecios._MostrarMensajes = _lMostrarMensajes;
            _oPrecios._MensajeError = _cMensajeError;

            int nRetorno = _oPrecios._PrecioVenta(toCliente, toArticulo, tdFecha,
                    ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran,
                     tlEsCaja, tnCajasReales, tdtCurTc, tcCodAgrupa);

            _cMensajeError = _oPrecios._MensajeError;

            return nRetorno;
        }

        /// <summary>
        /// Passed to the engine's _SinAvisoArticulosBaja before each sales-side call; the
        /// purchase-price and _Descuento_Lineal methods do not pass it.
        /// </summary>
        public static bool _lSinAvisoArticulosBaja = false;
        public static bool _lMostrarMensajes = true;
        /// <summary>
        /// In/out message shared by every caller: pushed into the engine before a sales-side call
        /// and overwritten with the engine's value afterwards.
        /// </summary>
        public static string _cMensajeError = string.Empty;
        /// <summary>
        /// Read from the global variable when the class's static fields are initialized, so later
        /// changes to that variable are not seen here.
        /// </summary>
        public static bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Returns false without creating the engine or touching _cMensajeError when either code is
        /// null, empty or whitespace; otherwise builds the objects and returns the engine's answer.
        /// tdtRegalo is by ref so the engine can fill or replace it.
        /// </summary>
        public static bool _Articulo_Oferta(string tcCliente, string tcArticulo, System.DateTime tdFecha, string tcDivisa,
       decimal tnUnidades, ref System.Data.DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "",
       int tnMultiTC = 0, decimal tnCajasReales = 0, System.Data.DataTable tdtCurGrup = null, System.Data.DataTable tdtCurTc = null)
        {
            Cliente _oCliente;
            Articulo _oArticulo;

            if (!string.IsNullOrWhiteSpace(tcCliente))
                _oCliente = new Cliente(tcCliente);
            else
                return false;

            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                _oArticulo = new Articulo(tcArticulo, "", "");
            }
            else
                return false;

            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }
            _oPrecios._SinAvisoArticulosBaja = _lSinAvisoArticulosBaja;
            _oPrecios._MostrarMensajes = _lMostrarMensajes;
            _oPrecios._MensajeError = _cMensajeError;

            bool nRetorno = _oPrecios._Articulo_Oferta(_oCliente, _oArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo,
                     tcTarifa, tlEsCaja, tcTalla, tcColor, tnMultiTC, tnCajasReales, tdtCurGrup, tdtCurTc);


            _cMensajeError = _oPrecios._MensajeError;

            return nRetorno;
        }

        /// <summary>
        /// Reads _Codigo directly, so toCliente and toArticulo must not be null; a blank code on
        /// either returns false before any engine call.
        /// </summary>
        public static bool _Articulo_Oferta(brinoria.cliente.Cliente toCliente, brinoria.articulo.Articulo toArticulo,
      System.DateTime tdFecha, string tcDivisa,
      decimal tnUnidades, ref System.Data.DataTable tdtRegalo, string tcTarifa = "", bool tlEsCaja = false, string tcTalla = "", string tcColor = "",
      int tnMultiTC = 0, decimal tnCajasReales = 0, System.Data.DataTable tdtCurGrup = null, System.Data.DataTable tdtCurTc = null)
        {

            if (string.IsNullOrWhiteSpace(toCliente._Codigo))
                return false;

            if (string.IsNullOrWhiteSpace(toArticulo._Codigo))
                return false;

            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }
            _oPrecios._SinAvisoArticulosBaja = _lSinAvisoArticulosBaja;
            _oPrecios._MostrarMensajes = _lMostrarMensajes;
            _oPrecios._MensajeError = _cMensajeError;

            bool nRetorno = _oPrecios._Articulo_Oferta(toCliente, toArticulo, tdFecha, tcDivisa, tnUnidades, ref tdtRegalo,
                    tcTarifa, tlEsCaja, tcTalla, tcColor, tnMultiTC, tnCajasReales, tdtCurGrup, tdtCurTc);


            _cMensajeError = _oPrecios._MensajeError;

            return nRetorno;
        }

        /// <summary>
        /// tnTipoDesc is by ref and goes straight to the engine, so the caller sees whatever value
        /// the engine leaves in it. Nothing is returned; any message comes back only through
        /// _cMensajeError.
        /// </summary>
        public static void _Actualizar_Descuentos(brinoria.cliente.Cliente toCliente, brinoria.articulo.Articulo toArticulo, string tcDivisa,
decimal tnPrecio, decimal tnPrecioDiv, decimal tnDto1, decimal tnDto2, ref int tnTipoDesc, string tcCaption = "",
int tnActualizar = 0, DateTime? tdFecha = null, string tcTalla = "", string tcColor = "", decimal tnUnidades = 0)
        {
            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }
            _oPrecios._SinAvisoArticulosBaja = _lSinAvisoArticulosBaja;
            _oPrecios._MostrarMensajes = _lMostrarMensajes;
            _oPrecios._MensajeError = _cMensajeError;

            _oPrecios._Actualizar_Descuentos(toCliente, toArticulo, tcDivisa, tnPrecio, tnPrecioDiv, tnDto1, tnDto2, ref tnTipoDesc, tcCaption,
                tnActualizar, tdFecha, tcTalla, tcColor, tnUnidades);

            _cMensajeError = _oPrecios._MensajeError;
        }

        /// <summary>
        /// A null toDivisa falls back to the global currency EW_GLOBAL._Moneda before delegating.
        /// Unlike the sales-side methods, no settings are pushed and _cMensajeError is neither sent
        /// nor read back.
        /// </summary>
        public static decimal _Descuento_Lineal(decimal tnImporte, decimal tnDto1 = 0, decimal tnDto2 = 0, decimal tnDto3_Imp = 0,
           decimal tnDto4 = 0, decimal tnDto5 = 0, decimal tnDto6 = 0, decimal tnDto7 = 0, Divisa toDivisa = null)
        {

            if (toDivisa == null)
                toDivisa = EW_GLOBAL._Moneda;


            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }



            return _oPrecios._Descuento_Lineal(tnImporte, tnDto1, tnDto2,
                        tnDto3_Imp, tnDto4, tnDto5, tnDto6, tnDto7, toDivisa);

        }


        /// <summary>
        /// Caches the last Proveedor built from a code: consecutive calls with the same supplier
        /// code reuse that object, while a different code builds a new one and replaces the cache.
        /// The Articulo is built new on every call. The match uses string Equals, so it is
        /// case-sensitive and a null tcProveedor never matches.
        /// </summary>
        public static int _PrecioCompra(string tcProveedor,
            string tcArticulo,
            DateTime tdFecha,
            string tcMoneda,
            ref DataTable ldtRetorna, string tcTalla = "",
        string tcColor = "", decimal tnUnidades = 0)
        {
            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
                //Si los precios se instancian por primera vez el proveedor se pondra a null
                _proveedorAnt = null;

            }

            Proveedor _oProveedor;

            if (_proveedorAnt != null && _proveedorAnt._Codigo.Equals(tcProveedor))
            {

                _oProveedor = _proveedorAnt;
            }
            else
            {
                _oProveedor = new Proveedor(tcProveedor);
                _proveedorAnt = _oProveedor;
            }

            Articulo _oArticulo = new Articulo(tcArticulo, "", "");


            return _oPrecios._PrecioCompra(_oProveedor, _oArticulo, tdFecha, tcMoneda, ref ldtRetorna, tcTalla, tcColor, tnUnidades);

        }

        /// <summary>
        /// Uses the given objects directly and neither reads nor updates _proveedorAnt. Settings
        /// and the error message are not exchanged with the engine here.
        /// </summary>
        public static int _PrecioCompra(brinoria.docscompra.Proveedor toProveedor,
          brinoria.articulo.Articulo toArticulo,
          DateTime tdFecha,
          string tcMoneda,
          ref DataTable ldtRetorna, string tcTalla = "",
      string tcColor = "", decimal tnUnidades = 0)
        {
            if (_oPrecios == null)
            {
                if (_llTorbetro == false)
                    _oPrecios = new PreciosZallavia();
                else
                    _oPrecios = new PreciosMurano();
            }

            return _oPrecios._PrecioCompra(toProveedor, toArticulo, tdFecha, tcMoneda, ref ldtRetorna, tcTalla, tcColor, tnUnidades);

        }



        /// <summary>
        /// Shared engine for all methods; null until the first call of any of them.
        /// </summary>
        private static brinoria.interficies.IPrecios _oPrecios;
        /// <summary>
        /// Last supplier built by the code-based _PrecioCompra; only that overload reads or writes
        /// it, including the reset when it creates the engine.
        /// </summary>
        private static brinoria.docscompra.Proveedor _proveedorAnt = null;

        #endregion
    }
}
