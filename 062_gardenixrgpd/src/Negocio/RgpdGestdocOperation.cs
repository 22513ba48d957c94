/*
 * Routes RGPD document uploads and viewing to a document-management provider that is looked up
 * through RgpdConfig and cached in a static field. Each upload method builds a file descriptor for
 * the document's family (consent, suppression or access) with a name derived from the calling
 * form. It returns the provider's result, or -1 when no provider is configured. Each show method
 * passes only the file id to the provider and does nothing when there is no provider.
 */
namespace gardenix.rgpd.Negocio;

using System;
using brinoria.interficies;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.txtbox.UserControls; 
using System.Windows.Forms; 

internal static class RgpdGestdocOperation
{

    /// <summary>
    /// This cached provider is shared by every method. While RgpdConfig returns none it stays null,
    /// and the lookup is retried on the next read.
    /// </summary>
    private static IRgpdGestdocOperationProvider _oGestdocManager;
    /// <summary>
    /// The first successful lookup also ensures the RGPD working folders for the new provider. A
    /// provider assigned through the setter skips that step.
    /// </summary>
    internal static IRgpdGestdocOperationProvider _GestdocManager
    {
        get
        {
            if (_oGestdocManager == null)
            {
                _oGestdocManager = RgpdConfig.getGestdocOperationProvider();
                if (_oGestdocManager != null)
                {
                    RgpdConfig.garantizarCarpetasDeTrabajoRgpd(_oGestdocManager);
                }
            }
            return _oGestdocManager;
        }
        set
        {
            _oGestdocManager = value;
        }
    }

    

    #region Upload

    /// <summary>
    /// Returns the provider's upload result, or -1 when no provider is available, in which case no
    /// upload is attempted. The id and path pass through unchanged, including their defaults of 0
    /// and an empty string.
    /// </summary>
    internal static int UploadFile_SolicitudConsentimiento(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudConsentimiento");
            RgpdFileInfo ofileinfo = new RgpdFileInfoConsentimiento(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    internal static int UploadFile_RecepcionConsentimiento(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "RecepcionConsentimiento");
            RgpdFileInfo ofileinfo = new RgpdFileInfoConsentimiento(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    internal static int UploadFile_SolicitudSupresion(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudSupresion");
            RgpdFileInfo ofileinfo = new RgpdFileInfoSupresion(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    /// <summary>
    /// Bloqueo requests use the suppression descriptor, like UploadFile_SolicitudSupresion.
    /// </summary>
    internal static int UploadFile_SolicitudBloqueo(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudBloqueo");
            RgpdFileInfo ofileinfo = new RgpdFileInfoSupresion(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    /// <summary>
    /// The portability, access and emission uploads all use the access descriptor; only the name
    /// prefix differs between them.
    /// </summary>
    internal static int UploadFile_SolicitudPortabilidad(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudPortabilidad");
            RgpdFileInfo ofileinfo = new RgpdFileInfoAcceso(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    internal static int UploadFile_DatosPortabilidad(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "DatosPortabilidad");
            RgpdFileInfo ofileinfo = new RgpdFileInfoAcceso(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    } 

    internal static int UploadFile_SolicitudAcceso(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudAcceso");
            RgpdFileInfo ofileinfo = new RgpdFileInfoAcceso(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    } 

    internal static int UploadFile_DerechoAcceso(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "DerechoAcceso");
            RgpdFileInfo ofileinfo = new RgpdFileInfoAcceso(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    } 

    /// <summary>
    /// The name prefix here is 'EmisionPortabilidad', without the 'Comunicado' part of the method
    /// name.
    /// </summary>
    internal static int UploadFile_ComunicadoEmisionPortabilidad(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "EmisionPortabilidad");
            RgpdFileInfo ofileinfo = new RgpdFileInfoAcceso(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    /// <summary>
    /// Uses the same 'SolicitudSupresion' prefix and the same descriptor type as
    /// UploadFile_SolicitudSupresion.
    /// </summary>
    internal static int UploadFile_ComunicadoRecepcionSolicitudSupresion(Object sender, int tnIdFichero = 0, string tcRuta = "")
    {
        if (_GestdocManager != null)
        {
            string lusefullname = _TryGetUsefullName(sender, "SolicitudSupresion");
            RgpdFileInfo ofileinfo = new RgpdFileInfoSupresion(tnIdFichero, tcRuta, lusefullname);
            return _GestdocManager.RgpdUploadFile(sender, ofileinfo);
        }
        return -1;
    }

    #endregion

    #region Show
    /// <summary>
    /// Show calls identify the file by id alone, with empty path and name. The descriptor type
    /// follows the same families as the matching uploads.
    /// </summary>
    internal static void ShowFile_SolicitudConsentimiento(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoConsentimiento(tnIdFichero, "", ""));
    }

    internal static void ShowFile_RecepcionConsentimiento(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoConsentimiento(tnIdFichero, "", ""));
    }

    internal static void ShowFile_SolicitudSupresion(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoSupresion(tnIdFichero, "", ""));
    }

    /// <summary>
    /// Bloqueo files are shown through the suppression descriptor, the same one used to upload
    /// them.
    /// </summary>
    internal static void ShowFile_SolicitudBloqueo(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoSupresion(tnIdFichero, "", ""));
    }

    internal static void ShowFile_SolicitudPortabilidad(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoAcceso(tnIdFichero, "", ""));
    }

    internal static void ShowFile_DatosPortabilidad(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoAcceso(tnIdFichero, "", ""));
    }

    internal static void ShowFile_SolicitudAcceso(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoAcceso(tnIdFichero, "", ""));
    }

    internal static void ShowFile_DerechoAcceso(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoAcceso(tnIdFichero, "", ""));
    }

    internal static void ShowFile_ComunicadoEmisionPortabilidad(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoAcceso(tnIdFichero, "", ""));
    }

    internal static void ShowFile_ComunicadoRecepcionSolicitudSupresion(object sender, int tnIdFichero)
    {
        if (_GestdocManager != null)
            _GestdocManager.RgpdShowFile(sender, new RgpdFileInfoSupresion(tnIdFichero, "", ""));
    }
    #endregion

    #region ===================== Gets de datos

    /// <summary>
    /// Builds 'type_code_company_name' from a ManteExtEntidades sender whose _Mante is set.
    /// Example: type SolicitudAcceso, code C1, company 01 and name N give
    /// 'SolicitudAcceso_C1_01_N'. Any other sender, or a null _Mante, yields an empty string, which
    /// the upload methods pass on to the descriptor.
    /// </summary>
    internal static String _TryGetUsefullName(object toSender, string tcTipoFichero)
    {
        String lusefullname = "";

        if (toSender is ManteExtEntidades && ((ManteExtEntidades)toSender)._Mante != null)
        {
            lusefullname = tcTipoFichero + "_" + ((ManteExtEntidades)toSender)._Mante._Codigo + "_" + ((ManteExtEntidades)toSender)._Empresa + "_" + ((ManteExtEntidades)toSender)._Mante._Nombre;
        }
        return lusefullname;
    }

    #endregion
}
