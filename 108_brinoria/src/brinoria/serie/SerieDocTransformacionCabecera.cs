using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using brinoria.db;
using System.Data;
using brinoria.interficies;
using brinoria.ewbase;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
namespace brinoria.serie
{
    /// <summary>
    /// Clase que gestiona las series de las transformaciones
    /// </summary>
    public class SerieDocTransformacionCabecera : Serie, interficies.IFabricacionExtendidas , ILinVenDetOperable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SerieDocTransformacionCabecera()
        {
        }
        /// <summary>
        /// Constructor con 2 parámetros
        /// </summary>
        /// <param name="tcSerie">Código serie</param>
        /// <param name="toDocVentaLin">Línea del albarán de transformación</param>
        public SerieDocTransformacionCabecera(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin)
        {

        }

        /// <summary>
        /// Método que elimina las series asociadas a una línea
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _Delete(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            bool llResult = _Eliminar_Series_Transser(toLinea);
            return llResult;

        }

        /// <summary>
        /// Método que abre el formulario de series asociadas a una linea determinada
        /// </summary>
        /// <param name="toLinea">Línea actual</param>
        /// <param name="tcMensajeError">Variable dónde se procesará el mensaje de error</param>
        /// <returns></returns>
        /// 
        public bool _Show(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llResult = false;
            switch (teCampo)
            {
                case eCampoDocumentLinea.Unidades:
                    docventatpv.LinVenDet<LinVenDetSeries> loLinSeries = CargarDatosLinea(toLinea);
                    //Controlar el ReadOnly. Solamente se puede trabajar con el formulario de series, en modo lectura.
                    //(pueda que tenga stock suficiente o se este recomponiendo la línea,null)
                    if (toValue == null)
                        this._ReadOnly = true;
                    if (!_ReadOnly && ((AlbaranTransformacion)toLinea)._Validar_Solo_Lectura())
                        this._ReadOnly = true;

                    if (this._ReadOnly)
                        loLinSeries._Show(true);
                    else
                        loLinSeries._Show();

                    // The sign follows the line: a negative line expects minus one unit per
                    // serial, e.g. three serials on a negative line give -3.
                    decimal lnQuantity = 1;
                    if (toLinea._Unidades < 0)
                        lnQuantity = -1;
                    // Al modificar las unidades la ventana de series modifica el campo _privateUnidades de la línea sin actualizar,
                    // por lo que lo que es necesario actualizar la línea si algún control desde el evento Width de la línea necesita _privateUnidades ya actualizado.
                    // En base a la forma que tiene X3 de actualizar, se actualiza aquí si la ventana ha actualizado las unidades.
                    if (toLinea._Unidades != (lnQuantity * loLinSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))))
                    {
                        var lcampos = new Dictionary<string, object>();

                        decimal lnSerieCount = loLinSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));

                        // The serial count is written to SALIDA silently so later handlers see the
                        // updated quantity without raising line events.
                        lcampos.Add("SALIDA", lnQuantity * lnSerieCount);
                        toLinea._UpdateSilent(lcampos);
                    }

                    tcMensajeError = _Error_Message;
                    llResult = true;

                    // With the new cost calculation, cost is recomputed from the serials actually
                    // assigned after the form closes.
                    if (_llNuevoCalculo)
                    {
                        var lclistaCodigos = loLinSeries._lisCodigos
                                         .Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))
                                         .Select(s => s._Codigo)
                                         .ToList();
                        AplicarCostesEspecificosLinea(toLinea, lclistaCodigos, "PC", restablecerSiNoHaySeries: false, usarEwCampo: true);
                    }
                    break;
                case eCampoDocumentLinea.Coste:
                    if (_llNuevoCalculo)
                    {
                        // A line with zero units has no serials to cost, so the cost is left as
                        // is.
                        if (!toLinea._Unidades.Equals(0))
                        {
                            var lclistaCodigos = CargarDatosLinea(toLinea)._lisCodigos
                                     .Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))
                                     .Select(s => s._Codigo)
                                     .ToList();
                            AplicarCostesEspecificosLinea(toLinea, lclistaCodigos, "PC", restablecerSiNoHaySeries: false, usarEwCampo: true);
                        }
                    }
                    break;
            }
            return llResult;
        }

        /// <summary>
        /// Carga los datos de una línea para poder tratar las series
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        private docventatpv.LinVenDet<LinVenDetSeries> CargarDatosLinea(IDocLineaFabricacion toLinea)
        {
            var loLinSeries = new docventatpv.LinVenDet<LinVenDetSeries>();
            loLinSeries._Lineas = toLinea;
            loLinSeries._Load();
            return loLinSeries;
        }

        public bool _Update(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        /// <summary>
        /// Método para determinar si la línea de fabricacion se puede borrar o no
        /// </summary>
        /// <param name="loLinea"></param>
        /// <returns></returns>
        public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        /// <summary>
        /// Método que permite saber si para el documento y línea actual se permite lanzar la ventana de series o no
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            //En principio siempre se podrá abrir la ventana de series
            return true;
        }

        /// <summary>
        /// Método que devuelve las series asociadas a una transformación
        /// </summary>
        /// <param name="loLinea"></param>
        /// <param name="tdtResultados"></param>
        /// <returns></returns>
        public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            return _ConsultarTransser(toLinea, ref tdtResultados);
        }

        /// <summary>
        /// Método que permite saber si una línea de una orden de transformación es válida
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="teCampo"></param>
        /// <param name="toValue"></param>
        /// <param name="tcMensajeRespuesta"></param>
        /// <returns></returns>
        public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            bool loResultado = true;
            switch (teCampo)
            {
                case eCampoDocumentLinea.Articulo:
                    // Changing the header article is blocked only when units are already assigned;
                    // the same article or zero units passes.
                    if (string.Compare(toLinea._Articulo, (string)toValue) != 0)
                    {
                        if (toLinea._Unidades != decimal.Zero)
                        {
                            tcMensajeRespuesta = "No se puede modificar el artículo de la cabecera, porque existen unidades asignadas.";
                            loResultado = false;
                        }
                   }
                    break;
            }
            return loResultado;

        }
        /// <summary>
        /// Calcular el coste de una línea según el coste de sus series asociadas.
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            /* Este código añadido es un check del trigger GSL1_IMPORTE_PROG_TERC_BI_ARTICULO_AFTER_UPDATE
             * El problema es que si el trigger se lanza por el UPDATE de la línea con el coste, es click
             * siguiente pulsado sobre el botón registrar, el importe del coste no ha acabado de guardarse y el 
             * coste resultante de la consulta es erróneo. 
             * Llegados a este punto daba igual cuantas veces se pulsase el botón registrar que no se 
             * actualizaba el coste.
             * Ahora se chequea que el trigger ha terminado para relanzar el código que mira de calcular el coste.
             * No termino de entender si el trigger empieza lanzando el evento DESPUES o ANTES de tener el coste 
             * en la tabla del producto programado.
             * No se ha parado el proceso del trigger porque realiza más cosas que calcula el coste.
             */
            Stopwatch swCheck = new Stopwatch();
            swCheck.Start();
            // Busy-waits until no line processes are running so the cost read below sees the saved
            // value; after 10 seconds it gives up and continues with whatever is stored.
            while (!docventatpv.ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea))
            {
                if (swCheck.ElapsedMilliseconds > 10000)
                {
                    Trace.WriteLineIf(Debugger.IsAttached, $"SerieDocTransformacion => _ObtenerCosteLinea => Espera demasiado larga: {swCheck.ElapsedMilliseconds}, saltando control");
                    break;
                }
            }
            swCheck.Stop();
            DataTable ldtDatos = new DataTable();
            if (_Obtener_Detalle(toLinea, ref ldtDatos) && ldtDatos.Rows.Count > 0)
            {
                decimal lnCostePorSerie = 0.0M;
                // Serial codes are trimmed and blanks skipped so each distinct serial's cost is
                // looked up once per row.
                var lcodenSeries = ldtDatos.AsEnumerable()
                                            .Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("SERIE")))
                                            .Select(loEle => loEle.Field<string>("SERIE").TrimEnd())
                                            .ToList();
                if (lcodenSeries.Any())
                {
                    lcodenSeries.ForEach(lcSerie =>
                    {
                        lnCostePorSerie += new Serie(lcSerie)._Coste();
                    });
                    // A total of zero leaves the line cost untouched and returns false.
                    if (lnCostePorSerie != 0.0M)
                    {
                        // Unit cost is the mean of the serial costs, e.g. costs 10, 20 and 30 give
                        // 20.
                        toLinea._Coste = lnCostePorSerie / (lcodenSeries.Count != 0 ? lcodenSeries.Count : 1);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Realiza las operaciones de cierre de la orden de transformación
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            if (!deshacerCierre)
            {
                // Cost is updated only when closing; undoing a close leaves it alone.
                _Actualizar_Coste(toLinea);
            }
            return true;
        }

        #region "Operaciones series Transser"
        /// <summary>
        /// Eliminar las series relacionadas con el documento Transser
        /// </summary>
        /// <param name="cTempId"></param>
        /// <returns></returns>
        private bool _Eliminar_Series_Transser(brinoria.interficies.IDocumentLinea toLinea)
        {
            var loLinSeries = new docventatpv.LinVenDet<LinVenDetSeries>();
            loLinSeries._Lineas = toLinea;
            loLinSeries._Load();
            return loLinSeries._Delete();
        }
        /// <summary>
        /// Método que sobrecarga el de la clase base considerando el numero de documento y su letra
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tnLinea"></param>
        /// <param name="tdDatos"></param>
        /// <returns></returns>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable tdDatos)
        {
            string lcCSql = string.Empty;

            // LINEA is fixed at 0 because rows are matched by document and article, not by line
            // number; the join keeps serials without a purchase record.
            lcCSql =
                    "SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, 0 AS LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, DOCUMENTO.ARTICULO, DOCUMENTO.FECHALOG, COMPRAS.GARANTIA " + Environment.NewLine +
                    "FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + " DOCUMENTO " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                    "WHERE DOCUMENTO.EMPRESA = " + DB.SQLString(tcEmpresa) + Environment.NewLine +
                    " AND DOCUMENTO.ALBARAN  = " + DB.SQLString(tcNumero) + Environment.NewLine +
                    " AND DOCUMENTO.ARTICULO = " + DB.SQLString(_oDocLin._Articulo);

            return DB.SQLExec(lcCSql, ref tdDatos);
        }

        /// <summary>
        /// Consulta las series de la transformación asociadas a la línea
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="tdtDatos"></param>
        /// <param name="tlFiltrarLineas"></param>
        /// <param name="tcSerie"></param>
        /// <returns></returns>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcSql = string.Empty;
            bool loRet = false;
            // A null line yields false with the table untouched.
            if (toLinea == null)
                return loRet;
            lcSql =
                    "SELECT DOCUMENTO.EMPRESA, DOCUMENTO.ALBARAN, 0 AS LINEA, DOCUMENTO.SERIE, DOCUMENTO.LOTE, DOCUMENTO.UBICA, DOCUMENTO.NUMERO, DOCUMENTO.MODELO, DOCUMENTO.ARTICULO, DOCUMENTO.FECHALOG, COMPRAS.GARANTIA " + Environment.NewLine +
                    "FROM " + DB.SQLDatabase("GESTION", "TRANSSER") + " DOCUMENTO " + Environment.NewLine +
                    "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON DOCUMENTO.SERIE = COMPRAS.SERIE " + Environment.NewLine +
                    "WHERE DOCUMENTO.EMPRESA = " + DB.SQLString(toLinea._Empresa) + Environment.NewLine +
                    " AND DOCUMENTO.ALBARAN  = " + DB.SQLString(toLinea._Numero) + Environment.NewLine +
                    " AND DOCUMENTO.ARTICULO = " + DB.SQLString(toLinea._Articulo) + Environment.NewLine;
            // An empty or blank serial returns every serial of the article in the document.
            if (!string.IsNullOrWhiteSpace(tcSerie))
                lcSql += " AND DOCUMENTO.SERIE   = " + DB.SQLString(tcSerie);
            loRet = DB.SQLExec(lcSql, ref tdtDatos);
            return loRet;
        }
        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Transser(tcNumero, toLinea);
        }

        /// <summary>
        /// Obtiene las series válidas para las series que aplican.
        /// </summary>
        /// <param name="tlisSeriesValidas">Lista de series válidas</param>
        /// <returns></returns>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        /// <summary>
        /// Método sobrecargado que permite comprobar la validez del valor introducido en una celda de la tabla
        /// de series
        /// </summary>
        /// <param name="toLinSenViSeries"></param>
        /// <param name="tcValor"></param>
        /// <param name="tlAbono"></param>
        /// <param name="lo_LisMensajes"></param>
        /// <returns></returns>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? loRetBool;

            var loSerie = new SerieInfo(tcValor);
            loRetBool = null;
            // Checks run in order article, warehouse, then availability, and the first failure
            // sets the message.
            if (!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = "La serie introducida no pertenece al artículo de la línea."+Environment.NewLine+ " Serie: " + tcValor;
                return false;
            }
            if (!loSerie._ValidarAlmacen(toLinea))
            {
                tcMensaje = "La serie introducida no se encuentra en el almacén de la línea." + Environment.NewLine + "Serie: " + tcValor;
                return false;
            }
            // Null availability means the serial does not exist; false means it has been
            // deregistered.
            if ((loRetBool = loSerie._Disponible).HasValue)
            {
                if (loRetBool == true)
                    return true;
                tcMensaje = "La serie introducida está dada de baja.";
                return false;
            }
            tcMensaje = "La serie introducida no existe.";
            return false;
        }

        /// <summary>
        /// Método sobrecargado que realiza la eliminación de una serie soportada por un documento del tipo Transser
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <param name="toLinea"></param>
        /// <param name="tlAbono"></param>
        /// <param name="tlBorrar"></param>
        /// <param name="sender"></param>
        /// <returns></returns>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            using (var loSerie = new SerieDocTransformacionCabecera(tcSerie, toLinea))
            {
                return loSerie.CancelarConsumirSerieEnTransformacion();
            }
        }

        /// <summary>
        /// Sobrecarga el método de acceso a datos al no pasarle el número de documento ni particularizar por series concretas
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="tdtDatos"></param>
        /// <returns></returns>
        public bool _ConsultarDatos(brinoria.interficies.IDocLineaFabricacion toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        #endregion

        /// <summary>
        /// Permite guardar el valor para la propiedad de Nulo a Valor
        /// </summary>
        /// <param name="tcSerie"></param>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new SerieDocTransformacionCabecera(tcSerie, toLinea))
                return loSerie.ConsumirSerieEnTransformacion(toLinea);

        }

        /// <summary>
        /// Hacer los movimientos necesarios sobre la serie por modificar, en el momento que el usuario cambia el codigo de una serie existente en base de datos .
        /// Si ya se disponia de una serie, hay que dar de baja el stock y se asigna el stock de la nueva serie.
        /// </summary>
        /// <param name="ewCampo">Valor old y- new</param>
        /// <param name="toLinea">Linea de fabricacion</param>
        /// <returns>Resultado dela operación</returns>
        public bool _Save_ValueToValue(brinoria.ewbase.ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerieNueva = new SerieDocTransformacionCabecera(toSeries._NewVal.ToString(), toLinea))
            using (var loSerieVieja = new SerieDocTransformacionCabecera(toSeries._OldVal.ToString(), toLinea))
            {
                bool llRetorno = false;
                // The old serial is released before the new one is consumed, and both always run;
                // the result is true only if both succeed.
                llRetorno = loSerieVieja.CancelarConsumirSerieEnTransformacion();
                llRetorno = loSerieNueva.ConsumirSerieEnTransformacion(toLinea) && llRetorno;
                return llRetorno;
            }

        }

        /// <summary>
        /// Permite hacer los cambios para cuando se elimina el codigo de un serie en la pestaña de series en la linea de transformación
        /// </summary>
        /// <param name="tcSerie">Codigo de la serie</param>
        /// <param name="toLinea">Linea de fabricacion</param>
        /// <param name="sender"></param>
        /// <returns>Resultado</returns>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (var loSerie = new SerieDocTransformacionCabecera(tcSerie, toLinea))
                return loSerie.CancelarConsumirSerieEnTransformacion();

        }

        /// <summary>
        /// Abrir el fomulario de las series...
        /// </summary>
        /// <param name="toPadre">Control tipo textbox</param>
        /// <param name="toLineaFabricacion">Linea fabricacion</param>
        /// <returns>Resultado</returns>
        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeries loSeries = new brinoria.serie.Forms.frmVentaSeries();
            loSeries._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;
            loSeries._ShowDialog();
            return true;
        }


        /// <summary>
        /// Abrir el fomulario de las series en modo lectura
        /// </summary>
        /// <param name="toPadre">Control tipo textbox</param>
        /// <param name="toLineaFabricacion">Linea fabricacion</param>
        /// <param name="tlReadOnly">Tipo lectura</param>
        /// <returns>Resultado</returns>
        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {

            brinoria.serie.Forms.frmVentaSeries loSeries = new brinoria.serie.Forms.frmVentaSeries();
            loSeries._ReadOnly = tlReadOnly;
            loSeries._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeries>)toPadre;
            loSeries._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // Sets the current serial before repositioning so the table lookup uses it.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Transser(tcNumero, toLinea);
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

    }
}
