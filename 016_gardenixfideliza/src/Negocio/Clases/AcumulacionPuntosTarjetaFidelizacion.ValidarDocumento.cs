/*
 * Decides whether loyalty points may be accumulated or cancelled on the current sales document. It
 * returns false at the first rule broken and usually sets _Error_Message, or true if every check
 * passes. The checks run in a fixed order: a document must exist, and the operator must be filled
 * in when the global operator flag is on. The document must not be invoiced, and a TPV document
 * must not have payments or vouchers. For cancellation, the database is also checked for credit
 * notes and transfers to another year. Reserved or parked TPV documents are refused last.
 */
using System;
using brinoria.reports;
using brinoria.docsven;
using brinoria.docventatpv;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using CallaBex.S50.Addons;


namespace gardenix.fideliza.Negocio.Clases
{
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        public bool _Validar_Documento()
        {
            // The year and company come from global session variables and key the database lookups
            // further down.
            String _XAnyo = EW_GLOBAL._GetVariable("wc_any").ToString();
            String _XEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            if (_Documento == null)
            {
                _Error_Message = "Debe estar situado en un documento de venta antes de proceder a la " + _cTipoProceso + " de puntos.";
                return false;
            }

            // The operator is required only when the global wl_operari flag is true; when the flag
            // is false the condition evaluates to false and the check is skipped.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")) ? string.IsNullOrWhiteSpace(_Documento._Cabecera._Operario) : false)
            {
                _Error_Message = "Debe informar el operario antes de proceder a la " + _cTipoProceso + " de puntos.";
                return false;
            }

            if (!string.IsNullOrWhiteSpace(_Documento._Asi))
            {
                _Error_Message = "No se permiten " + _cTipoProceso + " puntos ya que el documento de venta está facturado.";
                return false;
            }

            if (_Documento is obveVanTPV)
            {
                obveVanTPV documentoEnTPV = (obveVanTPV)_Documento;

                // With the FACTUCERT addon loaded, payments or vouchers block the process only if
                // points were already accumulated for this ticket; without the addon, any non-zero
                // payment or voucher total blocks it.
                if (((documentoEnTPV._TotalCobros() != 0) || (documentoEnTPV._TotalVales() != 0)) && (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("FACTUCERT") ? _ofideliza._FidelizaFuncs._HaAcumuladoPuntosTicket(documentoEnTPV._Empresa, documentoEnTPV._Numero, documentoEnTPV._Letra, documentoEnTPV._EjercicioDB) : true))
                {
                    _Error_Message = "No se permiten " + _cTipoProceso + " puntos ya que el documento de venta tiene algún cobro/vale realizado.";
                    return false;
                }
            }

            if (_TipoProceso == _TiposProceso.Cancelacion)
            {
                // A non-blank NUM_AB in CAB_AV for this year, number and letter means a credit
                // note exists, so cancellation is refused.
                if (!string.IsNullOrWhiteSpace(DB.SQLValor("CAB_AV", new string[] { "EJER_AB", "NUM_AB", "LETRA_AB" }, new object[] { DB.SQLString(_XAnyo), DB.SQLString(_Documento._Numero), DB.SQLString(_Documento._Letra) }, "NUM_AB", _ofideliza._AliasDB).ToString()))
                {
                    _Error_Message = "No se permite la cancelación de puntos ya que se han producido abonos en el documento de venta.";
                    return false;
                }

                // The transfer checks run only for a positive document total; a zero or negative
                // total skips both lookups.
                if (_Documento._Pie._TotalDocumento > 0)
                {

                    // Two separate transfer flags are checked, TRASPTOS in CAB_AV and TRASPASADO
                    // in C_ALBVEN under GESTION, and each gives its own instruction to the user.
                    if (Convert.ToBoolean(DB.SQLValor("CAB_AV", new string[] { "EJERCICIO", "EMPRESA", "NUMERO", "LETRA" }, new object[] { DB.SQLString(_XAnyo), DB.SQLString(_XEmpresa), DB.SQLString(_Documento._Numero), DB.SQLString(_Documento._Letra) }, "TRASPTOS", _ofideliza._AliasDB)))
                    {
                        _Error_Message = "No se permite la cancelación de puntos de un documento de venta traspasado a otro ejercicio. Debe realizar la cancelación de puntos en el documento de venta del nuevo ejercicio.";
                        return false;
                    }

                    if (Convert.ToBoolean(DB.SQLValor("C_ALBVEN", new string[] { "EMPRESA", "NUMERO", "LETRA" }, new object[] { DB.SQLString(_XEmpresa), DB.SQLString(_Documento._Numero), DB.SQLString(_Documento._Letra) }, "TRASPASADO", "GESTION")))
                    {
                        _Error_Message = "No se permite la cancelación de puntos de un documento de venta traspasado a otro ejercicio. Debe traspasar los puntos del documento de venta al nuevo ejercicio y realizar la cancelación en el nuevo ejercicio.";
                        return false;
                    }

                }
            }

            // sAuxiliar is true when there is no associated form; reserved or parked documents are
            // then refused silently, without changing _Error_Message.
            bool sAuxiliar = (_FormAssociat == null) ? true : false;

            if (_Documento is obveVanTPV)
            {
                if (((obveVanTPV)_Documento)._Cabecera._Reservar)
                {
                    if (!sAuxiliar)
                    {
                        _Error_Message = "No se permiten " + _cTipoAccion + " puntos ya que el documento de venta está reservado.";
                    }
                    return false;
                }

                if (((obveVanTPV)_Documento)._Cabecera._Aparcado)
                {
                    if (!sAuxiliar)
                    {
                        _Error_Message = "No se permiten " + _cTipoAccion + " puntos ya que el documento de venta está aparcado.";
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
