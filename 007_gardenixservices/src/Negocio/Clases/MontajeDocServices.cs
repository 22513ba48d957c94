/*
 * Handles "montaje" serials on sales document lines. Through ILinVenDetOperable it checks a code,
 * applies saves when a code goes from empty to set, changes or is cleared (on lines and on the
 * header), and opens the serials dialog. Through IVentasExtendidas it works on a whole line:
 * delete, detail, permission to change the article, and showing units. The per-code methods open a
 * temporary MontajeServices for the code in a using block. They pick the return (abono) or sale
 * path from _EsUnAbono or the tlAbono flag. The line methods instead reuse this instance, setting
 * base._Serie to each code found by _ConsultarVenser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.db;
using brinoria.serie;
using brinoria.serie.Forms;
using brinoria.formul;
using brinoria.ewbase;
using static brinoria.functions.FUNCTIONS;
using brinoria.@global;
using gardenix.services.Negocio.Documentos;
using brinoria.interficies;
using brinoria.enumerations;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Clases
{
    public class MontajeDocServices : MontajeServices
                                   , ILinVenDetOperable
                                   , IVentasExtendidas
    {
        // ILinVenDetOperable
        #region
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisValidas)
        {
            // Always reports that there is no list of permitted serials; tlisValidas is left as
            // given.
            return false;
        }

        /// <summary>
        /// The code must belong to the line's article and the document's warehouse. Then a sale
        /// needs _Disponible true, a return needs false, and null means the code does not exist.
        /// For example, a code already written off passes for a return but is rejected for a sale.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? lbDisponible = null;
            MontajeInfo toSerieInfo = new MontajeInfo(tcValor);

            if (!toSerieInfo._ValidarArticulo(toLinea))
            {
                tcMensaje = string.Format("El montaje introducido no pertenece al artículo de la línea."
                                         + Environment.NewLine
                                         + "Montaje: {0}", tcValor);
                return false;
            }
            if (!toSerieInfo._ValidarAlmacen(toLinea))
            {
                tcMensaje = string.Format("El almacén del modelo no corresponde al almacén del documento. Si desea asignar este modelo a este albarán antes debe realizar un albarán de traspaso."
                                         + Environment.NewLine
                                         + "Montaje: {0}", tcValor);
                return false;
            }

            // Obtenemos la información actualizada de la serie
            lbDisponible = toSerieInfo._Disponible;

            if (lbDisponible.HasValue)
            {
                if (!tlAbono)
                {
                    if (lbDisponible == true)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "El montaje introducido está dado de baja.";
                        return false;
                    }
                }
                else
                {
                    if (lbDisponible == false)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "El montaje introducido no está dado de baja.";
                        return false;
                    }
                }
            }
            else
            {
                tcMensaje = "El montaje introducido no existe.";
                return false;
            }
        }

        public bool _Delete(string tcMontaje, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            using (MontajeServices loMontaje = new MontajeServices(tcMontaje, toLinea))
            {
                // The return path is used when either the caller passes tlAbono or the code itself
                // reports a return.
                if (tlAbono || loMontaje._EsUnAbono() == true)
                {
                    return loMontaje._Cancelar_Abono_Serie();
                }
                return loMontaje._Cancelar_Venta_Serie();
            }
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true);
        }

        public bool _Save_NullToValue(string tcMontaje, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeServices loMontaje = new MontajeServices(tcMontaje, toLinea))
            {
                if (loMontaje._EsUnAbono() == true)
                {
                    return loMontaje._Abonar_Serie(toLinea);
                }
                return loMontaje._Service_Serie(toLinea);
            }
        }

        /// <summary>
        /// Both the old and the new code are processed: the new call is the left operand of
        /// &amp;&amp;, so it always runs, and a failure in either makes the result false. The path
        /// is chosen only from the new code's _EsUnAbono.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toMontajes, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeServices loMontajeOld = new MontajeServices(toMontajes._OldVal.ToString(), toLinea))
            using (MontajeServices loMontaje = new MontajeServices(toMontajes._NewVal.ToString(), toLinea))
            {
                bool lRes = false;
                if (loMontaje._EsUnAbono()==true)
                {
                    lRes = loMontajeOld._Cancelar_Abono_Serie();
                    lRes = loMontaje._Abonar_Serie(toLinea) && lRes;
                }
                else
                {
                    lRes = loMontajeOld._Cancelar_Service_Serie(null);
                    lRes = loMontaje._Service_Serie(toLinea) && lRes;
                }
                return lRes;
            }
        }

        public bool _Save_ValueToNull(string tcMontaje, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeServices loMontaje = new MontajeServices(tcMontaje, toLinea))
            {
                if (loMontaje._EsUnAbono() == true)
                {
                    return loMontaje._Cancelar_Abono_Serie();
                }
                return loMontaje._Cancelar_Service_Serie(null);
            }
        }

        public bool _Save_Cabecera_NullToValue(string tcMontaje, string tcEmpresa, string tcNumero, string tcLetra)
        {
            using (MontajeServices loMontaje = new MontajeServices(tcMontaje, null))
            {
                // The temporary object takes this instance's client before the header assignment.
                // Codes that are returns are refused on headers.
                loMontaje.cliente = cliente;

                if (loMontaje._EsUnAbono() == true)
                {
                    return false;
                }
                return loMontaje._ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            }
        }

        public bool _Save_Cabecera_ValueToNull(string tcMontaje, string tcEmpresa, string tcNumero, string tcLetra)
        {
            using (MontajeServices loMontaje = new MontajeServices(tcMontaje, null))
            {
                loMontaje.cliente = cliente;

                if (loMontaje._EsUnAbono() == true)
                {
                    return false;
                }
                return loMontaje._Cancelar_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            }
        }

        public bool _Save_Cabecera_ValueToValue(string tcMontajeOld, string tcMontaje, string tcEmpresa, string tcNumero, string tcLetra)
        {
            // The old code is released first. If that fails, && stops and the new code is not
            // assigned.
            return this._Save_Cabecera_ValueToNull(tcMontajeOld, tcEmpresa, tcNumero, tcLetra)
               && this._Save_Cabecera_NullToValue(tcMontaje, tcEmpresa, tcNumero, tcLetra);
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            // toPadre must be a LinVenDet<LinVenDetSeriesMontajes>, otherwise the cast throws. The
            // result is true however the dialog closes.
            frmVentaSeriesMontajes frmVentaSeries = new frmVentaSeriesMontajes() { _LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre };
            frmVentaSeries._ShowDialog();
            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmVentaSeriesMontajes frmVentaSeries = new frmVentaSeriesMontajes() { _ReadOnly = tlReadOnly, _LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre };
            frmVentaSeries._ShowDialog();
            return true;
        }
#endregion

        // IVentasExtendidas
        public bool _ActualizarPosicionTabla(string tcMontaje, string tcNumero, IDocumentLinea toLinea)
        {
            // This sets the shared base._Serie, so the call that follows, and any later use of
            // this instance, works on this code.
            base._Serie = tcMontaje;
            return _ActualizarPosicionTabla_Serser(tcNumero, toLinea);
        }

        /// <summary>
        /// A null line gives false. Otherwise the result is the query result, and each code found
        /// is cancelled as a return or a sale according to tlAbono. The results of the individual
        /// cancels are not checked.
        /// </summary>
        public bool _Delete(IDocVentaLin toLinea, bool tlAbono)
        {
            bool lbRespuesta = false;
            if (toLinea == null)
            {
                return lbRespuesta;
            }
            else
            {
                DataTable ldtDatos = new DataTable();
                lbRespuesta = _ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref ldtDatos, true);

                if (lbRespuesta && ldtDatos.Rows.Count > 0)
                {
                    if (tlAbono)
                    {
                        foreach (DataRow ldrRegistro in ldtDatos.Rows)
                        {
                            base._Serie = ldrRegistro["serie"].ToString().Trim();
                            base._Cancelar_Abono_Serie(toLinea);
                        }
                    }
                    else
                    {
                        foreach (DataRow ldrRegistro in ldtDatos.Rows)
                        {
                            base._Serie = ldrRegistro["serie"].ToString().Trim();
                            base._Cancelar_Venta_Serie(toLinea);
                        }
                    }
                }
            }
            return lbRespuesta;
        }

        public bool _Obtener_Detalle(IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            return _ConsultarVenser((IDocumentoLineaExtensiones)toLinea, ref tdtResultados, true);
        }

        public bool _Operacion_Permitida(IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // Only a change of article is blocked; any other field, or the same article value, is
            // allowed.
            if (teCampo == CampsDocVentaLin.Articulo)
            {
                if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el articulo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el articulo e introducir uno de nuevo.";
                    return false;
                }
            }

            return true;
        }

        public bool _Se_Puede_Borrar(IDocVentaLin toLinea)
        {
            return _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        /// <summary>
        /// Only the units field is handled; every other field returns false. The serial list for
        /// the line is loaded before the dialog is shown.
        /// </summary>
        public bool _Show(IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            bool lbRespuesta = false;

            if (teCampo == CampsDocVentaLin.Unidades)
            {
                LinVenDet<LinVenDetSeriesMontajes> lmSeries = new LinVenDet<LinVenDetSeriesMontajes>();
                lmSeries._Lineas = toLinea;
                lmSeries._Load();


                // On a TPV line with non-zero units, the line is marked billable only when the
                // count of non-empty codes equals the absolute units. For example, units -3 with 3
                // codes gives billable; with 2 codes it is not, and the document is re-evaluated.
                if (toLinea is obveVanLinTPV)
                {
                    if (Convert.ToDecimal(toValue) != 0.0M)
                    {
                        var result = lmSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo)) == Convert.ToInt32(Math.Abs(Convert.ToInt32(toValue)));
                        ((obveVanLinTPV)toLinea)._LineaFacturable = result;
                        if (!result)
                        {
                            ((obveVanLinTPV)toLinea)._Evaluar_Documento_Facturable();
                        }
                    }
                }
                
                lmSeries._Show();

                // The message returned is whatever this instance holds in _Error_Message after the
                // dialog.
                tcMensajeError = this._Error_Message;
                lbRespuesta = true;
            }

            return lbRespuesta;

        }

        public bool _Update(IDocVentaLin toLinea)
        {
            // Updating a single line is not supported and always throws.
            throw new NotSupportedException();
        }

        public bool _ObtenerCosteLinea(IDocVentaLin toLinea)
        {
            return false;
        }

        /// <summary>
        /// Deleting the line is allowed only when no COMPRAS rows tied through SERSER to this line
        /// are in the state the line produced. A return (units below zero) counts BAJA = 'S'; a
        /// sale counts BAJA &lt;&gt; 'S'. A count of 0 means the line can be deleted; a failed
        /// query gives false.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocVentaLin toLinea)
        {
            string tcSqlQuery = "";
            DataTable ldt = new DataTable();

            //Por si ha afectado a alguna de las series insertadas por la linea del documento
            bool lbRes = false;
            bool lbEsUnAbono = (toLinea._Unidades < 0);

            tcSqlQuery = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "SERSER") + " SERSER ON COMPRAS.SERIE = SERSER.SERIE " +
                "WHERE SERSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                " AND SERSER.ALBARAN  = " + DB.SQLString(toLinea._Numero) +
                " AND SERSER.LETRA = " + DB.SQLString(toLinea._Letra) +
                " AND SERSER.LINEA = " + DB.SQLString(toLinea._LineaReal);

            if (lbEsUnAbono)
            {
                tcSqlQuery += " AND COMPRAS.BAJA = 'S' ";
            }
            else
            {
                tcSqlQuery += " AND COMPRAS.BAJA <> 'S' ";
            }

            lbRes = DB.SQLExec(tcSqlQuery, ref ldt);
            if (lbRes)
            {
                // The COUNT query returns one row, and its CONTA value decides the result.
                lbRes = Convert.ToInt32(ldt.Rows[0]["CONTA"]) == 0;
            }

            return lbRes;
        }

        public bool _Update(IDocVentaCab toCabecera, IEnumerable<IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
        {
            // Header changes need no action for montajes and always succeed.
            return true;
        }

        /// <summary>
        /// Two statements are joined: a COMPRAS header entry for the source document's model under
        /// the target company and number, and a SERSER history record for the company transfer,
        /// marked "*CABECERA*". They run in a single execution, whose result is returned.
        /// </summary>
        public bool _Traspasar_AllModelos_Service_AEmpresa(Services fromDocum, string toEmpresa, string toNumero)
        {
            string tcSqlQuery = string.Empty;
            bool lbResult = true;

            // Montaje de modelos
            tcSqlQuery += ObtenerQueryCompras(eOperacionesCompras.SERVICE_cabecera_Alta, fromDocum._Modelo, toEmpresa, toNumero, fromDocum._Letra);
            tcSqlQuery += ObtenerQueryHisserie(eOperacionesHisserie.Traspaso_Empresa, toEmpresa, toNumero + fromDocum._Letra, Convert.ToDecimal(0), "", "*CABECERA*");

            if (lbResult)
            {
                lbResult = DB.SQLExec(tcSqlQuery);
            }

            return lbResult;
        }
    }
}
