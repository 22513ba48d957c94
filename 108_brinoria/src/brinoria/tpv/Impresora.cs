/*
 * Maintains TPV printer records in table IMPRESOR of the TPV database and sends raw control
 * strings to the physical printer to open the cash drawer or cut the paper. Each printer also has
 * a local Windows printer name that is not kept in the table but in the file EWPRNSET.INF under
 * wc_PathInicio. The nested ewPrinterFile handles that file as a '[Printers]' section of
 * name=local lines. The Impresora keeps one lazily created ewPrinterFile and replaces it on each
 * _Load; renames and local-name edits only change its in-memory map, and _Save writes the file
 * after a successful database save of an existing record. Deletion is refused while
 * _Existen_Registros reports rows in CAJAS for any of four printer columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Management;
using System.IO;

using brinoria.formul;
using brinoria.db;
using brinoria.tpv.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.reports;
using brinoria.@global;

namespace brinoria.tpv
{
    /// <summary>
    /// Clase para gestionar la entidad Mantenimiento de impresoras
    /// </summary>
    public class Impresora : ewMante
	{
        /// <summary>
        /// Campo NOMBRE.
        /// Nombre corto de la impresora.
        /// </summary>
        public override string _Nombre
        {
            get { return base._Nombre; }
            set 
            { 
                // The file map is keyed by the current name, so it must be renamed before
                // base._Nombre changes; _CambiaNombreImpresora reads the old name from this
                // object.
                if(value != base._Nombre)
                {
                    this._Fichero._CambiaNombreImpresora(value);  
                }
                base._Nombre = value;              
            }
        } 

        /// <summary>
        /// Returns 0 when field TIPO is absent; otherwise the text of the stored value is parsed as
        /// an integer.
        /// </summary>
        public int _Tipo 
	    {
		    get 
		    {
                if (this._lisCampos.ContainsKey("TIPO"))
                    return Convert.ToInt32 ( this._lisCampos["TIPO"]._NewVal.ToString());
                return 0;
 		    }
		    set 
		    { 
                if (this._lisCampos.ContainsKey("TIPO"))
                {
                    this._lisCampos["TIPO"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
	    }

        public string _Nombre_Puerto
        {
            get
            {
                if (this._lisCampos.ContainsKey("NOMPORT"))
                    return this._lisCampos["NOMPORT"]._NewVal.ToString();
                return "";
            }
            set
            {
                if (this._lisCampos.ContainsKey("NOMPORT"))
                {
                    this._lisCampos["NOMPORT"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Backed by field SALT_LIN; returns 0 when that field is absent.
        /// </summary>
        public int _Longitud_Papel
        {
            get
            {
                if (this._lisCampos.ContainsKey("SALT_LIN"))
                    return Convert.ToInt32(_lisCampos["SALT_LIN"]._NewVal.ToString());
                return 0;
            }
            set
            {
                if (this._lisCampos.ContainsKey("SALT_LIN"))
                {
                    this._lisCampos["SALT_LIN"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        public bool _Compcajon
        {
            get
            {
                // False when the field is absent; otherwise the stored value is converted to bool.
                return (this._lisCampos.ContainsKey("COMPCAJON") && Convert.ToBoolean(_lisCampos["COMPCAJON"]._NewVal));
            }
            set
            {
                if (this._lisCampos.ContainsKey("COMPCAJON"))
                {
                    this._lisCampos["COMPCAJON"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Raw text that _Send_Abrir_Cajon sends to the printer; an empty value makes that method
        /// fail.
        /// </summary>
        public string _Abrir_Caja
        {
            get
            {
                if (this._lisCampos.ContainsKey("ABRIR_CAJA"))
                    return this._lisCampos["ABRIR_CAJA"]._NewVal.ToString();
                return "";
            }
            set
            {
                if (this._lisCampos.ContainsKey("ABRIR_CAJA"))
                {
                    this._lisCampos["ABRIR_CAJA"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Raw text that _Send_Cortar_Papel sends; an empty value means no cut command is defined.
        /// </summary>
        public string _Cortar_Papel
        {
            get
            {
                if (this._lisCampos.ContainsKey("CORTAR_PAP"))
                    return this._lisCampos["CORTAR_PAP"]._NewVal.ToString();
                return "";
            }
            set
            {
                if (this._lisCampos.ContainsKey("CORTAR_PAP"))
                {
                    this._lisCampos["CORTAR_PAP"]._NewVal = value;
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Not a table field. It reads and writes the entry for this printer's name in the local
        /// file map, so a change persists only when _WriteFile runs.
        /// </summary>
        public string _Nombre_Local
        {
            get
            {
                return _Fichero._NombreLocal;
            }
            set
            {
                this._Fichero._NombreLocal = value;
            }
        }
        private string _cNombreLocal = string.Empty;


        private ewPrinterFile _oFichero;
        /// <summary>
        /// Created on first use; _Load replaces it so that a fresh instance rereads the file on its
        /// next access.
        /// </summary>
        private ewPrinterFile _Fichero
        {
            get
            {
                if (this._oFichero == null)
                    this._oFichero = new ewPrinterFile(this);
                return this._oFichero;
            }
            set
            {
                this._oFichero = value;
            }
        }

        /// <summary>
        /// Constructor de la clase.
        /// Establece las propiedades necesarias en la entidad
        /// </summary>
        public Impresora()
		{
            this._Clave = "Codigo";
            this._DataBase = "TPV";
            this._Tabla = "IMPRESOR";
            this._TituloMantenimiento = "Mantenimiento de impresoras";
            this._FormManteBaseType = typeof(frmImpresoras);
            this._Pantalla = "IMPRESOR"; //esta es la que permite acceso a seguridad o no.
        }


        /// <summary>
        /// Función sobrescrita de la clase base.
        /// Guarda todos los datos necesarios para una entrada del mantenimiento en las tablas de la BD.
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            // Captured before the base save so it reflects the state in which saving started.
            // While the record waits for a code it is new, and the file is not written.
            bool lAddRecord = this._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo;

            bool lResult = base._Save();

            if (lResult && !lAddRecord)
            {
                // The local-name file is written only after the database save succeeded, and its
                // outcome becomes the method's result.
                lResult = this._Fichero._WriteFile();
            }

            return lResult;
        }

        public override void _Load()
        {
            base._Load();
            // The new ewPrinterFile discards any unsaved in-memory mapping; the map is reread from
            // disk when next needed.
            this._Fichero = new ewPrinterFile(this);
        }

        public override bool _Delete()
        {
            //comprobar que no exista alguna impresora asociada en la tabla cajas 
            bool ok = true;
            List<string> lcCampos = new List<string>
                {
                    "CAJAS"
                };
            //impresora puntos de venta
            ok = ok && !_Existen_Registros("TPV", lcCampos, "IMPRESORA");
            //impresora puntos de venta2
            ok = ok && !_Existen_Registros("TPV", lcCampos, "IMPRESORA2");
            //impresora comandera
            ok = ok && !_Existen_Registros("TPV", lcCampos, "IMP_COCI");
            ok = ok && !_Existen_Registros("TPV", lcCampos, "IMP_RESUM");
            if (ok)
            {
                return base._Delete();
            }
            // Reached only when a CAJAS reference was found; the base delete is not called.
            this._Error_Message = "Este código de impresora está siendo utilizado en alguna caja de venta. No se puede borrar.";
            return ok;
        }



        /// <summary>
        /// Envía al puerto de la impresora el código necesario para abrir el cajón portamonedas.
        /// </summary>
        public bool _Send_Abrir_Cajon()
        {
            string lcError = string.Empty;
            string lcNomPort = string.Empty;
            bool lcRetorno = true;

            // The local printer name from the file is preferred and the record's _Nombre is the
            // fallback; if both are blank, nothing is sent.
            lcNomPort = _Nombre_Local;
            if (string.IsNullOrWhiteSpace(lcNomPort))
            {
                lcNomPort = this._Nombre;
            }
            lcRetorno = !string.IsNullOrWhiteSpace(lcNomPort);

            // The chosen name goes through _GetPrinterDriver before sending.
            lcNomPort = FUNCTIONS._GetPrinterDriver(lcNomPort);
            
            if (string.IsNullOrWhiteSpace(this._Abrir_Caja))
            {
                lcError = "No se ha definido el código para abrir el cajón.";
                lcRetorno = false;
            }

            // The string is sent only when a name was found and an opening code exists; otherwise
            // the collected error text is stored in _Error_Message.
            if (lcRetorno && FUNCTIONS.SendStringToPrinter(lcNomPort, this._Abrir_Caja, ref lcError) == true)
            {

                return true;
            }
            _Error_Message = lcError;
            return false;
        }

        /// <summary>
        /// Envía al puerto de la impresora el código necesario para cortar el papel. 
        /// </summary>
        public bool _Send_Cortar_Papel()
        {
            string lcError = string.Empty;
            string lcNomPort = string.Empty;
            bool lcRetorno = true;

            // Same name resolution as _Send_Abrir_Cajon: local name first, then _Nombre.
            lcNomPort = _Nombre_Local;
            if (string.IsNullOrWhiteSpace(lcNomPort))
            {
                lcNomPort = this._Nombre;
            }
            lcRetorno = !string.IsNullOrWhiteSpace(lcNomPort);

            lcNomPort = FUNCTIONS._GetPrinterDriver(lcNomPort);
            // Unlike _Send_Abrir_Cajon, the missing-code check runs only when a printer name was
            // found.
            if (lcRetorno && string.IsNullOrWhiteSpace(this._Cortar_Papel))
            {
                lcError = "No se ha definido el código para cortar el papel.";
                lcRetorno = false;
            }

            if (lcRetorno && FUNCTIONS.SendStringToPrinter(lcNomPort, this._Cortar_Papel, ref lcError) == true)
            {
                return true;
            }

            _Error_Message = lcError;
            return false;
        }

        /// <summary>
        /// Makes per-printer copies of eleven report templates by calling _Crear_Report for each
        /// type. The individual results are not checked, and the method always returns true.
        /// </summary>
        private bool _Crear_Reports()
        {
            bool lResult = true;
            this._Crear_Report("TICKET");
            this._Crear_Report("COBRO");
            this._Crear_Report("COCINA");
            this._Crear_Report("ENTREGA");
            this._Crear_Report("IPAGOVAR");
            this._Crear_Report("TICKETPV");
            this._Crear_Report("IRETIROS");
            this._Crear_Report("IREPOSI");
            this._Crear_Report("VALE");
            this._Crear_Report("COMPROBA");
            this._Crear_Report("COMP_EMV");
            return lResult;
        }

        private bool _Crear_Report(string tcTipoDoc)
        {
            bool lResult = true;
            string lcOriginalPath = string.Empty;
            string lcDestinoPath = string.Empty;
            // Templates live in MODULOS\TPV\REPORTS\DOCS_TPV under the path in wc_iniservidor; the
            // trailing backslash lets file names be appended by concatenation.
            string lcDirectorio = Path.Combine(EW_GLOBAL._GetVariable("wc_iniservidor").ToString(), @"MODULOS\TPV\REPORTS\DOCS_TPV\");

            // The target name is the type plus the printer code, e.g. type TICKET and code 01 give
            // TICKET01.FRX, copied from TICKET.FRX.
            lcDestinoPath = lcDirectorio + tcTipoDoc + this._Codigo + ".FRX";

            if (Directory.Exists(lcDirectorio) == false)
            {
                Directory.CreateDirectory(lcDirectorio);
            }

            // An existing copy is left alone and counts as success; only a missing .FRX triggers
            // copying.
            if (File.Exists(lcDestinoPath) == false)
            {
                lcOriginalPath = lcDirectorio + tcTipoDoc + ".FRX";
                if (File.Exists(lcOriginalPath) == true)
                {
                    // .FRX and .FRT are copied as a pair, and the .FRT copy is attempted only
                    // after the .FRX copy.
                    File.Copy(lcOriginalPath, lcDestinoPath);
                    lcOriginalPath = lcDirectorio + tcTipoDoc + ".FRT";
                    lcDestinoPath = lcDirectorio + tcTipoDoc + this._Codigo + ".FRT";

                    if (File.Exists(lcOriginalPath) == true)
                    {
                        File.Copy(lcOriginalPath, lcDestinoPath);
                    }                   
                    else lResult = false;
                }
                else lResult = false;
                // If either template was missing, every file matching the target prefix (e.g.
                // TICKET01.*) is deleted so no half-copied pair remains; delete errors are
                // ignored.
                if (lResult == false)
                {
                    string[] lFilesList = Directory.GetFiles(lcDirectorio, tcTipoDoc + this._Codigo + ".*");
                    foreach (string lfile in lFilesList)
                    {
                        try
                        {
                            File.Delete(lfile);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            return lResult;
        }

        /// <summary>
        /// Encuentra el puerto de una impresora.
        /// </summary>
        /// <param name="lcPrinter"></param>
        /// <returns></returns>
        public static string _ObtenerPuerto(string lcPrinter)
        {
            string lcNomPrinter;
            string lcPuerto = "";
            // A UNC name such as \\SRV\TICKET is reduced to TICKET for the query.
            if (lcPrinter.Contains("\\"))
            {
                lcNomPrinter = lcPrinter.Substring(lcPrinter.LastIndexOf("\\") + 1);
            }
            else
            {
                lcNomPrinter = lcPrinter;
            }
            string printer2;
            // The pattern LIKE '%name' finds printers whose name ends with that text; single
            // quotes are escaped with a backslash for WQL.
            using (var searcher = new ManagementObjectSearcher(string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%{0}'", lcNomPrinter.Replace("'", "\\'"))))
            {
                using (var col = searcher.Get())
                {
                    // Errors while enumerating are swallowed, so the method returns whatever port
                    // was found by then, or an empty string.
                    try
                    {
                        foreach (ManagementObject printer in col)
                        {
                            printer2 = Convert.ToString(printer.GetPropertyValue("Name"));
                            // Only a printer whose full name equals the original argument, server
                            // prefix included, supplies the port; if several match, the last one
                            // wins.
                            if (printer2 == lcPrinter)
                            {
                                lcPuerto = Convert.ToString(printer.GetPropertyValue("PortName"));
                            }
                        }
                    }
                    catch
                    { }
                }
            }
            return lcPuerto;
        }

        /// <summary>
        /// Reads and writes the local printer map file. The text up to and including the
        /// '[Printers]' line is kept verbatim as _cTextoFijo, and each following name=local line
        /// becomes a dictionary entry keyed by the TPV printer name. Every access to the map first
        /// reads the file if _lFicheroCargado is false, and only _ReadFile sets that flag to true,
        /// once it finds the section tag. Edits stay in memory until _WriteFile rebuilds the whole
        /// file from the kept header plus the map.
        /// </summary>
        public class ewPrinterFile
        {
            private readonly Impresora _oImpresora;

            private bool _lFicheroCargado = false;

            private string _cNombreLocal = string.Empty;
            protected string _cPathFichero = Convert.ToString(EW_GLOBAL._GetVariable("wc_PathInicio"));
            protected string _cSafeFileName = "EWPRNSET.INF";
            private string _cTextoFichero = string.Empty;
            private string _cTextoFijo = string.Empty;

            /// <summary>
            /// Keys are the printer names as written in the file; lookups use the record's name
            /// with trailing spaces trimmed.
            /// </summary>
            private Dictionary<string, string> _dicEquivalenciasImpresoras = new Dictionary<string, string>();

            private string _cEtiqueta = "[Printers]";

            /// <summary>
            /// Contructor de la clase
            /// </summary>
            /// <param name="toImpresora"></param>
            public ewPrinterFile(Impresora toImpresora)
            {
                this._oImpresora = toImpresora;
            }

            public string _NombreLocal
            {
                get { return this._Get_NombreLocal(); }
                set { this._Set_NombreLocal(value); }
            }

            public string _NombreFichero
            {
                get
                {
                   return Path.Combine(_cPathFichero, _cSafeFileName).Trim();
                }
            }

            private string _Get_NombreLocal()
            {
                if (_lFicheroCargado == false)
                    this._ReadFile();

                // Returns an empty string when the name has no entry, including when the file
                // could not be read.
                if (this._dicEquivalenciasImpresoras.ContainsKey(this._oImpresora._Nombre.TrimEnd()))
                    return this._dicEquivalenciasImpresoras[this._oImpresora._Nombre.TrimEnd()];
                return "";
            }

            public void _CambiaNombreImpresora(string tcValor)
            {
                if (this._lFicheroCargado == false)
                    this._ReadFile();

                // Nothing changes when either name is blank or the old name has no entry; the move
                // affects only memory until _WriteFile runs.
                if (string.IsNullOrWhiteSpace(this._oImpresora._Nombre) || string.IsNullOrWhiteSpace(tcValor))
                    return;

                string lNombre = this._oImpresora._Nombre.TrimEnd();
                if (this._dicEquivalenciasImpresoras.ContainsKey(lNombre))
                {
                    // The local name is taken from the old key before that key is removed.
                    string lLocal = this._dicEquivalenciasImpresoras[lNombre];
                    this._dicEquivalenciasImpresoras.Remove(lNombre);
                    this._dicEquivalenciasImpresoras[tcValor.TrimEnd()] = lLocal;
                }
            }

            private void _Set_NombreLocal(string tcValor)
            {
                if (this._lFicheroCargado == false)
                    this._ReadFile();

                // A blank local name is ignored, so this setter cannot clear an existing entry.
                if (string.IsNullOrWhiteSpace(this._oImpresora._Nombre) || string.IsNullOrWhiteSpace(tcValor ))
                    return;

                string lNombre = this._oImpresora._Nombre.TrimEnd();

                if (this._dicEquivalenciasImpresoras.ContainsKey(lNombre))
                    this._dicEquivalenciasImpresoras[lNombre] = tcValor;
                else
                    this._dicEquivalenciasImpresoras.Add(lNombre, tcValor);
            }


            public bool _WriteFile()
            {
                if (this._lFicheroCargado == false)
                    this._ReadFile();
                // The flag is cleared so that the next access rereads the file written here
                // instead of relying on the cached map.
                _lFicheroCargado = false;
                // _Existe_Fichero creates the file, or replaces one lacking the section tag,
                // before writing.
                if (this._Existe_Fichero() == false)
                    return false;

                try
                {
                    StreamWriter wr = new StreamWriter(this._NombreFichero);

                    // The file is rebuilt from the kept header. For example, an entry CAJA1 mapped
                    // to \\SRV\TM is written as the line CAJA1=\\SRV\TM, and WriteLine adds one
                    // more line break at the end.
                    this._cTextoFichero = this._cTextoFijo;

                    foreach (var lNombreImpresora in this._dicEquivalenciasImpresoras)
                    {
                        this._cTextoFichero += lNombreImpresora.Key + "=" + lNombreImpresora.Value + Environment.NewLine;
                    }
                    wr.WriteLine(this._cTextoFichero);
                    wr.Close();
                    return true;
                }
                catch (Exception ex)
                {
                    // Write errors are shown in a message box and reported as false.
                    FUNCTIONS._MessageBox(ex.Message, "Error grabando el fichero", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return false;
            }

            public void _ReadFile()
            {
                // The flag stays false unless the section tag is found, so a failed or tagless
                // read is retried on the next access.
                _lFicheroCargado = false;
                if (this._Existe_Fichero() == false)
                    return;

                try
                {
                    this.leerFichero();
                    string lcPrinters = string.Empty;
                    if (this._cTextoFichero.Contains(this._cEtiqueta))
                    {
                        // The map is rebuilt from scratch, so entries set in memory but not yet
                        // written are lost on reread.
                        this._dicEquivalenciasImpresoras = new Dictionary<string, string>();
                        //Obtenemos las líneas que hay antes de la posible línea de definición de las impresoras para mantenerlas
                        this._cTextoFijo = this._cTextoFichero.Substring(0, this._cTextoFichero.IndexOf(this._cEtiqueta) + this._cEtiqueta.Length) + Environment.NewLine;
                        //Obtenemos las líneas que hay después de la línea de la definición de impresoras
                        lcPrinters = this._cTextoFichero.Substring(this._cTextoFichero.IndexOf(this._cEtiqueta) + this._cEtiqueta.Length);

                        if(string.IsNullOrWhiteSpace(lcPrinters) == false)
                        {
                            string[] lcSeparatorForLine = new string[] { "\r\n" };
                            // Splitting on CRLF with empty entries removed also drops the line
                            // break right after the tag.
                            string[] lcImpresoras = lcPrinters.Split(lcSeparatorForLine, StringSplitOptions.RemoveEmptyEntries);
                            if(lcImpresoras.Count() > 0)
                            {
                                foreach(string lcPrinter in lcImpresoras)
                                {
                                    var lcArrayNombres = lcPrinter.Split('=');
                                    // Lines without '=' are skipped and disappear on the next
                                    // write. For a line with several '=', only the text between
                                    // the first and the second is kept as the value, and a
                                    // repeated name keeps its last value.
                                    if (lcArrayNombres.Count() > 1)
                                    {
                                        if (this._dicEquivalenciasImpresoras.ContainsKey(lcArrayNombres[0]))
                                        {
                                            this._dicEquivalenciasImpresoras[lcArrayNombres[0]] = lcArrayNombres[1];
                                        }
                                        else
                                        {
                                            this._dicEquivalenciasImpresoras.Add(lcArrayNombres[0], lcArrayNombres[1]);
                                        }
                                    }
                                }
                            }
                        }
                        _lFicheroCargado = true;
                    }
                }
                catch (Exception ex)
                {
                    // Read errors are shown in a message box, and the flag stays false.
                    FUNCTIONS._MessageBox(ex.Message, "Error leyendo el fichero", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }

            private bool _Existe_Fichero()
            {
                bool lRetorno = false;
                try
                {
                    // The directory is created only when a non-blank path is configured.
                    if (Directory.Exists(_cPathFichero) == false && !string.IsNullOrWhiteSpace(_cPathFichero))
                        Directory.CreateDirectory(_cPathFichero);

                    if (File.Exists(this._NombreFichero))
                    {
                        this.leerFichero();
                        // A file without the section tag is deleted and recreated with the default
                        // header, so its previous content is discarded.
                        if (this._cTextoFichero.Contains(this._cEtiqueta) == false)
                        {
                            this.reemplazarFichero();
                        }
                    }
                    else
                        this.crearFichero();

                    // True means the file now exists with the tag; an exception is shown and gives
                    // false.
                    lRetorno = true;
                }
                catch (Exception ex)
                {
                    FUNCTIONS._MessageBox(ex.Message, "Operaciones previas con ficheros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }

                return lRetorno;
            }

            private void leerFichero()
            {
                // Loads the whole file text into _cTextoFichero, which _ReadFile and
                // _Existe_Fichero then inspect.
                StreamReader sr = new StreamReader(this._NombreFichero);
                this._cTextoFichero = sr.ReadToEnd();
                sr.Close();

            }

            private void reemplazarFichero()
            {
                //Borramos el fichero y lo recreamos
                File.Delete(this._NombreFichero);
                this.crearFichero();
            }


            /// <summary>
            /// Writes a fixed block of ';' comment lines ending with the '[Printers]' tag that
            /// _ReadFile looks for. UTF8Encoding(true).GetBytes does not emit the byte-order mark,
            /// so the file is plain UTF-8 without one.
            /// </summary>
            private void crearFichero()
            {
                using (FileStream fs = File.Create(this._NombreFichero))
                {
                    var list = new List<byte[]>
                    {
                        new System.Text.UTF8Encoding(true).GetBytes(";" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes(";        EWPRNSET.INF -- NO CANVIAR" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes(";" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; En aquest fitxer es guarden les equivalencies d'impressores de TPV." + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; Des de la pantalla d'impressores de TPV es pot seleccionar la impressora" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; local que correspondria a la impressora de TPV." + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; Amb això se soluciona el problema de que el terminal que te endollada la" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; impressora no imprimeixi amb el registre de Impressores de TPV que utilitzen" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("; els altres terminals." + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes(";" + Environment.NewLine),
                        new System.Text.UTF8Encoding(true).GetBytes("[Printers]" + Environment.NewLine)
                    };

                    foreach (var content in list)
                    {
                        fs.Write(content, 0, content.Length);
                    }
                    fs.Close();
                }
            }
        }
    }
}
