/*
 * Holds one email template's name, subject and body for COM callers, loading them from JSON files
 * with a .mail extension and saving them back. GetTemplate copies the fields only when the file
 * exists at exactly the given path. If that name turns up elsewhere under the parent of
 * FileLayoutPath, it sets Error to 1 and leaves the properties as they were. GetVariables pulls
 * [%Field%] placeholders out of text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Xml;
using System.Runtime.InteropServices;

namespace Sage.Core.Email
{
    [Guid("371dfb81-cd11-41c7-9c81-ece2e02aba12")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IEmailTemplates))]
    public class EmailTemplates : IEmailTemplates
    {
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string FileLayoutPath { get; set; }
        /// <summary>
        /// GetTemplate sets this to 1 when a template was found only elsewhere; it is not cleared
        /// here, so it stays set across later calls.
        /// </summary>
        public int Error { get; set; }

        public EmailTemplates()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // Logging is configured once per process, however many instances are created.
            LogHelper.Initialize();
        }

        public void GetTemplate(string templatePath)
        {
            Template temp = new Template();
            temp = GetTemplateObject(templatePath);

            if (temp != null)
            {
                Name = temp.Name;
                Subject = temp.Subject;
                Body = temp.Body;
            }
        }

        /// <summary>
        /// get the object with template information
        /// </summary>
        /// <param name="templatePath"></param>
        private Template GetTemplateObject(string templatePath)
        {
            string existingPath = string.Empty;
            if (SavedTemplateExist(templatePath, ref existingPath))
            {
                if (templatePath == existingPath)
                {
                    return JsonConvert.DeserializeObject<Template>(File.ReadAllText(templatePath));
                }
                else
                {
                    Error = 1;

                }
            }
            return null;
        }

        /// <summary>
        /// Uses Regex to search for string [%FieldName%]
        /// Returns a list of the matches
        /// </summary>
        internal List<string> GetVariables(string text)
        {
            // The lazy match stops at the first %], so "Hi [%Name%] from [%Firm%]" yields [%Name%]
            // and [%Firm%], brackets included; a repeated placeholder appears once per occurrence.
            var matches = from Match m in Regex.Matches(text, @"\[%(.*?)\%]") select m.Value;
            return matches.ToList();
        }

        /// <summary>
        /// Check whether the template for the folder already exist or not.
        /// </summary>
        /// <returns>True if found, otherwise false</returns>
        private bool SavedTemplateExist(string templatePath, ref string foundPath)
        {
            if (File.Exists(templatePath))
            {
                foundPath = templatePath;
                return true;
            }
            else // file name not found in given path, search the whole directory for file name
            {
                // FileLayoutPath must be set before a missing path reaches here, since the
                // recursive search starts at its parent directory; the first file returned is
                // taken.
                var files = Directory.GetFiles(Directory.GetParent(FileLayoutPath).ToString(), Path.GetFileName(templatePath), SearchOption.AllDirectories);
                if (files.Count() > 0)
                {
                    foundPath = files[0].ToString();
                    if (!string.IsNullOrEmpty(foundPath))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Generate the template file with the mail extension
        /// </summary>
        internal void SaveTemplate()
        {
            Template newTemplate = new Template()
            {
                Name = Name,
                Subject = Subject,
                Body = Body
            };


            var jsonTemplate = JsonConvert.SerializeObject(newTemplate, Newtonsoft.Json.Formatting.Indented);

            // For Name Invoice and FileLayoutPath C:\Layouts this writes C:\Layouts\Invoice.mail,
            // replacing any earlier content.
            var path = Path.Combine(FileLayoutPath, Name + ".mail");

            if (!File.Exists(path))
            {
                File.Create(path).Dispose();
            }

            File.WriteAllText(path, jsonTemplate);
        }
    }

}
