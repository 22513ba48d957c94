/*
 * Stores and reads small return values in one XML file under the machine-wide application data
 * folder, with one child element of the returnvalues root per node name. Generate_Xml_Return
 * writes a node, either as a full value/error_message/time_stamp record or as one named attribute.
 * Get_Xml_Value reads one attribute back and falls back to a default chosen by data type. Both
 * call _CreateDirectory first, so the folder exists before any file access. Every call loads and
 * saves the whole file, so no state is kept in memory between calls.
 */
using brinoria.@global;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;

namespace gardenix.offline.Negocio.Clases
{
    public static class clsFuncs
    {      

        /// <summary>
        /// With no attribute name, an existing node is removed and rebuilt, so the whole record is
        /// replaced. With an attribute name, the node is kept and the attribute is added to it. For
        /// example, writing ("login","1") and then ("login","1","","user") leaves login with value,
        /// error_message, time_stamp and user.
        /// </summary>
        public static void Generate_Xml_Return(string tcNode, string tcReturn, string tcErrorMsg = "", string tcAttribute = "")
        {
            XmlDocument myXmlDocument = new XmlDocument();
            string folder = @Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Brinoria.offline";
            _CreateDirectory(folder);
            XmlAttribute myAttributeCollection;
            string cArchivo = folder + @"\brinoria.offline.xml";
            // A missing file starts from an empty returnvalues root, which the Save at the end
            // turns into a real file.
            if (!File.Exists(cArchivo))
            {
                myXmlDocument.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><returnvalues> </returnvalues>");
            }
            else
            {
                // A file that cannot be parsed is replaced by an empty root, so every node stored
                // earlier is lost on the next save.
                try
                {
                    myXmlDocument.Load(cArchivo);
                }
                catch (Exception e)
                {
                    myXmlDocument.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><returnvalues> </returnvalues>");
                }
            }

            XmlNode myXmlRoot = myXmlDocument.SelectSingleNode("returnvalues");
            // tcNode is used as an XPath expression relative to the root, so it must be a plain
            // element name.
            XmlNode usuario = myXmlRoot.SelectSingleNode(tcNode);
            if (usuario != null && string.IsNullOrWhiteSpace(tcAttribute))
            {
                myXmlRoot.RemoveChild(usuario);
                usuario = null;
            }
            if (usuario == null)
            {
                usuario = myXmlDocument.CreateElement(tcNode);
                myXmlRoot.AppendChild(usuario);
            }

            // Appending an attribute whose name already exists replaces the old one, so repeated
            // writes of the same attribute never pile up.
            if (!string.IsNullOrWhiteSpace(tcAttribute))
            {
                myAttributeCollection = myXmlDocument.CreateAttribute(tcAttribute);
                myAttributeCollection.InnerText = tcReturn;
                usuario.Attributes.Append(myAttributeCollection);
            }
            else
            {
                myAttributeCollection = myXmlDocument.CreateAttribute("value");
                myAttributeCollection.InnerText = tcReturn;
                usuario.Attributes.Append(myAttributeCollection);

                myAttributeCollection = myXmlDocument.CreateAttribute("error_message");
                myAttributeCollection.InnerText = tcErrorMsg;
                usuario.Attributes.Append(myAttributeCollection);

                myAttributeCollection = myXmlDocument.CreateAttribute("time_stamp");
                myAttributeCollection.InnerText = DateTime.Now.ToString();
                usuario.Attributes.Append(myAttributeCollection);
            }

            // With this set to true, Save writes the nodes as they are, without adding
            // indentation.
            myXmlDocument.PreserveWhitespace = true;
            myXmlDocument.Save(cArchivo);
        }

        /// <summary>
        /// The default set by tcTipoDatos is returned when the file is missing or unreadable, or
        /// when the node or attribute is absent. Only the exact label "DataTime" gives null. Any
        /// other unknown label gives "".
        /// </summary>
        public static string Get_Xml_Value(string tcNode, string tcAttribute, string tcTipoDatos = "String")
        {
            XmlDocument myXmlDocument = new XmlDocument();
            string cReturn;
            switch (tcTipoDatos)
            {
                case "String": cReturn = ""; break;
                case "Boolean": cReturn = "false"; break;
                case "DataTime": cReturn = null; break;
                default: cReturn = ""; break;
            }

            string folder = @Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Brinoria.offline";
            // A read also creates the folder and applies the access rule.
            _CreateDirectory(folder);
            string cArchivo = folder + @"\brinoria.offline.xml";
            if (!File.Exists(cArchivo))
            {
                return cReturn;
            }
            try
            {
                myXmlDocument.Load(cArchivo);
            }
            catch (Exception e)
            {
                return cReturn;
            }
            XmlNode myXmlRoot = myXmlDocument.SelectSingleNode("returnvalues");
            XmlNode usuario = myXmlRoot.SelectSingleNode(tcNode);
            if (usuario == null)
            {
                return cReturn;
            }

            if (usuario.Attributes[tcAttribute] != null)
            {
                cReturn = usuario.Attributes[tcAttribute].InnerText;
            }

            return cReturn;
        }

        /// <summary>
        /// Creates the folder if it is missing. Then, on every call, it adds the rule below to the
        /// folder's current ACL and writes the ACL back.
        /// </summary>
        public static void _CreateDirectory(string tcDirectory)
        {
            DirectoryInfo myDirectory = new DirectoryInfo(tcDirectory);
            if (!myDirectory.Exists)
            {
                Directory.CreateDirectory(tcDirectory);
            }

            // ContainerInherit and ObjectInherit combined with NoPropagateInherit make the rule
            // apply to the folder and its direct children only.
            FileSystemAccessRule accessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);
            // Aquí 1: Dar permisos a la carpeta
            DirectorySecurity sec = null;
            sec = myDirectory.GetAccessControl(); // Aquí 2: Obtener los permisos actuales que tiene la carpeta. (asumiendo que la carpeta ya existe)
            sec.AddAccessRule(accessRule); // Aquí 3: Aumentar los permisos que queremos dar a la carpeta.
            myDirectory.SetAccessControl(sec);
        }
    }
}
