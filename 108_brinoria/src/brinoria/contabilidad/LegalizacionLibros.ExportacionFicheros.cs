/*
 * Reads and writes the file package for a book legalization. Export copies each book file that has
 * a path into a generation folder under a type_number name and records its SHA-256 digest. It then
 * writes NOMBRES.TXT and DATOS.TXT and zips them. Import rebuilds the book lines from a
 * NOMBRES.TXT, a DATOS.TXT and the book files beside them. The two text files pair up by position:
 * the nth name belongs to the DATOS.TXT block keyed by the three-digit number n, and both sides
 * count only lines with a file path, in _Items order. The import step and the four export steps
 * catch their exceptions and report failure through a false return and _Error_Message, and the
 * copy step must run before DATOS.TXT is written because it fills the digest that file carries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using brinoria.ewbase;
using brinoria.functions.Clases;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region /*--------------- Importar Ficheros de legalización (ZIP, NOMBRES.TXT y DATOS.TXT ---------------*/
        /// <summary>
        /// Rebuilds the book lines from a legalization package. Book files are looked up in the
        /// folder that holds NOMBRES.TXT, and the nth name is matched with the DATOS.TXT block
        /// keyed by the three-digit number n. Returns false with _Error_Message set on a mismatch
        /// or an exception, and true when every listed name became a new line.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool importarCargarLibrosPresentados(string tcRutaFicheroNombresTxt, string tcRutaFicheroDatosTxt)
        {
            bool lbRetorno = true;
            int lnRegistro = 1;
            string lcCadena = "";
            string lcDato = "";
            string lcLeido = "";
            string lcFichero = "";
            string lcCarpetaComprimido = "";
            DateTime? ldFecha = null;
            try
            {
                lcCarpetaComprimido = Path.GetDirectoryName(tcRutaFicheroNombresTxt);
                // DATOS.TXT is read once into memory, and every field lookup below is handed this
                // list together with a key.
                List<string> llstFicheroConvertido = File.ReadAllLines(tcRutaFicheroDatosTxt).ToList();
                // Every name in NOMBRES.TXT and its DATOS.TXT block are checked first, so an
                // incomplete package leaves the current lines untouched.
                string[] laNombres = File.ReadAllLines(tcRutaFicheroNombresTxt);
                for (int lnIndice = 0; lnIndice < laNombres.Length; lnIndice++)
                {
                    // The key prefix is the 1-based index padded to three digits, so index 0
                    // checks "001" and index 11 checks "012". Past 999 the prefix grows to four
                    // digits because PadLeft never truncates. The count for the prefix must be
                    // exactly 6, matching the six fields 01 to 06 that the loop below reads.
                    if (!File.Exists(Path.Combine(lcCarpetaComprimido, laNombres[lnIndice])) || importarNumLiniasFicheroEnDatosTxt(llstFicheroConvertido, Convert.ToString(lnIndice + 1).Trim().PadLeft(3, '0')) != 6)
                    {
                        _Error_Message = "Al intentar actualizar los libros a la legalización no se ha detectado la existencia del fichero '" + laNombres[lnIndice] + "' en la carpeta '" + lcCarpetaComprimido + "' tal como consta en el archivo NOMBRES.TXT obtenido del fichero ZIP de la legalización." + Environment.NewLine + Environment.NewLine + "El fichero ZIP de legalización es incorrecto." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                        return false;
                    }
                }
                // The current lines are deleted and saved only after the checks above. An
                // exception after this point leaves the document with no books, or with only
                // those loaded before the break.
                _LineasLegalizacionLibros._Delete();
                _LineasLegalizacionLibros._Save();
                // NOMBRES.TXT is read again line by line. lnRegistro starts at 1, so each name
                // pairs with the same DATOS.TXT block that the check above validated for its
                // position.
                StreamReader lsrFichero = new StreamReader(tcRutaFicheroNombresTxt);
                while ((lcLeido = lsrFichero.ReadLine()) != null)
                {
                    // Names are taken as relative to the package folder. A name that is already a
                    // rooted path makes Path.Combine return it unchanged.
                    lcFichero = Path.Combine(lcCarpetaComprimido, lcLeido);
                    // On either failure below the loop breaks and lbRetorno becomes false, while
                    // the reader is still closed after the loop.
                    if (!File.Exists(lcFichero))
                    {
                        _Error_Message = "Al intentar actualizar los libros a la legalización no se ha detectado la existencia del fichero '" + lcLeido + "' en la carpeta '" + lcCarpetaComprimido + "' tal como consta en el archivo NOMBRES.TXT obtenido del fichero ZIP de la legalización." + Environment.NewLine + Environment.NewLine + "El fichero ZIP de legalización es incorrecto." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                        lbRetorno = false;
                        break;
                    }
                    if (importarNumLiniasFicheroEnDatosTxt(llstFicheroConvertido, Convert.ToString(lnRegistro).Trim().PadLeft(3, '0')) != 6)
                    {
                        _Error_Message = "Al intentar actualizar los libros a la legalización no se ha detectado la existencia del fichero '" + lcLeido + "' en la carpeta '" + lcCarpetaComprimido + "' tal como consta en el archivo NOMBRES.TXT obtenido del fichero ZIP de la legalización." + Environment.NewLine + Environment.NewLine + "El fichero ZIP de legalización es incorrecto." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                        lbRetorno = false;
                        break;
                    }
                    // Each field key is the record prefix plus a two-digit field code; for
                    // example, record 3 field 01 is "00301".
                    LineasLegalizacionLibros.LineaLegalizacionLibros llItem = _LineasLegalizacionLibros._NewItem();
                    string lcLineaRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0');
                    lcCadena = lcLineaRegistro + "01";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    // Field 01 goes into _TipoLibroVisual, the same property the export writes for
                    // field 01, not _TipoLibro.
                    llItem._TipoLibroVisual = lcDato;
                    lcCadena = lcLineaRegistro + "02";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    llItem._NumLibro = lcDato;
                    // _RutaArchivo is set to the file inside the package folder, not to wherever
                    // the book lived before it was exported.
                    llItem._RutaArchivo = lcFichero;
                    lcCadena = lcLineaRegistro + "03";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    // Dates are DDMMYYYY. setDtosToFecha yields null for blanks or impossible
                    // dates such as eight spaces or day 31 of month 02, and the date property is
                    // then cleared instead of throwing.
                    ldFecha = setDtosToFecha(lcDato);
                    if (!ldFecha.HasValue)
                        llItem._FecApertura = null;
                    else
                        llItem._FecApertura = Convert.ToDateTime(ldFecha);
                    lcCadena = lcLineaRegistro + "04";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    ldFecha = setDtosToFecha(lcDato);
                    if (!ldFecha.HasValue)
                        llItem._FecCierre = null;
                    else
                        llItem._FecCierre = Convert.ToDateTime(ldFecha);
                    lcCadena = lcLineaRegistro + "05";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    ldFecha = setDtosToFecha(lcDato);
                    if (!ldFecha.HasValue)
                        llItem._FecCierreAnt = null;
                    else
                        llItem._FecCierreAnt = Convert.ToDateTime(ldFecha);
                    // Field 06 is copied into _Firma as read; it is not compared with the file's
                    // contents here.
                    lcCadena = lcLineaRegistro + "06";
                    lcDato = importarGetCampoDatosTxt(llstFicheroConvertido, lcCadena);
                    llItem._Firma = lcDato;
                    // lnRegistro advances only after a complete line, keeping it in step with the
                    // NOMBRES.TXT line just read.
                    lnRegistro++;
                }
                lsrFichero.Close();
            }
            catch (Exception e)
            {
                _Error_Message = "Se ha producido un error el cargar los libros procedentes del fichero ZIP de legalización." + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + e.Message;
                lbRetorno = false;
            }
            return lbRetorno;
        }
        #endregion /*------------- Importar Ficheros de legalización (ZIP, NOMBRES.TXT y DATOS.TXT --------------*/

        #region /*---------------- Métodos comunes a Importar y Exportar. Ficheros a Legalización ----------------*/
        /// <summary>
        /// Checks the owner's required fields in a fixed order and stops at the first blank one,
        /// putting its label in tcFaltaCampo for the caller's message. Whitespace-only counts as
        /// blank. Surnames, phone and fax are not required, and tcFaltaCampo keeps its value when
        /// the method returns true.
        /// </summary>
        private bool datosEmpresarioOk(ref string tcFaltaCampo)
        {
            if (string.IsNullOrWhiteSpace(_NombreEmpresario))
            {
                tcFaltaCampo = "Nombre empresario";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_CifEmpresario))
            {
                tcFaltaCampo = "CIF empresario";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_DireccionEmpresario))
            {
                tcFaltaCampo = "Dirección empresario";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_CodposEmpresario))
            {
                tcFaltaCampo = "Código postal empresario";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_CiudadEmpresario))
            {
                tcFaltaCampo = "Ciudad empresario";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_ProvinciaEmpresario))
            {
                tcFaltaCampo = "Provincia empresario";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the same pattern for the presenter: only name and CIF are required, and
        /// tcFaltaCampo is left unchanged when both are present.
        /// </summary>
        private bool datosPresentadorOk(ref string tcFaltaCampo)
        {
            if (string.IsNullOrWhiteSpace(_NombrePresentador))
            {
                tcFaltaCampo = "Nombre presentador";
                return false;
            }
            if (string.IsNullOrWhiteSpace(_CifPresentador))
            {
                tcFaltaCampo = "CIF presentador";
                return false;
            }
            return true;
        }

        /// <summary>
        /// When _IRUS is blank, the registry must be identified by code, tomo, folio, type and
        /// registry, checked in that order. When _IRUS has a value, only the registry type is
        /// required.
        /// </summary>
        private bool datosRegistroOk(ref string tcFaltaCampo)
        {
            if (string.IsNullOrWhiteSpace(_IRUS))
            {
                if (string.IsNullOrWhiteSpace(_CodigoRegistro))
                {
                    tcFaltaCampo = "Código de registro";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_NumeroTomoRegistro))
                {
                    tcFaltaCampo = "Número de tomo registro";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_NumeroFolioRegistro))
                {
                    tcFaltaCampo = "Número de folio registro";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_TipoRegistroMercantil))
                {
                    tcFaltaCampo = "Tipo de registro público";
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_RegistroMercantil))
                {
                    tcFaltaCampo = "Registro mercantil de";
                    return false;
                }
                return true;
            }
            if (string.IsNullOrWhiteSpace(_TipoRegistroMercantil))
            {
                tcFaltaCampo = "Tipo de registro público";
                return false;
            }
            return true;
        }
        #endregion /*------------- Métodos comunes a Importar y Exportar. Ficheros a Legalización ---------------*/

        #region /*---------------- Exportar Ficheros para Legalización (ZIP, NOMBRES.TXT y DATOS.TXT ---------------*/
        /// <summary>
        /// Copies each book file that has a path into the generation folder as
        /// &lt;TipoLibro&gt;_&lt;NumLibro&gt;&lt;extension&gt;. For example, TipoLibro "DIARIO",
        /// NumLibro "1" and a source "d.pdf" give "DIARIO_1.pdf". The copy's SHA-256 Base64 digest
        /// is stored in _Firma. The method stops at the first failure, and digests already set on
        /// earlier lines stay.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool exportarCopiarFicherosARutaGeneracion()
        {
            bool lbRetorno = true;
            string lcCarpetaDestino = _RutaGeneracionCompleta();
            try
            {
                string lcArchivoFuente = "";
                string lcArchivoDestino = "";
                string lcExtConArchivoFuente = "";
                string lcFirmaSHA256 = "";
                foreach (LineasLegalizacionLibros.LineaLegalizacionLibros llItem in _LineasLegalizacionLibros._Items)
                {
                    if (!string.IsNullOrWhiteSpace(llItem._RutaArchivo))
                    {
                        lcArchivoFuente = llItem._RutaArchivo.Trim();
                        lcExtConArchivoFuente = Path.GetExtension(lcArchivoFuente);
                        // This name must match the ones built in exportarPrepararFicheroNombresTxt
                        // and obtenerListaFicherosAnadirAZip, or NOMBRES.TXT and the ZIP list will
                        // name files that were never copied. Two lines with the same type and
                        // number map to the same name.
                        lcArchivoDestino = Path.Combine(lcCarpetaDestino, llItem._TipoLibro.Trim() + "_" + llItem._NumLibro.Trim() + lcExtConArchivoFuente);
                        // File.Copy is called without overwrite, so a file already in the folder
                        // from an earlier run raises IOException, and the catch reports the whole
                        // copy as failed.
                        File.Copy(lcArchivoFuente, lcArchivoDestino);
                        if (!File.Exists(lcArchivoDestino))
                        {
                            _Error_Message = "No se ha podido copiar el archivo '" + lcArchivoFuente + "' en la carpeta destino de generación '" + lcCarpetaDestino + "'.";
                            lbRetorno = false;
                            break;
                        }
                        // The digest is taken from the copy, so it describes the same bytes that
                        // are later added to the ZIP.
                        lcFirmaSHA256 = Criptografia.GenerateSHA256ToBase64String(lcArchivoDestino);
                        if (string.IsNullOrWhiteSpace(lcFirmaSHA256))
                        {
                            _Error_Message = "No se ha podido obtener la firma SHA256 del archivo '" + lcArchivoDestino + "'.";
                            lbRetorno = false;
                            break;
                        }
                        llItem._Firma = lcFirmaSHA256;
                    }
                }
            }
            catch (Exception e)
            {
                _Error_Message = "No se han podido copiar los archivos de los libros a la ruta de generación '" + lcCarpetaDestino + "'." + Environment.NewLine + Environment.NewLine + e.Message;
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Writes NOMBRES.TXT with one package file name per line, skipping lines without a path,
        /// in _Items order. That order is the record numbering DATOS.TXT uses, and the import pairs
        /// the two files by position. File.CreateText replaces any earlier NOMBRES.TXT.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool exportarPrepararFicheroNombresTxt()
        {
            bool lbRetorno = true;
            string lcCarpetaDestino = _RutaGeneracionCompleta();
            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(lcCarpetaDestino, "NOMBRES.TXT")))
                {
                    string lcArchivoFuente = "";
                    string lcNombreArchivo = "";
                    foreach (LineasLegalizacionLibros.LineaLegalizacionLibros llItem in _LineasLegalizacionLibros._Items)
                    {
                        if (!string.IsNullOrWhiteSpace(llItem._RutaArchivo))
                        {
                            lcArchivoFuente = Path.GetExtension(llItem._RutaArchivo.Trim());
                            lcNombreArchivo = llItem._TipoLibro.Trim() + "_" + llItem._NumLibro.Trim() + lcArchivoFuente;
                            sw.WriteLine(lcNombreArchivo);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _Error_Message = "No se ha podido preparar el fichero NOMBRES.TXT en la carpeta '" + lcCarpetaDestino + "'." + Environment.NewLine + Environment.NewLine + e.Message;
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Writes DATOS.TXT as fixed-width records, each a numeric key followed by its value: the
        /// owner block from 100 to 112, registry 2xx, presenter 3xx, 401 and 501, then six records
        /// per book. The call order below is the order of the file. Exceptions from the helpers,
        /// such as a null field reaching getCadenaLongitud, are caught here.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool exportarPrepararFicheroDatosTxt()
        {
            bool lbRetorno = true;
            string lcCarpetaDestino = _RutaGeneracionCompleta();
            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(lcCarpetaDestino, "DATOS.TXT")))
                {
                    exportarPrepararFicheroDatosTxt_DatosEmpresario(sw);
                    exportarPrepararFicheroDatosTxt_DatosRegistrales(sw);
                    exportarPrepararFicheroDatosTxt_DatosPresentador(sw);
                    exportarPrepararFicheroDatosTxt_DatosOtros(sw);
                    exportarPrepararFicheroDatosTxt_DatosLibros(sw);
                }
            }
            catch (Exception e)
            {
                _Error_Message = "No se ha podido preparar el fichero DATOS.TXT en la carpeta '" + lcCarpetaDestino + "'." + Environment.NewLine + Environment.NewLine + e.Message;
                lbRetorno = false;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Each record is a three-digit key plus a value cut or padded to the given width. Every
        /// record in this block is written even when its value is blank, in which case it is filled
        /// with spaces.
        /// </summary>
        private void exportarPrepararFicheroDatosTxt_DatosEmpresario(StreamWriter sw)
        {
            string lcRegistro = "";
            lcRegistro = "100" + getCadenaLongitud(_RegistroMercantil, 32);
            sw.WriteLine(lcRegistro);
            // Record 101 is _Fecha as DDMMYYYY, or eight spaces when it has no value.
            lcRegistro = "101" + getDtosFecha(_Fecha);
            sw.WriteLine(lcRegistro);
            lcRegistro = "102" + getCadenaLongitud(_NombreEmpresario, 100);
            sw.WriteLine(lcRegistro);
            lcRegistro = "103" + getCadenaLongitud(_Apellido1Empresario, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "104" + getCadenaLongitud(_Apellido2Empresario, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "105" + getCadenaLongitud(_CifEmpresario, 9);
            sw.WriteLine(lcRegistro);
            lcRegistro = "106" + getCadenaLongitud(_DireccionEmpresario, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "107" + getCadenaLongitud(_CiudadEmpresario, 32);
            sw.WriteLine(lcRegistro);
            // The postal code is written in full in record 108, e.g. "08001" gives "10808001".
            lcRegistro = "108" + getCadenaLongitud(_CodposEmpresario, 5);
            sw.WriteLine(lcRegistro);
            // Record 109 reuses the postal code cut to its first two characters, so "08001" gives
            // "10908".
            lcRegistro = "109" + getCadenaLongitud(_CodposEmpresario, 2);
            sw.WriteLine(lcRegistro);
            lcRegistro = "110" + getCadenaLongitud(_FaxEmpresario, 10);
            sw.WriteLine(lcRegistro);
            lcRegistro = "111" + getCadenaLongitud(_TelefonoEmpresario, 10);
            sw.WriteLine(lcRegistro);
            lcRegistro = "112" + getCadenaLongitud(_CodigoRegistro, 5);
            sw.WriteLine(lcRegistro);
        }

        /// <summary>
        /// Records 202, 203 and 206 are written only when their value is non-blank, so the number
        /// of registry lines varies. Records 201, 204, 205 and 207 are always written, padded with
        /// spaces if empty.
        /// </summary>
        private void exportarPrepararFicheroDatosTxt_DatosRegistrales(StreamWriter sw)
        {
            string lcRegistro = "";
            lcRegistro = "201" + getCadenaLongitud(_NumeroTomoRegistro, 6);
            sw.WriteLine(lcRegistro);
            if (!string.IsNullOrWhiteSpace(_NumeroLibroRegistro))
            {
                lcRegistro = "202" + getCadenaLongitud(_NumeroLibroRegistro, 6);
                sw.WriteLine(lcRegistro);
            }
            if (!string.IsNullOrWhiteSpace(_NumeroSeccionRegistro))
            {
                lcRegistro = "203" + getCadenaLongitud(_NumeroSeccionRegistro, 6);
                sw.WriteLine(lcRegistro);
            }
            lcRegistro = "204" + getCadenaLongitud(_NumeroFolioRegistro, 6);
            sw.WriteLine(lcRegistro);
            lcRegistro = "205" + getCadenaLongitud(_TipoRegistroMercantil, 32);
            sw.WriteLine(lcRegistro);
            if (!string.IsNullOrWhiteSpace(_NumeroHojaRegistro))
            {
                lcRegistro = "206" + getCadenaLongitud(_NumeroHojaRegistro, 10);
                sw.WriteLine(lcRegistro);
            }
            lcRegistro = "207" + getCadenaLongitud(_OtrosRegistroMercantil, 32);
            sw.WriteLine(lcRegistro);
        }

        /// <summary>
        /// Presenter records 301 to 311 are all written with blanks padded to width, although
        /// datosPresentadorOk requires only name and CIF.
        /// </summary>
        private void exportarPrepararFicheroDatosTxt_DatosPresentador(StreamWriter sw)
        {
            string lcRegistro = "";
            lcRegistro = "301" + getCadenaLongitud(_NombrePresentador, 100);
            sw.WriteLine(lcRegistro);
            lcRegistro = "302" + getCadenaLongitud(_Apellido1Presentador, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "303" + getCadenaLongitud(_Apellido2Presentador, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "304" + getCadenaLongitud(_CifPresentador, 9);
            sw.WriteLine(lcRegistro);
            lcRegistro = "305" + getCadenaLongitud(_DireccionPresentador, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "306" + getCadenaLongitud(_CiudadPresentador, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "307" + getCadenaLongitud(_CodposPresentador, 5);
            sw.WriteLine(lcRegistro);
            lcRegistro = "308" + getCadenaLongitud(_ProvinciaPresentador, 32);
            sw.WriteLine(lcRegistro);
            lcRegistro = "309" + getCadenaLongitud(_FaxPresentador, 10);
            sw.WriteLine(lcRegistro);
            lcRegistro = "310" + getCadenaLongitud(_TelefonoPresentador, 10);
            sw.WriteLine(lcRegistro);
            lcRegistro = "311" + getCadenaLongitud(_EmailPresentador, 60);
            sw.WriteLine(lcRegistro);
        }

        /// <summary>
        /// Record 401 is "SI" or "NO" from _SolicitaRetencion. Record 501 is _NumeroLibros padded
        /// to three digits, so 4 gives "501004"; that value is not recounted from the book records
        /// written after it.
        /// </summary>
        private void exportarPrepararFicheroDatosTxt_DatosOtros(StreamWriter sw)
        {
            string lcRegistro = "";
            lcRegistro = "401" + (_SolicitaRetencion ? "SI" : "NO");
            sw.WriteLine(lcRegistro);
            lcRegistro = "501" + Convert.ToString(_NumeroLibros).Trim().PadLeft(3, '0');
            sw.WriteLine(lcRegistro);
        }

        /// <summary>
        /// Writes six records per line that has a path, keyed by a running number that counts only
        /// those lines; the second such line writes keys 00201 to 00206. Skipping the same lines as
        /// NOMBRES.TXT keeps both files aligned. Field 06 writes _Firma as set by
        /// exportarCopiarFicherosARutaGeneracion, so the copy step has to run first for the digests
        /// to be current.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void exportarPrepararFicheroDatosTxt_DatosLibros(StreamWriter sw)
        {
            int lnRegistro = 1;
            string lcRegistro = "";
            foreach (LineasLegalizacionLibros.LineaLegalizacionLibros llItem in _LineasLegalizacionLibros._Items)
            {
                if (!string.IsNullOrWhiteSpace(llItem._RutaArchivo))
                {
                    // Field 01 is _TipoLibroVisual cut or padded to 100 characters, the value the
                    // import reads back into the same property; the file names use _TipoLibro
                    // instead.
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "01" + getCadenaLongitud(llItem._TipoLibroVisual, 100);
                    sw.WriteLine(lcRegistro);
                    // Field 02 keeps only three characters of the book number, so "12" becomes "12
                    // " and "1234" becomes "123", while file names use the full trimmed number.
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "02" + getCadenaLongitud(llItem._NumLibro, 3);
                    sw.WriteLine(lcRegistro);
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "03" + getDtosFecha(llItem._FecApertura);
                    sw.WriteLine(lcRegistro);
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "04" + getDtosFecha(llItem._FecCierre);
                    sw.WriteLine(lcRegistro);
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "05" + getDtosFecha(llItem._FecCierreAnt);
                    sw.WriteLine(lcRegistro);
                    lcRegistro = Convert.ToString(lnRegistro).Trim().PadLeft(3, '0') + "06" + getCadenaLongitud(llItem._Firma, 64);
                    sw.WriteLine(lcRegistro);
                    lnRegistro++;
                }
            }
        }

        /// <summary>
        /// Zips NOMBRES.TXT, DATOS.TXT and every copied book file from the generation folder into
        /// LL&lt;CodigoRegistro&gt;&lt;CifEmpresario&gt;.ZIP in that same folder. The file list is
        /// built from the lines rather than from a folder listing, so other files in the folder
        /// stay out of the archive.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool exportarPrepararFicheroZip()
        {
            bool lbRetorno = true;
            string lcCarpetaDestino = _RutaGeneracionCompleta();
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    List<string> llstFicheros = new List<string>();
                    zip.Comment = "";
                    zip.Encryption = EncryptionAlgorithm.None;
                    zip.CompressionMethod = Ionic.Zip.CompressionMethod.Deflate;
                    // ZIP64 is never used, so an archive that would need it fails to save and the
                    // catch reports the failure.
                    zip.UseZip64WhenSaving = Zip64Option.Never;
                    obtenerListaFicherosAnadirAZip(ref llstFicheros, lcCarpetaDestino);
                    // With preserveDirHierarchy false and an empty directory, every entry sits at
                    // the archive root under its plain file name. This matches the import, which
                    // looks for book files beside NOMBRES.TXT.
                    zip.AddFiles(llstFicheros, false, "");
                    // _CodigoRegistro and _CifEmpresario are trimmed and joined without a
                    // separator; a null value throws and is reported by the catch.
                    string lcRutaConFicheroZip = Path.Combine(lcCarpetaDestino, "LL" + _CodigoRegistro.Trim() + _CifEmpresario.Trim() + ".ZIP");
                    zip.Save(lcRutaConFicheroZip);
                    if (!File.Exists(lcRutaConFicheroZip))
                    {
                        lbRetorno = false;
                        _Error_Message = "No se ha podido generar correctamente el fichero ZIP de legalización en la carpeta '" + lcCarpetaDestino + "'";
                    }
                }
            }
            catch (Exception e)
            {
                lbRetorno = false;
                _Error_Message = "No se ha podido generar correctamente el fichero ZIP de legalización en la carpeta '" + lcCarpetaDestino + "'." + Environment.NewLine + Environment.NewLine + e.Message;
            }
            return lbRetorno;
        }

        /// <summary>
        /// Rebuilds the export names with the same formula and the same path filter as the copy
        /// step, so the list matches what was copied, with NOMBRES.TXT and DATOS.TXT first.
        /// </summary>
        private void obtenerListaFicherosAnadirAZip(ref List<string> tlstFicheros, string tcRutaExportacion)
        {
            tlstFicheros.Add(Path.Combine(tcRutaExportacion, "NOMBRES.TXT"));
            tlstFicheros.Add(Path.Combine(tcRutaExportacion, "DATOS.TXT"));
            string lcArchivoFuente = "";
            string lcArchivoDestino = "";
            foreach (LineasLegalizacionLibros.LineaLegalizacionLibros llItem in _LineasLegalizacionLibros._Items)
            {
                if (!string.IsNullOrWhiteSpace(llItem._RutaArchivo))
                {
                    lcArchivoFuente = Path.GetExtension(llItem._RutaArchivo.Trim());
                    lcArchivoDestino = Path.Combine(tcRutaExportacion, llItem._TipoLibro.Trim() + "_" + llItem._NumLibro.Trim() + lcArchivoFuente);
                    tlstFicheros.Add(lcArchivoDestino);
                }
            }
        }
        #endregion /*------------- Exportar Ficheros para Legalización (ZIP, NOMBRES.TXT y DATOS.TXT --------------*/

        #region /*--------------- Tratamiento de cadenas, punteros genéricos y grid de libros ---------------*/
        /// <summary>
        /// Returns exactly lnLongitud characters. A shorter string is trimmed and right-padded, so
        /// "  ABC " with width 9 gives "ABC      ". A string at least as long is cut without
        /// trimming, so "ABCDEFGHIJ" gives "ABCDEFGHI" and leading spaces survive. A null argument
        /// throws NullReferenceException at Length.
        /// </summary>
        private string getCadenaLongitud(string tcCadena, int lnLongitud)
        {
            if (tcCadena.Length < lnLongitud)
                return tcCadena.Trim().PadRight(lnLongitud, ' ');
            return tcCadena.Substring(0, lnLongitud);
        }
        /// <summary>
        /// Formats a date as DDMMYYYY: day 5 and month 3 become "05" and "03", followed by the
        /// year. A null value gives eight spaces. The year is not padded, so only years 1000 to
        /// 9999 give eight characters.
        /// </summary>
        private string getDtosFecha(DateTime? dtFecha)
        {
            string lcFechaRetorno = "";
            if (!dtFecha.HasValue)
                lcFechaRetorno = new string(' ', 8);
            else
            {
                DateTime dtFechaNullable = Convert.ToDateTime(dtFecha);
                lcFechaRetorno = Convert.ToString(dtFechaNullable.Day).Trim().PadLeft(2, '0') +
                                 Convert.ToString(dtFechaNullable.Month).Trim().PadLeft(2, '0') +
                                 Convert.ToString(dtFechaNullable.Year).Trim();
            }
            return lcFechaRetorno;
        }
        /// <summary>
        /// Parses DDMMYYYY, with characters 0-1 as the day, 2-3 as the month and 4-7 as the year.
        /// Blank or wrong-length input returns null. So does an impossible date, such as day 31 in
        /// month 02, or non-digits, because the DateTime or Convert.ToInt32 exception is caught.
        /// Eight spaces from getDtosFecha therefore read back as null.
        /// </summary>
        private DateTime? setDtosToFecha(string tcFecha)
        {
            DateTime? ldFechaRetorno = null;
            if (tcFecha.Trim().Length != 8)
                return null;
            try
            {
                ldFechaRetorno = new DateTime(Convert.ToInt32(tcFecha.Substring(4, 4)), Convert.ToInt32(tcFecha.Substring(2, 2)), Convert.ToInt32(tcFecha.Substring(0, 2)));
            }
            catch (Exception)
            {
                ldFechaRetorno = null;
            }
            return ldFechaRetorno;
        }
        /// <summary>
        /// Aligns the book grid: type and file path go left, while number, dates and the two file
        /// columns are centered, for both header and cells. Each column is looked up first, so a
        /// grid that lacks some of them is left as it is.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ajustesVisualesGrid(ewgrid toGrid)
        {
            if (toGrid.Columns.Contains("_TipoLibro"))
            {
                toGrid.Columns["_TipoLibro"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                toGrid.Columns["_TipoLibro"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            if (toGrid.Columns.Contains("_RutaArchivo"))
            {
                toGrid.Columns["_RutaArchivo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                toGrid.Columns["_RutaArchivo"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            if (toGrid.Columns.Contains("_NumLibro"))
            {
                toGrid.Columns["_NumLibro"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_NumLibro"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (toGrid.Columns.Contains("_FecApertura"))
            {
                toGrid.Columns["_FecApertura"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_FecApertura"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (toGrid.Columns.Contains("_FecCierre"))
            {
                toGrid.Columns["_FecCierre"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_FecCierre"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (toGrid.Columns.Contains("_FecCierreAnt"))
            {
                toGrid.Columns["_FecCierreAnt"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_FecCierreAnt"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (toGrid.Columns.Contains("_FicheroFirmado"))
            {
                toGrid.Columns["_FicheroFirmado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_FicheroFirmado"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (toGrid.Columns.Contains("_VerFichero"))
            {
                toGrid.Columns["_VerFichero"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                toGrid.Columns["_VerFichero"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
        /// <summary>
        /// Maps the maintenance state to the form's document state. Showing and editing a record
        /// both count as having a document, and any state not listed keeps NoHayDocumento. The
        /// method does nothing without a form, and a form of another type makes the cast throw.
        /// </summary>
        private void legalizacionLibros_Actualizar_Estado_Documento(ewMante._EstadosMantenimiento teEstado)
        {
            if (_FormMante == null) return;

            brinoria.formul.EstadosDocumento leEstado = brinoria.formul.EstadosDocumento.NoHayDocumento;
            switch (teEstado)
            {
                case ewMante._EstadosMantenimiento.EsperandoCodigo: leEstado = brinoria.formul.EstadosDocumento.NoHayDocumento; break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro: leEstado = brinoria.formul.EstadosDocumento.HayDocumento; break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo: leEstado = brinoria.formul.EstadosDocumento.EntrandoNuevo; break;
                case ewMante._EstadosMantenimiento.EditandoRegistro: leEstado = brinoria.formul.EstadosDocumento.HayDocumento; break;
                case ewMante._EstadosMantenimiento.SinRegistro: leEstado = brinoria.formul.EstadosDocumento.NoHayDocumento; break;
            }
            ((brinoria.contabilidad.Form.frmLegalizacionLibros)_FormMante)._EstadoDocumento = leEstado;
        }
        #endregion /*------------- Tratamiento de cadenas, punteros genéricos y grid de libros ---------------*/

        #region /*--------------- ISageReportsDataProvider and ISageReportsFilterProvider Implementations, Imprimir con componente SageReports ---------------*/
        /// <summary>Imprimir Documentos Modo de Impresión OnLine o Tradicional</summary>
        [ExcludeFromCodeCoverage]
        public override void _Print()
        {
            xok = null;
            // Report LEGASOLI is used when _TipoImpresion is 0 and LEGAFIRM for any other value.
            // _ReportBase must be set before _DocPrint._Print runs.
            _ReportBase = (_TipoImpresion == 0 ? "LEGASOLI" : "LEGAFIRM");
            _DocPrint._Print();
        }
        #endregion /*------------- ISageReportsDataProvider and ISageReportsFilterProvider Implementations, Imprimir con componente SageReports DataProvider and Filter -----------*/

        #region /*--------------- gestión de carpeta destino de la generación de los ficheros en exportar ---------------*/
        /// <summary>
        /// En {ROOT_DISCO_COMPARTIDO_SAGE_NET} y nueva carpeta /GRUPO###/{Código Empresa}/{Ejercicio activo}
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string _RutaGeneracionCompleta(bool tlNoCrearCarpeta = false)
        {
            string lcCarpeta = "";
            // The group folder uses the four characters from index 4 of the trimmed
            // ObtenerDbComunes, so "ABCD0012X" gives "Grupo0012". A value shorter than eight
            // characters throws ArgumentOutOfRangeException, which this method does not catch.
            string lcGrupo = _dataAccessLegalizacionLibros.ObtenerDbComunes.Trim().Substring(4,4);
            lcCarpeta = Path.Combine(_RutaGeneracion.Trim(), "Grupo" + lcGrupo.Trim());
            lcCarpeta = Path.Combine(lcCarpeta, _cEmpresa);
            lcCarpeta = Path.Combine(lcCarpeta, _lcAny);
            // Each export step calls this method again, so the folder is created on demand.
            // Creation errors are swallowed and only show up when a later write into the folder
            // fails. Passing true returns the path without touching the disk.
            if (!tlNoCrearCarpeta)
                try { if (!Directory.Exists(lcCarpeta)) Directory.CreateDirectory(lcCarpeta);} catch (Exception) {}
            return lcCarpeta;
        }
        #endregion /*------------- gestión de carpeta destino de la generación de los ficheros en exportar -----------*/

        #region /*----------------- Gestión de las listas para preparar la impresión ---------------------*/
        public void _AgruparLineasPorTipoLibro()
        {
            // Grouping is done by the data-access object, which receives this document and the
            // company code.
            _dataAccessLegalizacionLibros._AgruparLineasPorTipoLibro(this, _cEmpresa);
        }

        /// <summary>
        /// Returns true when no other line of the same type, with a path and a number, has a lower
        /// book number. With lines for one type numbered 1, 2 and 3, "1" gives true and "2" gives
        /// false. Blank arguments or a non-numeric tcNumLibro give false, while a non-numeric
        /// _NumLibro on a matching line throws FormatException. Types are compared trimmed and
        /// case-sensitive.
        /// </summary>
        public bool _EsPrimerLibroTipo(string tcTipoLibro, string tcNumLibro)
        {
            if (string.IsNullOrWhiteSpace(tcTipoLibro))
                return false;
            if (string.IsNullOrWhiteSpace(tcNumLibro))
                return false;
            int lnNumLibro = 0;
            if (!int.TryParse(tcNumLibro.Trim(), out lnNumLibro))
                return false;
            return _LineasLegalizacionLibros._Items.Where(x => x._TipoLibro.Trim() == tcTipoLibro.Trim() && !string.IsNullOrWhiteSpace(x._RutaArchivo) && !string.IsNullOrWhiteSpace(x._NumLibro) && Convert.ToInt32(x._NumLibro) < lnNumLibro).Count() == 0;
        }

        public bool _HayMasLibrosTipo(string tcTipoLibro, string tcNumLibro)
        {
            if (string.IsNullOrWhiteSpace(tcTipoLibro))
                return false;
            if (string.IsNullOrWhiteSpace(tcNumLibro))
                return false;
            int lnNumLibro = 0;
            if (!int.TryParse(tcNumLibro.Trim(), out lnNumLibro))
                return false;
            return _LineasLegalizacionLibros._Items.Where(x => x._TipoLibro.Trim() == tcTipoLibro.Trim() && !string.IsNullOrWhiteSpace(x._RutaArchivo) && !string.IsNullOrWhiteSpace(x._NumLibro) && Convert.ToInt32(x._NumLibro) > lnNumLibro).Count() > 0;
        }
        #endregion /*------------- Gestión de las listas para preparar la impresión ------------*/
    }
}
