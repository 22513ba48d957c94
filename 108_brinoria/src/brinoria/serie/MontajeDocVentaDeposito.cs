/*
 * Links serial-numbered assemblies to the lines of deposit sale documents, keeping the DEPSER link
 * table and the MODELO series table in step as lines are saved, changed, deleted or credited. The
 * Save and Delete entry points build a Montaje for each serial and choose a credit (abono) or a
 * deposit path, based on that Montaje's _EsUnAbono or on the caller's flag. The validation methods
 * query MODELO to check that a serial belongs to the line's deposit or article and has the
 * expected availability. The Show methods open frmVentaSeriesMontajes over a LinVenDet wrapper of
 * the line. An instance built with a line keeps it in _oDocLin, and _ObtenerSeriesPermitidas reads
 * the deposit number and article from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.docventatpv;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.serie.Forms;

namespace brinoria.serie
{
    public class MontajeDocVentaDeposito : Montaje, ILinVenDetOperable, brinoria.interficies.IVentasExtendidas
    {
        // Written from IVentasExtendidas, as clsSerieDocVenta does: serials follow header changes
        // only, a single line update is not supported.
        public bool _Update(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            throw new NotSupportedException();
        }

        #region Constructor/Destructor

        public MontajeDocVentaDeposito()
        : base()
        {
        }

        /// <summary>
        /// Stores the line so _ObtenerSeriesPermitidas can read its document number and article;
        /// with the parameterless constructor _oDocLin stays unset and that method returns false.
        /// </summary>
        public MontajeDocVentaDeposito (IDocumentLinea toLinea)
        : this()
        { 
        _oDocLin = toLinea;
        }	
        #endregion

        #region Public Methods

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // The serial is stored on the instance first because _ActualizarPosicionTabla_Depser
            // takes only the number and the line; the single-argument override further down skips
            // this step and works with whatever _Serie already holds.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Depser(tcNumero, toLinea);
        }

        public bool _Delete(Docsven.IDocVentaLin toLinea, bool tlAbono)
        {
            string serie = String.Empty;
            bool liret = false;
		
			
            // A null line returns false before any query is made.
            if(toLinea == null)
            {
                return liret;
            }

            DataTable ldtResultados = new DataTable();
            // The cast throws InvalidCastException if the line does not also implement
            // IDocumentoLineaExtensiones. The method's result reflects only whether this query
            // succeeded; the results of the _Cancelar_* calls below are discarded.
            liret = _ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref ldtResultados, true, "");
            if(liret)
            {
            if(ldtResultados.Rows.Count > 0)
            {
                if(tlAbono)
                {
                    foreach(DataRow ldrFila in ldtResultados.Rows)
                    {
                        // _Serie is reassigned for each DEPSER row before that row is cancelled,
                        // so with rows A and B, A is cancelled and then B, and _Serie is left
                        // holding B afterwards.
                        _Serie = ldrFila["serie"].ToString().Trim();
                        _Cancelar_Abono_Deposito_Venta(toLinea);
                    }
                }
                else
                {
                    foreach(DataRow ldrFila in ldtResultados.Rows)
                    {
                        _Serie = ldrFila["serie"].ToString().Trim();
                        _Cancelar_Deposito_Venta(toLinea);
                    }                
                }
            }
            }

            return liret;
        }

        public bool _Obtener_Detalle(Docsven.IDocVentaLin toLinea, ref System.Data.DataTable tdtResultados)
        {
            return _ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref tdtResultados, true, "");
        }

        public bool _Se_Puede_Borrar(Docsven.IDocVentaLin toLinea)
        {
            return _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        /// <summary>
        /// Lines whose _UsaSeries is false are skipped, so a document with no such lines (or no
        /// lines at all) returns true. The loop stops at the first line that fails its check.
        /// </summary>
        public static bool _Comprobaciones_Borrado_Series(obveVanDEPOSITO toDocumento)
        {
            bool liRet = true;

            foreach (Docsven.IDocVentaLin lLinea in toDocumento._Lineas)
            {
                if (lLinea._UsaSeries)
                {
                    liRet = liRet && _Comprobaciones_Borrado_Series_Lineal(lLinea);

                    if (!liRet)
                    {
                        break;
                    }
                }
            }

            return liRet;
        }

        /// <summary>
        /// Deletion is allowed only when the count below is zero, and a negative _Unidades marks
        /// the line as a credit. For a credit line, any linked serial with a non-empty NUM_VENT,
        /// NUM_DEPO or CLIENTE blocks deletion. For a normal line, any linked serial with all three
        /// fields empty blocks it. For example, a sale line with two serials, one of them entirely
        /// blank, gives CONTA = 1 and returns false.
        /// </summary>
        private static bool _Comprobaciones_Borrado_Series_Lineal(Docsven.IDocVentaLin toLinea)
        {
            string sSQL = "";
            DataTable dt = new DataTable();
            bool bRes = false;
            bool bAbono = toLinea._Unidades < 0;

            // Because the WHERE clause filters on columns of b, MODELO rows with no DEPSER match
            // are excluded, as with an inner join. Every value goes through DB.SQLString,
            // including the line number.
            sSQL = "SELECT COUNT(a.CODEMP) AS CONTA FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " as a LEFT JOIN " + DB.SQLDatabase("GESTION", "DEPSER") + " as b" +
                            " ON a.CODIGO = b.SERIE" +
                            " WHERE b.EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                            " AND b.DEPOSITO  = " + DB.SQLString(toLinea._Numero) +
                            " AND b.LETRA = " + DB.SQLString(toLinea._Letra) +
                            " AND b.LINEA = " + DB.SQLString(toLinea._LineaReal);

            if (bAbono)
            {
                sSQL = sSQL + " AND (a.NUM_VENT <> '' OR a.NUM_DEPO <> '' OR a.CLIENTE <> '') ";
            }
            else
            {
                sSQL = sSQL + " AND (a.NUM_VENT = '' AND a.NUM_DEPO = '' AND a.CLIENTE = '') ";
            }

            // If the query fails, bRes stays false and deletion is refused.
            bRes = DB.SQLExec(sSQL, ref dt);

            if (bRes)
            {
                // A COUNT query without GROUP BY returns exactly one row, so Rows[0] exists once
                // the query has succeeded.
                bRes = Convert.ToInt32(dt.Rows[0]["CONTA"]) == 0;
            }

            return bRes;
        }

        public bool _Show(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            bool lires = false;
            // Only the Unidades field opens the serials detail; for any other field the method
            // returns false and shows nothing. The error text is read from _Error_Message after
            // the window closes.
            if(teCampo==CampsDocVentaLin.Unidades)
            {
                LinVenDet<LinVenDetSeriesMontajes> loLinVenDetSeries=new LinVenDet<LinVenDetSeriesMontajes>();
                loLinVenDetSeries._Lineas = toLinea;
                loLinVenDetSeries._Load();
                loLinVenDetSeries._Show();
                tcMensajeError = _Error_Message;
                lires=true;
            }
            return lires;
        }

        public bool _ObtenerCosteLinea(Docsven.IDocVentaLin toLinea)
        {
            // No cost is supplied for these lines; the method always reports false.
            return false;
        }
        public bool _ObtenerSeriesPermitidas(ref System.Collections.Generic.List<string> tlisSeriesValidas)
        {
            // Both a missing line and a _Doc_Num that is not a string fall through to the failure
            // path.
            if (this._oDocLin != null && this._oDocLin._Doc_Num is string)
            {
                DataTable ldtTablaSeries = new DataTable();
                if (DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("COMUNES", "MODELO") +
                     " WHERE NUM_DEPO = " + DB.SQLString((string)this._oDocLin._Doc_Num) +
                     " AND ARTICULO = " + DB.SQLString(this._oDocLin._Articulo), ref ldtTablaSeries))
                {
                    // Stored codes are trimmed at the end so that a plain Contains check in
                    // _ComprobarValor can match a typed value.
                    tlisSeriesValidas = ldtTablaSeries.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").TrimEnd()).ToList();
                    if (tlisSeriesValidas is List<string> && tlisSeriesValidas.Count > 0)
                    {
                        return true;
                    }
                }                
            }

            // On failure, or when the deposit has no serials, the caller's list is replaced with
            // null.
            tlisSeriesValidas = null;
            return false;
        }

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            List<string> lliSeries = new List<string>();
            
            // When the line's deposit has serials, the value must be one of them. Otherwise it is
            // checked against the series master: the article must match, a normal line needs
            // _Disponible true, and a credit needs false, where false corresponds to the "dado de
            // baja" message. For example, tlAbono true with _Disponible false is accepted. A null
            // _Disponible means the serial does not exist.
            if (!_ObtenerSeriesPermitidas(ref lliSeries))
            {
                bool? lbDisponible = null;
                MontajeInfo mMontaje = new MontajeInfo(tcValor);
                
                if (!mMontaje._ValidarArticulo(toLinea))
                {
                    tcMensaje = "El montaje introducido no pertenece al artículo de la línea." + Environment.NewLine + "Montaje: " + tcValor;
                    return false;
                }
                
                lbDisponible = mMontaje._Disponible;

                if (lbDisponible.HasValue)
                {
                    if(!tlAbono)
                    {
                        if(lbDisponible == true)
                        {
                            return true;
                        }
                        else
                        {
                            tcMensaje = "El montaje introducido está dado de baja.";
                            return false;
                        }
                    }
                    else if(lbDisponible==false)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "El montaje introducido no está dado de baja.";
                        return false;
                    }
                }
                else
                {
                    tcMensaje = "El montaje introducido no existe.";
                    return false;
                }
                
            }
            else if(lliSeries.Contains(tcValor))
            {
                return true;
            }
            else
            {
                tcMensaje = "El montaje introducido no pertenece al depósito seleccionado.";
                return false;
            }
        }

        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            using (brinoria.serie.Montaje _montaje = new serie.Montaje(tcSerie, toLinea))
            {
                    // Either the caller's flag or the serial's own credit state sends the call
                    // down the credit-cancellation path. The using block disposes the Montaje
                    // afterwards.
                    if (tlAbono || (_montaje._EsUnAbono() == true))
                        return _montaje._Cancelar_Abono_Deposito_Venta();
                    else
                        return _montaje._Cancelar_Deposito_Venta();
            }
            
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDepser((IDocumentoLineaExtensiones)toLinea, ref tdtDatos, true, "");
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (brinoria.serie.Montaje montaje = new brinoria.serie.Montaje(tcSerie, toLinea))
            {
                // The serial is newly set on the line, so a credit records a credit deposit and
                // anything else creates a deposit link.
                if (montaje._EsUnAbono() == true)
                    return montaje._Abono_Deposito_Venta(toLinea);
                else
                    return montaje._Crear_Deposito_Venta(toLinea);
            }
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {

            // The credit decision is taken from the new serial's Montaje only and applied to both
            // serials.
            using (brinoria.serie.Montaje montaje = new brinoria.serie.Montaje(toSeries._NewVal.ToString(), toLinea))
            using (brinoria.serie.Montaje montaje2 = new brinoria.serie.Montaje(toSeries._OldVal.ToString(), toLinea))
            {
                bool resultado = false;
                if (montaje._EsUnAbono() == true)
                {
                    // The old serial is cancelled before the new one is recorded. Because the new
                    // call is the left operand of &&, it runs even when the cancel failed; for
                    // example, a failed cancel followed by a successful create returns false while
                    // the new link is still written.
                    resultado = montaje2._Cancelar_Abono_Deposito_Venta();
                    resultado = montaje._Abono_Deposito_Venta(toLinea) && resultado;
                }
                else
                {
                    resultado = montaje2._Cancelar_Deposito_Venta();
                    resultado = montaje._Crear_Deposito_Venta(toLinea) && resultado;
                }
                return resultado;
            }
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (brinoria.serie.Montaje montaje = new brinoria.serie.Montaje(tcSerie, toLinea))
            {
                // The serial has been cleared from the line, so only a cancellation is performed,
                // credit or normal according to the Montaje.
                if (montaje._EsUnAbono() == true)
                    return montaje._Cancelar_Abono_Deposito_Venta();
                else
                    return montaje._Cancelar_Deposito_Venta();
            }
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            frmVentaSeriesMontajes frmDepositos = new frmVentaSeriesMontajes();
            // toPadre must be a LinVenDet<LinVenDetSeriesMontajes>, or the cast throws. Automatic
            // mode is offered only when this instance is not a credit. The method returns true
            // whatever happens in the dialog.
            frmDepositos._LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            frmDepositos._ActivarAutomatico = _EsUnAbono() == false;
            frmDepositos._ShowDialog();
            return true;
        }
         
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmVentaSeriesMontajes frmDepositos = new frmVentaSeriesMontajes();
            // This is the same flow as the previous overload, with the form's read-only state
            // taken from the caller.
            frmDepositos._ReadOnly = tlReadOnly;
            frmDepositos._LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            frmDepositos._ActivarAutomatico = _EsUnAbono() == false;
            frmDepositos._ShowDialog();
            return true;
        }

        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea)
        {
            // This overload does not set _Serie, so the update uses the serial already held by the
            // instance.
            return _ActualizarPosicionTabla_Depser(tcNumero, toLinea);
        }

        public bool _Operacion_Permitida(Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            if (teCampo == CampsDocVentaLin.Articulo)
            {
                // Only a real change of article is refused; re-entering the same code passes. The
                // comparison is case-sensitive, and a toValue that is not a string makes the cast
                // throw.
                if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";

                    return false;
                }
            }
                return true;
        }

        public bool _Update(Docsven.IDocVentaCab toCabecera, IEnumerable<Docsven.IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
        {
            // Header changes are accepted without any action on the serials.
            return true;
        }


        #endregion

    }
}
