using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.ewbase;
using CallaBex.ERP.SEPA;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.contabilidad.Form;

namespace brinoria.contabilidad
{
    /// <summary>Clase que implementa funcionalidad de la tabla "LegalizacionLibros"</summary>
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        /// <summary>
        /// Returns the closing date of the nearest earlier book of the same type, or null when
        /// there is no earlier book or it has no closing date. Every _NumLibro of that type must
        /// hold an integer, or Convert.ToInt32 throws.
        /// </summary>
        public DateTime? _GetFechaFinLibroAnterior(string tcTipoLibro, string tcNumLibro)
        {
            // resultado de la función
            DateTime? ldFecCierre = null;

            // obtengo el último registro que sea libro del mismo tipo y además anterior en número
            LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros lineaAnterior = _LineasLegalizacionLibros._Items
                .Where(x => !string.IsNullOrWhiteSpace(x._TipoLibro) && x._TipoLibro.Trim() == tcTipoLibro.Trim() && Convert.ToInt32(x._NumLibro) < Convert.ToInt32(tcNumLibro))
                .OrderBy(x => x._NumLibro).LastOrDefault();
            if (lineaAnterior != null)
            {
                // An earlier book without a closing date gives null, just as having no earlier
                // book does. The search does not go further back to older books.
                if(lineaAnterior._FecCierre.HasValue)
                {
                    ldFecCierre = lineaAnterior._FecCierre;
                }
            }

            return ldFecCierre;
        }

        /// <summary>
        /// Función que re-numerará todos los libros con e; criterio de que la numeración sea correlativa dentro del mismo tipo de libro.
        /// </summary>
        /// <param name="tcTipoLibro">Tipo de libro en el cual renumerar correlativos</param>
        public void _RenumerarLibrosTipoLibro(string tcTipoLibro)
        {
            // An empty type would match every line that has no type, so nothing is renumbered.
            if (string.IsNullOrWhiteSpace(tcTipoLibro))
            {
                return;
            }

            // recogemos aquellos libros del mismo tipo que se esta indicando
            var lista = _LineasLegalizacionLibros._Items
                .Where(x => !string.IsNullOrWhiteSpace(x._TipoLibro) && x._TipoLibro.Trim() == tcTipoLibro.Trim()).ToList();

            // renumeramos
            int lnCorrelativo = 0;
            // The new sequence keeps the number of the first line in list order and counts on from
            // it. For example, lines 003, 007 and 004 become 003, 004 and 005. If the list is
            // empty the loop does nothing.
            if (lista.Count > 0)
            {
                lnCorrelativo = Convert.ToInt32(lista[0]._NumLibro);
                lnCorrelativo--;
            }
            // Numbers are assigned in the order the lines appear in the collection, not sorted by
            // their current number.
            foreach (LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros linea in lista)
            {
                lnCorrelativo++;
                // Padding to three digits keeps the text ordering used by
                // _GetFechaFinLibroAnterior and _NumNuevoDocumento. Numbers above 999 come out
                // with four digits.
                linea._NumLibro = Convert.ToString(lnCorrelativo).Trim().PadLeft(3, '0');
            }
        }

        /// <summary>
        /// Función que generará el número de libro correcto para un nuevo renglón del grid
        /// </summary>
        /// <param name="tcTipoLibro">Tipo de libro para el cual se desea calcular el número</param>
        /// <returns>Número de libro formateado con 3 carácteres para el libro</returns>
        public string _NumNuevoDocumento(string tcTipoLibro)
        {
            var numNuevoDoc = "";

            // obtenemos el máximo actual, en base al input de tipo libro
            var coleccionBuscada = _LineasLegalizacionLibros._Items.Where(x => !string.IsNullOrEmpty(x._TipoLibro) && x._TipoLibro.Trim() == tcTipoLibro);
            if (coleccionBuscada.Count() == 0)
            {
                numNuevoDoc = "001";
            }
            else
            {
                // Max compares the strings as text, which is correct only for equally padded
                // numbers. For example, with "009" and "010" it returns "010", so the new number
                // is "011".
                numNuevoDoc = coleccionBuscada.Max(x => x._NumLibro);

                // A blank number is treated as zero, so the next book becomes "001".
                if (string.IsNullOrWhiteSpace(numNuevoDoc))
                {
                    numNuevoDoc = "000";
                }

                // This throws if the largest number is not an integer.
                numNuevoDoc = Convert.ToString(Convert.ToInt32(numNuevoDoc) + 1).Trim().PadLeft(3, '0');
            }

            if (string.IsNullOrWhiteSpace(numNuevoDoc))
            {
                numNuevoDoc = "001";
            }

            return numNuevoDoc;
        }



