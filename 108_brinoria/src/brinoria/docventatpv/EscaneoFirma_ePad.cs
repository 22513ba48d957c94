using Microsoft.Win32;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.netvfp;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.IO;
namespace brinoria.docventatpv
{
    /// <summary>
    /// Clase con las funciones e información necesarias para manejar la firma escaneada de un cliente
    /// en un albarán de venta. 
    /// </summary>
    public class EscaneoFirma_ePad
    {
        private obveVanTPV _oDocumento = null;                                                   // El documento del que se están manejando las firmas
        private bool _bActivat = false;                                                             // Indica si se pueden manejar firmas digitales
        private bool _bFirmarDespuesImprimir = false;                                               // Indica si el tpv está configurado para realizarse las firmas despues de imprimir los documentos
        private string _cRutaFirma = EW_GLOBAL._GetVariable("wc_iniservidor").ToString();           // Ruta donde se guardarán los ficheros con las firmas
        public string _Error_Message = "";                                                          // Mensaje de error si lo hubiese
        public obveVanTPV _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public bool _Activat
        {
            get { return _bActivat; }
            set { _bActivat = value; }
        }
        public bool _FirmarDespuesImprimir
        {
            get { return _bFirmarDespuesImprimir; }
            set { _bFirmarDespuesImprimir = value; }
        }
        public string _RutaFirma
        {
            get { return _cRutaFirma; }
            set { _cRutaFirma = value; }
        }
        #region Constructores
        public EscaneoFirma_ePad()
        {
            string VendedorActivo = EW_GLOBAL._GetVariable("wc_terminal").ToString();   // Recogemos las propiedades del terminal 
            Dictionary<string, object> dicTerminal = brinoria.db.DB.SQLREGValor("Terminal", "Codigo", VendedorActivo, "COMUNES");
            _Activat = Convert.ToBoolean(dicTerminal["f_epad"]);
            _FirmarDespuesImprimir = Convert.ToBoolean(dicTerminal["impr_firma"]);
            if (_Activat)
            {
                // Si está activado el escaneo de firma cargamos las funciones para añadir el control de ActiveX en runtime
                if (!_Cargar_Libreria())
                {
                    EW_GLOBAL._SetVariable("wl_fdigital", false);
                    _Error_Message = "No se ha podido inciar el componente de firma.";
                    _Activat = false;
                }
            }
            else
            {
                _Error_Message = "No tiene activada la opción de escaneo de firma en la configuración del terminal.";
            }
            if (_Activat)
            {
                // Comprobamos que se tenga acceso a los ficheros con las firmas y a las subcarpetas necesarias
                if (!Usuario._This._Opcesp("0083"))
                {
                    Usuario._This._Opcesp("0034");
                }
                if (!Directory.Exists(_RutaFirma))
                {
                    Directory.CreateDirectory(_RutaFirma);
                }
                if (!Directory.Exists(Path.Combine(_RutaFirma, "Temp")))
                {
                    Directory.CreateDirectory(Path.Combine(_RutaFirma, "Temp"));
                }
                if (!Directory.Exists(Path.Combine(_RutaFirma, "Firmas")))
                {
                    Directory.CreateDirectory(Path.Combine(_RutaFirma, "Firmas"));
                }
            }
        }
        #endregion
        #region Funciones
                public bool _Cargar_Libreria()
        {
            string path = "";
            bool existDLL = false;

            object oExiste = EW_GLOBAL._GetVariable("ExisteInteropeSign");
            if (oExiste != null)
            {
                existDLL = Convert.ToBoolean(oExiste);
                return existDLL;
            }

            path = _GetRegistryValue(@"eSign.eSignControl\CLSID\");
            if (!string.IsNullOrWhiteSpace(path))
            {
                string pathInicio = EW_GLOBAL._GetVariable("wc_pathinicio").ToString().Trim();
                string pathLibrerias = FUNCTIONS.GetSage50PathLibrerias();
                var sourcePath = Path.Combine(pathLibrerias, "AxInterop.eSign3.dll");
                var destPath = Path.Combine(pathInicio, @"Librerias\AxInterop.eSign3.dll");
                if (!File.Exists(sourcePath) || !File.Exists(destPath))
                {
                    _DllName = _GetRegistryValue(@"CLSID\" + path + @"\InprocServer32\");
                    if (string.IsNullOrWhiteSpace(_DllName))
                    {
                        _DllName = _GetRegistryValue(@"Wow6432Node\CLSID\" + path + @"\InprocServer32\");
                    }
                    if (!string.IsNullOrWhiteSpace(_DllName))
                    {
                        string dirName = Path.GetDirectoryName(_DllName);


                        string sourcePath_AxInterop = Path.Combine(dirName, @"..\SDKs\ePadInk SDK (ActiveX)\AxInterop.eSign3.dll");
                        string destPath_AxInterop = Path.Combine(pathInicio, @"Librerias\AxInterop.eSign3.dll");
                        if (!File.Exists(destPath_AxInterop))
                        {
                            File.Copy(sourcePath_AxInterop, destPath_AxInterop, true);
                        }
                        destPath_AxInterop = Path.Combine(pathLibrerias, "AxInterop.eSign3.dll");
                        if (!File.Exists(destPath_AxInterop))
                        {
                            File.Copy(sourcePath_AxInterop, destPath_AxInterop, true);
                        }

                        string sourcePath_Interop = Path.Combine(dirName, @"..\SDKs\ePadInk SDK (ActiveX)\Interop.eSign3.dll");
                        string destPath_Interop = Path.Combine(pathInicio, @"Librerias\Interop.eSign3.dll");
                        if (!File.Exists(destPath_Interop))
                        {
                            File.Copy(sourcePath_Interop, destPath_Interop, true);
                        }
                        destPath_Interop = Path.Combine(pathLibrerias, "Interop.eSign3.dll");
                        if (!File.Exists(destPath_Interop))
                        {
                            File.Copy(sourcePath_Interop, destPath_Interop, true);
                        }

                        if (File.Exists(destPath_AxInterop)
                            && File.Exists(destPath_Interop))
                        {
                            existDLL = true;
                        }
                        else
                        {
                            _DllName = "";
                            existDLL = false;
                        }
                    }
                }
                else
                {
                    existDLL = true;
                }
            }
            EW_GLOBAL.ValorEnClave_VarGlob("ExisteInteropeSign", existDLL);

            return existDLL;
        }

        private string _GetRegistryValue(string regPath)
        {
            string path = "";
            try
            {
                using (RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Registry64).OpenSubKey(regPath))
                {
                    if (rk != null)
                    {
                        path = (string)rk.GetValue("");
                    }
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
            }
            return path;
        }

        public string _DllName = "";
        /// <summary>
        /// Recoge el fichero con la imagen de firma correspondiente a un documento
        /// </summary>
        public string _Te_Firma(string tcNomFitxer = "")
        {
            string resultFile = "";
            if (_Documento == null)
                return "";
            string ssEmpre = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            Dictionary<string, object> dicParams = new Dictionary<string, object>();
            dicParams.Add("Empresa", ssEmpre);
            dicParams.Add("Numero", _Documento._Numero);
            dicParams.Add("Letra", _Documento._Letra);

            string fileTemp = "";
            _Vista dVista = new _Vista("GESTION", "ALBV_ADI", dicParams, false, false);
            if (!string.IsNullOrWhiteSpace(tcNomFitxer))
            {
                fileTemp = tcNomFitxer;
            }
            else
            {
                fileTemp = dVista._Value("FDigital", "");
            }
            fileTemp = fileTemp.Trim();
            if (!string.IsNullOrWhiteSpace(fileTemp))
            {
                if (fileTemp.ToLower().Substring(0, 6) != "firma_")
                {
                    fileTemp = "firma_" + fileTemp;
                }
                resultFile = Path.Combine(_RutaFirma, "Firmas\\") + fileTemp;
                string ext = "jeu";
                resultFile = Path.ChangeExtension(resultFile, ext);
                if (!File.Exists(resultFile))
                {
                    ext = "jpg";
                    resultFile = Path.ChangeExtension(resultFile, ext);
                }
                if (!File.Exists(resultFile))
                {
                    string resultFileGif = Path.ChangeExtension(Path.Combine(_RutaFirma, "Firmas\\") + fileTemp, "gif");
                    if (!File.Exists(resultFile) && !File.Exists(resultFileGif))
                    {
                        string tempFileNameJpg = Path.Combine(_RutaFirma, "Temp\\") + fileTemp;
                        string destFileNameJpg = Path.Combine(_RutaFirma, "Firmas\\") + fileTemp;
                        if (File.Exists(Path.ChangeExtension(tempFileNameJpg, "jpg"))
                            || File.Exists(Path.ChangeExtension(destFileNameJpg, "gif")))
                        {
                            if (!_Encriptar(Path.ChangeExtension(tempFileNameJpg, "jpg"), fileTemp.Substring(fileTemp.Length - 10), Path.ChangeExtension(destFileNameJpg, "jpg"), false))
                            {
                                if (dVista._Reccount == 0)
                                {
                                    dVista._AppendBlank();
                                    dVista._Replace("Empresa", ssEmpre);
                                    dVista._Replace("Numero", _Documento._Numero);
                                    dVista._Replace("Letra", _Documento._Letra);
                                }

                                dVista._Replace("FDigital", fileTemp.Replace("firma_", ""));
                                if (!dVista._TableUpdate())
                                {
                                    _Error_Message = "No se han podido guardar los cambios en la tabla de firmas escaneadas.";
                                    resultFileGif = "";
                                }
                            }
                            else
                            {
                                _Error_Message = "No se ha localizado la firma en el servidor de datos.";
                                resultFileGif = "";
                            }
                        }
                        if (!File.Exists(resultFile))
                        {
                            resultFile = "";
                        }
                    }
                }
                else if (File.Exists(resultFile))
                {
                    resultFile = resultFile;
                }
                else
                {
                    resultFile = "";
                }
            }
            return resultFile;
        }
        public bool _Encriptar(string tcFile, string tcClauPublica, string tcFileEnc, bool tbNoBorrarTemp = false)
        {
            bool lbError = false;
            string sImgBase64 = Convert.ToBase64String(File.ReadAllBytes(tcFile));
            if (!string.IsNullOrWhiteSpace(sImgBase64))
            {
                Criptografia sDatosEncriptados = new Criptografia();
                sImgBase64 = sDatosEncriptados.EncriptaSimetricaAES(sImgBase64, "Firma_" + tcClauPublica, "", true);
                File.WriteAllText(tcFileEnc, sImgBase64);
            }
            if (!File.Exists(tcFileEnc))
            {
                File.Copy(tcFile, tcFileEnc);
            }
            if (!tbNoBorrarTemp)
            {
                File.Delete(tcFile);
            }
            return lbError;
        }
        public bool _Desencriptar(string tcFile, string tcClauPublica, string tcFileEnc)
        {
            bool lbError = false;
            byte[] baImgDatos = new byte[0];

            string sImgBase64 = File.ReadAllText(tcFile, System.Text.Encoding.UTF8);
            if (!string.IsNullOrWhiteSpace(sImgBase64))
            {
                try
                {
                    Criptografia sDatosDesencriptados = new Criptografia();
                    baImgDatos = Convert.FromBase64String(sDatosDesencriptados.DesencriptaSimetricaAES(sImgBase64, "Firma_" + tcClauPublica));
                }
                catch
                {
                    // En caso de error seguimos intentando desencriptar la firma
                }
                if (baImgDatos.Length != 0)
                {
                    File.WriteAllBytes(tcFileEnc, baImgDatos);
                }
                else
                {
#if DEBUG
                    System.Diagnostics.Debugger.Launch();
#endif
                    object[] aCamps = { tcFile, tcClauPublica, tcFileEnc };
                    if (NETVFP._Ejecutar_Funcion_VFP("DESENCRIPTA_FIRMA_NET", aCamps) == ".T.")
                    {
                        _Error_Message = "No se ha conseguido desencriptar el fichero.";
                        lbError = true;
                    }
                    else
                    {
                        if (!File.Exists(tcFile + ".old"))
                        {
                            File.Move(tcFile, tcFile + ".old");
                        }
                        // Cambiamos el nombre porque principalmente dbo no tiene los digitos finales correctamente
                        string sFileName = Path.GetFileNameWithoutExtension(tcFile);
                        string sFileName_new = string.Format("Firma_{0}{1}{2}", _Documento._Empresa, _Documento._Numero, _Documento._Letra.Trim());
                        if (sFileName.ToLower() != sFileName_new.ToLower())
                        {
                            brinoria.db.DB.SQLExec("UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "ALBV_ADI")
                                + " SET FDIGITAL = " + brinoria.db.DB.SQLString(sFileName_new, 0, ' ', false)
                                + " WHERE EMPRESA = " + brinoria.db.DB.SQLString(_Documento._Empresa, 0, ' ', false)
                                + " AND NUMERO = " + brinoria.db.DB.SQLString(_Documento._Numero, 0, ' ', false)
                                + "  AND LETRA = " + brinoria.db.DB.SQLString(_Documento._Letra, 0, ' ', false)
                                );
                            tcClauPublica = sFileName_new.Substring(sFileName_new.Length - 10);
                            string sNewEnc = tcFileEnc.Replace(sFileName, sFileName_new);
                            if (File.Exists(sNewEnc))
                            {
                                File.Delete(sNewEnc);
                            }
                            File.Move(tcFileEnc, sNewEnc);
                            tcFileEnc = sNewEnc;
                            tcFile = tcFile.Replace(sFileName, sFileName_new);
                        }
                        _Encriptar(tcFileEnc, tcClauPublica, tcFile, true);
                    }
                }
            }

            return lbError;
        }
        public void _Borrar_Firma()
        {
            string ssEmpre = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            Dictionary<string, object> dicParams = new Dictionary<string, object>();
            dicParams.Add("Empresa", ssEmpre);
            dicParams.Add("Numero", _Documento._Numero);
            dicParams.Add("Letra", _Documento._Letra);
            _Vista dVista = new _Vista("GESTION", "ALBV_ADI", dicParams, false, false);
            string fileTemp = "";
            if (dVista._Reccount > 0)
            {
                fileTemp = dVista._Value("FDigital", "").Trim();
                if (!string.IsNullOrEmpty(fileTemp))
                {
                    if (!fileTemp.ToLower().StartsWith("firma_"))
                    {
                        fileTemp = "Firma_" + fileTemp;
                    }
                    string resultFile = Path.Combine(_RutaFirma, "Firmas\\") + fileTemp;
                    string ext = "jeu";
                    resultFile = Path.ChangeExtension(resultFile, ext);
                    if (!File.Exists(resultFile))
                    {
                        ext = "jpg";
                        resultFile = Path.ChangeExtension(resultFile, ext);
                    }
                    try
                    {
                        if (File.Exists(resultFile))
                        {
                            File.Delete(resultFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        brinoria.db.DB.Registrar_Error(ex);
                    }
                    dVista._Replace("FDigital", "");
                    dVista._TableUpdate();
                }
            }
        }
        #endregion
    }
}
