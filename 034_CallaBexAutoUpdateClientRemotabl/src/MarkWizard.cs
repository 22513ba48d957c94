using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace CallaBex.AutoUpdateClient.RemotableObject
{
    /// <summary>
    /// Class for marking if the wizard is showed or not.
    /// </summary>  
    [Serializable]
    public class MarkWizard
    {
        #region Fields

        private const string FILE_NAME = "Wizard.ini"; //Name of the file                

        /// <summary>
        /// Public so XmlSerializer writes and reads it; this flag is the only content of the file.
        /// </summary>
        public bool Shown;

        #endregion


        #region Constructor

        public MarkWizard()
        {
            Shown = false;
        }


        #endregion


        #region Public members


        /// <summary>
        /// Mark that the Wizard have shown in this mach
        /// </summary>                 
        /// <param name="mark">true mark</param>                 
        public void SetMarkWizard(bool mark)
        {
            StreamWriter sWriter = null;

            try
            {
                // The flag is set in memory before writing, so it keeps the new value even if the
                // file cannot be written.
                Shown = mark;

                var serializer = new XmlSerializer(typeof(MarkWizard));

                // The file is created or overwritten next to the executing assembly. If GetPath
                // fails it returns an empty path, the StreamWriter constructor throws, and the
                // error is swallowed.
                sWriter = new StreamWriter(GetPath());
                serializer.Serialize(sWriter, this);
            }
            catch
            {
                return;
            }
            finally
            {
                if (sWriter != null)
                {
                    sWriter.Flush();
                    sWriter.Close();
                }
            }
        }


        /// <summary>
        /// Check if the Wizard is showed
        /// </summary>  
        public bool GetMarkWizard()
        {
            FileStream file = null;
            var ret = false;

            try
            {
                var serializer = new XmlSerializer(typeof(MarkWizard));


                // A missing or unreadable file means the wizard counts as not shown.
                file = new FileStream(GetPath(), FileMode.Open, FileAccess.Read, FileShare.Read);
                var readedWizard = (MarkWizard)serializer.Deserialize(file);

                if (readedWizard != null)
                    ret = readedWizard.Shown;
            }
            catch
            {
                ret = false;
            }
            finally
            {
                if (file != null)
                    file.Close();

            }

            return ret;
        }

        #endregion


        #region Private members

        /// <summary>
        /// Return the full path to file 
        /// </summary>        
        /// <returns>if an error occur return empty string</returns>
        private string GetPath()
        {
            var ret = string.Empty;

            try
            {
                // CodeBase is a file URI, so the URI is turned back into a local path first; an
                // error here gives an empty path.
                var uri = new Uri(Assembly.GetExecutingAssembly().CodeBase);
                ret = Path.Combine(Path.GetDirectoryName(uri.LocalPath), FILE_NAME);
            }
            catch
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Serializes an object to its XML representation
        /// and returns it as a string.
        /// </summary>        
        /// <param name="obj">the object to serialize</param>
        private string SerializeObject(object obj)
        {
            var xmlDom = new XmlDocument();
            var serializer = new XmlSerializer(obj.GetType());
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, obj);
                ms.Position = 0;
                xmlDom.Load(ms);
                // The XML string is read back through XmlDocument, so the returned text is the
                // reparsed document and not the raw serializer output.
                ms.Close();

                return xmlDom.InnerXml;
            }

        }

        #endregion
    }
}
