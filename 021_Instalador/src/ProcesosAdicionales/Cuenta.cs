/*
 * Holds one account's codigo, nombre, ctasitua and nombreOriginal as public string fields. Being a
 * struct, it is copied on every assignment.
 */
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Criptografia;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;
using Ionic.Zip;
using Instalador.Interfaces;
using Instalador.Clases;

namespace Instalador.ProcesosAdicionales
{
    public struct Cuenta
    {
        public string codigo, nombre, ctasitua;
        public string nombreOriginal;
    }
}
