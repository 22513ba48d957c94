/*
 * Models for sending a fiscal book and for the responses that come back. LibroSelEnvio summarises
 * an ILibro by counting its selected rows, optionally only those in one territory, and marks
 * itself selected when that count is above zero. RespuestaErrorBase is a holder for an error code
 * and two descriptions. RespuestaFacturaBase holds the result for one invoice and creates an empty
 * LibroBase and an empty error on first read, so the title and incidence texts derived from them
 * can be read without null checks. It can also open the saved response XML in a modal form, after
 * checking that the folder and file name are set and the file exists.
 */
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Linq;
using brinoria.objetos;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros
{
    /// <summary>
    /// Clase que almacena los datos de selección de un libro
    /// </summary>
    public class LibroSelEnvio : IDisposable
    {
        private string _cMensaje_Error = string.Empty;

        /// <summary>
        /// Each constructor that takes a book sets this to true only when at least one row
        /// qualifies; a caller can change it afterwards.
        /// </summary>
        private bool _lSeleccion;
        public bool _Seleccion
        {
            get
            {
                return this._lSeleccion;
            }
            set
            {
                this._lSeleccion = value;
            }
        }

        private string _cTerritorio = string.Empty;
        public string _Territorio
        {
            get
            {
                return this._cTerritorio;
            }
            set
            {
                this._cTerritorio = value;
            }
        }

        private string _cTitulo = string.Empty;
        public string _Titulo
        {
            get
            {
                return this._cTitulo;
            }
            set
            {
                this._cTitulo = value;
            }
        }

        /// <summary>
        /// Holds the number of qualifying rows, taken from an int list count, so it is always a
        /// whole number when set by a constructor.
        /// </summary>
        private decimal _nRegistros = 0.0m;
        public decimal _Registros
        {
            get
            {
                return this._nRegistros;
            }
            set
            {
                this._nRegistros = value;
            }
        }

        /// <summary>
        /// Filled by the constructors with the description text of the book's environment enum
        /// value, not with its name.
        /// </summary>
        private string _cEntorno = string.Empty;
        public string _Entorno {
            get
            {
                return this._cEntorno;
            }
            set
            {
                this._cEntorno = value;
            }
        }

        private string _cVersion = string.Empty;

        public string _Version
        {
            get
            {
                return this._cVersion;
            }
            set
            {
                this._cVersion = value;
            }
        }

        /// <summary>
        /// There is no setter, so only the constructors that take a book assign it, and Dispose
        /// clears it.
        /// </summary>
        private ILibro _oLibro;
        public ILibro _Libro
        {
            get
            {
                return this._oLibro;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroSelEnvio()
        {
        }

        /// <summary>
        /// Constructor 2
        /// </summary>
        /// <param name="toLibro">Clase libro con sus filas</param>
        public LibroSelEnvio(ILibro toLibro, bool tlFechasModeloAnual = false)
        {
            // Counts every row whose _Seleccion is true, whatever its territory. For example, a
            // book with 5 rows of which 2 are selected gives _Registros 2 and _Seleccion true;
            // with none selected it gives 0 and false.
            var lstSelecc = toLibro._Filas.AsEnumerable().Where(
                f => f._Seleccion
                ).ToList();

            this._oLibro = toLibro;
            this._cTitulo = toLibro._Titulo;
            this._nRegistros = lstSelecc.Count;
            this._cVersion = toLibro._Version;
            this._Entorno = brinoria.functions.FUNCTIONS._GetEnumDescription(toLibro._Entorno);
            // Selection follows the count, so a book with no selected rows starts unselected.
            this._Seleccion = this._nRegistros > 0;
        }

        /// <summary>
        /// Constructor 3
        /// </summary>
        /// <param name="toLibro">Clase libro con sus filas</param>
        public LibroSelEnvio(ILibro toLibro, bool tlFechasModeloAnual = false, string tcTerritorio = "")
        {
            // A row counts only if it is selected and its _Territorio equals tcTerritorio under
            // ordinal string comparison. With the default "", only selected rows with an empty
            // territory count; a row whose territory is null does not match. For example, selected
            // rows in territories "A", "A" and "B" with tcTerritorio "A" give _Registros 2.
            var lstSelecc = toLibro._Filas.AsEnumerable().Where(
                f => f._Seleccion && f._Territorio == tcTerritorio
                ).ToList();

            this._oLibro = toLibro;
            this._cTerritorio = tcTerritorio;
            this._cTitulo = toLibro._Titulo;
            this._nRegistros = lstSelecc.Count;
            this._cVersion = toLibro._Version;
            this._Entorno = brinoria.functions.FUNCTIONS._GetEnumDescription(toLibro._Entorno);
            this._Seleccion = this._nRegistros > 0;
        }

        /// <summary>
        /// Método dispose para liberar memoria de las filas
        /// </summary>
        public void Dispose()
        {
            // Only drops the reference to the book so its rows can be collected; nothing is called
            // on the book itself.
            this._oLibro = null;
        }
    }

    /// <summary>
    /// Every text starts as an empty string. _Error in RespuestaFacturaBase falls back to a new
    /// instance of this class, so a response with no error reports empty codes and descriptions.
    /// </summary>
    public class RespuestaErrorBase : CallaBex.S50.Modelos.Interficies.IRespuestaError
    {
        private string _cCodigo = string.Empty;
        public string _Codigo
        {
            get
            {
                return this._cCodigo;
            }
            set
            {
                this._cCodigo = value;
            }
        }

        private string _cDescripcion = string.Empty;
        public string _Descripcion
        {
            get
            {
                return this._cDescripcion;
            }
            set
            {
                this._cDescripcion = value;
            }
        }

        private string _cDescripcionCert = string.Empty;
        public string _DescripcionCert
        {
            get
            {
                return this._cDescripcionCert;
            }
            set
            {
                this._cDescripcionCert = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RespuestaErrorBase()  
        {
        }
    }

    public class RespuestaFacturaBase : CallaBex.S50.Modelos.Interficies.IRespuestaFactura
    {
        private string _cFactura = string.Empty;
        private string _cCuenta = string.Empty;
        private ILibro _oLibro;
        private DateTime _dFechaExpedicion;
        private DateTime _dFechaPresentacion;
        private CallaBex.S50.Modelos.Clases.EstadoAEATModelos _eEstado;
        /// <summary>
        /// Starts as Nada, so _DescripcionEnvio has a value before any send type is assigned.
        /// </summary>
        private CallaBex.S50.Modelos.Clases.TipoEnvioModelos _eEnvio = Clases.TipoEnvioModelos.Nada;
        private IRespuestaError _oRespuesta;
        private string _cIdentificacionFactura = string.Empty;
        private string _cNIF = string.Empty;
        private string _cFichero = string.Empty;
        private string _oMasInformacion = string.Empty;
        private string _cTerritorio = string.Empty;

        public ILibro _Libro 
        {
            get
            {
                // The getter never returns null: if no book was assigned, or null was assigned, it
                // stores and returns a new empty LibroBase.
                if (this._oLibro == null)
                    this._oLibro = new LibroBase();
                return this._oLibro; 
            }
            set
            {
                if (this._oLibro == null)
                    this._oLibro = new LibroBase();
                // The LibroBase created just above is replaced straight away. Assigning null is
                // accepted, and the next read creates a fresh LibroBase.
                this._oLibro = value;
            }
        }

        public string _Factura
        {
            get
            {
                return _cFactura;
            }
            set
            {
                this._cFactura = value;
            }
        }

        public string _IdentificacionFactura
        {
            get
            {
                return this._cIdentificacionFactura;
            }
            set
            {
                this._cIdentificacionFactura = value;
            }
        }

        public string _Cuenta
        {
            get
            {
                return this._cCuenta;
            }
            set
            {
                this._cCuenta = value;
            }
        }

        public DateTime _FechaExpedicion
        {
            get
            {
                return _dFechaExpedicion;
            }
            set
            {
                this._dFechaExpedicion = value;
            }
        }

        public DateTime _FechaPresentacion
        {
            get
            {
                return _dFechaPresentacion;
            }
            set
            {
                this._dFechaPresentacion = value;
            }
        }

        public CallaBex.S50.Modelos.Clases.EstadoAEATModelos _Estado
        {
            get
            {
                return _eEstado;
            }
            set
            {
                this._eEstado = value;
            }
        }

        public CallaBex.S50.Modelos.Clases.TipoEnvioModelos _Envio
        {
            get
            {
                return this._eEnvio;
            }
            set
            {
                this._eEnvio = value;
            }
        }

        public string _Titulo
        {
            get
            {
                // Because _Libro creates a book when none is set, this returns the title of an
                // empty LibroBase rather than failing when no book was given.
                return this._Libro?._Titulo;
            }
        }

        public string _Territorio
        {
            get
            {
                return this._cTerritorio;
            }
            set
            {
                this._cTerritorio = value;
            }
        }

        public IRespuestaError _Error
        {
            // On first read, an empty RespuestaErrorBase is created. This lets _CodigoIncidencia
            // and _DescripcionIncidencia read _Codigo and _Descripcion without a null check.
            get
            {
                if (this._oRespuesta == null)
                    this._oRespuesta = new RespuestaErrorBase();
                return this._oRespuesta;
            }
            set
            {
                if (this._oRespuesta == null)
                    this._oRespuesta = new RespuestaErrorBase();
                // As with _Libro, assigning null is allowed; the next read replaces it with a new
                // empty RespuestaErrorBase.
                this._oRespuesta = value;
            }
        }

        public string _CodigoIncidencia
        {
            // This returns _Error._Codigo.
            get
            {
                return this._Error._Codigo;
            }
        }

        public string _DescripcionIncidencia
        {
            get
            {
                // Safe to chain because _Error creates an empty error object when none is stored.
                return this._Error._Descripcion;
            }
        }

        public string _DescripcionEstado
        {
            get
            {
                // Text comes from the __GetDescription extension applied to the current state
                // value.
                return this._eEstado.__GetDescription();
            }
        }

        public string _DescripcionEnvio
        {
            get
            {
                return this._eEnvio.__GetDescription();
            }
        }

        public string _NIF
        {
            get
            {
                return this._cNIF;
            }
            set
            {
                this._cNIF = value;
            }
        }

        public string _Fichero
        {
            get
            {
                return this._cFichero;
            }
            set
            {
                this._cFichero = value;
            }
        }

        /// <summary>
        /// Folder that _ShowRespuesta combines with the file name from _Fichero to find the
        /// response XML.
        /// </summary>
        private string _cRutaFichero = string.Empty;
        public string _RutaFichero
        {
            get
            {
                return this._cRutaFichero;
            }
            set
            {
                this._cRutaFichero = value;
            }
        }

        public string _MasInformacion
        {
            get
            {
                return this._oMasInformacion;
            }
            set
            {
                this._oMasInformacion = value;
            }
        }

        private bool _lProcesada;
        /// <summary>
        /// Plain flag with no logic here; the class neither sets nor reads it.
        /// </summary>
        public bool _Procesada
        {
            get
            {
                return this._lProcesada;
            }
            set
            {
                this._lProcesada = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RespuestaFacturaBase() 
        {
        }     
        
        /// <summary>
        /// Función para enseñar el XML de respuesta
        /// </summary>
        public void _ShowRespuesta()
        {
            // The folder is checked before the file name. Each failed check shows its own error
            // box and returns, so at most one message is shown.
            if (System.String.IsNullOrWhiteSpace(this._RutaFichero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("La ruta de la generación del fichero XML de envío de respuesta está vacía.", "XML respuesta envío",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            };

            if (System.String.IsNullOrWhiteSpace(this._Fichero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No existe fichero XML de envío de respuesta.", "XML respuesta envío",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            };

            // Both values are known to be present here because of the two early returns above.
            if (!System.String.IsNullOrWhiteSpace(this._RutaFichero) && !System.String.IsNullOrWhiteSpace(this._Fichero))
            {
                // Only the file-name part of _Fichero is kept, so any folder stored in it is
                // replaced by _RutaFichero. For example, _RutaFichero "Resp" and _Fichero
                // "envio\r1.xml" give "Resp\r1.xml".
                string cFicheroCompleto = System.IO.Path.Combine(this._RutaFichero, System.IO.Path.GetFileName(this._Fichero));
                if (System.IO.File.Exists(cFicheroCompleto))
                {
                    // The full path is given to the form before ShowDialog, and the call blocks
                    // until the user closes it.
                    Forms.FormXMLRespuesta oFormXMLRespuesta = new Forms.FormXMLRespuesta();
                    oFormXMLRespuesta._FicheroXML = cFicheroCompleto;
                    oFormXMLRespuesta.ShowDialog();
                }
                else
                {
                    // The message includes the combined path, so the user sees exactly which
                    // location was checked.
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha encontrado el fichero \"" + cFicheroCompleto + "\".", "XML respuesta envío",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            };
        }         
    }
}
