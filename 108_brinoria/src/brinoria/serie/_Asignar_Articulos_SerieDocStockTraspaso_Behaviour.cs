using System.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;

namespace brinoria.serie
{
    /// <summary>
    /// Clase para asignar artículos a series en stock de traspaso
    /// </summary>
    public class _Asignar_Articulos_SerieDocStockTraspaso_Behaviour : IValidadorSerie
    {
        /// <summary>
        /// Unidades almacenadas de la serie
        /// </summary>
        private decimal _nUnidades;

        /// <summary>
        /// Obtiene o establece las unidades de la serie
        /// </summary>
        public decimal _Unidades { get { return _nUnidades; } set { _nUnidades = value; } }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public _Asignar_Articulos_SerieDocStockTraspaso_Behaviour() { }

        /// <summary>
        /// Este método Asigna un artículo a la Serie para Stock Traspaso
        /// </summary>
        /// <param name="toSerie">Objeto Serie a tratar</param>
        /// <param name="toLinea">Linea documento venta</param>
        /// <returns>Devuelve un valor bool</returns>
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string lcMensajeValidacion = String.Empty;

            //validar erp suscripcion
            if (toSerie._Suscripcion_Valida(ref lcMensajeValidacion) == false)
            {
                FUNCTIONS._MessageBox(lcMensajeValidacion, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M);
                _nUnidades = 0;
                return false;
            }

