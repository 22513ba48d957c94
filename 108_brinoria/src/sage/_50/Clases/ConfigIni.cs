// Written from its callers (sage/_50/Forms/frmConsolaAdmin*.cs): the tags of the start-up
// config.ini shown and edited in the administration console, described by COMUNES!CONFIGINI.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace sage._50.Clases
{
    /// <summary>
    /// Etiquetas del config.ini de arranque para la consola de administración. _dtConfigTodo tiene
    /// todas las etiquetas de COMUNES!CONFIGINI (más las del fichero que no están en ella) con su
    /// valor; _dtConfig, las que están en el fichero. "modif" marca las que están en el grid.
    /// </summary>
    public class ConfigIni
    {
        /// <summary>Todas las etiquetas conocidas, con clave "etiqueta".</summary>
        public DataTable _dtConfigTodo { get; private set; }

        /// <summary>Etiquetas escritas en el config.ini, con clave "etiqueta".</summary>
        public DataTable _dtConfig { get; private set; }

        /// <summary>Grid de la consola de donde se leen las etiquetas y valores al guardar.</summary>
        public DataGridView _gridConfig { get; set; }

        /// <summary>Alguna etiqueta del fichero está marcada como no visible.</summary>
        public bool _lHayEtiquetasNoVisibles { get; private set; }

        public string _MessageError { get; private set; } = "";

        /// <summary>Ruta del config.ini de arranque.</summary>
        private string _RutaFichero
        {
            get { return Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), "config.ini"); }
        }

        /// <summary>
        /// Carga las etiquetas de COMUNES!CONFIGINI y los valores del config.ini. False, con el
        /// motivo en _MessageError, si no se pueden leer.
        /// </summary>
        public bool _ObtenerConfig()
        {
            _MessageError = "";
            DataTable ldtTabla = new DataTable();
            if (!DB.SQLExec("SELECT etiqueta, descrip, tipo, lista, visible, requerida, novisif4 FROM " + DB.SQLDatabase("COMUNES", "CONFIGINI") + " ORDER BY etiqueta", ref ldtTabla))
            {
                _MessageError = "No ha sido posible consultar las etiquetas del fichero de configuración. " + DB.Error_Message;
                return false;
            }

            _dtConfigTodo = _NuevaTabla();
            foreach (DataRow loFila in ldtTabla.Rows)
            {
                string lcEtiqueta = _Etiqueta(Convert.ToString(loFila["etiqueta"]));
                if (lcEtiqueta.Length == 0 || _dtConfigTodo.Rows.Find(lcEtiqueta) != null)
                    continue;
                _dtConfigTodo.Rows.Add(lcEtiqueta, Convert.ToString(loFila["descrip"]).Trim(), loFila["tipo"], Convert.ToString(loFila["lista"]).Trim(), "",
                    _Logico(loFila["visible"], true), _Logico(loFila["requerida"], false), _Logico(loFila["novisif4"], false), false);
            }

            List<KeyValuePair<string, string>> laFichero;
            try
            {
                laFichero = _LeerFichero();
            }
            catch (Exception loEx)
            {
                _MessageError = "No ha sido posible leer el fichero de configuración " + _RutaFichero + ". " + loEx.Message;
                return false;
            }

            _dtConfig = _dtConfigTodo.Clone();
            foreach (KeyValuePair<string, string> loEtiqueta in laFichero)
            {
                DataRow loFila = _dtConfigTodo.Rows.Find(loEtiqueta.Key);
                if (loFila == null)
                {
                    // Etiqueta del fichero que la tabla no describe: se muestra igual, sin descripción.
                    loFila = _dtConfigTodo.Rows.Add(loEtiqueta.Key, "", DBNull.Value, "", "", true, false, false, false);
                }
                loFila["valor"] = loEtiqueta.Value;
                loFila["modif"] = true;

                DataRow loFilaFichero = _dtConfig.Rows.Find(loEtiqueta.Key);
                if (loFilaFichero == null)
                    _dtConfig.ImportRow(loFila);
                else
                    loFilaFichero["valor"] = loEtiqueta.Value;
            }

            _lHayEtiquetasNoVisibles = _dtConfig.AsEnumerable().Any(r => !Convert.ToBoolean(r["visible"]));
            return true;
        }

        /// <summary>True si en el grid hay una fila con la etiqueta sin rellenar.</summary>
        public bool _EtiquetaVacia()
        {
            if (_gridConfig == null)
                return false;
            return _gridConfig.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow && string.IsNullOrWhiteSpace(Convert.ToString(r.Cells["Etiqueta"].Value)));
        }

        /// <summary>
        /// Escribe el config.ini con las etiquetas y valores del grid (las filas sin etiqueta se
        /// descartan). False, con el motivo en _MessageError, si no se puede escribir.
        /// </summary>
        public bool _ActualizarConfig()
        {
            _MessageError = "";
            if (_gridConfig == null)
            {
                _MessageError = "No hay etiquetas que guardar.";
                return false;
            }

            StringBuilder loTexto = new StringBuilder();
            foreach (DataGridViewRow loFila in _gridConfig.Rows)
            {
                if (loFila.IsNewRow)
                    continue;
                string lcEtiqueta = _Etiqueta(Convert.ToString(loFila.Cells["Etiqueta"].Value));
                if (lcEtiqueta.Length == 0)
                    continue;
                loTexto.Append("[" + lcEtiqueta + "]" + Environment.NewLine);
                loTexto.Append(Convert.ToString(loFila.Cells["Valor"].Value).Trim() + Environment.NewLine);
            }

            try
            {
                File.WriteAllText(_RutaFichero, loTexto.ToString());
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                _MessageError = "No ha sido posible guardar el fichero de configuración " + _RutaFichero + ". " + loEx.Message;
                return false;
            }
            return true;
        }

        /// <summary>Pares etiqueta (sin corchetes) y valor del config.ini, en su orden.</summary>
        private List<KeyValuePair<string, string>> _LeerFichero()
        {
            List<KeyValuePair<string, string>> laEtiquetas = new List<KeyValuePair<string, string>>();
            if (!File.Exists(_RutaFichero))
                return laEtiquetas;

            string[] laLineas = File.ReadAllLines(_RutaFichero);
            for (int i = 0; i < laLineas.Length; i++)
            {
                // Como en el resto del programa: una línea "[ETIQUETA]" y su valor en la siguiente.
                string lcLinea = laLineas[i].Trim();
                if (!lcLinea.StartsWith("[") || lcLinea.IndexOf(']') < 0)
                    continue;
                string lcValor = i + 1 < laLineas.Length ? laLineas[++i].Trim() : "";
                laEtiquetas.Add(new KeyValuePair<string, string>(_Etiqueta(lcLinea.Substring(0, lcLinea.IndexOf(']') + 1)), lcValor));
            }
            return laEtiquetas;
        }

        private static DataTable _NuevaTabla()
        {
            DataTable ldt = new DataTable("configini");
            ldt.Columns.Add("etiqueta", typeof(string));
            ldt.Columns.Add("descrip", typeof(string));
            ldt.Columns.Add("tipo", typeof(object));
            ldt.Columns.Add("lista", typeof(string));
            ldt.Columns.Add("valor", typeof(string));
            ldt.Columns.Add("visible", typeof(bool));
            ldt.Columns.Add("requerida", typeof(bool));
            ldt.Columns.Add("novisif4", typeof(bool));
            ldt.Columns.Add("modif", typeof(bool));
            ldt.PrimaryKey = new[] { ldt.Columns["etiqueta"] };
            return ldt;
        }

        /// <summary>Etiqueta sin corchetes: "[EMPRESA]" da "EMPRESA".</summary>
        private static string _Etiqueta(string tcEtiqueta)
        {
            return (tcEtiqueta ?? "").Trim().Trim('[', ']').Trim();
        }

        private static bool _Logico(object toValor, bool tlDefecto)
        {
            return toValor == null || toValor is DBNull ? tlDefecto : Convert.ToBoolean(toValor);
        }
    }
}