        /// <summary>
        /// Only lines with a file path are evaluated. Lines without a path count neither as signed
        /// nor as pending.
        /// </summary>
        public EstadoFirmasLibros _ObtenerEstadoFirmasLibros()
        {
            // resultado de la función
            LegalizacionLibros.EstadoFirmasLibros leResultado = EstadoFirmasLibros.NoEvaluado;

            // calculamos el número total de libros
            int lnNumLibros = _LineasLegalizacionLibros._Items.Where(x => !string.IsNullOrWhiteSpace(x._RutaArchivo)).Count();

            // comprobamos si hay datos para evaluar
            if(lnNumLibros == 0)
            {
                leResultado = EstadoFirmasLibros.NoEvaluado;
            }
            else
            {
                // calculamos el número de libros pendientes de firma
                int lnFirmasGeneradas = _LineasLegalizacionLibros._Items
                    .Where(x => !string.IsNullOrWhiteSpace(x._RutaArchivo) && string.IsNullOrWhiteSpace(x._Firma)).Count();
                // No pending signatures means every book with a file is signed.
                if(lnFirmasGeneradas == 0)
                {
                    leResultado = EstadoFirmasLibros.TodasFirmasGeneradas;
                }
                else if(lnFirmasGeneradas == lnNumLibros)
                {
                    leResultado = EstadoFirmasLibros.NingunaFirmaGenerada;
                }
                else if(lnFirmasGeneradas < lnNumLibros)
                {
                    leResultado = EstadoFirmasLibros.AlgunaFirmaGenerada;
                }
            }

            return leResultado;
        }



        #region -------------------- Funciones relacionadas con lógicas de estado en pantalla, edición y control usuario

        /// <summary>
        /// Deletion is never blocked by this check.
        /// </summary>
        public bool _Comprobaciones_Borrar()
        {
            return true;
        }

        /// <summary>
        /// Función que contendrá las comprobaciones necesarias en base al estado del campo _Codigo para proceder a la carga o no de todos los datos
        /// </summary>
        /// <returns>Booleando informando de si es posible realizar la carga (true) o no (false)</returns>
        public bool _Comprobaciones_CargarDatos()
        {
            // si el código está vacío no se puede cargar nada
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No tiene cargada ninguna legalización de libros en pantalla.";
                return false;
            }

