using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        /// <summary>
        /// Busca si la respuesta tiene Identificador de factura para devolver true o devuelve una lista con las filas que encuentre que coinciden
        /// </summary>
        protected List<ILibroFila> _FilaIdentificadorFactura(IRespuestaFactura toResp, bool tlIdFactura = true)
        {
            List<ILibroFila> _dt = new List<ILibroFila>();

            // An answer without an invoice identifier, or a call with tlIdFactura false, matches
            // by account plus trimmed invoice number; otherwise by trimmed identifier. Either way
            // several rows can match, and an empty list means no match.
            if (String.IsNullOrWhiteSpace(toResp._IdentificacionFactura) || tlIdFactura == false)
            {
                _dt = toResp._Libro._Filas.Where(f => f._Codigo == toResp._Cuenta && f._Factura.Trim() == toResp._Factura.Trim()).ToList();
            }
            else
            {
                _dt = toResp._Libro._Filas.Where(f => f._IdentificacionFactura.Trim() == toResp._IdentificacionFactura.Trim()).ToList();

            }

            return _dt;
        }

        /// <summary>
        /// Añade la definicion una columna del libro.
        /// Es la definicion de una columna, el valor les será asignado por cada registro del libro
        /// </summary>
        protected void _AddColumna(ILibroColumnaDef toColumna)
        {
            // The list is created lazily, so before the first call the field can still be null and
            // readers must allow for that.
            if (_lstColumnas == null)
            {
                _lstColumnas = new List<ILibroColumnaDef>();
            }
            _lstColumnas.Add(toColumna);
        }

        /// <summary>
        /// Añade la definicion de una columna segura del libro.
        /// </summary>
        protected void _AddColumnaSegura(ILibroColumnaDef toColumna)
        {
            if (_lstColumnasSeguras == null)
            {
                _lstColumnasSeguras = new List<ILibroColumnaDef>();
            }
            _lstColumnasSeguras.Add(toColumna);
        }

        /// <summary>
        /// Añade una fila con la descripción del libro
        /// </summary>
        protected void _AddDescripcion(ILibroDescripcionFila toDescripcion)
        {
            if (_lstDescripciones == null)
            {
                _lstDescripciones = new List<ILibroDescripcionFila>();
            }
            _lstDescripciones.Add(toDescripcion);
        }

        /// <summary>
        /// Añade la definicion de un boton (cualquier opcion
        /// </summary>
        protected virtual void _AddBoton(ILibroBoton toBoton)
        {
            if (_lstBotones == null)
            {
                _lstBotones = new List<ILibroBoton>();
            }
            _lstBotones.Add(toBoton);
        }

        /// <summary>
        /// Añade una fila visible
        /// </summary>
        protected void _AddFila(ILibroFila toFila)
        {
            if (_lstFilas == null)
            {
                // A BindingList is used so bound Windows Forms controls are notified of each added
                // row.
                _lstFilas = new BindingList<ILibroFila>();
            }
            // Evento previo a añadir la fila
            Dictionary<string, object> valorExtendido = new Dictionary<string, object>() { { "Fila", toFila } };
            // The extended event can cancel the addition by returning false; it runs before
            // ExcluirFila, so a cancelled row never reaches the exclusion check.
            if (!Evento_AddFilaExtended(valorExtendido)) return;
            // Si el metodo indica  que la fila se debe excluir, no hace nada
            if (ExcluirFila(toFila)) { return; }
            _lstFilas.Add(toFila);
        }

        /// <summary>
        /// Añadir una de las tablas sobre las que estará basado el libro
        /// </summary>
        protected void _AddTabla(ILibroTabla toTabla)
        {
            if (_lstTablas == null)
            {
                _lstTablas = new List<ILibroTabla>();
            }
            _lstTablas.Add(toTabla);
        }

        /// <summary>
        /// Añadir una de las tablas(historico) sobre las que estará basado el libro
        /// </summary>
        protected void _AddTablaHistorial(ILibroTabla toTabla)
        {
            if (_lstTablasHistorial == null)
            {
                _lstTablasHistorial = new List<ILibroTabla>();
            }
            _lstTablasHistorial.Add(toTabla);
        }

        /// <summary>
        /// Definir las columnas seguras que añadiremos al libro
        /// </summary>
        protected virtual void _DefinicionColumnasSegurasLibro()
        {
            _ColumnaSeguraCambioEstadoAdmin();
            _ColumnaSeguraCambioTipoEnvio();
            _ColumnaSeguraCambioProximoEnvio();
        }

        /// <summary>
        /// Definir las columnas que añadiremos al libro
        /// </summary>
        protected virtual void _DefinicionColumnasLibro()
        {
        }

        /// <summary>
        /// Definir la descripción del libro, así se mostrará en el primer cuadro de texto del libro
        /// </summary>
        protected virtual void _DescripcionesFila()
        {
        }

        /// <summary>
        /// Definir los botones que añadiremos al libro
        /// </summary>
        protected virtual void _DefinicionBotones()
        {
        }

        /// <summary>
        /// Añadir botones que son comunes a todos los libros
        /// </summary>
        protected void _DefinicionBotonesFin()
        {
            // Buttons common to every book are added after the book's own buttons, through the
            // virtual _AddBoton.
            _BotonReiniciarEstado();
            _BotonHistorial();
            _BotonSedeElectronica();
        }

        /// <summary>
        /// Definir las tablas sobre las que se basa el libro(tan solo para guardar cambios
        /// </summary>
        protected virtual void _DefinicionTablas()
        {
        }

        protected virtual void _DefinicionTablasHistorial()
        {
        }







        protected virtual void _DefinicionLiteralesLibro()
        {
            // Subclasses that override this should call the base or set _cVersion themselves.
            _cVersion = "1.1";
        }



        /// <summary>
        /// Aqui se pueden generar todas las filas del libro(si hiciera falta
        /// </summary>
        protected virtual bool _DatosLoad()
        {
            return true;
        }

        /// <summary>
        /// Guardar todo lo del libro relativo a los datos enviados acutalizar estado como mínimo
        /// </summary>
        protected virtual bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            IRespuestaFactura _oRespuesta = new RespuestaFacturaBase()
            {
                _Factura = toDatos._Factura,
                _Cuenta = toDatos._Codigo,
                _Estado = toDatos._EstadoAEAT,
                _Envio = toDatos._TipoEnvio,
                _Libro = this
            };
            // The statements are only appended to tcSave; executing them is left to the caller.
            _DatosActualizarEstado(_oRespuesta, ref tcSave);

            return true;
        }




        /// <summary>
        /// Para los ejercicios de miles, este metodo obtendrá el ejercicio independientemente del tipo de factura (ventas/compras) y prevalece antes de la fecha de generación de la factura la de la propia factura
        /// </summary>
        /// <param name="toILibroFila"></param>
        protected virtual int _EjercicioFactura(ILibroFila toILibroFila)
        {
            // Under PARTI the year comes from the issue date; otherwise from the global wc_any. A
            // missing issue date, or a wc_any of 0, falls back to the row's own _Ejercicio.
            int _EjercFactura = 0;
            // 1) parti  fec factura
            // 6)Si no es parti, wc_any

            if (_lParti)
            {
                if (toILibroFila._FechaExpedicion != null) { _EjercFactura = Convert.ToDateTime(toILibroFila._FechaExpedicion).Year; }
            }
            else
            {
                _EjercFactura = Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any"));
            }
            if (_EjercFactura == 0) { _EjercFactura = toILibroFila._Ejercicio; }
            return _EjercFactura;
        }

        /// <summary>
        /// Generar el XML para presentar el libro, 
        /// </summary>
        /// <returns>Devuelve las respuestas de las facturas de este libro</returns>
        protected List<IRespuestaFactura> _DatosXML()
        {
            Dictionary<TipoOperacionLibro, object> _OpXml = DatosOperacionesXML();

            List<IRespuestaFactura> _lstResp = GenerarXML(_OpXml);

            return _lstResp;
        }
        private List<IRespuestaFactura> GenerarXML(Dictionary<TipoOperacionLibro, object> todictLibrosGenerarXML)
        {
            string _cOperacion;
            object _oDatos;
            Dictionary<string, object> _OpXml = new Dictionary<string, object>();

            foreach (KeyValuePair<TipoOperacionLibro, object> value in todictLibrosGenerarXML)
            {
                // The key is "Libro" plus the operation name, e.g. Anulacion becomes "LibroBajas";
                // an enum value missing from OperacionesLibro yields just "Libro", and two such
                // values would make Add throw.
                _cOperacion = "Libro" + OperacionesLibro(value.Key);
                _oDatos = value.Value;
                _OpXml.Add(_cOperacion, _oDatos);
            }
            _oModeloFiscalLibros._GeneradorXML._GenerarXML(this, true, _OpXml);


            List<IRespuestaFactura> _lstResp = new List<IRespuestaFactura>();

            if (_oModeloFiscalLibros._GeneradorXML._Resultado != null)
            {
                // The generator's result may hold answers for several books; only those whose
                // _Libro is this instance are returned.
                _lstResp = _oModeloFiscalLibros._GeneradorXML._Resultado.AsEnumerable().Where(l => l._Libro == this).ToList();
            }
            return _lstResp;
        }

        private string OperacionesLibro(TipoOperacionLibro toOperacion)
        {
            string _cOperacion = string.Empty;
            switch (toOperacion)
            {
                case TipoOperacionLibro.Alta:
                    _cOperacion = "Altas";
                    break;
                case TipoOperacionLibro.Alta_dev_regimen_viajeros:
                    _cOperacion = "Altas_Dev_Regimen_Viajeros";
                    break;
                case TipoOperacionLibro.Modificacion:
                    _cOperacion = "Altas_Modificaciones";
                    break;
                case TipoOperacionLibro.Modificacion_dev_regimen_viajeros:
                    _cOperacion = "Altas_Modificaciones_Dev_Regimen_Viajeros";
                    break;
                case TipoOperacionLibro.Anulacion:
                    _cOperacion = "Bajas";
                    break;
                case TipoOperacionLibro.Personalizada:
                    _cOperacion = "Personalizadas";
                    break;
            }
            return _cOperacion;

        }


        private Dictionary<TipoOperacionLibro, object> DatosOperacionesXML()
        {
            Dictionary<TipoOperacionLibro, object> _lOpXML = new Dictionary<TipoOperacionLibro, object>();

            // SII-model books never build groups here, so GenerarXML receives an empty dictionary.
            if (_lEsModeloSII)
            {
                return _lOpXML;
            }

            Dictionary<TipoOperacionLibro, List<ILibroFila>> _dictFilasEstado = FilasEstado(this);


            foreach (KeyValuePair<TipoOperacionLibro, List<ILibroFila>> _FilasEstado in _dictFilasEstado)
            {
                TipoOperacionLibro _TipoOpeLibro = _FilasEstado.Key;
                List<ILibroFila> _FilasOp = _FilasEstado.Value;

                object _OpLibro = null;

                switch (_TipoOpeLibro)
                {
                    case TipoOperacionLibro.Alta:
                    case TipoOperacionLibro.Alta_dev_regimen_viajeros:
                    case TipoOperacionLibro.Modificacion:
                    case TipoOperacionLibro.Modificacion_dev_regimen_viajeros:
                        _OpLibro = DatosXMLAltas(_TipoOpeLibro, _FilasOp);
                        break;
                    case TipoOperacionLibro.Personalizada:
                        _OpLibro = DatosXMLPersonalizado(_TipoOpeLibro, _FilasOp);
                        break;
                    case TipoOperacionLibro.Anulacion:
                        _OpLibro = DatosXMLBajas(_TipoOpeLibro, _FilasOp);
                        break;
                }
                if (_OpLibro != null) { _lOpXML.Add(_TipoOpeLibro, _OpLibro); }
            }

            return _lOpXML;
        }

        private object DatosXMLAltas(TipoOperacionLibro toTipoOperacionLibro, List<ILibroFila> tstFilas)
        {

            // Null is returned for an empty list or any exception, and DatosOperacionesXML then
            // leaves the operation out. On error the message is kept in _cMensaje_Error and logged
            // rather than thrown.
            object _oDatosLibro = null;

            try
            {

                if (tstFilas.Count > 0)
                {
                    // The operation type is passed by ref so a subclass can change it before the
                    // header is built; the caller still stores the result under the original key.
                    _DatosXMLObtenerTipoOperacionLibro(ref toTipoOperacionLibro, tstFilas);
                    // The header year is taken from the first row only; this is valid because
                    // FilasEstado already split rows so every row in the group shares one year.
                    _oDatosLibro = _DatosXMLCabeceraAltas(toTipoOperacionLibro, _EjercicioFactura(tstFilas[0]));
                    _DatosXMLFilasAltas(ref _oDatosLibro, tstFilas);
                }

            }
            catch (Exception eX)
            {
                _cMensaje_Error = "Se ha producido un error al generar el fichero de altas del libro " + _Titulo + ". " + System.Environment.NewLine + eX.Message;
                DB.Registrar_Error(eX);
            }
            return _oDatosLibro;
        }


        private object DatosXMLBajas(TipoOperacionLibro toTipoOperacionLibro, List<ILibroFila> tstFilas)
        {

            object _oDatosLibro = null;

            try
            {
                if (tstFilas.Count > 0)
                {
                    _DatosXMLObtenerTipoOperacionLibro(ref toTipoOperacionLibro, tstFilas);
                    _oDatosLibro = _DatosXMLCabeceraBajas(toTipoOperacionLibro, _EjercicioFactura(tstFilas[0]));

                    _DatosXMLFilasBajas(ref _oDatosLibro, tstFilas);
                }

            }
            catch (Exception eX)
            {
                _cMensaje_Error = "Se ha producido un error al generar el fichero de bajas del libro " + _Titulo + ". " + System.Environment.NewLine + eX.Message;
                DB.Registrar_Error(eX);
            }
            return _oDatosLibro;
        }

        protected virtual void _DatosXMLObtenerTipoOperacionLibro(ref TipoOperacionLibro toTipoOperacionLibro, List<ILibroFila> tstFilas)
        {

        }


        private object DatosXMLPersonalizado(TipoOperacionLibro toTipoOperacionLibro, List<ILibroFila> tstFilas)
        {

            object _oDatosLibro = null;

            try
            {

                if (tstFilas.Count > 0)
                {
                    _DatosXMLObtenerTipoOperacionLibro(ref toTipoOperacionLibro, tstFilas);
                    _oDatosLibro = _DatosXMLCabeceraPersonalizado(toTipoOperacionLibro, _EjercicioFactura(tstFilas[0]));
                    _DatosXMLFilasPersonalizado(ref _oDatosLibro, tstFilas);
                }

            }
            catch (Exception eX)
            {
                _cMensaje_Error = "Se ha producido un error al generar el fichero personalizado del libro " + _Titulo + ". " + System.Environment.NewLine + eX.Message;
                DB.Registrar_Error(eX);
            }
            return _oDatosLibro;
        }


        protected virtual object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio) { return null; }
        protected virtual bool _DatosXMLFilasAltas(ref object toDatosLibro, List<ILibroFila> tlstFilas) { return false; }

        protected virtual object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio) { return null; }
        protected virtual bool _DatosXMLFilasBajas(ref object toDatosLibro, List<ILibroFila> tlstFilas) { return false; }

        protected virtual object _DatosXMLCabeceraPersonalizado(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio) { return null; }
        protected virtual bool _DatosXMLFilasPersonalizado(ref object toDatosLibro, List<ILibroFila> tlstFilas) { return false; }




        protected virtual bool _OperacionesRegimenDeViajeros()
        {
            return false;
        }

        private Dictionary<TipoOperacionLibro, List<ILibroFila>> FilasEstado(ILibro toLibro)
        {
            Dictionary<TipoOperacionLibro, List<ILibroFila>> _dictFilasEstado = new Dictionary<TipoOperacionLibro, List<ILibroFila>>();
            // Each fiscal year is filtered separately so that a submission group never mixes
            // invoices from different years; under PARTI there is one entry per distinct invoice
            // year, otherwise just wc_any.
            foreach (int _nEjercFact in FilasEjercicios(toLibro))
            {


                // creo en base a operacion tomar las filas seleccionables
                FilasEstado(toLibro, ref _dictFilasEstado, TipoEnvioModelos.Alta, TipoOperacionLibro.Alta, _nEjercFact);
                if (_OperacionesRegimenDeViajeros())
                { FilasEstado(toLibro, ref _dictFilasEstado, TipoEnvioModelos.Alta, TipoOperacionLibro.Alta_dev_regimen_viajeros, _nEjercFact); }


                FilasEstado(toLibro, ref _dictFilasEstado, TipoEnvioModelos.Modificacion, TipoOperacionLibro.Modificacion, _nEjercFact);
                if (_OperacionesRegimenDeViajeros())
                { FilasEstado(toLibro, ref _dictFilasEstado, TipoEnvioModelos.Modificacion, TipoOperacionLibro.Modificacion_dev_regimen_viajeros, _nEjercFact); }

                FilasEstado(toLibro, ref _dictFilasEstado, TipoEnvioModelos.Baja, TipoOperacionLibro.Anulacion, _nEjercFact);
            }

            return _dictFilasEstado;
        }

        private List<ILibroFila> FilasEstado(ILibro toLibro, ref Dictionary<TipoOperacionLibro, List<ILibroFila>> toDictFilasEstado, TipoEnvioModelos toProximoEnvio, TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            List<ILibroFila> _dt = new List<ILibroFila>();
            switch (toTipoOperacionLibro)
            {
                case TipoOperacionLibro.Alta:
                    // With regime-of-travellers books enabled, operation code 25 rows go only to
                    // Alta_dev_regimen_viajeros and every other row only to Alta, so one selected
                    // row is never sent twice as a new invoice. Without that option the filter
                    // term is always true and only the Alta group is built.
                    _dt = toLibro._Filas.AsEnumerable().Where(f => f._Seleccion && f._ProximoEnvio == toProximoEnvio &&
                                                                   (_OperacionesRegimenDeViajeros() ? ((DatosIVABase)f)._Operacion != 25 : true) //y si el cliente ejerce regimen de viajeros, la operacion no sea 25 (regimen de viajeros)
                                                     && FilaEstadoEjercicio(toLibro, f, tnEjercicio)).ToList();
                    break;
                case TipoOperacionLibro.Alta_dev_regimen_viajeros:
                    _dt = toLibro._Filas.AsEnumerable().Where(f => f._Seleccion && f._ProximoEnvio == toProximoEnvio &&
                                                                    (_OperacionesRegimenDeViajeros() ? ((DatosIVABase)f)._Operacion == 25 : true)  //y si el cliente ejerce regimen de viajeros, la operacion sea 25 (regimen de viajeros)
                                                      && FilaEstadoEjercicio(toLibro, f, tnEjercicio)).ToList();
                    break;
                case TipoOperacionLibro.Modificacion:
                    // Modification groups also take rows whose next submission is Nada, so a
                    // selected row with no pending operation is sent as a modification. With
                    // regime of travellers enabled, operation 12 rows go to Modificacion and the
                    // rest to Modificacion_dev_regimen_viajeros, the opposite of the Alta split on
                    // 25.
                    _dt = toLibro._Filas.AsEnumerable().Where(f => f._Seleccion && (f._ProximoEnvio == toProximoEnvio || f._ProximoEnvio == TipoEnvioModelos.Nada) &&
                                                                   (_OperacionesRegimenDeViajeros() ? ((DatosIVABase)f)._Operacion == 12 : true) //y si el cliente ejerce regimen de viajeros, la operacion sea 12 (modificacion de viajeros)
                                                     && FilaEstadoEjercicio(toLibro, f, tnEjercicio)).ToList();
                    break;
                case TipoOperacionLibro.Modificacion_dev_regimen_viajeros:
                    _dt = toLibro._Filas.AsEnumerable().Where(f => f._Seleccion && (f._ProximoEnvio == toProximoEnvio || f._ProximoEnvio == TipoEnvioModelos.Nada) &&
                                                                   (_OperacionesRegimenDeViajeros() ? ((DatosIVABase)f)._Operacion != 12 : true) //y si el cliente ejerce regimen de viajeros, la operacion no sea 12 (modificacion de viajeros)
                                                     && FilaEstadoEjercicio(toLibro, f, tnEjercicio)).ToList();
                    break;
                case TipoOperacionLibro.Anulacion:
                    _dt = toLibro._Filas.AsEnumerable().Where(f => f._Seleccion && f._ProximoEnvio == toProximoEnvio &&
                                                                                                                   FilaEstadoEjercicio(toLibro, f, tnEjercicio)).ToList();
                    break;
            }

            // Subclasses can add, remove or replace rows here before the group is stored; setting
            // the list to null or empty drops the group entirely.
            _FilasEstado(toLibro, ref toDictFilasEstado, toProximoEnvio, toTipoOperacionLibro, tnEjercicio, ref _dt);

            if (_dt != null && _dt.Count > 0)
            {
                // Dictionary.Add throws on a duplicate key; FilasEjercicios returns several years
                // under PARTI, so a second year producing the same operation type would collide
                // with the first year's entry.
                toDictFilasEstado.Add(toTipoOperacionLibro, _dt);
            }

            return _dt;
        }


        /// <summary>
        /// Obtenemos una lista de los ejercicios que contendrá el estado de envío. En el caso de que no sea "PARTI" no es necesario
        /// y simplemente añadimos el wc_any en la lista
        /// </summary>
        private List<int> FilasEjercicios(ILibro toLibro)
        {
            List<int> _lstEjercicios = new List<int>();
            if (_lParti)
            {
                // Grouping by _EjercicioFactura keeps each year once; e.g. rows from 2022, 2023
                // and 2022 give the list [2022, 2023]. Convert.ToInt16 throws OverflowException
                // above 32767.
                foreach (var _group in toLibro._Filas.AsEnumerable().GroupBy(f => _EjercicioFactura(f)))
                {
                    _lstEjercicios.Add(Convert.ToInt16(_group.Key));
                }
            }
            else
            {
                _lstEjercicios.Add(Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")));
            }
            return _lstEjercicios;
        }


        /// <summary>
        /// Añade una condición extra para mostrar o no la linea de factura, en este caso lo que hacemos es que segun el ejercicio lo muestre o no.
        /// El ejercicio se establece por parti fec factura luego por cabecera de la factura y luego por ejercicio actual.
        /// </summary>
        /// <returns>devuelve true si no es parti, o si es parti ejerc factura=ejercicio enviado / si no es parti y ejerc = wc_any</returns>
        private bool FilaEstadoEjercicio(ILibro toLibro, ILibroFila toLibroFila, int tnEjercicio)
        {
            // Without PARTI every row belongs to the single wc_any year, so no per-row year check
            // is needed.
            if (!_lParti) return true;
            return ((LibroBase)toLibro)._EjercicioFactura(toLibroFila) == tnEjercicio;
        }


        protected virtual void _FilasEstado(ILibro toLibro, ref Dictionary<TipoOperacionLibro, List<ILibroFila>> toDictFilasEstado, TipoEnvioModelos toProximoEnvio, TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio, ref List<ILibroFila> lstFilas)
        {

        }



        protected virtual void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            // A book with no tables defined writes nothing, so the returned status is not saved.
            if (_lstTablas == null || _lstTablas.Count == 0)
            {
                return;
            }

            foreach (ILibroTabla _Tabla in _lstTablas)
            {
                // The matching rows do not depend on the table, so the same rows are found for
                // every table and each table gets its own UPDATE.
                List<ILibroFila> _dt = _FilaIdentificadorFactura(toResp, true);

                if (_dt != null && _dt.Count > 0)
                {
                    bool _lFormaPago = false;
                    foreach (DatosIVABase item in _dt)
                    {

                        // Rows with no identifier are skipped, since the UPDATE locates the record
                        // by guid_id only.
                        if (!String.IsNullOrWhiteSpace(item._IdentificacionFactura))
                        {
                            tcEstado.Append($@"                    
                                        UPDATE " + DB.SQLDatabase(_Tabla._BD, _Tabla._Tabla) + $@"
                                        SET siiestado = {DB.SQLString((int)toResp._Estado)}, 
                                            siitipenv = {DB.SQLString((int)toResp._Envio)}, 
                                            modified = {DB.SQLString(DateTime.Now)}
                                        WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} and guid_id = {DB.SQLString(item._IdentificacionFactura)};           
                        ;");

                            // Called after the status UPDATE so subclass SQL appended here runs
                            // after it in the same batch.
                            _DatosActualizarEstadoAdicional(_Tabla, item, ref tcEstado);

                            //guardamos el identificador fiscal en la base de datos

                            if (_lFormaPago == false && item._Contado == false)
                            {
                                tcEstado.Append($@"
                            IF EXISTS(SELECT * FROM " + DB.SQLDatabase("GESTION", "MODIDFIS") + $@" 
                                      WHERE CUENTA = {DB.SQLString(item._Codigo)})
                                UPDATE " + DB.SQLDatabase("GESTION", "MODIDFIS") + $@"
                                SET id_fiscal = {DB.SQLString(Convert.ToInt32(item._TipoIdentificacion))},  modified = {DB.SQLString(DateTime.Now)}
                                WHERE cuenta = {DB.SQLString(item._Codigo)} 
                            ELSE
                                INSERT INTO " + DB.SQLDatabase("GESTION", "MODIDFIS") + $@"
                                (cuenta,id_fiscal)  
                                Values(
                                    {DB.SQLString(item._Codigo)},{DB.SQLString(Convert.ToInt32(item._TipoIdentificacion))})
                                ;");

                                _lFormaPago = true;
                            }


                        }
                    }


                }
            }
        }

        protected virtual void _DatosActualizarEstadoAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {

        }

        protected virtual void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {

        }
    }
}
