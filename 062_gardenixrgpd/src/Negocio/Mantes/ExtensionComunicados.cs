/*
 * Adds RGPD handling to the sending of communications, and acts only when the communication is
 * both RGPD and processed externally. In the Before phase, _GenerarComunicado reads the linked XML
 * file into a DataTable, takes the target folder and a pipe-separated attachment list from its
 * first row, and clears the body state. Each Before send writes the body to an HTML file and
 * attaches it. Each After send appends that file's path plus "|" to a running list and detaches
 * the body file. The After phase of _GenerarComunicado drops the last pipe, and
 * _ObtenerDatosAdicXmlRespuesta returns the list under "ficheros".
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace gardenix.rgpd.Negocio.Mantes;

public class ExtensionComunicados : _ExtensionComunicados
{
    #region propiedades de la extensión de comunicados

    /// <summary>
    /// This is true only when the communication is both external and RGPD.
    /// _ObtenerDatosAdicXmlRespuesta checks only the RGPD flag, and _AdjuntarArchivosAdicionales
    /// checks neither.
    /// </summary>
    private bool _Rgpd_ComunicaExternoRgpd

    {
        get { return (_Comunicado._ComunicadoProcExterno && _Comunicado._EsComunicadoRgpd); }
    }
    #endregion

    /// <summary>
    /// Holds the body file written by the latest Before send, so the After send of the same call
    /// pair can record it and detach it.
    /// </summary>
    private string _lcFicheroCuerpo = "";

    private string _Rgpd_Carpeta = "";
    private List<string> _Rgpd_FicherosAdjuntar = new List<string>();
    /// <summary>
    /// Holds one entry per After send, followed by "|". When a send fails, its entry is empty.
    /// </summary>
    private string _Rgpd_FicherosCuerpoComunicados = "";

    public ExtensionComunicados() : base()
    {
    }

    public override void _AdjuntarArchivosAdicionales(List<string> tlstArchivosAdjuntar)
    {
        if(_Rgpd_FicherosAdjuntar.Count() > 0)
        {
            foreach(string lcFichero in _Rgpd_FicherosAdjuntar)
            {
                // Paths that do not exist on disk, including empty segments left by the split, are
                // skipped.
                if (File.Exists(lcFichero))
                {
                    tlstArchivosAdjuntar.Add(lcFichero);
                }
            }
        }
    }

    ///<summary>Evento en el que se genera el comunicado</summary>
    public override void _GenerarComunicado()
    {
        if (!_Rgpd_ComunicaExternoRgpd) return;

        if (_eBeforeAfter == TipoExecute.Before)
        {
            // When the XML file is missing, the folder and attachment list keep their previous
            // values, and only the body state below is reset.
            if (!string.IsNullOrWhiteSpace(_Comunicado._FicheroXmlEnlaceComunicadoProcExterno) && File.Exists(_Comunicado._FicheroXmlEnlaceComunicadoProcExterno))
            {
                DataTable dt = new DataTable();
                FUNCTIONS._Xml2Datatable(_Comunicado._FicheroXmlEnlaceComunicadoProcExterno, ref dt);

                if (dt.Rows.Count > 0)
                {
                    // Only the first row is read, so columns rgpdcarp and rgpdfadj must exist in
                    // that table.
                    _Rgpd_Carpeta = Convert.ToString(dt.Rows[0]["rgpdcarp"]);

                    string lcFicheros = Convert.ToString(dt.Rows[0]["rgpdfadj"]);

                    if (!string.IsNullOrWhiteSpace(lcFicheros))
                    {
                        // Segments are not trimmed, so a path with spaces around it fails the
                        // File.Exists check later.
                        _Rgpd_FicherosAdjuntar = lcFicheros.Split('|').ToList();
                    }
                    else
                    {
                        _Rgpd_FicherosAdjuntar = new List<string>();
                    }
                } 
                else
                {
                    _Rgpd_Carpeta = "";
                    _Rgpd_FicherosAdjuntar = new List<string>();
                }

                FUNCTIONS._DisposeDatatable(dt);
            } 
            
            _lcFicheroCuerpo = "";
             _Rgpd_FicherosCuerpoComunicados = "";
        }
        else
        {
     
            // Removes only the final pipe. For example, "a.html||" (a successful send followed by
            // a failed one) becomes "a.html|".
            if (!string.IsNullOrWhiteSpace(_Rgpd_FicherosCuerpoComunicados) && _Rgpd_FicherosCuerpoComunicados.Substring(_Rgpd_FicherosCuerpoComunicados.Length - 1, 1) == "|")
            {
              _Rgpd_FicherosCuerpoComunicados =  _Rgpd_FicherosCuerpoComunicados.Substring(0, _Rgpd_FicherosCuerpoComunicados.Length - 1);
            }
        }
    }

    public override void _EnviarEmailImprimir(SendMail toSendMail, string tcCuerpo, string tcCodigo, bool tlEmailEnviadoImpresoOk)
    {

        if (!_Rgpd_ComunicaExternoRgpd) return;

        string lcFichero = "";

        if (_eBeforeAfter == TipoExecute.Before)
        {
            // The out path is empty when the file could not be written, so the After send then
            // records an empty entry.
            crearAdjuntarFicheros(toSendMail, tcCuerpo, tcCodigo, out lcFichero);
            _lcFicheroCuerpo = lcFichero;
        }
        else
        {            
            // For example, after an OK send of x.html and a failed send, the list reads
            // "x.html||".
            _Rgpd_FicherosCuerpoComunicados = _Rgpd_FicherosCuerpoComunicados + ((tlEmailEnviadoImpresoOk ? _lcFicheroCuerpo : "") + "|");    
            
            //Si existe quitamos el fichero de cuerpo creado de los adjuntos
            if (toSendMail is not null && !string.IsNullOrWhiteSpace(_lcFicheroCuerpo) && toSendMail._Attachments.Contains(_lcFicheroCuerpo))
                toSendMail._Attachments.Remove(_lcFicheroCuerpo);
        }
    }
    /// <summary>
    /// When the communication is not RGPD, the "ficheros" key is still returned, with an empty
    /// value.
    /// </summary>
    public override Dictionary<string, string> _ObtenerDatosAdicXmlRespuesta()
    {
        if (_Comunicado._EsComunicadoRgpd)
        {
            return new Dictionary<string, string>
            {
                { "ficheros", _Rgpd_FicherosCuerpoComunicados }
            };

        }
        else
        {
            return new Dictionary<string, string>
            {
                { "ficheros", "" }
            };
        }
    }

    private void crearAdjuntarFicheros(SendMail toSendMail, string tcCuerpo, string tcCodigo, out string tcFicheroCuerpoEnviado)
    {
        tcFicheroCuerpoEnviado = "";

        // The folder is built from server variable wc_iniservidor, then "Comunicados\", then the
        // folder from the XML file, or "Rgpd" when that folder is blank.
        string lcCarpeta = FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).Trim()) + "Comunicados\\" + FUNCTIONS._AddBS(!string.IsNullOrWhiteSpace(_Rgpd_Carpeta) ? _Rgpd_Carpeta.Trim() : "Rgpd");

        if (!Directory.Exists(lcCarpeta))
            Directory.CreateDirectory(lcCarpeta);

        string lcFichero = "";
        // The template code chooses the name prefix. For example, RGPD02 with communication code
        // C1 and tcCodigo E7 gives "Rgpd.Acceso.C1.E7.html".
        switch (_Comunicado._Plantilla)
        {
            case "RGPD01":
                lcFichero = "Rgpd.Consentimiento." + _Comunicado._Codigo.Trim() + "." + tcCodigo.Trim();
                break;
            case "RGPD02":
                lcFichero = "Rgpd.Acceso." + _Comunicado._Codigo.Trim() + "." + tcCodigo.Trim();
                break;
            case "RGPD03":
                lcFichero = "Rgpd.Portabililidad." + _Comunicado._Codigo.Trim() + "." + tcCodigo.Trim();
                break;
            case "RGPD04":
                lcFichero = "Rgpd.Supresion." + _Comunicado._Codigo.Trim() + "." + tcCodigo.Trim();
                break;
            default:
                lcFichero = "Rgpd.Nodeterm." + _Comunicado._Codigo.Trim() + "." + tcCodigo.Trim();
                break;
        }

        lcFichero = lcCarpeta + lcFichero + ".html";

        // Any earlier file with the same name is deleted before the body is written again.
        if (File.Exists(lcFichero))
            File.Delete(lcFichero);

        FUNCTIONS._StrToFile(tcCuerpo, lcFichero);

        //Adjuntar el cuerpo del comunicado
        if (toSendMail is not null && File.Exists(lcFichero))
            toSendMail._Attachments.Add(lcFichero);

        //Devolver el fichero de cuerpo creado
        if (File.Exists(lcFichero))
            tcFicheroCuerpoEnviado = lcFichero;
    }
}