            // comprobamos si hay alguien editando la actual legalización de libros
            if (_EnUso)
            {
                _Error_Message = "La legalización de libros se encuenta en uso desde otro terminal." + Environment.NewLine +
                    Environment.NewLine + "Imposible cargar datos de empresario, presentador y registro mercantil.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// A false result here is a warning that needs the user's confirmation, not a blocking
        /// error. Loading overwrites the presentation data.
        /// </summary>
        public bool _Comprobaciones_CargarDatos_Warning()
        {
            // avisar si hay datos de declaración con información
            if (algunDatoDeclaradoDatosPresentacion())
            {
                _Warning_Message = "Atención, existen datos ya declarados en la pestaña 'Datos de presentación'." + Environment.NewLine +
                    Environment.NewLine + "Si continua con la acción de carga, los datos existentes en dicha pestaña se perderán pues serán sobreescritos por los procedentes de la carga.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The ZIP path is cleared before selection so the caller never keeps an earlier value. The
        /// path is valid only when this method returns true.
        /// </summary>
        public bool _Comprobaciones_ImportarFichero(ref string tcArchivoZipLegalizacion)
        {
            // comprobamos no estar en nuevo registro
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No tiene cargada ninguna legalización de libros en pantalla.";
                return false;
            }

            // si está en uso impedimos la acción
            if (_EnUso)
            {
                _Error_Message = "La legalización de libros se encuenta en uso desde otro terminal." + Environment.NewLine +
                    Environment.NewLine + "Imposible importar fichero de legalización en el formulario.";
                return false;
            }

            // comprobamos ruta de generación informada
            if(string.IsNullOrWhiteSpace(_RutaGeneracion))
            {
                _Error_Message = "La ruta de generación no puede estar vacía pues se utiliza para volcar el resultado de la importación." +
                    Environment.NewLine + Environment.NewLine + "Imposible importar fichero de legalización en el formulario.";
                return false;
            }

            // seleccionamos archivo ZIP y validamos
            tcArchivoZipLegalizacion = "";
            if(!seleccionarArchivoZipValido(out tcArchivoZipLegalizacion))
            {
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// A false result means the user must confirm before continuing. Both warnings about
        /// existing books and presentation data can be combined into one message.
        /// </summary>
        public bool _Comprobaciones_ImportarFichero_Warning()
        {
            int lnNumLibros = _NumeroLibros;
            bool lbExisteError = false;

            // avisamos si ya hay libros declarados
            if(lnNumLibros > 0)
            {
                _Warning_Message = "Atención, actualmente tiene declarados ya "+ Convert.ToString(lnNumLibros).Trim() +
                    " "+ (lnNumLibros > 1? "libros" : "libro") +" en la legalización." +
                    Environment.NewLine+Environment.NewLine+ "Si continúa con la importación de datos a partir de fichero ZIP, perderá estos datos.";
                lbExisteError = true;
            }

            // avisar si hay datos de declaración con información
            if (algunDatoDeclaradoDatosPresentacion())
            {
                if (!string.IsNullOrWhiteSpace(_Warning_Message))
                {
                    _Warning_Message = _Warning_Message + Environment.NewLine + Environment.NewLine;
                }

                _Warning_Message = _Warning_Message + "Atención, existen datos ya declarados en la pestaña 'Datos de presentación'." + Environment.NewLine +
                    Environment.NewLine + "Si continua con la importación de datos a partir de fichero ZIP, los datos existentes en dicha pestaña se perderán pues serán sobreescritos por los procedentes de la importación.";
                lbExisteError = true;
            }

            // The check on the generation folder runs only when there is no earlier warning, so at
            // most one kind of warning message is built per call.
            if(lbExisteError)
            {
                return false;
            }



            // comprobamos si la carpeta de verificación está vacía
            string lcRutaGeneracionCompletaVerificacion = _RutaGeneracionCompleta(false);
            int lnNumArchivosRutaGenCompletaVerif = 0;
            if(algunFicheroEnRutaGeneracion(lcRutaGeneracionCompletaVerificacion, out lnNumArchivosRutaGenCompletaVerif))
            {
                _Warning_Message = "Atención, se ha detectado la existencia de "+ Convert.ToString(lnNumArchivosRutaGenCompletaVerif).Trim() +
                " "+ (lnNumArchivosRutaGenCompletaVerif > 1? "archivos" : "archivo") +" en la ruta donde debe generarse el fichero ZIP de la legalización." +
                    Environment.NewLine + Environment.NewLine + lcRutaGeneracionCompletaVerificacion + 
                    Environment.NewLine + Environment.NewLine + "Antes de realizar la creación del fichero ZIP de la legalización se eliminarán todos los archivos existentes en dicha carpeta.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// The checks run from cheapest to most specific. A missing file path is reported before a
        /// missing signature, so the signature check only looks at lines that have a path.
        /// </summary>
        public bool _Comprobaciones_Imprimir()
        {
            // The error message is reset so a message from an earlier call is not shown again.
            _Error_Message = "";

            // si el código está vacío no se puede imprimir
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No se ha cargado todavía ninguna legalización.";
                return false;
            }

            // si no hay ningún libro declarado no se puede imprimir
            if (_LineasLegalizacionLibros._Items.Count == 0)
            {
                _Error_Message = "No se ha declarado todavía ningún libro en el apartado 'Relación de libros'.";
                return false;
            }

            // comprobamos si hay alguien editando la actual legalización de libros
            if(_EnUso)
            {
                _Error_Message = "La legalización de libros se encuenta en uso desde otro terminal."+ Environment.NewLine +
                    Environment.NewLine +"Imposible imprimir solicitud de legalización en este momento.";
                return false;
            }

            // comprobamos si hay algun registro del gird sin la ruta de archivo cumplimentada...
            if(_LineasLegalizacionLibros._Items.Where(x => string.IsNullOrWhiteSpace(x._RutaArchivo)).Count() > 0)
            {
                _Error_Message = "Se ha detectado algún libro en el apartado 'Relación de libros' sin ruta de archivo declarada." +
                    Environment.NewLine + Environment.NewLine + "Para poder realizar la impresión de la solicitud de legalización es necesario declarar los archivos de todos los libros, y generar ficheros y firmas de todos los libros.";
                return false;
            }

            // comprobamos si todos los registros del grid tienen firma cumplimentada...
            if(_LineasLegalizacionLibros._Items.Where(x => !string.IsNullOrWhiteSpace(x._RutaArchivo) && string.IsNullOrWhiteSpace(x._Firma)).Count() > 0)
            {
                _Error_Message = "Se ha detectado algún libro en el apartado 'Relación de libros' sin firma realizada." +
                    Environment.NewLine + Environment.NewLine + "Para poder realizar la impresión de la solicitud de legalización es necesario generar ficheros y firmas de todos los libros.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// All checks must pass before any ZIP file is generated. The first failure sets
        /// _Error_Message and stops.
        /// </summary>
        public bool _Comprobaciones_ExportarFichero()
        {
            _Error_Message = "";

            // si el código está vacío no se puede cargar nada
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "No se ha cargado todavía ninguna legalización.";
                return false;
            }

            // si no hay ningún libro declarado en la relación de libros no se pueden generar los ficheros
            if(_LineasLegalizacionLibros._Items.Count == 0)
            {
                _Error_Message = "No se ha declarado todavía ningún libro en el apartado 'Relación de libros'.";
                return false;
            }

            // comprobamos si hay alguien editando la actual legalización de libros
            if (_EnUso)
            {
                _Error_Message = "La legalización de libros se encuenta en uso desde otro terminal." + Environment.NewLine +
                    Environment.NewLine + "Imposible generar fichero ZIP de legalización en este momento.";
                return false;
            }

            // comprobamos ruta de generación informada
            if (string.IsNullOrWhiteSpace(_RutaGeneracion))
            {
                _Error_Message = "La ruta de generación no puede estar vacía." +
                    Environment.NewLine + Environment.NewLine + "Imposible generar fichero ZIP de legalización.";
                return false;
            }

            #region comprobamos errores en los archivos de los registros del grid

            // comprobamos si hay algun registro del gird sin la ruta de archivo cumplimentada...
            if (_LineasLegalizacionLibros._Items.Where(x => string.IsNullOrWhiteSpace(x._RutaArchivo)).Count() > 0)
            {
                _Error_Message = "Se ha detectado algún libro en el apartado 'Relación de libros' sin ruta de archivo declarada." +
                    Environment.NewLine + Environment.NewLine + "Para poder realizar la creación de ficheros y firmas todos los libros deben tener ruta de archivo declarada.";
                return false;
            }

            // comprobamos si todas las rutas de archivo son archivos existentes
            string lcArchivoRelleno = "";
            string lcListadoErrorRutaArchivoRelleno = "";
            int lnNumRutasConArchivoNoExiste = 0;
            // Every missing file is gathered into one message instead of stopping at the first
            // one. Surrounding spaces in each path are trimmed before the check.
            foreach (LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros linea in _LineasLegalizacionLibros._Items)
            {
                lcArchivoRelleno = linea._RutaArchivo.Trim();
                if(!File.Exists(lcArchivoRelleno))
                {
                    lnNumRutasConArchivoNoExiste++;
                    lcListadoErrorRutaArchivoRelleno = lcListadoErrorRutaArchivoRelleno + lcArchivoRelleno + Environment.NewLine;
                }
            }
            if(lnNumRutasConArchivoNoExiste > 0)
            {
                _Error_Message = "No se ha detectado la existencia de " 
                    + ((lnNumRutasConArchivoNoExiste == 1)? "el fichero" : "los ficheros siguientes")
                    + ":" + Environment.NewLine + Environment.NewLine + lcListadoErrorRutaArchivoRelleno + Environment.NewLine
                    + Environment.NewLine + "Para poder realizar la creación de ficheros de la legalización, todos los libros deben tener como ruta un archivo existente.";
                return false;
            }
            #endregion

            // comprobamos ruta solicitud presentación
            if (string.IsNullOrWhiteSpace(_RutaGeneracion))
            {
                _Error_Message = "Falta declarar la ruta donde generar los ficheros.";
                return false;
            }

            // generamos ruta completa
            string lcRutaGeneracionRevSanitaria = _RutaGeneracionCompleta(false);

            // comprobamos la existencia del directorio de exportación del proyecto
            if (!Directory.Exists(lcRutaGeneracionRevSanitaria))
            {
                // Any exception from creating the folder is ignored. Whether the folder exists
                // afterwards decides the outcome, which covers both a failed creation and a folder
                // created at the same time by another process.
                try
                {
                    Directory.CreateDirectory(lcRutaGeneracionRevSanitaria);
                }
                catch (Exception) { }
                if (!Directory.Exists(lcRutaGeneracionRevSanitaria))
                {
                    _Error_Message = "No ha sido posible crear el directorio de exportación '" + lcRutaGeneracionRevSanitaria.Trim() + "'.";
                    return false;
                }
            }


            // comprobamos que esté declarada la literal relleno empresario y sino avisar
            string lcCampoNoDocumentado = "";
            if(!datosEmpresarioOk(ref lcCampoNoDocumentado))
            {
                _Error_Message = "Falta declarar el campo '"+ lcCampoNoDocumentado +"' en el apartado 'Datos del empresario' de la pestaña 'Datos de presentación'.";
                return false;
            }

            // comprobamos que esté declarada la literal relleno presentador y sino avisar
            if (!datosPresentadorOk(ref lcCampoNoDocumentado))
            {
                _Error_Message = "Falta declarar el campo '"+ lcCampoNoDocumentado +"' en el apartado 'Datos del presentador' de la pestaña 'Datos de presentación'.";
                return false;
            }

            // comprobamos que esté declarada la literal relleno registro y sino avisar
            if (!datosRegistroOk(ref lcCampoNoDocumentado))
            {
                _Error_Message = "Falta declarar el campo '"+ lcCampoNoDocumentado +"' en el apartado 'Datos registrales' de la pestaña 'Datos de presentación'.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// This only warns. The existing files in the generation folder will be deleted when the
        /// ZIP is created.
        /// </summary>
        public bool _Comprobaciones_ExportarFichero_Warning()
        {
            // comprobamos si la carpeta de verificación está vacía
            string lcRutaGeneracionCompletaVerificacion = _RutaGeneracionCompleta(false);
            int lnNumArchivosRutaGenCompletaVerif = 0;
            if (algunFicheroEnRutaGeneracion(lcRutaGeneracionCompletaVerificacion, out lnNumArchivosRutaGenCompletaVerif))
            {
                _Warning_Message = "Atención, se ha detectado la existencia de " + Convert.ToString(lnNumArchivosRutaGenCompletaVerif).Trim() +
                " " + (lnNumArchivosRutaGenCompletaVerif > 1 ? "archivos" : "archivo") + " en la ruta donde debe generarse el fichero ZIP de la legalización." +
                    Environment.NewLine + Environment.NewLine + lcRutaGeneracionCompletaVerificacion +
                    Environment.NewLine + Environment.NewLine + "Antes de realizar la creación del fichero ZIP de la legalización se eliminarán todos los archivos existentes en dicha carpeta.";
                return false;
            }

            return true;
        }

        [ExcludeFromCodeCoverage]
        public void _ShowDialog()
        {
            // A new form is created on every call. The full record is loaded into it only when a
            // code is present, so a new document opens empty.
            _FormMante = new frmLegalizacionLibros(this);

            // si existe código -> estamos modificando -> se carga información de registro completo
            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                    _FormMante._CargarDocumento();
            }

            ((FormBaseDocumento)_FormMante).ShowDialog();
        }
        #endregion



        #region ------------------ atributos sólo necesarios para funcionalidad en formulario

        /// <summary>
        /// Función que fijará el grid relativo a la relación de libros
        /// </summary>
        /// <param name="mantegrid"></param>
        [ExcludeFromCodeCoverage]
        public void _Set_GridDetalleRelacionLibros(Mantegrid mantegrid)
        {
            _LineasLegalizacionLibros._Grid = mantegrid;

            // ajustamos propiedades grid
            ewgrid grid = ((Mantegrid)_LineasLegalizacionLibros._Grid)._Grid;
            ajustesVisualesGrid(grid);
        }


        /// <summary>
        /// Función que fijará el formulario del documento en cuestión
        /// </summary>
        /// <param name="formMante"></param>
        [ExcludeFromCodeCoverage]
        public void _Set_FormMante(object formMante)
        {
            _FormMante = formMante;
        }
        #endregion
    }
}