            // An available serial may only be transferred out of the warehouse it currently sits
            // in.
            if (toSerie._Disponible() == true)
            {
                if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
                {
                    lcMensajeValidacion = String.Format("La serie {0} está asignada al almacén {1}, no se puede traspasar."
                              , toSerie._Codigo.Trim(), toSerie._Campo("ALMACEN").ToString());
                    FUNCTIONS._MessageBox(lcMensajeValidacion, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M);
                    _nUnidades = 0;
                    return false;
                }

                // Assemblies and plain serials take separate transfer paths. Either way a
                // successful transfer sets the units to exactly 1.
                if (toSerie is Montaje)
                {
                    //mensaje para montaje
                    MontajeDocStockTraspaso monStockTras = new MontajeDocStockTraspaso(toSerie._Codigo, toLinea);
                    monStockTras._Obtener_Articulo();
                    // If the transfer fails, the units are left as they were, yet the method still
                    // returns true.
                    if (monStockTras._Traspasar_Serie(toLinea))
                    {
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1M);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                        _nUnidades = 1;
                    }
                }
                else
                {
                    //mensaje para serie
                    SerieDocStockTraspaso serieStockTras = new SerieDocStockTraspaso(toSerie._Codigo, toLinea);
                    serieStockTras._Obtener_Articulo();
                    if (serieStockTras._Traspasar_Serie(toLinea))
                    {
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1M);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                        _nUnidades = 1;
                    }
                }

            }
            else
            {

                // This check is always true inside the else branch, so the lines after the block
                // never run. Any serial that is not available is rejected here.
                if (toSerie._Disponible() == false)
                {
                    lcMensajeValidacion = "La serie está de baja y no se puede traspasar.";
                    FUNCTIONS._MessageBox(lcMensajeValidacion, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M);
                    _nUnidades = 0;
                    return false;
                }

                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M);
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                _nUnidades = 0;

            }

            return true;
        }

    }


    public class SerieDocTransformacion : Serie, IFabricacionExtendidas, ILinVenDetOperable
    {
        #region Constructor

        /// <summary>
        /// constructor vacio para serie docventa
        /// </summary>
        public SerieDocTransformacion() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcSerie">serie</param>
        /// <param name="toDocVentaLin">linea documento venta</param>
        public SerieDocTransformacion(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin) { }

        #endregion

        #region IFabricacionExtendidas Members

        /// <summary>
        /// Anula las series en TRANSER
        /// </summary>
        /// <param name="toLinea">Referencia a la línea del documento</param>
        /// <returns>Correcto o no</returns>
        public bool _Delete(IDocLineaFabricacion toLinea)
        {
            // Deleting a production line cancels every TRANSER serial loaded for it.
            return this._Eliminar_Series_Transer(toLinea);
        }

        /// <summary>
        /// Muestra el interface serie
        /// </summary>
        /// <param name="toLinea">Referencia a la línea del documento</param>
        /// <param name="teCampo">Campo de la línea que ha disparado el evento</param>
        /// <param name="toValue">Valor del campo</param>
        /// <param name="tcMensajeError">Mensaje de error</param>
        /// <returns>Correcto o no</returns>
        public bool _Show(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool llShow = false;
            if (teCampo == eCampoDocumentLinea.Unidades)
            {
                LinVenDet<LinVenDetSeries> loDetalles = new LinVenDet<LinVenDetSeries>();
                loDetalles._Lineas = toLinea;
                loDetalles._Load();
                if (toValue == null)
                {
                    // A null value forces this instance into read-only mode for good. Later calls
                    // keep showing the grid read-only even when a value is passed.
                    this._ReadOnly = true;
                }
                if (_ReadOnly == true)
                {
                    loDetalles._Show(true);
                }
                else
                {
                    loDetalles._Show();
                }

                // Chequeamos un poco los números
                int lnSign = 1;
                if (toLinea._Unidades < 0)
                {
                    lnSign = -1;
                }
                
                // The serial count takes the sign of the units, so a negative line with three
                // serials matches -3. When they differ, ENTRADA is written with the signed
                // count. As a result, a negative line keeps its sign after this check.
                decimal lnSeriesContadas = lnSign * loDetalles._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                
                if (toLinea._Unidades != lnSeriesContadas)
                {
                    Dictionary<string, object> loDatos = new Dictionary<string, object>();
                    decimal lnUnidades = lnSign * loDetalles._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                    
                    loDatos.Add("ENTRADA", lnUnidades);
                    toLinea._UpdateSilent(loDatos);
                }

                tcMensajeError = this._Error_Message;

                llShow = true;
            }

            return llShow;
        }

        /// <summary>
        /// Actualiza la línea; no requiere acciones adicionales
        /// </summary>
        /// <param name="toLinea">Referencia a la línea del documento</param>
        /// <returns>Correcto o no</returns>
        public bool _Update(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        /// <summary>
        /// Comprueba si se puede borrar el documento
        /// </summary>
        /// <param name="toLinea">Referencia a la línea del documento</param>
        /// <returns>Correcto o no</returns>
        public bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            bool retorno = true;
            DataTable loDatos = new DataTable();
            Dictionary<string, bool?> disponibles = new Dictionary<string, bool?>();
            // When the query fails or returns no rows, disponibles stays empty and editing is
            // allowed.
            if(this._ConsultarTranser(toLinea, ref loDatos) && loDatos.Rows.Count > 0)
            {
                disponibles = _Disponibles(loDatos.AsEnumerable()
                                                                     .Cast<DataRow>()
                                                                     .Select(r => r.Field<string>("serie").TrimEnd())
                                                                     .ToList());

                // Editing is allowed unless at least one serial reports false. A null
                // availability, meaning the serial is unknown, does not block editing.
                retorno = !disponibles.Values.Any<bool?>(e => e.Equals(false));
            }

            // The dialog lists only the serials that blocked editing. The user may open the
            // history of one of them, but the result is still false.
            if (hayFormulario && !retorno)
            {
                List<string> lisSeries = disponibles
                                            .Where(kvp => kvp.Value.Equals(false))
                                            .Select(kvp => kvp.Key)
                                            .ToList();

                var dtSeries = new DataTable();
                DataColumn column = new DataColumn("Serie", typeof(string)) { Caption = "Número de serie" };
                dtSeries.Columns.Add(column);
                lisSeries.ForEach(delegate (string s) {
                    DataRow nuevaFila = dtSeries.NewRow();
                    nuevaFila["Serie"] = s;
                    dtSeries.Rows.Add(nuevaFila);
                });
                var texto = "No se permite la edición del documento de fabricación ya que existen series dadas de alta en esta fabricación con movimientos posteriores. Para poder modificar el documento de fabricación se deben anular las operaciones posteriores de las series utilizadas en este documento." + Environment.NewLine + Environment.NewLine + "Seleccione una serie para ver el detalle de todas las operaciones realizadas con ella.";
                var frm = new formul.Forms.Seleccionar() { _Titulo = "Series con operaciones posteriores", _Texto_Aceptar = "Ver detalle", _Info = texto, _CampoSeleccion = "Serie", _DataTable = dtSeries };
                frm._ShowDialog();
                if(frm.DialogResult == DialogResult.OK)
                {
                    string seriaSeleccionada = frm._DataRowSelect["Serie"].ToString();
                    if(!string.IsNullOrWhiteSpace(seriaSeleccionada))
                    {
                        new brinoria.serie.Forms.frmSeries(new Serie(seriaSeleccionada))._ShowDialog();
                    }
                }
            }

            return retorno;
        }


        public bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            string lcSql = string.Empty;

            // Lines can carry a negative number; TRANSER stores the absolute value, so -4 and 4
            // read the same rows.
            int lnLineaAlb = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;

            lcSql = "SELECT EMPRESA, ALBARAN, ARTICULO, LINEA, SERIE, NUMERO, MODELO " + Environment.NewLine;
            lcSql += "FROM " + DB.SQLDatabase("GESTION", "TRANSER") + " " + Environment.NewLine;
            lcSql += "WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND ALBARAN  = " + DB.SQLString(toLinea._Numero) +
            " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) + " AND LINEA    = " + DB.SQLString(lnLineaAlb);

            return DB.SQLExec(lcSql, ref tdtResultados, 0, false);
        }

        /// <summary>
        /// Comprueba si se puede hacer la operación sobre el campo
        /// </summary>
        /// <param name="toLinea">Referencia a la línea del documento</param>
        /// <param name="teCampo">Campo de la línea que ha disparado el evento</param>
        /// <param name="toValue">Valor del campo</param>
        /// <param name="tcMensajeRespuesta">Mensaje de error</param>
        /// <returns>Correcto o no</returns>
        public bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            eCampoDocumentLinea Campo = eCampoDocumentLinea.Articulo;

            // Only an article change is checked. Changing the article would orphan the serials
            // recorded under the old one in TRANSER.
            if (teCampo == Campo)
            {
                // The comparison is ordinal and case-sensitive. Identical text, or both values
                // null, lets the change through.
                if (String.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine +
                        "Pruebe a borrar el artículo e introducir uno de nuevo.";

                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Metodo para eliminar series en transer de una linea.
        /// </summary>
        /// <param name="toLinea">IDocumentLinea a utilizar para la eliminacion</param>
        /// <returns>devuelve un valor que indica éxito o fracaso en la eliminacion</returns>
        private bool _Eliminar_Series_Transer(IDocumentLinea toLinea)
        {   
            LinVenDet<LinVenDetSeries> loDetalles = new LinVenDet<LinVenDetSeries>();
            loDetalles._Lineas = toLinea;
            loDetalles._Load();

            return loDetalles._Delete();
        }

        /// <summary>
        /// Consulta los datos de las series transer
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Número</param>
        /// <param name="tcLetra">Letra</param>
        /// <param name="tnLinea">Línea</param>
        /// <param name="tdDatos">Datos</param>
        /// <returns>Correcto o no</returns>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable tdDatos)
        {
            string lcSql = string.Empty;

            // Uses the same absolute line number as _Obtener_Detalle. The article filter comes
            // from the line held by this instance, not from the parameters.
            int lnLineaAlb = tnLinea < 0 ? tnLinea * -1 : tnLinea;

            lcSql = "SELECT EMPRESA, ALBARAN, LINEA, SERIE, NUMERO, MODELO, ARTICULO, FECHALOG FROM " + DB.SQLDatabase("GESTION", "TRANSER") +
            " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND ALBARAN  = " + DB.SQLString(tcNumero) +
            " AND ARTICULO   = " + DB.SQLString(_oDocLin._Articulo) + " AND LINEA   = " + DB.SQLString(lnLineaAlb);

            return brinoria.db.DB.SQLExec(lcSql, ref tdDatos, 0, false);
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie="")
        {
            string lcWhere = string.Empty;
            bool llRetorno = false;

            if (toLinea == null)
            {
                return llRetorno;
            }
            int lnLineaReal = toLinea._LineaReal < 0 ? toLinea._LineaReal * -1 : toLinea._LineaReal;

            lcWhere = "SELECT EMPRESA, ALBARAN, LINEA, SERIE, NUMERO, MODELO, ARTICULO FROM " + DB.SQLDatabase("GESTION", "TRANSER") +
                " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) + " AND ALBARAN  = " + DB.SQLString(toLinea._Numero) +
                " AND ARTICULO   = " + DB.SQLString(toLinea._Articulo);

            // With tlFiltrarLineas false, every TRANSER row of that article in the document is
            // returned, whatever its line.
            if (tlFiltrarLineas)
            {
                lcWhere += " AND LINEA   = " + DB.SQLString(lnLineaReal);
            }
            // A blank or whitespace serial adds no filter, so all serials are returned.
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcWhere += " AND SERIE   = " + DB.SQLString(tcSerie);
            }
            llRetorno = DB.SQLExec(lcWhere, ref tdtDatos, 0, false);

            return llRetorno;
        }

        public override bool _ActualizarPosicionTabla(String tcNumero, IDocumentLinea toLinea = null)
        {
            return this._ActualizarPosicionTabla_Transer(tcNumero, toLinea);
        }

        /// <summary>
        /// Obtiene el coste por serie y establece el coste de linea como la media de estos costes
        /// </summary>
        /// <param name="toLinea">Interface para lineas de fabricacion que se quiere procesar para obtener su coste</param>
        /// <returns>devuelve un true si se ha podido obtener un coste o false si no se ha podido obtiener ningun coste</returns>
        public bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea)
        {
            // La operaciones de extensión de fabricación se pasan 2 veces el _ObtenerCosteLinea
            // ya que necesitamos el coste de las series que todavía no son de fabricación para 
            // poner el precio a toda la línea de fabricación por peso.
            
            // Si estamos en un proceso masivo de asignación de series, debemos esperar a que termine
            // antes de llamar a _Obtener_Detalle, el comprobador de estado deuelve true si no hay nada
            // pendiente.

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            // Busy-waits with no sleep until no bulk serial-assignment process is pending for the
            // line, so the TRANSER detail read below sees every serial. After 10 seconds it gives
            // up and goes on with whatever is stored; the trace message is written only when a
            // debugger is attached.
            for (bool ok = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea); !ok; ok = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea))
            {
                if (sw.ElapsedMilliseconds > 10000)
                {
                    System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, $"SerieDocTransformacion => _ObtenerCosteLinea => Espera demasiado larga: {sw.ElapsedMilliseconds}, saltando control");
                    break;
                }
            }

            sw.Stop();
            DataTable ldtSeries = new System.Data.DataTable();
            if (_Obtener_Detalle(toLinea, ref ldtSeries) && ldtSeries.Rows.Count > 0)
            {
                decimal costePorSerie = 0.0M;
                // Rows with a blank SERIE are dropped and trailing spaces are trimmed, so the
                // divisor counts only real serials.
                List<string> llistaSeries = ldtSeries.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("SERIE"))).Select(loEle => (loEle.Field<string>("SERIE").TrimEnd())).ToList();

                if (llistaSeries.Any())
                {
                    llistaSeries.ForEach(delegate (string lcSerie)
                    {
                        Serie loSerie = new Serie(lcSerie);
                        costePorSerie += loSerie._Coste();
                    });

                    //El coste por serie no debe ser cero.
                    if (costePorSerie != 0.0M)
                    {
                        // The line cost is the plain average of the serials' costs. Example: three
                        // serials costing 10, 20 and 30 give a line cost of 60 / 3 = 20. The list
                        // is never empty here, so the guard against a zero count never takes
                        // effect.
                        toLinea._Coste = costePorSerie / (llistaSeries.Count != 0 ? llistaSeries.Count : 1);
                        return true;
                    }
                }
            }
            return false;
        }

        public bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false)
        {
            return true;
        }



        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            return false;
        }

        #endregion

        #region Sustitución de IValidador

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool llRetorno = false;
            {
                bool? lbDisponibles = null;
                SerieInfo serieInfo = new SerieInfo(tcValor);
                lbDisponibles = serieInfo._Disponible;

                // Any known availability state, true or false, means the serial is already
                // recorded, so a production document may only register new serials.
                if (lbDisponibles.HasValue)
                {
                    tcMensaje = "La serie introducida ya existe." + Environment.NewLine + " Serie: " + tcValor;

                    return llRetorno;
                }
                return true;
            }
        }

        #endregion

        #region IFabricaciones

        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            // Each call builds its own instance for the given serial and disposes of it
            // afterwards, so this object's _Serie is not changed.
            using (SerieDocTransformacion oSerie = new SerieDocTransformacion(tcSerie, toLinea))
            {
                return oSerie.CancelarTransformacionSerie();
            }
        }

        public bool _ConsultarDatos(IDocLineaFabricacion toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true);
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocTransformacion oSerie = new SerieDocTransformacion(tcSerie, toLinea))
            {
                // Actualizar en TRANSER
                return oSerie.TransformarSerie(toLinea);
            }
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocTransformacion oSerie = new SerieDocTransformacion(toSeries._NewVal.ToString(), toLinea))
            using (SerieDocTransformacion oSerieAnt = new SerieDocTransformacion(toSeries._OldVal.ToString(), toLinea))
            {
                bool llRetorno = false;
                {
                    // Borrar en TRANSER
                    llRetorno = oSerieAnt.CancelarTransformacionSerie();
                }

                {
                    // Actualizar en TRANSER
                    llRetorno = oSerie.TransformarSerie(toLinea) && llRetorno;
                }
                return llRetorno;
            }
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (SerieDocTransformacion oSerie = new SerieDocTransformacion(tcSerie, toLinea))
            {
                // Borrar en TRANSER
                return oSerie.CancelarTransformacionSerie();
            }
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            bool llTipoArt = false;

            try
            {
                // _Acabado is read by reflection because not every line type exposes it. When it
                // is true, the serial form opens read-only. Errors are logged and the form then
                // opens editable.
                System.Reflection.PropertyInfo loPropiedadArt = toLinea.GetType().GetProperty("_Acabado");
                if (loPropiedadArt != null)
                {
                    llTipoArt = Convert.ToBoolean(loPropiedadArt.GetValue(toLinea, null));
                }
            }
            catch (Exception loError)
            {
                DB.Registrar_Error(loError);
            }

            serie.Forms.frmGesSerie oSeries = new brinoria.serie.Forms.frmGesSerie();
            // toPadre must be a LinVenDet<LinVenDetSeries>; any other type throws
            // InvalidCastException.
            oSeries._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            oSeries._ReadOnly = llTipoArt;
            oSeries._ShowDialog();

            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            serie.Forms.frmGesSerie oSeries = new brinoria.serie.Forms.frmGesSerie();
            oSeries._ReadOnly = tlReadOnly;
            oSeries._LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre;
            oSeries._ShowDialog();

            return true;
        }

        public bool _ActualizarPosicionTabla(String tcSerie, String tcNumero, IDocumentLinea toLinea)
        {
            // Sets the current serial on this instance before the position update, which works on
            // this._Serie.
            this._Serie = tcSerie;
            return this._ActualizarPosicionTabla_Transer(tcNumero, toLinea);
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return this._ConsultarDatos(toLinea, ref tdtDatos, true);
        }
        #endregion

    }

}
