using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        protected void ObtenerOrigenDatos()
        {
            eOrigenDatosAdicionalesFactura eOrigen = eOrigenDatosAdicionalesFactura.SinOrigen;

            // An accounting entry takes precedence, and the invoice and delivery are looked at
            // only when there is no usable entry.
            if (_oAsiento != null && !_oAsiento._Documento_Vacio())
            {
                //lleva IVA
                if (_oAsiento._LineasIVA != null && _oAsiento._LineasIVA.Count > 0)
                {
                    // An entry that has IVA lines but is neither a sales nor a purchase invoice
                    // stays without an origin.
                    if (((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta) eOrigen = eOrigenDatosAdicionalesFactura.IvaReper;
                    else if (((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra) eOrigen = eOrigenDatosAdicionalesFactura.IvaSopor;
                }
                else
                {
                    //tiene iva exento???
                    var oIvaExento = _oAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta));
                    // Only the first exempt line with an account decides whether the exemption
                    // counts as sales.
                    if (oIvaExento != null && oIvaExento.Count() > 0)
                    {
                        _lIvaExentoVentas = oIvaExento.First()._DatosIvaExento._Tipo == 2; // viene del plugin iva exento, y sólo se guarda en ventas en lugar de tipo.
                        eOrigen = eOrigenDatosAdicionalesFactura.Iva_Exen;
                    }
                }
            }
            else
            {
                if (_oFactura != null)
                {
                    if (_oFactura is obveVanFRA || _oFactura is obveVanTPV) eOrigen = eOrigenDatosAdicionalesFactura.C_FactuVen;
                    else if (_oFactura is ewDocCompraFACTURA) eOrigen = eOrigenDatosAdicionalesFactura.C_FactuCom;
                } else if (_oEntrega != null)
                {
                    eOrigen = eOrigenDatosAdicionalesFactura.Entregas;
                }
            }

            //si es sin origen es que hemos cancelado la asignación de origen de datos
            if (eOrigen == eOrigenDatosAdicionalesFactura.SinOrigen)
            {
                // On failure, _OrigenDatos keeps whatever value it had before, and only the
                // message is set.
                _cMensajeError = "No se ha podido detectar el origen de datos.";
                return;
            }

            _OrigenDatos = eOrigen;
        }

        #region "Funcionalidad para traspasar los datos adicionales"
        protected internal void CargarDatosTabla()
        {
            DataTable oTabla = new DataTable();
            string cSQL = "SELECT * FROM " + DB.SQLDatabase(_cTabla) + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND numero = " + DB.SQLString(_Numero);
            // Purchase invoice numbers are only unique per supplier, so the supplier account is
            // part of the key for C_FACTUCOM. Sales tables are keyed by company and number alone.
            if (_cTabla == "C_FACTUCOM") cSQL += " AND proveedor = " + DB.SQLString(_Cuenta);
            DB.SQLExec(cSQL, ref oTabla);

            if (oTabla != null && oTabla.Rows.Count > 0)
            {
                // Only the first matching row is used. If no row matches, every loaded value keeps
                // what it held before.
                DataRow oRegistro = oTabla.Rows[0];

                //#### DATOS RECTIFICATIVA
                _DatosRectificativa._Load(oRegistro);

                //#### DATOS GENERALES
                _DatosGenerales._Load(oRegistro);

                //#### DATOS DEVENGO
                _DatosDevengo._Load(oRegistro);

                //#### DATOS ARTÍCULO 25
                _DatosArt25._Load(oRegistro);

                //#### DATOS EXENTA
                _DatosExenta._Load(oRegistro);

                //#### DATOS REFERENCIAS CATASTRALES
                _DatosReferenciasCatastrales._Load(oRegistro);
                // This runs after the cadastral references are loaded, because it works on the
                // values just read.
                ComprobarDatosAdicionalesReferenciaCatastral();

                //#### DATOS DOI / OSS
                _DatosDOI._Load(oRegistro);

                //#### SII
                _nSIICausaNoSujeta = Convert.ToInt16(oRegistro["siicanosu"]);
                _cSIINumDER = Convert.ToString(oRegistro["siinumder"]).Trim();
                // The start and end numbers are trimmed and then right-aligned to a fixed width of
                // 60, so "123" is stored as 57 spaces followed by "123". This keeps them
                // comparable with values stored at that width.
                _cSIINumIni = Convert.ToString(oRegistro["siinumini"]).Trim().PadLeft(60, ' ');
                _cSIINumFin = Convert.ToString(oRegistro["siinumfin"]).Trim().PadLeft(60, ' ');
                // The AIEM and CAC fields are read only when the data belongs to an accounting
                // entry. When loading from an invoice, they keep their previous values.
                if (_oAsiento != null)
                {
                    _nSIICuotaAIEM = Convert.ToDecimal(oRegistro["siicuotaaiem"]);
                    _cSIICAC = Convert.ToString(oRegistro["siicac"]).Trim();
                    _nSIICuotaCAC = Convert.ToDecimal(oRegistro["siicuotacac"]);
                    _bSIIExenCAC = Convert.ToBoolean(oRegistro["siiexencac"]);
                    _bSIIRegSusCAC = Convert.ToBoolean(oRegistro["siiregsuscac"]);
                }
            }
        }

        public obveVanFRA _GetFactura()
        {
            return _oFactura;
        }
        #endregion

        #region "JSon"
        public string _Serialize()
        {
            try
            {
                // Serialization failures are logged and reported as an empty string rather than
                // thrown.
                return Newtonsoft.Json.JsonConvert.SerializeObject(this);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Deserialize DatosAdicionalesFactura previously serialized (with <see cref="_Serialize"/>). In case of error, returns NULL
        /// </summary>
        /// <param name="tcJSON">JSON object serialized</param>
        /// <returns>Returns DatosAdicionalesFactura object or NULL in case of error</returns>
        public DatosAdicionalesFactura _Deserialize(string tcJSON)
        {
            try
            {
                // Malformed JSON is logged and yields null, so callers must check for it.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<DatosAdicionalesFactura>(tcJSON);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                return null;
            }
        }
        #endregion

        public void _DescargarDatos()
        {
            _oFactura = null;
            _oAsiento = null;
            _OrigenDatos = eOrigenDatosAdicionalesFactura.SinOrigen;

            _cMensajeError = "";
            _cUsuario = "";
            _cEmpresa = "";
            _cNumero = "";
            _cCuenta = "";

            ((DatosRectificativa)_oDatosRectificativa)._DescargarDatos();
            _oDatosGenerales._DescargarDatos();
            _oDatosDevengo._DescargarDatos();
            _oDatosArt25._DescargarDatos();
            _oDatosExenta._DescargarDatos();
            _DatosReferenciasCatastrales._DescargarDatos();
            _DatosDOI._DescargarDatos();
            _nSIICausaNoSujeta = 0;
            _cSIINumDER = "";
            _cSIINumIni = "";
            _cSIINumFin = "";
            _nSIICuotaAIEM = 0;
            _cSIICAC = "";
            _nSIICuotaCAC = 0;
            _bSIIExenCAC = false;
            _bSIIRegSusCAC = false;
        }

        /// <summary>
        /// Carga datos adicionales (de las tablas de ventas/compras/entregas) sobre el documento que se le envía
        /// </summary>
        /// <param name="toDocumento">Documento contabilidad, desde donde se cargarán/guardarán los datos asociados</param>
        /// <returns>true o false en función de si ha encontrado y cargado los datos para el documento</returns>
        public virtual bool _Load(dynamic toDocumento)
        {
            bool lRet = false;

            // A null document clears the error message and reports that nothing was loaded.
            if (toDocumento == null)
            {
                _cMensajeError = "";
                return false;
            }
            CargarOrigenDatos(toDocumento);

            // Deliveries are never loaded here, so for that origin the method always returns
            // false.
            if (_eOrigenDatos != eOrigenDatosAdicionalesFactura.Entregas)
            {
                if (_oAsiento != null) lRet = Load(_oAsiento);
                else lRet = Load(toDocumento);
            }
            return lRet;
        }

        /// <summary>
        /// Guarda los datos adicionales
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            bool lOk = true;
            bool lExisteFactura = false;

            //Si no hay origen de datos
            if (_eOrigenDatos == eOrigenDatosAdicionalesFactura.SinOrigen)
            {
                // Having no origin counts as success, and nothing is written.
                return true;
            }
            //flag general para definir q estamos guardando datos adicionales factura. (Para poder deshabilitar otras tablas de guardar datos adicionales directamente llamadas desde el save de documento).
            lIsSave = true; 
            // Ahora que ya se guardan los datos del IVA exento se debe guardar el tipo de este en la pestaña de Aplicación
            if (_DatosExenta != null)
            {
                _DatosExenta._Save();
            }

            // Si se ha rellenado el número inicial y no el final ponemos el mismo en este último campo
            if (!string.IsNullOrWhiteSpace(_SIINumIni) && string.IsNullOrWhiteSpace(_SIINumFin))
            {
                _SIINumFin = _SIINumIni;
            }

            if (_oAsiento != null)
            {
                lOk = SaveAsientos();
                // The invoice table is also written when the entry's invoice already exists, even
                // if no invoice object is attached.
                lExisteFactura = (((Asientos)_oAsiento).ExisteFacturaCompraVenta(false, true, _Numero, _Cuenta, true));
                // The existence check can leave a message on the entry, and it is cleared so that
                // it does not show up later as a false error.
                _oAsiento._Mensaje_Error = ""; // este campo se carga en otras ocasiones y luego saltan mensajes erroneos, en este caso lo limpiamos por completo.
            }

            if (lOk && (_oFactura != null || lExisteFactura))
                lOk = SaveFactura();

            // Several origin invoices are written only after the main data has saved successfully
            // and an invoice number is known.
            if (lOk && _lVariasFacRec && _oDatosRectificativa is DatosRectificativa && ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen != null && !string.IsNullOrWhiteSpace(_Numero))
            {
                DatosRectificativa lDatosRectificativa = _oDatosRectificativa as DatosRectificativa;
                // A blank invoice number on the origin record is filled in with this invoice's
                // number before saving.
                if (lDatosRectificativa != null && lDatosRectificativa._VariasFacturasOrigen != null && string.IsNullOrEmpty(lDatosRectificativa._VariasFacturasOrigen._Factura.Trim()))
                    lDatosRectificativa._ChangeNumFactura(_Numero);

                _oDatosRectificativa._Save();
            }

            //Reaseteamos flag general para el guardado de datos adicionales factura
            lIsSave = false; 
            return lOk;
        }
    }
}
