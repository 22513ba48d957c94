/*
 * Reports whether a product id is listed in an XML file beside the entry executable, scanning its
 * Entity elements for a matching ProductId; any error gives false.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace CallaBex.LiveUpdate.Plugin.ResolveEntity
{
  public static class ResolveEntity
  {
    public static bool IsThisOurs (string productId, string keyFile)
    {
      bool ret = false;
      try
      {
        // The file is looked up in the entry executable's folder, not the working directory.
        string assemblyPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        string pluginConfigFilePath = Path.Combine(assemblyPath, "ResolveEntityS50.xml");
        if (!string.IsNullOrEmpty(productId) && File.Exists(pluginConfigFilePath))
        {
          XmlDocument xd = new XmlDocument();
          xd.Load(pluginConfigFilePath);
          foreach (XmlElement xe in xd.GetElementsByTagName("Entity"))
          {
            string currentProductId = xe.Attributes["ProductId"].Value;
            // Trimmed, upper-cased comparison, so " abc " matches "ABC".
            if (productId.Trim().ToUpper() == currentProductId.Trim().ToUpper())
            {
              ret = true;
              break;
            }
          }
        }
      }
      catch
      {
        // Failures such as a malformed file or an Entity lacking ProductId end here.
        ret = false;
      }
      return ret;
    }
  }
}
