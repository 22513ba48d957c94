/*
 * Provides the legalisation document's form display, its report feeds, its pre-save normalisation
 * and the validation and import of a legalisation ZIP. _TipoImpresion decides which report
 * parameters and which data table are built from the presentation fields and from
 * _LineasLegalizacionLibros. The import starts in seleccionarArchivoZipValido: it checks the
 * chosen file name, empties an Import folder, copies the ZIP there and calls
 * verificarRecuperarArchivoZip with tlActualizar false, which only checks contents. With
 * tlActualizar true the same check also clears the presentation fields and reloads them from
 * DATOS.TXT. Every failing step writes _Error_Message and returns false, so callers stop at the
 * first false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ionic.Zip;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.empresa;

using brinoria.contabilidad.Form;
using brinoria.functions;

namespace brinoria.contabilidad
{
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region OVERRIDE Y EVENTOS SAGE


        /// <summary>
        /// Builds the maintenance form with this document as its owner and shows it. The form is
        /// filled from the document only when a code is already set, so a new, uncoded document
        /// opens blank.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _Show()
        {
            _FormMante = new frmLegalizacionLibros(this);
            _FormMante._Show();

            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                if (_FormMante != null)
                {
                    _FormMante._Cargar_Documento();
                }
            }
        }

        /// <summary>
        /// Returns true without using tnAbrirEn.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }
        /// <summary>
        /// Returns the scalar parameters for the report chosen by _TipoImpresion.
        /// SolicitudLegalizacion and any type not listed return an empty dictionary, because that
        /// layout takes all its values from the single row built by _Obtener_Datos_SageReports.
        /// Every field used is trimmed, so each must be non-null or Trim throws.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> ldicParametros = new Dictionary<string, object>();

            switch (_TipoImpresion)
            {
                case (TipoImpresion.SolicitudLegalizacion):

                    break;

                // The signature certificate takes the businessperson, registry and book-count data
                // as parameters, while its table holds one row per book.
                case (TipoImpresion.CertificadoFirmas):
                    ldicParametros.Add("wc_nomape1ape2_empresario", _NombreEmpresario.Trim() + " " + _Apellido1Empresario.Trim() + " " + _Apellido2Empresario.Trim());
                    ldicParametros.Add("wc_cif_empresario", _CifEmpresario.Trim());
                    ldicParametros.Add("wc_direccion_empresario", _DireccionEmpresario.Trim());
                    ldicParametros.Add("wc_ciudad_empresario", _CiudadEmpresario.Trim());
                    ldicParametros.Add("wc_codpos_empresario", _CodposEmpresario.Trim());
                    ldicParametros.Add("wc_provincia_empresario", _ProvinciaEmpresario.Trim());
                    ldicParametros.Add("wc_fax_empresario", _FaxEmpresario.Trim());
                    ldicParametros.Add("wc_telefono_empresario", _TelefonoEmpresario.Trim());

                    // The string from getDtosFecha is split into groups of 2, 2 and the rest,
                    // joined by spaces: "abcdefgh" becomes "ab cd efgh". A non-blank result
                    // shorter than four characters would make Substring throw.
                    string lcFechaSolicitudReporting = getDtosFecha(_Fecha);
                    if (!string.IsNullOrWhiteSpace(lcFechaSolicitudReporting))
                    {
                        lcFechaSolicitudReporting = lcFechaSolicitudReporting.Substring(0, 2) + " " +
                    lcFechaSolicitudReporting.Substring(2, 2) + " " +
                    lcFechaSolicitudReporting.Substring(4);
                    }
                    else
                    {
                        // A blank result from getDtosFecha gives an empty parameter, so the report
                        // never receives a null date value.
                        lcFechaSolicitudReporting = "";
                    }


                    ldicParametros.Add("wc_fecha_socilitud", lcFechaSolicitudReporting.Trim());

                    ldicParametros.Add("wc_tomo_registro", _NumeroTomoRegistro.Trim());
                    ldicParametros.Add("wc_folio_registro", _NumeroFolioRegistro.Trim());
                    ldicParametros.Add("wc_hoja_registro", _NumeroHojaRegistro.Trim());
                    ldicParametros.Add("wc_otros_registro", _OtrosRegistroMercantil.Trim());
                    ldicParametros.Add("wc_tiporebpub_registro", _TipoRegistroMercantil.Trim());
                    ldicParametros.Add("wc_irus_registro", _IRUS.Trim());

                    // Sent as text because every value in this dictionary is a string.
                    ldicParametros.Add("wc_numlibros", Convert.ToString(_NumeroLibros));
                    break;
            }
            return ldicParametros;
        }

        /// <summary>
        /// Builds the DataTable the report reads. SolicitudLegalizacion yields one row of header,
        /// businessperson and presenter data. CertificadoFirmas yields one row per book line. Any
        /// other type returns a table with no columns and no rows.
        /// </summary>
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {

            DataTable ldtDatosFormato = new DataTable();
            switch (_TipoImpresion)
            {
                case (TipoImpresion.SolicitudLegalizacion):
                    ldtDatosFormato.Columns.Add("registro_mercantil", typeof(string)).Caption = "Registro mercantil";
                    ldtDatosFormato.Columns.Add("solicita_retencion", typeof(string)).Caption = "Solicita retención";
                    ldtDatosFormato.Columns.Add("fecha_solicitud", typeof(string)).Caption = "Fecha solicitud";
                    ldtDatosFormato.Columns.Add("num_libros", typeof(int)).Caption = "Número libros";

                    ldtDatosFormato.Columns.Add("nombre_empresario", typeof(string)).Caption = "Nombre empresario";
                    ldtDatosFormato.Columns.Add("cif_empresario", typeof(string)).Caption = "Cif empresario";
                    ldtDatosFormato.Columns.Add("direccion_empresario", typeof(string)).Caption = "Dirección empresario";
                    ldtDatosFormato.Columns.Add("ciudad_empresario", typeof(string)).Caption = "Ciudad empresario";
                    ldtDatosFormato.Columns.Add("codpos_empresario", typeof(string)).Caption = "Codpos empresario";

                    ldtDatosFormato.Columns.Add("nombre_presentador", typeof(string)).Caption = "Nombre presentador";
                    ldtDatosFormato.Columns.Add("cif_presentador", typeof(string)).Caption = "Cif presentador";
                    ldtDatosFormato.Columns.Add("direccion_presentador", typeof(string)).Caption = "Direccion presentador";
                    ldtDatosFormato.Columns.Add("ciudad_presentador", typeof(string)).Caption = "Ciudad presentador";
                    ldtDatosFormato.Columns.Add("codpos_presentador", typeof(string)).Caption = "C.Postal presentador";
                    ldtDatosFormato.Columns.Add("provincia_presentador", typeof(string)).Caption = "Provincia presentador";
                    ldtDatosFormato.Columns.Add("fax_presentador", typeof(string)).Caption = "Fax presentador";
                    ldtDatosFormato.Columns.Add("telefono_presentador", typeof(string)).Caption = "Teléfono presentador";
                    ldtDatosFormato.Columns.Add("email_presentador", typeof(string)).Caption = "Email presentador";


                    // Only one row is added, so the request layout reads a single record that
                    // holds every header value.
                    DataRow ldrFila = ldtDatosFormato.NewRow();
                    ldrFila["registro_mercantil"] = Convert.ToString(_RegistroMercantil.Trim());
                    // The bool is shown as the text "SI" or "NO" because the column is typed as
                    // string.
                    ldrFila["solicita_retencion"] = (_SolicitaRetencion ? "SI" : "NO");
                    string lcFechaSolicitud = getDtosFecha(_Fecha);
                    if (!string.IsNullOrWhiteSpace(lcFechaSolicitud))
                    {
                        // Same split as for the certificate parameter: "abcdefgh" is stored as "ab
                        // cd efgh".
                        ldrFila["fecha_solicitud"] = lcFechaSolicitud.Substring(0, 2) + " " +
                    lcFechaSolicitud.Substring(2, 2) + " " +
                    lcFechaSolicitud.Substring(4);
                    }
                    else
                    {
                        ldrFila["fecha_solicitud"] = "";
                    }
                    // Convert.ToInt32 matches the int column type. A value that cannot be
                    // converted throws here.
                    ldrFila["num_libros"] = Convert.ToInt32(_NumeroLibros);

                    // Joins name and both surnames with single spaces. Blank surnames still leave
                    // their separators, so only a name gives "name" followed by two spaces.
                    ldrFila["nombre_empresario"] = _NombreEmpresario.Trim() + " " + _Apellido1Empresario.Trim() + " " + _Apellido2Empresario.Trim();
                    ldrFila["cif_empresario"] = _CifEmpresario.Trim();
                    ldrFila["direccion_empresario"] = _DireccionEmpresario.Trim();
                    ldrFila["ciudad_empresario"] = _CiudadEmpresario.Trim();
                    ldrFila["codpos_empresario"] = _CodposEmpresario.Trim();

                    ldrFila["nombre_presentador"] = _NombrePresentador.Trim() + " " + _Apellido1Presentador.Trim() + " " + _Apellido2Presentador.Trim();
                    ldrFila["cif_presentador"] = _CifPresentador.Trim();
                    ldrFila["direccion_presentador"] = _DireccionPresentador.Trim();
                    ldrFila["ciudad_presentador"] = _CiudadPresentador.Trim();
                    ldrFila["codpos_presentador"] = _CodposPresentador.Trim();
                    ldrFila["provincia_presentador"] = _ProvinciaPresentador.Trim();
                    ldrFila["fax_presentador"] = _FaxPresentador.Trim();
                    ldrFila["telefono_presentador"] = _TelefonoPresentador.Trim();
                    ldrFila["email_presentador"] = _EmailPresentador.Trim();


                    ldtDatosFormato.Rows.Add(ldrFila);
                    break;

                // One row per item in _LineasLegalizacionLibros._Items, in collection order. An
                // empty collection gives a table with columns and no rows.
                case (TipoImpresion.CertificadoFirmas):
                    ldtDatosFormato.Columns.Add("tipo_libro", typeof(string)).Caption = "Tipo libro";
                    ldtDatosFormato.Columns.Add("num_libro", typeof(int)).Caption = "Nº libro";
                    ldtDatosFormato.Columns.Add("fec_apertura", typeof(string)).Caption = "Fecha apert.";
                    ldtDatosFormato.Columns.Add("fec_cierre", typeof(string)).Caption = "Fecha cierre";
                    ldtDatosFormato.Columns.Add("firma", typeof(string)).Caption = "Firma";

                    foreach (LegalizacionLibros.LineasLegalizacionLibros.LineaLegalizacionLibros lLin in _LineasLegalizacionLibros._Items)
                    {
                        DataRow ldrFilaCertF = ldtDatosFormato.NewRow();
                        ldrFilaCertF["tipo_libro"] = lLin._TipoLibro;
                        ldrFilaCertF["num_libro"] = Convert.ToInt32(lLin._NumLibro);
                        // Null dates become empty text. Other values are formatted with
                        // ToShortDateString, so the format follows the current culture.
                        if (lLin._FecApertura != null)
                        {
                            ldrFilaCertF["fec_apertura"] = Convert.ToDateTime(lLin._FecApertura).ToShortDateString();
                        }
                        else
                        {
                            ldrFilaCertF["fec_apertura"] = "";
                        }
                        if (lLin._FecCierre != null)
                        {
                            ldrFilaCertF["fec_cierre"] = Convert.ToDateTime(lLin._FecCierre).ToShortDateString();
                        }
                        else
                        {
                            ldrFilaCertF["fec_cierre"] = "";
                        }

                        ldrFilaCertF["firma"] = lLin._Firma;
                        ldtDatosFormato.Rows.Add(ldrFilaCertF);
                    }


                    break;
            }
            return ldtDatosFormato;
        }

        /// <summary>
        /// Passes the database, table and company of this document, plus the requested fiscal year,
        /// to the data-access layer and returns its answer unchanged.
        /// </summary>
        public override bool _Comprobar_Existe_Documento(string tcEjercicio)
        {
            bool lbEncontradoDocumento = _dataAccessLegalizacionLibros._Comprobar_Existe_Documento(_DataBase, _Tabla, _cEmpresa, tcEjercicio);
            return lbEncontradoDocumento;
        }

        /// <summary>
        /// Returns true without deleting anything here.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Delete()
        {
            return true;

        }

        /// <summary>
        /// Runs before saving and never blocks it, since it always returns true. Only a document
        /// with a non-blank _Numero is normalised.
        /// </summary>
        public override bool _Save_Before()
        {
            if (!string.IsNullOrWhiteSpace(_Numero))
            {

                // Removes the time of day, so 14:30:00 becomes 00:00:00 on the same day. Only
                // hours, minutes and seconds are checked, so a value with only milliseconds set
                // keeps them.
                if (!(_Fecha.Hour == 0 && _Fecha.Minute == 0 && _Fecha.Second == 0))
                {
                    DateTime fechaSinHora = new DateTime(_Fecha.Year, _Fecha.Month, _Fecha.Day);
                    _Fecha = fechaSinHora;
                }

                // Copies the current book count into the presented count at each save of a
                // numbered document.
                _NumeroLibrosPresentados = _NumeroLibros;
            }

            return true;
        }

        /// <summary>
        /// Returns true as soon as any group of presentation fields has a non-whitespace character.
        /// Concatenating strings treats nulls as empty, so null fields count as blank and do not
        /// throw. Returns false only when every checked field is blank.
        /// </summary>
        private bool algunDatoDeclaradoDatosPresentacion()
        {
            if (!string.IsNullOrWhiteSpace(_NombreEmpresario + _Apellido1Empresario +
                _Apellido2Empresario + _CifEmpresario))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_DireccionEmpresario + _CodposEmpresario +
                _CiudadEmpresario + _ProvinciaEmpresario))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_TelefonoEmpresario + _FaxEmpresario))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_NombrePresentador + _Apellido1Presentador +
                _Apellido2Presentador + _CifPresentador))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_DireccionPresentador + _CodposPresentador +
                _CiudadPresentador + _ProvinciaPresentador))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_TelefonoPresentador + _FaxPresentador +
                _EmailPresentador))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_CodigoRegistro + _NumeroTomoRegistro +
                _Apellido2Presentador + _CifPresentador))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_NumeroFolioRegistro + _NumeroHojaRegistro +
                _TipoRegistroMercantil + _OtrosRegistroMercantil))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_RegistroMercantil))
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(_IRUS))
            {
                return true;
            }

            return false;

        }

        #endregion




        /// <summary>
        /// Runs the first half of the import. The user picks a file, the name is checked, the
        /// Import folder is emptied, the ZIP is copied there and its contents are checked without
        /// changing the document. On success tcRutaArchivoZip holds the original path, not the
        /// copy. It is also set when a step after the name and folder checks fails.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool seleccionarArchivoZipValido(out string tcRutaArchivoZip)
        {
            string lcRutaGenerarTemp = "";
            tcRutaArchivoZip = "";

            OpenFileDialog objOpenDlg = new OpenFileDialog();
            objOpenDlg.Filter = "Archivos Zip (*.zip)|*.zip|Todos los archivos (*.*)|*.*";
            objOpenDlg.FilterIndex = 0; //Archivo comprimido

            objOpenDlg.RestoreDirectory = true;
            if (!string.IsNullOrWhiteSpace(_RutaGeneracion))
            {
                objOpenDlg.InitialDirectory = _RutaGeneracion;
            }

            // Cancelling the dialog and returning an empty file name give the same message, so the
            // caller cannot tell them apart.
            if (objOpenDlg.ShowDialog() != DialogResult.OK)
            {
                _Error_Message = "No ha seleccionado ningún fichero ZIP de legalizacíón para importar.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(objOpenDlg.FileName))
            {
                _Error_Message = "No ha seleccionado ningún fichero ZIP de legalizacíón para importar.";
                return false;
            }

            // The extension is compared after Trim and ToUpper, so ".zip" and ".Zip" are accepted.
            // The filter allows all files, so this check is needed.
            if (System.IO.Path.GetExtension(objOpenDlg.FileName).Trim().ToUpper() != ".ZIP")
            {
                _Error_Message = "El archivo de legalización a importar debe ser de tipo ZIP.";
                return false;
            }

            if (!esNombreArchivoZipValido(objOpenDlg.FileName))
            {
                return false;
            }

            // The folder is emptied before the copy. File.Copy without overwrite throws if a file
            // with the same name is already in the destination.
            if (!asegurarCarpetaImportacionVacia(out lcRutaGenerarTemp))
            {
                return false;
            }

            tcRutaArchivoZip = objOpenDlg.FileName.Trim();


            string lcNameArchivoZip = System.IO.Path.GetFileName(tcRutaArchivoZip);
            string lcArchivoZipCopiadoTemp = System.IO.Path.Combine(lcRutaGenerarTemp, lcNameArchivoZip);

            // An exception from File.Copy is not caught here and goes to the caller. The Exists
            // check below covers only a copy that returns without producing the file.
            System.IO.File.Copy(tcRutaArchivoZip, lcArchivoZipCopiadoTemp);

            if (!System.IO.File.Exists(lcArchivoZipCopiadoTemp))
            {
                _Error_Message = "No se ha podido copiar el fichero ZIP de legalización '" + tcRutaArchivoZip + "' a la carpeta de importación '" + lcRutaGenerarTemp + "'.";
                return false;
            }

            // Checks the copy in the Import folder, so extraction never writes beside the user's
            // original file.
            if (!verificarRecuperarArchivoZip(lcArchivoZipCopiadoTemp, false))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Requires the name without extension to start with uppercase "LL" and then five
        /// characters that parse as a positive integer. "LL00123" passes with code 123, "LL00000"
        /// fails because zero is rejected, and "ll00123" fails because the prefix check is
        /// case-sensitive. Characters after the seventh are not checked.
        /// </summary>
        private bool esNombreArchivoZipValido(string tcRutaArchivoZip)
        {
            int lnCodigoRegistroFichero = -2;

            string lcNombreSinExtension = System.IO.Path.GetFileNameWithoutExtension(tcRutaArchivoZip);

            if (lcNombreSinExtension.Length < 2 || lcNombreSinExtension.Substring(0, 2) != "LL")
            {
                _Error_Message = "No es un fichero de legalización válido, debe comenzar por LL";
                return false;
            }

            // The length check comes before Substring(2, 5), which would throw on names shorter
            // than seven characters.
            if (lcNombreSinExtension.Length < 7)
            {
                _Error_Message = "No es un fichero de legalización válido, debe comenzar por LL y tener 5 dígitos numéricos a continuación con el código de registro.";
                return false;
            }

            // int.TryParse with its default style also accepts a leading sign or surrounding
            // spaces in those five characters, so "LL+1234" parses as 1234.
            if ((!int.TryParse(lcNombreSinExtension.Substring(2, 5), out lnCodigoRegistroFichero) || (lnCodigoRegistroFichero <= 0)))
            {
                _Error_Message = "No es un fichero de legalización válido, debe comenzar por LL y tener 5 dígitos numéricos a continuación con el código de registro.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Extracts the ZIP into the folder that holds it and checks the result. Every entry must
        /// resolve inside that folder, and NOMBRES.TXT and DATOS.TXT must exist. Each line of
        /// NOMBRES.TXT must name a file that was extracted. With tlActualizar true the presentation
        /// fields are then cleared and reloaded and the books are loaded. Any exception ends as
        /// false with a message that says import or verification, depending on the flag.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool verificarRecuperarArchivoZip(string tcArchivoZipImportar, bool tlActualizar)
        {

            bool lbOk = true;
            System.IO.StreamReader objSr = null;
            var lcRutaGenerarTemp = "";
            var lcNombre_TXT = "NOMBRES.TXT";
            var lcRuta_TXT = "";
            var lcDatos_TXT = "DATOS.TXT";
            var lcRutaDatosTXT = "";
            string lcLinea = "";

            if (string.IsNullOrWhiteSpace(tcArchivoZipImportar))
            {
                return false;
            }

            // The extraction target is the ZIP's own folder. From seleccionarArchivoZipValido this
            // is the emptied Import folder.
            lcRutaGenerarTemp = System.IO.Path.GetDirectoryName(tcArchivoZipImportar);

            try
            {
                // Preparamos el Zip para extraer sus archivos
                using (ZipFile zip = new ZipFile(tcArchivoZipImportar))
                {
                    zip.Comment = "";
                    zip.Encryption = EncryptionAlgorithm.None;
                    zip.Password = "";
                    zip.CompressionMethod = CompressionMethod.Deflate;
                    zip.UseZip64WhenSaving = Zip64Option.Never;

                    // The base path is made absolute and given a trailing separator. Without it, a
                    // folder named "Import2" would pass the StartsWith test against "Import".
                    string lcRutaBaseCompleta = System.IO.Path.GetFullPath(string.IsNullOrEmpty(lcRutaGenerarTemp) ? "." : lcRutaGenerarTemp);
                    if (!lcRutaBaseCompleta.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        lcRutaBaseCompleta += System.IO.Path.DirectorySeparatorChar;
                    }

                    // Every entry is resolved against the base before anything is extracted. One
                    // entry whose full path leaves the folder, for example through "..", rejects
                    // the whole ZIP.
                    foreach (ZipEntry loEntrada in zip.Entries)
                    {
                        string lcRutaEntrada = System.IO.Path.GetFullPath(System.IO.Path.Combine(lcRutaBaseCompleta, loEntrada.FileName));
                        if (!lcRutaEntrada.StartsWith(lcRutaBaseCompleta, StringComparison.OrdinalIgnoreCase))
                        {
                            _Error_Message = "El fichero ZIP de legalización '" + tcArchivoZipImportar +
                                "' contiene el elemento '" + loEntrada.FileName + "' que no puede descomprimirse en la carpeta '" +
                                lcRutaGenerarTemp + "'." + Environment.NewLine + Environment.NewLine + "El fichero ZIP de legalización es incorrecto." +
                                Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                            return false;
                        }
                    }

                    // Extraction happens only after all entries have passed the path check.
                    zip.ExtractAll(lcRutaGenerarTemp);

                    lcRuta_TXT = System.IO.Path.Combine(lcRutaGenerarTemp, lcNombre_TXT);
                    lcRutaDatosTXT = System.IO.Path.Combine(lcRutaGenerarTemp, lcDatos_TXT);

                    // Both control files are required, whether or not the import will update the
                    // document.
                    if (!System.IO.File.Exists(lcRuta_TXT))
                    {
                        _Error_Message = "Al descomprimir el fichero ZIP de legalización '" + tcArchivoZipImportar +
                            "' en la carpeta '" + lcRutaGenerarTemp + "' no se ha obtenido un fichero " +
                            lcNombre_TXT +
                            "." + Environment.NewLine + Environment.NewLine + "EL fichero ZIP de legalización es incorrecto." +
                            Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                        return false;
                    }

                    if (!System.IO.File.Exists(lcRutaDatosTXT))
                    {
                        _Error_Message = "Al descomprimir el fichero ZIP de legalización '" + tcArchivoZipImportar +
                            "' en la carpeta '" + lcRutaGenerarTemp + "' no se ha obtenido un fichero " +
                            lcDatos_TXT +
                            "." + Environment.NewLine + Environment.NewLine + "El fichero ZIP de legalización es incorrecto." +
                            Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                        return false;
                    }

                    // Preparamos el fichero TXT de texto plano para leerlo.
                    objSr = new System.IO.StreamReader(lcRuta_TXT);

                    // Every line is treated as a file name relative to the extraction folder. An
                    // empty line resolves to the folder itself, and File.Exists returns false for
                    // a directory, so a blank line fails the check.
                    while ((lcLinea = objSr.ReadLine()) != null)
                    {
                        if (!System.IO.File.Exists(System.IO.Path.Combine(lcRutaGenerarTemp, lcLinea)))
                        {
                            _Error_Message = "Al descomprimir el fichero ZIP de legalización '" + tcArchivoZipImportar +
                            "' en la carpeta '" + lcRutaGenerarTemp + "' no se ha obtenido el fichero '" +
                            lcLinea + "'tal como consta en el archivo " +
                            lcNombre_TXT + " obtenido del fichero ZIP de la legalización." + Environment.NewLine + Environment.NewLine +
                            "El fichero ZIP de legalización es incorrecto." + Environment.NewLine + Environment.NewLine +
                            "Imposible realizar importación de fichero ZIP de legalización.";
                            // The flag and break let the reader be closed below before returning
                            // false.
                            lbOk = false;
                            break;
                        }
                    }
                    objSr.Close();

                    if (!lbOk)
                    {
                        return false;
                    }


                    // Clearing must run before loading. The loaders never set _RegistroMercantil
                    // and _IRUS, so only the clearing step leaves them empty after an import.
                    if (tlActualizar)
                    {
                        if (!importarVaciarCamposPresentacion())
                        {
                            return false;
                        }
                        if (!importarCargarCamposPresentacion(lcRutaDatosTXT))
                        {
                            return false;
                        }
                        // Gets both the list of file names and the data file, so the books can be
                        // loaded from both.
                        if (!importarCargarLibrosPresentados(lcRuta_TXT, lcRutaDatosTXT))
                        {
                            return false;
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                // The message names the failed operation from tlActualizar, "importar" or
                // "verificar", and adds the exception text.
                _Error_Message = "No se ha podido " + (tlActualizar ? "importar correctamente el" :
                    "verificar el formato del") + " fichero ZIP de legalización '" + tcArchivoZipImportar + "'." +
                    Environment.NewLine + Environment.NewLine +
                    ex.Message + Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// Makes sure a folder named "Import" exists under _RutaGeneracionCompleta(false) and has
        /// no files at its top level. Subfolders are not touched. The out parameter stays empty
        /// unless the method returns true.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool asegurarCarpetaImportacionVacia(out string tcCarpetaImportacion)
        {

            string lcCarpetaImportacion = "";
            tcCarpetaImportacion = "";

            string lcRutaTmp = _RutaGeneracionCompleta(false);

            lcCarpetaImportacion = System.IO.Path.Combine(lcRutaTmp, "Import");
            if (!System.IO.Directory.Exists(lcCarpetaImportacion))
            {
                System.IO.Directory.CreateDirectory(lcCarpetaImportacion);
            }

            // Checked again after creation, so a folder that still does not exist stops the import
            // with a clear message.
            if (!System.IO.Directory.Exists(lcCarpetaImportacion))
            {
                _Error_Message = "No se ha podido crear la carpeta de importación '" + lcCarpetaImportacion +
                    "'." + Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                return false;
            }

            int lnNumFicheros = 0;
            // Deletion is tried only when files are present. The file count from the helper is not
            // used afterwards.
            if (algunFicheroEnRutaGeneracion(lcCarpetaImportacion, out lnNumFicheros))
            {
                if (!borrarTodosArchivosRuta(lcCarpetaImportacion))
                {
                    _Error_Message = "La carpeta destino de la importación ('" + lcCarpetaImportacion +
                       "') ya contiene ficheros y no ha sido posible eliminarlos todos." +
                       Environment.NewLine + Environment.NewLine + "Imposible realizar importación de fichero ZIP de legalización.";
                    return false;
                }
            }

            tcCarpetaImportacion = lcCarpetaImportacion;
            return true;
        }

        /// <summary>
        /// Counts files directly in the folder, not in subfolders. It returns true when there is at
        /// least one. A folder that does not exist makes Directory.GetFiles throw.
        /// </summary>
        private bool algunFicheroEnRutaGeneracion(string tcRutaGeneracion, out int tnNumFicheros)
        {
            string[] lcArchivosEnRuta = System.IO.Directory.GetFiles(tcRutaGeneracion);
            tnNumFicheros = lcArchivosEnRuta.Count();
            return (tnNumFicheros > 0);
        }

        /// <summary>
        /// Deletes every top-level file and returns false when a file is still there after deletion
        /// or when any exception occurs. It stops at the first failure, so files deleted before it
        /// stay deleted.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool borrarTodosArchivosRuta(string tcRuta)
        {
            bool lbHeEliminadoTodo = true;

            try
            {
                string[] lcArchivosEliminar = System.IO.Directory.GetFiles(tcRuta);
                foreach (string lcArchivo in lcArchivosEliminar)
                {
                    if (System.IO.File.Exists(lcArchivo))
                    {
                        System.IO.File.Delete(lcArchivo);
                        // Checked again after Delete, so a file that is still present counts as a
                        // failure even though no exception was thrown.
                        if (System.IO.File.Exists(lcArchivo))
                        {
                            lbHeEliminadoTodo = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                lbHeEliminadoTodo = false;
            }

            return lbHeEliminadoTodo;
        }

        /// <summary>
        /// Sets the date to today, the retention flag to false and every presentation string to "",
        /// so values from the previous document cannot mix with the imported ones. It returns false
        /// only if an assignment throws.
        /// </summary>
        private bool importarVaciarCamposPresentacion()
        {
            bool lbRes = true;
            try
            {
                _Fecha = DateTime.Today;

                _SolicitaRetencion = false;

                _NombreEmpresario = "";
                _Apellido1Empresario = "";
                _Apellido2Empresario = "";
                _CifEmpresario = "";
                _DireccionEmpresario = "";
                _CodposEmpresario = "";
                _CiudadEmpresario = "";
                _ProvinciaEmpresario = "";
                _TelefonoEmpresario = "";
                _FaxEmpresario = "";

                _NombrePresentador = "";
                _Apellido1Presentador = "";
                _Apellido2Presentador = "";
                _CifPresentador = "";
                _DireccionPresentador = "";
                _CodposPresentador = "";
                _CiudadPresentador = "";
                _ProvinciaPresentador = "";
                _TelefonoPresentador = "";
                _FaxPresentador = "";
                _EmailPresentador = "";

                _CodigoRegistro = "";
                _NumeroTomoRegistro = "";
                _NumeroLibroRegistro = "";
                _NumeroSeccionRegistro = "";
                _NumeroFolioRegistro = "";
                _NumeroHojaRegistro = "";
                _TipoRegistroMercantil = "";
                _OtrosRegistroMercantil = "";

                // These two fields are cleared here and are not loaded by any of the import
                // loaders.
                _RegistroMercantil = "";
                _IRUS = "";


            }
            catch (System.Exception ex)
            {
                _Error_Message = "Se ha producido un error el vaciar los campos de presentación de la legalización." +
                    Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                lbRes = false;
            }
            return lbRes;
        }

        /// <summary>
        /// Reads every line of DATOS.TXT at once and fills the header, businessperson, presenter
        /// and registry fields from it. A read failure, or an exception in any loader, leaves the
        /// fields set so far and returns false with the error text.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool importarCargarCamposPresentacion(string tcRutaFicheroDatosTxt)
        {
            bool lbRes = true;

            try
            {
                List<string> llstLineasFichero = System.IO.File.ReadAllLines(tcRutaFicheroDatosTxt).ToList();

                // The four loaders write different fields, so their order does not change the
                // result.
                importarCargarCamposPresentacion_Cabecera(llstLineasFichero);
                importarCargarCamposPresentacion_Empresario(llstLineasFichero);
                importarCargarCamposPresentacion_Presentador(llstLineasFichero);
                importarCargarCamposPresentacion_DatosRegistrales(llstLineasFichero);
            }
            catch (System.Exception ex)
            {
                _Error_Message = "Se ha producido un error al cargar los campos de presentación" +
                    " de la legalización con los procedentes del archivo ZIP que se está importando." +
                    Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                lbRes = false;
            }

            return lbRes;

        }

        /// <summary>
        /// Key "101" is turned into a date by setDtosToFecha. A missing or unreadable value gives
        /// null, and the date falls back to today.
        /// </summary>
        private void importarCargarCamposPresentacion_Cabecera(List<string> tlstLineas)
        {
            string lcAuxDatoTxt = importarGetCampoDatosTxt(tlstLineas, "101");
            DateTime? ldAuxFecPresentacion = setDtosToFecha(lcAuxDatoTxt);
            if (ldAuxFecPresentacion == null)
            {
                _Fecha = DateTime.Today;
            }
            else
            {
                _Fecha = Convert.ToDateTime(ldAuxFecPresentacion);
            }

            lcAuxDatoTxt = importarGetCampoDatosTxt(tlstLineas, "401");
            // Retention is requested only when the "401" value is "SI" after trimming, ignoring
            // case. A missing key gives "", which means false.
            _SolicitaRetencion = (lcAuxDatoTxt.Trim().ToUpper() == "SI");
        }
        /// <summary>
        /// Maps keys 102 to 111 to the businessperson fields. A key missing from the file sets its
        /// field to "".
        /// </summary>
        private void importarCargarCamposPresentacion_Empresario(List<string> tlstLineas)
        {
            string lcValorDatoTxt = "";


            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "102");
            _NombreEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "103");
            _Apellido1Empresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "104");
            _Apellido2Empresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "105");
            _CifEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "106");
            _DireccionEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "107");
            _CiudadEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "108");
            _CodposEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "109");
            // Only the businessperson's province goes through
            // FUNCTIONS._GetProvinciaFromCodigoProvincia. The presenter's province from key 308 is
            // stored as read.
            _ProvinciaEmpresario = FUNCTIONS._GetProvinciaFromCodigoProvincia(lcValorDatoTxt);

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "110");
            _FaxEmpresario = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "111");
            _TelefonoEmpresario = lcValorDatoTxt;
        }
        /// <summary>
        /// Maps keys 301 to 311 to the presenter fields. A key missing from the file sets its field
        /// to "".
        /// </summary>
        private void importarCargarCamposPresentacion_Presentador(List<string> tlstLineas)
        {
            string lcValorDatoTxt = "";


            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "301");
            _NombrePresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "302");
            _Apellido1Presentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "303");
            _Apellido2Presentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "304");
            _CifPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "305");
            _DireccionPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "306");
            _CiudadPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "307");
            _CodposPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "308");
            _ProvinciaPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "309");
            _FaxPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "310");
            _TelefonoPresentador = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "311");
            _EmailPresentador = lcValorDatoTxt;
        }
        /// <summary>
        /// Maps key 112 and keys 201 to 207 to the registry fields. Key 205 fills
        /// _TipoRegistroMercantil and key 206 fills _NumeroHojaRegistro, so key order does not
        /// follow field order.
        /// </summary>
        private void importarCargarCamposPresentacion_DatosRegistrales(List<string> tlstLineas)
        {
            string lcValorDatoTxt = "";


            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "112");
            _CodigoRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "201");
            _NumeroTomoRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "202");
            _NumeroLibroRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "203");
            _NumeroSeccionRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "204");
            _NumeroFolioRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "205");
            _TipoRegistroMercantil = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "206");
            _NumeroHojaRegistro = lcValorDatoTxt;

            lcValorDatoTxt = importarGetCampoDatosTxt(tlstLineas, "207");
            _OtrosRegistroMercantil = lcValorDatoTxt;
        }


        /// <summary>
        /// Finds the first line whose opening characters equal the code, comparing
        /// case-sensitively. It trims that line and returns the text after the code. "102XYZ  "
        /// gives "XYZ", "102  XYZ" gives "  XYZ", and a line with only "102" or no match gives "".
        /// For duplicate keys the first line wins.
        /// </summary>
        private string importarGetCampoDatosTxt(List<string> tlstLista, string codigoCampo)
        {
            string lcResult = "";
            string lcFilaLista = "";

            // The prefix test runs before any trimming, so a line with leading spaces never
            // matches its code.
            lcFilaLista = tlstLista.Where(x => x.Length >= codigoCampo.Length && x.Substring(0, codigoCampo.Length) == codigoCampo).FirstOrDefault();

            if (lcFilaLista != null)
            {
                lcFilaLista = lcFilaLista.Trim();
                // The length test keeps Substring from being called on a line that holds only the
                // code.
                if (!string.IsNullOrWhiteSpace(lcFilaLista) && (lcFilaLista.Length > codigoCampo.Length))
                {
                    lcResult = lcFilaLista.Substring(codigoCampo.Length);
                }
            }

            return lcResult;
        }
        /// <summary>
        /// Counts the lines that start with the code, using the same case-sensitive prefix match as
        /// importarGetCampoDatosTxt. It returns 0 when no line matches.
        /// </summary>
        private int importarNumLiniasFicheroEnDatosTxt(List<string> tlstLista, string codigoCampo)
        {
            int lnNumLineasFichero = 0;

            lnNumLineasFichero = tlstLista.Where(x => x.Length >= codigoCampo.Length && x.Substring(0, codigoCampo.Length) == codigoCampo).Count();
            return lnNumLineasFichero;
        }

    }
}
