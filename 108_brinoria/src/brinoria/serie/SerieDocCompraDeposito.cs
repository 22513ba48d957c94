namespace brinoria.serie
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Windows.Forms;

    using brinoria.ewbase;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.docscompra;
    using brinoria.docventatpv;
    using brinoria.interficies;

    /// <summary>
    /// Clase que actua como objeto de acceso a datos de una serie de compra de deposito
    /// </summary>
    public partial class SerieDocCompraDeposito : Serie, IComprasExtendidas, ILinVenDetOperable, ILinVenDetOpAdicionales
    {
        // Written from IComprasExtendidas, as MontajeDocCompra does: a line update needs nothing
        // from the serials, and their stock is the COMPRAS row itself, so there is nothing to
        // refresh.
        public bool _Update(IDocCompraLin toLinea)
        {
            return true;
        }

        public void _Refrescar_Stocks(string cArticulo, string cAlmacen, string cTalla, string cColor)
        {
        }

        // Written from ILinVenDetOperable and _Delete(IDocCompraLin): a serial taken off the line
        // cancels its deposit entry (or its return), and a removed line cancels all its serials.
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, Object sender = null)
        {
            using (Serie loSerie = new Serie(tcSerie, toLinea))
            {
                if (tlAbono || loSerie._EsUnAbono() == true)
                    return loSerie._Cancelar_Abono_Deposito_Compra(null);
                return loSerie._Cancelar_Crear_Deposito_Compra(null);
            }
        }

        private bool _Eliminar_Series_Deposito_Bloque(IDocCompraLin toLinea, bool tlAbono)
        {
            if (toLinea == null)
                return false;

            DataTable ldtSeries = new DataTable();
            bool llResult = _ConsultarDepcser(toLinea, ref ldtSeries);
            if (llResult)
            {
                foreach (DataRow ldrSerie in ldtSeries.Rows)
                    llResult = _Delete(Convert.ToString(ldrSerie["serie"]).Trim(), toLinea, tlAbono) && llResult;
            }
            return llResult;
        }

        #region ===> CONSTRUCTORES

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public SerieDocCompraDeposito()
        {
        }

        /// <summary>
        /// Constructor a partir de serie e interfaz de línea
        /// </summary>
        /// <param name="tcSerie">Serie</param>
        /// <param name="toDocumentoLin">Línea del documento</param>
        public SerieDocCompraDeposito(string tcSerie, IDocumentLinea toDocumentoLin = null)
            : base(tcSerie, toDocumentoLin)
        {
        }

        #endregion ===> CONSTRUCTORES

        #region ===> IDataAccessObject  Interface
        /// <summary>
        /// Elimina la serie
        /// </summary>
        /// <param name="toLinea">CompraLinea a eliminar</param>
        /// <param name="tlAbono">sí es un abono</param>        
        /// <returns>TRUE si el CompraLinea se ha eliminado correctamente</returns>
        public bool _Delete(IDocCompraLin toLinea, bool tlAbono)
        {
            return _Eliminar_Series_Deposito_Bloque(toLinea, tlAbono);
        }

        /// <summary>
        /// Obtiene el detalle, incluido el estado, de la cabecera de CompraLinea indicada
        /// </summary>
        /// <param name="toLinea">CompraLinea de la que se quiere el detalle</param>
        /// <param name="tdtResultados">Objeto para insertar los resultados</param>
        /// <returns>TRUE si se ha obtenido correctamente</returns>
        public bool _Obtener_Detalle(IDocCompraLin toLinea, ref DataTable tdtResultados)
        {
            bool lbOk = _ConsultarDepcser(toLinea, ref tdtResultados);
            return lbOk;
        }

        public bool _Show(IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            bool lbCancel = false;
            switch (teCampo)
            {
                case CampsDocCompraLin.Unidades:
                    //Procesar si la linea no es montaje
                    if (!toLinea._oArticulo._EsMontaje)
                    {
                        LinVenDet<LinVenDetSeries> loSeries = new LinVenDet<LinVenDetSeries>();
                        loSeries._Lineas = toLinea;
                        loSeries._Load();

                        loSeries._Show();
                        int lnSigno = 1;
                        if (toLinea._Unidades < 0)
                        {
                            lnSigno = -1;
                        }
                        // Counts only series entries with a non-empty code, signed to match the
                        // line: three filled codes on a line of -5 units give -3.
                        decimal lnUnidades = lnSigno * loSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo));
                        // Raises the line quantity only when the chosen series outnumber its units
                        // in absolute value; a line of 2 units with 3 series becomes 3, while a
                        // line of 5 units with 3 series keeps 5.
                        if ((toLinea._Unidades > 0 && toLinea._Unidades < lnUnidades)
                            || (toLinea._Unidades < 0 && Math.Abs(toLinea._Unidades) < Math.Abs(lnUnidades)))
                        {
                            Dictionary<string, object> ldicProps = new Dictionary<string, object>();
                            ewCampo loCampo = new ewCampo();
                            // Old and new values are set equal so the silent update carries the
                            // corrected quantity without being treated as a change from another
                            // value.
                            loCampo._OldVal = loCampo._NewVal = lnUnidades;
                            ldicProps.Add("_nUnidades", loCampo);
                            toLinea._UpdateSilent(ldicProps);
                        }
                        
                        tcMensajeError = _Error_Message;
                        // Returning true cancels the normal unit entry, because the series screen
                        // has already collected the values and adjusted the line.
                        lbCancel = true; //Para salir sin pedir datos de la linea porque ya se ha creado una LinVenDet<LinVenDetSeries> por coger valores
                    }
                    break;

                case CampsDocCompraLin.Precio:
                case CampsDocCompraLin.Dto1:
                case CampsDocCompraLin.Dto2:
                case CampsDocCompraLin.Dto3:
                case CampsDocCompraLin.Dto4:
                case CampsDocCompraLin.Dto5:
                case CampsDocCompraLin.Dto6:
                case CampsDocCompraLin.PrecioDivisa:
                    // Any price, discount or currency price change recalculates the cost carried
                    // by the series of this line.
                    _Actualizar_Coste(toLinea);
                    break;
            }

            return lbCancel;
        }

        public bool _Se_Puede_Borrar(IDocCompraLin toLinea)
        {
            return _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }
        #endregion ===> IDataAccessObject  Interface

        #region ===> IValidadorSerie  Interface

        public bool _Operacion_Permitida(IDocCompraLin toLinea, CampsDocCompraLin teCampo, Object toValue, ref string tcMensajeRespuesta)
        {
            //no se permite modificar cantidad < 0
            if (teCampo == CampsDocCompraLin.Unidades && Convert.ToDecimal(toValue) < 0.0M)
            {
                tcMensajeRespuesta = "No se permiten unidades en negativo para depósitos de compra con series";
                return false;
            }

            // Changing the article is refused once the line works with series; setting the same
            // article code again is allowed.
            if (teCampo == CampsDocCompraLin.Articulo && string.Compare(toLinea._Articulo, (string)toValue) != 0)
            {
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine
                                    + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }

            return true;
        }

        public bool _Update(IDocCompraCab toCabecera, IEnumerable<IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue)
        {
            if (teCampo == CampsDocCompraCab.Fecha)
            {
                // Return lines (negative units) and purchase lines (zero or positive) update
                // different date records, so the lines are split by sign before the header date is
                // applied.
                toLineas.Where(loLinea => loLinea._Unidades < 0.0M).ToList().ForEach(lolineaAbono => _Actualizar_Fecha_Abono_Deposito_Compra(lolineaAbono));
                toLineas.Where(loLinea => loLinea._Unidades >= 0.0M).ToList().ForEach(lolineaCompra => _Actualizar_Fecha_Compra_Deposito(lolineaCompra));
            }

            if (teCampo == CampsDocCompraCab.Proveedor)
            {
                // Lines with zero units are left out, as they hold no deposit entry to reassign to
                // the new supplier.
                toLineas.Where((IDocCompraLin loLinea) => loLinea._Unidades != 0.0M).ToList<IDocCompraLin>().ForEach(new Action<IDocCompraLin>((IDocCompraLin lolineaCompra) => _ActualizarProveedorDeposito(lolineaCompra)));
            }
            return true;
        }
        #endregion ===> IValidadorSerie  Interface

        #region ===> METODOS VIRTUALES

        /// <summary>
        /// Consulta los datos de una serie, sólo se accede directamente a las de compras
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Número</param>
        /// <param name="tcLetra">Letra documento</param>
        /// <param name="tnLinea">Línea a obtener, -1 en caso de obtener todos los registros</param>
        /// <param name="tdtDatos">Datatable donde guardar el resultado de la consulta</param>
        /// <returns>Devuelve TRUE en caso de éxito</returns>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDepcser(tcEmpresa, tcNumero, tcLetra, tnLinea, ref tdtDatos);
        }

        #endregion Virtuales

        #region ===> METODOS ESTATICOS

        /// <summary>
        /// Comprueba que se puede borrar las series
        /// </summary>
        /// <param name="toDocCompra">Base del documento de compra</param>
        /// <param name="tcMensaje">Mensaje de error</param>
        /// <returns>TRUE si todo ha ido correcto</returns>
        public static bool _Comprobaciones_Borrado_Series(ewDocCompraDEPOSITO toDocCompra, ref string tcMensaje)
        {
            bool lbRespuesta = true;
            foreach (IDocCompraLin loLinCom in toDocCompra._Lineas)
            {
                if (loLinCom._UsaSeries)
                {
                    // The result is true when no series process is running, despite the variable
                    // name; it is false when work is still in progress.
                    bool lbCalculoEnCurso = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(loLinCom);
                    if (!lbCalculoEnCurso)
                    {
                        tcMensaje = "Hay operaciones de series en curso. " + Environment.NewLine +
                                    "Debe esperar a que finalicen para proceder al borrado. ";
                    }

                    // Both the per-line database check and the absence of running processes must
                    // hold; the loop stops at the first failing line, so tcMensaje is only set for
                    // the process case.
                    lbRespuesta = _Comprobaciones_Borrado_Series_Lineal(loLinCom) && lbCalculoEnCurso;
                    if (!lbRespuesta)
                    {
                        break;
                    }
                }
            }

            return lbRespuesta;
        }

        public static bool _Comprobaciones_Borrado_Series_Lineal(IDocCompraLin toLinea)
        {
            string lcSql = "";
            DataTable ldtDatos = new DataTable();
            bool lbOk = false;

            // A line counts as a return only when its units are below -0.01, so zero and tiny
            // negative rounding values are handled as purchases.
            bool lbEsUnAbono = toLinea._Unidades < -0.01M;

            // Counts series of this deposit line that are in a state blocking deletion; the line
            // may be deleted only when the count is zero.
            lcSql = "SELECT COUNT(COMPRAS.EMPRESA) AS CONTA " +
                    "FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " " +
                    "LEFT JOIN " + DB.SQLDatabase("GESTION", "DEPCSER") + " DEPCSER ON " +
                    "COMPRAS.SERIE = DEPCSER.SERIE " +
                    "WHERE DEPCSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) + " " +
                    "AND DEPCSER.ALBARAN  = "  + DB.SQLString(toLinea._Numero) + " " +
                    "AND DEPCSER.LINEA = " + DB.SQLString(toLinea._LineaReal);

            // For a return, a series that is not withdrawn blocks deletion; for a purchase, a
            // series already withdrawn blocks it.
            if (lbEsUnAbono)
            {
                lcSql += " AND COMPRAS.BAJA <> 'S' ";
            }
            else
            {
                lcSql += " AND COMPRAS.BAJA = 'S' ";
            }

            lbOk = DB.SQLExec(lcSql, ref ldtDatos);
            if (lbOk)
            {
                // Assumes COUNT always yields exactly one row; a failed query leaves lbOk false
                // and blocks deletion.
                lbOk = Convert.ToInt32(ldtDatos.Rows[0]["CONTA"]) == 0;
            }
            return lbOk;
        }

        #endregion ===> METODOS ESTATICOS

        #region ===> IDataAccessObject  Interface

        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea = null)
        {
            return _ActualizarPosicionTabla_Depcser(tcNumero, toLinea);
        }

        #endregion ===> IDataAccessObject  Interface

        #region ===> ILinVenDetOperable  Interface

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // This type offers no restricted list of allowed series, so callers get false and an
            // untouched list.
            return false;
        }

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? llDisponible = null;
            SerieInfo loInfo = new SerieInfo(tcValor);
            llDisponible = loInfo._Disponible;

            // A return needs an existing series of the same article that is marked available; a
            // purchase needs a series that does not exist at all.
            if (tlAbono)
            {
                //Se comprueba si la serie existe y está dada de baja y es de el mismo articulo y proveedor                
                if (!loInfo._ValidarArticulo(toLinea))
                {
                    tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + Environment.NewLine + "Serie: {0}", tcValor);
                    return false;
                }

                if (llDisponible == true)
                {
                    return true;
                }
                else
                {
                    tcMensaje = "La serie introducida no está dada de baja.";
                    return false;
                }
            }

            //Se comprueba si la serie está disponible
            if (llDisponible != null)
            {
                tcMensaje = "La serie introducida ya existe.";
                return false;
            }

            return true;
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            bool lbOk = _ConsultarDepcser((IDocCompraLin)toLinea, ref tdtDatos);
            return lbOk;
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            bool lbOk = false;
            // A plain Serie is built for the operation and disposed at the end of the using block.
            using (Serie loDato = new Serie(tcSerie, toLinea))
            {
                if (loDato._EsUnAbono() == true)
                {
                    lbOk = loDato._Abono_Deposito_Compra(toLinea);
                }
                else
                {
                    lbOk = loDato._Crear_Deposito_Compra((IDocCompraLin)toLinea);
                }
            }

            return lbOk;
        }
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            bool lbOk = false;
            using (Serie loNueva = new Serie(toSeries._NewVal.ToString(), toLinea))
            using (Serie loAntigua = new Serie(toSeries._OldVal.ToString(), toLinea))
            {
                // Whether the change is a return is judged from the new series; the old one is
                // cancelled the same way before the new one is recorded.
                if (loNueva._EsUnAbono() == true)
                {
                    // The cancel result is kept and combined, so the method returns true only when
                    // both the cancel and the new entry succeed; the new entry is still attempted
                    // if the cancel fails.
                    lbOk = loAntigua._Cancelar_Abono_Deposito_Compra(null);
                    lbOk = loNueva._Abono_Deposito_Compra(toLinea) && lbOk;
                }
                else
                {
                    lbOk = loAntigua._Cancelar_Crear_Deposito_Compra(null);
                    lbOk = loNueva._Crear_Deposito_Compra((IDocCompraLin)toLinea) && lbOk;
                }
            }

            return lbOk;
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            bool lbOk = false;
            using (Serie loDato = new Serie(tcSerie, toLinea))
            {
                if (loDato._EsUnAbono() == true)
                {
                    lbOk = loDato._Cancelar_Abono_Deposito_Compra(null);
                }
                else
                {
                    lbOk = loDato._Cancelar_Crear_Deposito_Compra(null);
                }
            }

            return lbOk;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmGesSerie loForm =
                new brinoria.serie.Forms.frmGesSerie()
                {
                    _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre
                };

            loForm._ShowDialog();
            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmGesSerie loForm =
                new brinoria.serie.Forms.frmGesSerie()
                {
                    _ReadOnly = tlReadOnly,
                    _LinVenDetSeries = (LinVenDet<LinVenDetSeries>)toPadre
                };

            loForm._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // Sets the current series before updating its position, since the shared update works
            // on the instance's _Serie.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Depcser(tcNumero, toLinea);
        }
        #endregion ILinVenDetOperable

        #region ILinVenDetOpAdicionales
        /// <summary>
        /// Lanza las operaciones adicionales
        /// </summary>
        /// <param name="toOrigen">Serie que contiene la información actual</param>
        /// <param name="tdicParams">Diccionario de parámetros para las operaciones</param>
        public void _Procesos_Adicionales(LinVenDetSeries toOrigen, Dictionary<string, object> tdicParams)
        {
            //Se lanza el proceso adicional de traspasar el contrato de garantía
            ProcesoAdicional_Garantia(toOrigen, tdicParams);
        }
        #endregion

    }

    /// <summary>
    /// Comportamiento de asignación de artículos a una serie en depósitos de compra
    /// </summary>
    public class _Asignar_Articulos_SerieDocCompraDeposito_Behaviour : IValidadorSerie
    {
        #region --> ATRIBUTOS PRIVADOS
        private decimal _nUnidades;
        #endregion ==> ATRIBUTOS PRIVADOS

        #region --> PROPIEDADES
        /// <summary>
        /// Unidades resultantes de la asignación
        /// </summary>
        public decimal _Unidades
        {
            get
            {
                return _nUnidades;
            }
            set
            {
                _nUnidades = value;
            }
        }
        #endregion ==> PROPIEDADES

        #region --> CONSTRUCTORES
        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public _Asignar_Articulos_SerieDocCompraDeposito_Behaviour()
        {
        }
        #endregion ==> CONSTRUCTORES

        #region --> METODOS PUBLICOS
        /// <summary>
        /// Asigna la serie a la línea del depósito de compra
        /// </summary>
        /// <param name="toSerie">Serie a asignar</param>
        /// <param name="toLinea">Línea del documento</param>
        /// <returns>False si la suscripción no es válida</returns>
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string lcMensaje = string.Empty;
            // An invalid subscription shows a message, sets the line to zero units and stops with
            // false.
            if (!toSerie._Suscripcion_Valida(ref lcMensaje))
            {
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                _nUnidades = 0M;
                return false;
            }

            // A null availability means the series is new, so only then is a deposit entry
            // created; if creation fails the line units are left unchanged and true is still
            // returned.
            if (toSerie._Disponible("") == null)
            {
                if (toSerie._Crear_Deposito_Compra((IDocCompraLin)toLinea))
                {
                    // A created series gives the line exactly one unit, and one unit with series.
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1M, true);
                    ((IDocCompraLin)toLinea)._UsaSeries = true;
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                    _nUnidades = 1M;
                }
            }
            else
            {
                // An existing series cannot be used; the line is zeroed but still flagged as using
                // series.
                lcMensaje = "La serie ya existe. No se permite operar con ella";
                FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                ((IDocCompraLin)toLinea)._UsaSeries = true;
                Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                _nUnidades = 0M;
            }

            // Only deposit lines are recalculated after the units change; other line types are
            // left as they are.
            if (toLinea is ewDocCompraLinDEPOSITO loLineaDeposito)
            {
                loLineaDeposito._Recalcular_Lineas(true);
            }

            return true;
        }
        #endregion ==> METODOS PUBLICOS
    }

    /// <summary>
    /// Operacion para crear deposito de compra
    /// </summary>
    public class CrearDepositoCompraOp : IOperacion, IQueryOperacion
    {
        #region --> ATRIBUTOS PRIVADOS
        private Serie _oSerie;
        #endregion ==> ATRIBUTOS PRIVADOS

        #region --> CONSTRUCTORES 
        /// <summary>
        /// The private constructor forces every operation to be built with a Serie.
        /// </summary>
        private CrearDepositoCompraOp() { }

        /// <summary>
        /// Constructor con la serie sobre la que se opera
        /// </summary>
        /// <param name="toSerie">Serie objetivo de la consulta</param>
        public CrearDepositoCompraOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }
        #endregion ==> CONSTRUCTORES

        #region --> METODOS PUBLICOS
        /// <summary>
        /// Ejecuta el metodo de creacion de deposito de compra pasandole nulo
        /// </summary>
        public bool _Execute()
        {
            // Passes null as the line, so the operation relies on the line data held by the Serie
            // itself.
            return _oSerie._Crear_Deposito_Compra(null);
        }

        /// <summary>
        /// Ejecuta la creacion de la query de crear deposito de compra pasandole nulo
        /// </summary>
        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Crear_Deposito_Compra(null);
        }
        #endregion ==> METODOS PUBLICOS
    }

    /// <summary>
    /// Operacion para abonar un deposito de compra
    /// </summary>
    public class AbonoDepositoCompraOp : IOperacion, IQueryOperacion
    {
        #region --> ATRIBUTOS PRIVADOS
        private Serie _oSerie;
        #endregion ==> ATRIBUTOS PRIVADOS

        #region --> CONSTRUCTORES 
        private AbonoDepositoCompraOp() { }

        /// <summary>
        /// Constructor con la serie sobre la que se opera
        /// </summary>
        /// <param name="toSerie">Serie objetivo de la consulta</param>
        public AbonoDepositoCompraOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }
        #endregion ==> CONSTRUCTORES

        #region --> METODOS PUBLICOS
        /// <summary>
        /// Ejecuta el metodo de abono de deposito de compra pasandole nulo
        /// </summary>
        public bool _Execute()
        {
            return _oSerie._Abono_Deposito_Compra(null);
        }

        /// <summary>
        /// Ejecuta la creacion de la query de abono de deposito de compra pasandole nulo
        /// </summary>
        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Abono_Deposito_Compra(null);
        }
        #endregion ==> METODOS PUBLICOS
    }

    /// <summary>
    /// Operacion para cancelar un deposito de compra
    /// </summary>
    public class CancelarDepositoCompraOp : IOperacion, IQueryOperacion
    {
        #region --> ATRIBUTOS PRIVADOS
        private Serie _oSerie;
        #endregion ==> ATRIBUTOS PRIVADOS

        #region --> CONSTRUCTORES 
        private CancelarDepositoCompraOp() { }

        /// <summary>
        /// Constructor con la serie sobre la que se opera
        /// </summary>
        /// <param name="toSerie">Serie objetivo de la consulta</param>
        public CancelarDepositoCompraOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }
        #endregion ==> CONSTRUCTORES

        #region --> METODOS PUBLICOS
        /// <summary>
        /// Ejecuta el metodo de cancelacion de deposito de compra pasandole nulo
        /// </summary>
        public bool _Execute()
        {
            return _oSerie._Cancelar_Crear_Deposito_Compra(null);
        }

        /// <summary>
        /// Ejecuta la creacion de la query de cancelar deposito de compra pasandole nulo
        /// </summary>
        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Crear_Deposito_Compra(null);
        }
        #endregion ==> METODOS PUBLICOS
    }

    /// <summary>
    /// Operacion para cancelar el abono de un deposito de compra
    /// </summary>
    public class CancelarAbonoDepositoCompraOp : IOperacion, IQueryOperacion
    {
        #region --> ATRIBUTOS PRIVADOS
        private Serie _oSerie;
        #endregion ==> ATRIBUTOS PRIVADOS

        #region --> CONSTRUCTORES 
        private CancelarAbonoDepositoCompraOp() { }

        /// <summary>
        /// Constructor con la serie sobre la que se opera
        /// </summary>
        /// <param name="toSerie">Serie objetivo de la consulta</param>
        public CancelarAbonoDepositoCompraOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }
        #endregion ==> CONSTRUCTORES

        #region --> METODOS PUBLICOS
        /// <summary>
        /// Ejecuta el metodo de cancelacion del abono de deposito de compra pasandole nulo
        /// </summary>
        public bool _Execute()
        {
            return _oSerie._Cancelar_Abono_Deposito_Compra(null);
        }

        /// <summary>
        /// Ejecuta la creacion de la query de cancelar el abono de deposito de compra pasandole nulo
        /// </summary>
        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Abono_Deposito_Compra(null);
        }
        #endregion ==> METODOS PUBLICOS
    }
}
