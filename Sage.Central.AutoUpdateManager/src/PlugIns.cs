using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using CallaBex.AutoUpdateClient.Interfaces.Plugins;

namespace Sage.Central.AutoUpdateManager
{
    /// <summary>
    /// The plug-ins registered in the update client's list files (CustomGetVersion.xml, ...), each
    /// entry "assembly\namespace\class" with the assembly beside the lists. Only those that know how
    /// to handle the entity are given back; one that can't be loaded is logged and skipped.
    /// </summary>
    internal static class PlugIns
    {
        internal static List<T> Load<T>(string listFile, IEntity entity) where T : class, IKnowHowToHandle
        {
            List<T> plugIns = new List<T>();
            string folder = AutoUpdateManagerUtils.ClientFolder;
            string file = Path.Combine(folder, listFile);
            if (!File.Exists(file))
                return plugIns;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                foreach (XmlNode node in doc.SelectNodes("Assembly/Command"))
                {
                    string expression = node.Attributes["Expression"].Value;
                    try
                    {
                        string[] parts = expression.Split('\\');
                        Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, parts[0] + ".dll"));
                        T plugIn = Activator.CreateInstance(assembly.GetType(parts[1] + "." + parts[2], true)) as T;
                        if (plugIn != null && plugIn.KnowHowToHandle(entity.ProductId, entity.KeyFile))
                            plugIns.Add(plugIn);
                    }
                    catch (Exception ex)
                    {
                        AutoUpdateManagerLogger.WriteToLog(string.Format("PlugIns {0} {1}: {2}", listFile, expression, ex));
                    }
                }
            }
            catch (Exception ex)
            {
                AutoUpdateManagerLogger.WriteToLog(string.Format("PlugIns {0}: {1}", file, ex));
            }
            return plugIns;
        }
    }
}
