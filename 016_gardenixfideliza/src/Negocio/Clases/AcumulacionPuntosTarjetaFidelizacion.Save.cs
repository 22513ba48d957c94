/*
 * Validates and records a loyalty-card points operation for a sales document, with extra checks
 * when the amount is negative and credits must come from an original document. It reads the
 * credited document's year, number and letter from _dicCab_AV and reads the company and current
 * year from global variables. It then checks the card, the points and the original document,
 * building a SET fragment for the CAB_AV link fields. Finally it either hands everything to
 * _Procesar_Operacion or only writes that fragment to the current document's CAB_AV row.
 */
using System;
using brinoria.@global;
using brinoria.formul;
using brinoria.db;
using System.Windows.Forms;
using gardenix.fideliza;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        /// <summary>
        /// Returns false as soon as a check fails and true once the operation has been handed off
        /// or the link fields have been written; the caller reads _Error_Message for the reason.
        /// </summary>
        public bool _Save()
        {
            object objI;
            // A missing key or a null value gives an empty string, so the credit checks below
            // treat it as "not informed".
            _dicCab_AV.TryGetValue("ejer_ab", out objI);
            string _Ejer_Abono = (objI == null ? "" : objI.ToString());

            _dicCab_AV.TryGetValue("num_ab", out objI);
            string _Num_Abono = (objI == null ? "" : objI.ToString());

            _dicCab_AV.TryGetValue("letra_ab", out objI);
            string _Letr_Abono = (objI == null ? "" : objI.ToString());

            string _EjercicioActual = EW_GLOBAL._GetVariable("wc_any").ToString();
            string _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // When the wl_factser flag is false, the letter becomes two spaces, and both the
            // lookups and the stored link use that padded letter.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"))) _Letr_Abono = "  ";

            string strAct_CabAV = "";

            _Error_Message = "";
            // Messages are only written when a form is associated; without one, most failures
            // return false and leave _Error_Message empty.
            bool bMostrarMensage = (_FormAssociat == null);

            //*********************************************************************************************
            //*** SI ES UN ABONO PODEMOS NO INFORMAR LA TARJETA PERO SI DEBEREMOS INFORMAR EL DOCUMENTO ***
            //*** SOBRE EL QUE SE REALIZA EL ABONO, Y POR LO TANTO CALCULAR LA TARJETA DEL DOCUMENTO    ***

            if (_ofideliza._Configuracion._OrigenAbonos && _Importe < 0)
            {
                if (_ofideliza._Configuracion._OrigenAbonos && string.IsNullOrWhiteSpace(_Num_Abono))
                {
                    if (!bMostrarMensage) _Error_Message = "Debe informar un documento sobre el que se realizará el abono.";
                    return false;
                }
                else
                {
                    // Looks up the card stored on the referenced original document; if that
                    // document has no card, only the link fields are prepared, and the non-empty
                    // fragment makes the whole card validation block below be skipped.
                    if (string.IsNullOrWhiteSpace(DB.SQLValor("CAB_AV", "EJERCICIO = " + DB.SQLString(_Ejer_Abono) +
                        " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " + DB.SQLString(_Num_Abono) +
                        " AND LETRA", _Letr_Abono, "TARJETAFID", _ofideliza._AliasDB).ToString()))
                    {
                        strAct_CabAV = "EJER_AB = " + DB.SQLString(_Ejer_Abono) + ", NUM_AB = " +
                                DB.SQLString(_Num_Abono) + ", LETRA_AB = " + DB.SQLString(_Letr_Abono);
                    }
                }
            }

            //*********************************************************************************************
            //*** NOTAS DE CREDITO **** SI LOS DATOS DE LA NOTA DE CREDITO ESTÁN INFORMADOS Y EL ***********
            //*** PLUGIN SE LO PERMITE, DEBEREMOS RECUPERAR LA TARJETA A DEVOLVER DEL DOC. DE ORIGEN ********

            if (string.IsNullOrWhiteSpace(strAct_CabAV))
            {
                // Unlike the other checks, this message is set whether or not a form is
                // associated.
                if (string.IsNullOrWhiteSpace(_Tarjeta))
                {
                    _Error_Message = "Debe informar un código de tarjeta de fidelización.";
                    return false;
                }
                else
                {
                    if (_ofideliza._FidelizaWS._LongitudTarjetasPuntos != 0)
                    {
                        // Example: with a configured length of 13, a 12- or 14-character card is
                        // rejected; a length of 0 disables the check.
                        if (_Tarjeta.Length > _ofideliza._FidelizaWS._LongitudTarjetasPuntos ||
                            _Tarjeta.Length < _ofideliza._FidelizaWS._LongitudTarjetasPuntos)
                        {
                            if (!bMostrarMensage)
                                _Error_Message = "La tarjeta introducida no tiene la longitud adecuada que es: " +
                                                 _ofideliza._FidelizaWS._LongitudTarjetasPuntos.ToString() + " dígitos";
                            return false;
                        }
                    }

                    // Zero points are rejected, but negative values pass, which is how credits
                    // carry their sign.
                    if (_Puntos == 0)
                    {
                        if (!bMostrarMensage) _Error_Message = "No se pueden enviar puntos a 0 a la web de fidelización.";
                        return false;
                    }

                    if (_ofideliza._Configuracion._OrigenAbonos && _Importe < 0)
                    {
                        if (string.IsNullOrWhiteSpace(_Num_Abono))
                        {
                            if (!bMostrarMensage) _Error_Message = "Debe informar un documento sobre el que se abonarán " +
                                                "los puntos de la tarjeta de fidelización.";
                            return false;
                        }

                        // Same lookup as above; here the original must carry a card, because the
                        // points are returned to it.
                        string strTarjetaFidDoc = DB.SQLValor("CAB_AV", "EJERCICIO = " + DB.SQLString(_Ejer_Abono) +
                            " AND EMPRESA = " + DB.SQLString(_Empresa) + " AND NUMERO = " + DB.SQLString(_Num_Abono) +
                            " AND LETRA", _Letr_Abono, "TARJETAFID", _ofideliza._AliasDB).ToString();

                        if (string.IsNullOrWhiteSpace(strTarjetaFidDoc))
                        {
                            if (!bMostrarMensage) _Error_Message = "Debe especificar un documento de venta en el que se " +
                                                "hayan acumulado puntos.";
                            return false;
                        }

                        // Plain string equality, so spacing or case differences make the cards
                        // count as different.
                        if (_Tarjeta != strTarjetaFidDoc)
                        {
                            if (!bMostrarMensage) _Error_Message = "La tarjeta de fidelización del documento de abono debe " +
                                                "ser la misma que la especificada.";
                            return false;
                        }

                        // Accumulation keeps the link to the original invoice; a cancellation
                        // writes empty link fields.
                        if (_TipoProceso == _TiposProceso.Acumulacion)
                        {
                            // Stores the original document's year, number and letter on the
                            // current document so the credit stays traceable.
                            strAct_CabAV = "EJER_AB = " + DB.SQLString(_Ejer_Abono) + ", NUM_AB = " + DB.SQLString(_Num_Abono) + ", LETRA_AB = " + DB.SQLString(_Letr_Abono);
                        }
                        else
                        {
                            // Other process types clear the three link fields instead of setting
                            // them.
                            strAct_CabAV = "EJER_AB = '', NUM_AB = '', LETRA_AB = ''";
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(_Tarjeta) && _Puntos != 0)
            {
                // The worker receives the link fragment as well, so the link can be written as
                // part of the operation.
                _Procesar_Operacion(_Tarjeta, _Ejer_Abono, _Num_Abono, _Letr_Abono, strAct_CabAV);
            }
            else
            {
                // Reached when the original had no card and the card is empty or the points are
                // zero; only the link is saved.
                if (!string.IsNullOrWhiteSpace(strAct_CabAV))
                {
                    // Updates the current document, using the current year and _Documento's number
                    // and letter, not the credited document's keys.
                    DB.SQLExec("Update " + DB.SQLDatabase(_ofideliza._AliasDB, "CAB_AV") +
                        " Set " + strAct_CabAV + " Where EJERCICIO = " + DB.SQLString(_EjercicioActual) +
                        " And EMPRESA = " + DB.SQLString(_Empresa) + " And NUMERO = " + DB.SQLString(_Documento._Numero) +
                        " And LETRA = " + DB.SQLString(_Documento._Letra));
                }
            }

            // Reaching here means the fragment was written or the operation was started.
            return true;
        }
    }



}
