/*
 * Keeps the serials of a sales line, for lines whose serials need no stock record, in a list held
 * by the line's _Traspasar_Extensiones. Only obveVanLinPED and obveVanLinPRESUP lines hold such a
 * list. For any other line the read helper hands back a fresh empty list (or null when asked not
 * to create one), and the write helper does nothing. Each save method reads the list, changes it
 * and writes it back. _ComprobarValor checks a typed serial against its database record through
 * SerieInfo before it is saved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using System.Data; using brinoria.docventatpv; using static brinoria.docsven.Docsven;

namespace brinoria.serie
{
    /// <summary>
    /// Implementación de Serie para el tratamiento de la asignación de series con la propiedad SinSerie activa.
    /// </summary>
    public class SerieDocVentaSinSerie : Serie, ILinVenDetOperable
    {
        #region CONSTRUCTORES

        /// <summary>
        /// Constructor vacío.
        /// </summary>
        public SerieDocVentaSinSerie()
        {
        }

        /// <summary>
        /// Constructor con serie y línea de documento.
        /// </summary>
        /// <param name="tcSerie">Número de serie</param>
        /// <param name="toDocumentoLin">Línea de documento</param>
        public SerieDocVentaSinSerie(string tcSerie, IDocumentLinea toDocumentoLin = null)
            : base(tcSerie, toDocumentoLin)
        {
        }

        #endregion

        #region INTERFAZ ILinVenDetOperable

        #region MÉTODOS

        /// <summary>
        /// No set of allowed serials is offered, so the caller gets false and the list passed in is
        /// left untouched.
        /// </summary>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            //En un principio solo se utiliza cuando tenemos inmovilizado activado.
            return false;
        }
        
        /// <summary>
        /// Checks run in a fixed order: article, then warehouse, then stock state, and the first
        /// failure sets tcMensaje and returns false. A blank tcValor skips the database lookup, so
        /// _Disponible stays null and the serial is reported as not existing.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            SerieInfo loSerie = new SerieInfo(tcValor);
            // Validamos el artículo y el almacén...
            if (!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
                return false;
            }
            // For an obveVanLinPRESUP line this check passes whatever warehouse the serial is in.
            if (!loSerie._ValidarAlmacen(toLinea))
            {
                tcMensaje = string.Format("La serie introducida no se encuentra en el almacén del documento." + Environment.NewLine + "Serie: {0}", tcValor);
                return false;
            }
            // Consultamos si está en Stock o si es un abono para validar el cliente..
            bool? llDisponible = loSerie._Disponible;
            // Null means the lookup found no row for the serial, which falls through to the "no
            // existe" message below.
            if (llDisponible != null)
            {
                // On a sale the serial must still be in stock. On a credit (tlAbono) it must
                // already be out of stock and belong to the line's customer.
                if (!tlAbono)
                {
                    if (llDisponible == true)
                    {
                        return true;
                    }
                    tcMensaje = "La serie introducida está dada de baja.";
                    return false;
                }


                else
                {
                    if (llDisponible == false)
                    {
                        // A line that is not an IDocVentaLin arrives here as null and fails the
                        // check. When the global variable wl_serasigcli is true, any non-null
                        // sales line passes.
                        if (!loSerie._ValidarCliente(toLinea as IDocVentaLin))
                        {
                            tcMensaje = string.Format("La serie introducida no pertenece a este cliente." + Environment.NewLine + "Serie: {0}", tcValor);
                            return false;
                        }
                        return true;
                    }

                    tcMensaje = "La serie introducida no está dada de baja.";
                    return false;
                }
            }
            tcMensaje = "La serie introducida no existe.";
            return false;
        }

        /// <summary>
        /// Passes false so that no list is created just to be searched. The result is false when
        /// the line type holds no list or the serial is not in it. Unlike the _Save methods, the
        /// list is not written back.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            var collection = Obtener_Lista_Extensiones(toLinea, false);
            bool llOk = collection != null && collection.Remove(tcSerie);
            return llOk;
        }

        /// <summary>
        /// Adds NUMERO and SERIE to the caller's table, so the table must not already have columns
        /// with those names. The method returns true even when there are no serials.
        /// </summary>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            List<string> collection = null;
            bool llRetorno = true;

            DataColumn loNumero = new DataColumn("NUMERO", typeof(int));
            DataColumn loSerie = new DataColumn("SERIE", typeof(string));

            tdtDatos.Columns.AddRange(new DataColumn[] { loNumero, loSerie });
            collection = Obtener_Lista_Extensiones(toLinea);

            if (collection != null)
            {
                // NUMERO is the 1-based position in the list: a list holding "A" and "B" gives the
                // rows (1, "A") and (2, "B").
                int i = 1;
                foreach (string loSerieVenta in collection)
                {
                    DataRow row = tdtDatos.NewRow();
                    row["NUMERO"] = i;
                    row["SERIE"] = loSerieVenta;
                    tdtDatos.Rows.Add(row);
                    i++;
                }
            }

            return llRetorno;
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("SerieDocVentaSinSerie => Ejecutando _Save_NullToValue en thread {0}.", Thread.CurrentThread.ManagedThreadId));
            List<string> collection = null;
            bool llresul = true;

            collection = Obtener_Lista_Extensiones(toLinea);

            // Adding only when the serial is absent keeps each serial in the list once.
            if (!collection.Contains(tcSerie))
            {
                collection.Add(tcSerie);
            }

            // For line types other than obveVanLinPED and obveVanLinPRESUP this write does
            // nothing, yet the method still returns true.
            Actualizar_Lista_Extensiones(toLinea, collection);

            return llresul;
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            List<string> collection = null;
            collection = Obtener_Lista_Extensiones(toLinea);

            // The result reports only whether the old value was found. The new value is added
            // whether or not that removal succeeded.
            bool llOk = collection.Remove(toSeries._OldVal.ToString());
            if (!collection.Contains(toSeries._NewVal.ToString()))
            {
                collection.Add(toSeries._NewVal.ToString());
            }

            Actualizar_Lista_Extensiones(toLinea, collection);

            return llOk;
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            List<string> collection = null;
            collection = Obtener_Lista_Extensiones(toLinea);
            if (collection == null)
            {
                collection = new List<string>();
            }
            // The result is false when the serial was not in the list, and the list is written
            // back either way.
            bool llOk = collection.Remove(tcSerie);

            Actualizar_Lista_Extensiones(toLinea, collection);

            return llOk;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeries loForm = new brinoria.serie.Forms.frmVentaSeries();
            // toPadre must be a LinVenDet<LinVenDetSeries>, or the cast throws. The method returns
            // true whatever the user does in the dialog.
            loForm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loForm._ShowDialog();
            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeries loForm = new brinoria.serie.Forms.frmVentaSeries();
            loForm._ReadOnly = tlReadOnly;
            loForm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            loForm._ShowDialog();
            return true;
        }

        /// <summary>
        /// No position is kept for these serials, so there is nothing to update.
        /// </summary>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            return true;
        }
        
        #endregion

        #endregion

        #region MÉTODOS PRIVADOS
        /// <summary>
        /// Writes the list back only for the two line types that hold one. Any other line is left
        /// unchanged.
        /// </summary>
        private static void Actualizar_Lista_Extensiones(IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("SerieDocVentaSinSerie => Ejecutando Actualizar_Lista_Extensiones en thread {0}.", Thread.CurrentThread.ManagedThreadId));
            if (toLinea is obveVanLinPED)
            {
                ((obveVanLinPED)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
            else if (toLinea is obveVanLinPRESUP)
            {
                ((obveVanLinPRESUP)toLinea)._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        /// <summary>
        /// Returns the line's list as it is. If the line type holds none, or the stored value is
        /// not a List&lt;string&gt;, it returns a new empty list when tlCrearSiEsNull is true and
        /// null otherwise.
        /// </summary>
        private static List<string> Obtener_Lista_Extensiones(IDocumentLinea toLinea, bool tlCrearSiEsNull = true)
        {
            Trace.WriteLineIf(Debugger.IsAttached, string.Format("SerieDocVentaSinSerie => Ejecutando Obtener_Lista_Extensiones en thread {0}.", Thread.CurrentThread.ManagedThreadId));
            List<string> collection = null;
            if (toLinea is obveVanLinPED)
            {
                collection = ((obveVanLinPED)toLinea)._Traspasar_Extensiones as List<string>;
            }
            else if (toLinea is obveVanLinPRESUP)
            {
                collection = ((obveVanLinPRESUP)toLinea)._Traspasar_Extensiones as List<string>;
            }
            if (collection == null && tlCrearSiEsNull)
            {
                collection = new List<string>();
            }
            return collection;
        }
        #endregion
    }
}
