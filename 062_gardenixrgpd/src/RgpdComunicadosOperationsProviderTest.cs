/*
 * Implements the communication provider with fixed behaviour. A request whose origin name starts
 * with "Error" gets a failed response with no file paths. Any other request gets a successful
 * response listing one text file written to the temp folder.
 */
using brinoria.interficies;
using System;
using System.IO;
using System.Text;

namespace gardenix.rgpd
{
  internal class RgpdComunicadosOperationsProviderTest : IRgpdComunicadosOperationProvider
  {
    public IRespuestaComunicado _RgpdEnviarComunicado(ISolicitudComunicado toSolicitud)
    {
      RgpdRespuestaSulicitudTest loResult = new RgpdRespuestaSulicitudTest();

      // StartsWith here is case-sensitive, and a null _NombreOrigen throws before a response is
      // built.
      if(toSolicitud._NombreOrigen.StartsWith("Error"))
      {
        loResult._Ejecutado = false;
        loResult._RutasFicheros = null;
      }
      else
      {
        loResult._Ejecutado = true;
        loResult._RutasFicheros = new System.Collections.Generic.List<string>()
        {
          crearFicheroTemporal()
        };

        
      }

      return loResult;
    }

    private string crearFicheroTemporal()
    {
      // Every call uses the same name in the temp folder, so each successful request overwrites
      // the previous file and all responses point at one path.
      string fileName = Path.Combine(Path.GetTempPath(), "TestTxtFile.txt");

      try
      {
        if (File.Exists(fileName))
          File.Delete(fileName);

        using (FileStream fs = File.Create(fileName))
        {
          // UTF8Encoding(true) only affects GetPreamble; GetBytes adds no byte order mark, so the
          // file holds just the text bytes.
          byte[] utfText = new UTF8Encoding(true).GetBytes("Texto de prueba.");
          fs.Write(utfText, 0, utfText.Length);
        }
      }
      catch (Exception ex)
      {
        // The error is only written to the console and the path is still returned, so the caller
        // gets a path whether or not the file was written.
        Console.WriteLine(ex.ToString());
      }

      return fileName;
    }
  }
}
