/*
 * Holds settable values with no logic; every property is a string except valido, so nothing here
 * parses, checks or links them.
 */
using System;

namespace CallaBex.ERP.SignXAdES
{
  public class ValidateSign
  {
    public string emisor { get; set; }
    public string numeroSerie { get; set; }
    public string nombreDescriptivo { get; set; }
    public string huellaDigital { get; set; }
    public string validoDesde { get; set; }
    public string validoHasta { get; set; }
    public string version { get; set; }
    public string fechaHoraFirma { get; set; }
    /// <summary>
    /// Defaults to false until assigned; nothing ties it to validacion.
    /// </summary>
    public Boolean valido { get; set; }
    public string validacion { get; set; }

    public string nombreFicheroFirmado { get; set; }
    public string tamañoFicheroFirmado { get; set; }

    public string ficheroXsl { get; set; }

  } // ValidateSign
}
