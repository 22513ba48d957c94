/*
 * Keeps the serial numbers of purchase order (pedido) and proposal (propuesta) lines in memory, in
 * a TraspasoSeriesInfo held in the line's _Traspasar_Extensiones, instead of writing serial
 * records. Each save method fetches that object through Obtener_Lista_Extensiones, which creates
 * one when none is stored. It then adds or removes serial strings and writes the object back
 * through Actualizar_Lista_Extensiones. _ConsultarDatos turns the list into numbered rows, and
 * _Delete removes entries from it. _ComprobarValor checks a typed serial against the serial's
 * known state before it is saved, and _Show opens a return form or a management form depending on
 * the sign of the line's units.
 */
namespace brinoria.serie
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Threading;
    using System.Collections.Generic;

    using brinoria.db;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.docscompra;
    using brinoria.docventatpv;

    /// <summary>
    /// Su uso va destinado a los documentos de compra que no requieren un alta de serie,
    /// pero si que usan alguna de sus funcionalidades.
    /// </summary>
    public class SerieDocCompraSinSerie : Serie, ILinVenDetOperable
    {
        #region ===> CONSTRUCTORES

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public SerieDocCompraSinSerie() : base() { }

        /// <summary>
        /// Constructor simplificado con el número de serie
        /// </summary>
        /// <param name="tcSerie">Número de serie</param>
        /// <param name="toDocumentoLin">Línea del documento</param>
        public SerieDocCompraSinSerie(string tcSerie, IDocumentLinea toDocumentoLin = null) : base(tcSerie, toDocumentoLin) { }

        #endregion ===> CONSTRUCTORES
        #region ===> METODOS INTERFAZ

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // No restricted set of serials is offered to the caller, and the list passed in is
            // left untouched.
            return false;
        }

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? llDisponible = null;
            SerieInfo loInfo = new SerieInfo(tcValor);
            // _Disponible is a nullable bool, and the checks below read its three states apart:
            // null for a serial with no known state, true for available, false otherwise.
            llDisponible = loInfo._Disponible;

            // For a purchase (not a return), any known state, true or false, rejects the serial,
            // so only a serial whose availability is null can be bought in.
            if (!tlAbono)
            {
                //Se comprueba si la serie existe
                if (llDisponible != null)
                {
                    tcMensaje = String.Format("La serie introducida ya existe." + Environment.NewLine + "Serie: {0}", tcValor);
                    return false;
                }

                return true;
            }

            //La serie tiene que estar validada, estar dada de baja y ser de el mismo proveedor para poder dar un abono            
            if (!loInfo._ValidarArticulo(toLinea))
            {
                tcMensaje = String.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
                return false;
            }

            // For a return, the serial must first belong to the line's article, then be available
            // (true), then share the line's supplier. toLinea is passed with an as cast, so a line
            // that is not an IDocCompraLin reaches _TieneIgualProveedor as null.
            if (llDisponible == true)
            {
                if (_TieneIgualProveedor(toLinea as IDocCompraLin, tcValor))
                {
                    return true;
                }
                else
                {
                    tcMensaje = String.Format("La serie introducida no pertenece a este proveedor." + Environment.NewLine + "Serie: {0}", tcValor);
                    return false;
                }
                
            }

            // Reached when availability is false or null, so both states get this same message.
            tcMensaje = String.Format("La serie introducida está dada de baja." + Environment.NewLine + "Serie: {0}", tcValor);
            return false;
        }

        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format($"SerieDocCompraSinSerie => Ejecutando _Delete en thread {Thread.CurrentThread.ManagedThreadId}."));
            TraspasoSeriesInfo loExtensiones = null;
            Boolean llBorrado = default;

            // Only pedido and propuesta lines carry the list. With any other line type
            // loExtensiones stays null and the method returns false.
            if(toLinea is ewDocCompraLinPEDIDO pedido)
            {
                loExtensiones = pedido._Traspasar_Extensiones as TraspasoSeriesInfo;
            }
            else if(toLinea is ewDocCompraLinPROPUESTA propuesta)
            {
                loExtensiones = propuesta._Traspasar_Extensiones as TraspasoSeriesInfo;
            }

            if(loExtensiones != null)
            {
                // The result is whether the serial was found in the list.
                llBorrado = loExtensiones._Series.Remove(tcSerie);
            }

            return llBorrado;
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format($"SerieDocCompraSinSerie => Ejecutando _ConsultarDatos en thread {Thread.CurrentThread.ManagedThreadId}."));
            TraspasoSeriesInfo loExtensiones = null;
            Boolean lbResult = true;

            DataColumn numero = new DataColumn("NUMERO", typeof(int));
            DataColumn serie = new DataColumn("SERIE", typeof(String));
            DataColumn garantia = new DataColumn("GARANTIA", typeof(DateTime));
            // The columns are added to the caller's table on every call, so it must not already
            // contain NUMERO, SERIE or GARANTIA, or DataColumnCollection throws
            // DuplicateNameException.
            tdtDatos.Columns.AddRange(new DataColumn[] { numero, serie, garantia });

            if (toLinea is ewDocCompraLinPEDIDO pedido)
            {
                loExtensiones = pedido._Traspasar_Extensiones as TraspasoSeriesInfo;
            }
            else if (toLinea is ewDocCompraLinPROPUESTA propuesta)
            {
                loExtensiones = propuesta._Traspasar_Extensiones as TraspasoSeriesInfo;
            }

            if (loExtensiones != null)
            {
                // Rows are numbered from 1 in list order, and all of them get the single warranty
                // date stored for the line. For example, series A and B give (1, A, g) and (2, B,
                // g).
                int i = 1;
                //Se monta el vector de series
                foreach (String lcSerie in loExtensiones._Series)
                {
                    DataRow nueva = tdtDatos.NewRow();
                    nueva["NUMERO"]     = i;
                    nueva["SERIE"]      = lcSerie;
                    nueva["GARANTIA"]   = loExtensiones._Garantia;
                    tdtDatos.Rows.Add(nueva);
                    ++i;
                }
            }

            return lbResult;
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {            
            TraspasoSeriesInfo loLista   = null;
            bool lbResult                = true;

            // A new, empty info is returned when the line stores none, so the first serial of a
            // line starts a fresh list.
            loLista = Obtener_Lista_Extensiones(toLinea);

            if (loLista != null)
            {         
                //Si es la primera nos interesa la garantia
                if(loLista._Series.Count == 0)
                {
                    // The warranty is taken from sender only when the list is empty, that is, for
                    // the first serial. On that call sender must be a LinVenDetSeries, or the cast
                    // throws.
                    loLista._Garantia = ((LinVenDetSeries)sender)._Garantia;
                }

                // A serial already in the list is not added again, and the method still returns
                // true.
                if (!loLista._Series.Contains(tcSerie))
                {
                    loLista._Series.Add(tcSerie);
                }
            }

            // Writing back attaches a newly created info to pedido and propuesta lines. For other
            // line types the call does nothing, so the list built here is not kept.
            Actualizar_Lista_Extensiones(toLinea, loLista);

            return lbResult;
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            TraspasoSeriesInfo loLista   = null;
            bool llResult                = false;

            loLista = Obtener_Lista_Extensiones(toLinea);

            if (loLista != null)
            {                
                //Si es la primera nos interesa la garantia
                if (loLista._Series.Count == 0)
                {
                    loLista._Garantia = ((LinVenDetSeries)sender)._Garantia;
                }

                // The result reflects only whether the old serial was found. The new serial is
                // added even when the old one was missing, but never twice. For example, [A, B]
                // with old A and new B becomes [B] and returns true.
                llResult = loLista._Series.Remove(toSeries._OldVal.ToString());

                if(!loLista._Series.Contains(toSeries._NewVal.ToString()))
                {
                    loLista._Series.Add(toSeries._NewVal.ToString());
                }
            }

            Actualizar_Lista_Extensiones(toLinea, loLista);

            return llResult;
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            TraspasoSeriesInfo loLista   = null;
            bool llResult                = false;

            loLista = Obtener_Lista_Extensiones(toLinea);

            if (loLista != null)
            {
                // Returns false when the serial was not in the list, and the list is left as it
                // was.
                llResult = loLista._Series.Remove(tcSerie);
            }

            Actualizar_Lista_Extensiones(toLinea, loLista);

            return llResult;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            // Negative units mark a return line, which opens the COMSERIE return form with
            // automatic mode off. A null line, zero units or positive units open the serial
            // management form.
            if(toLinea != null && toLinea._Unidades < 0)
            {
                //Series de compras que operan para el abono
                brinoria.serie.Forms.frmVentaSeries loForm =
                    new brinoria.serie.Forms.frmVentaSeries()
                    {
                        _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre,
                        _Pantalla = "COMSERIE",
                        Text = "Abono de series en compras",
                        _ActivarAutomatico = false                        
                    };

                loForm._ShowDialog();
            }
            else
            {
                //Series de venta
                brinoria.serie.Forms.frmGesSerie loForm = new brinoria.serie.Forms.frmGesSerie();
                loForm._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;

                //En las ventas se deben mostrar las fechas en negro
                loForm.Shown += (object s, EventArgs e) =>
                {
                    // Runs from the form's Shown event, so the initial line dates are set once the
                    // dialog is first displayed rather than before it opens.
                    loForm.EstablecerFechaInicialLineas(null);
                };

                loForm._ShowDialog();
            }

            return true;
        }

        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            // Same choice of form as the overload above, with tlReadOnly passed to whichever form
            // is opened.
            Trace.WriteLineIf(Debugger.IsAttached, String.Format($"SerieDocCompraSinSerie => Ejecutando _Show en thread {Thread.CurrentThread.ManagedThreadId}."));
            if (toLinea != null && toLinea._Unidades < 0)
            {
                //Series de compras que operan para el abono
                brinoria.serie.Forms.frmVentaSeries loForm =
                    new brinoria.serie.Forms.frmVentaSeries()
                    {
                        _ReadOnly = tlReadOnly,
                        _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre,
                        _Pantalla = "COMSERIE",
                        Text = "Abono de series en compras",
                        _ActivarAutomatico = false
                    };

                loForm._ShowDialog();
            }
            else
            {
                //Series de venta
                brinoria.serie.Forms.frmGesSerie loForm =
                    new brinoria.serie.Forms.frmGesSerie()
                    {
                        _ReadOnly = tlReadOnly,
                        _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre
                    };

                loForm.Shown += (object s, EventArgs e) =>
                {
                    loForm.EstablecerFechaInicialLineas(null);
                };

                loForm._ShowDialog();
            }

            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // Serials here live only in the line's in-memory list, so there is no table position
            // to update and success is reported.
            return true;
        }

        #endregion ===> IDataAccessObject  Interface
        #region HELPER
        private static void Actualizar_Lista_Extensiones(IDocumentLinea toLinea, TraspasoSeriesInfo tlisSeleccionadas)
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format($"SerieDocCompraSinSerie => Ejecutando Actualizar_Lista_Extensiones en thread {Thread.CurrentThread.ManagedThreadId}."));

            if (toLinea is ewDocCompraLinPEDIDO pedido)
            {
                pedido._Traspasar_Extensiones = tlisSeleccionadas;
            }
            else if (toLinea is ewDocCompraLinPROPUESTA propuesta)
            {
                propuesta._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        private static TraspasoSeriesInfo Obtener_Lista_Extensiones(IDocumentLinea toLinea, bool tlCrearSiEsNull = true)
        {
            Trace.WriteLineIf(Debugger.IsAttached, String.Format($"SerieDocCompraSinSerie => Ejecutando Obtener_Lista_Extensiones en thread {Thread.CurrentThread.ManagedThreadId}."));
            TraspasoSeriesInfo loExtensiones = null;
            // True only for pedido or propuesta lines. It is stored as _FuturaSerie on whatever
            // info is returned, including a new one made for another line type, where it is false.
            Boolean lbEsContratoEnCompras = toLinea is ewDocCompraLinPEDIDO || toLinea is ewDocCompraLinPROPUESTA;

            if (toLinea is ewDocCompraLinPEDIDO pedido)
            {
                loExtensiones = pedido._Traspasar_Extensiones as TraspasoSeriesInfo;
            }
            else if (toLinea is ewDocCompraLinPROPUESTA propuesta)
            {
                loExtensiones = propuesta._Traspasar_Extensiones as TraspasoSeriesInfo;
            }

            // With the default tlCrearSiEsNull, callers in this class always receive an info
            // object, even for lines that cannot store it.
            if(loExtensiones == null && tlCrearSiEsNull)
            {
                loExtensiones = new TraspasoSeriesInfo();
            }

            loExtensiones._FuturaSerie = lbEsContratoEnCompras;

            return loExtensiones;
        }        

        #endregion HELPER
    }
}
