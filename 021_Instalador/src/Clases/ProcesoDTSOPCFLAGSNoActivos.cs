/*
 * Warns about configuration options that are active in the commons database but are not kept after
 * the update. A list of options is loaded from the embedded actopcflags XML resource, and the
 * entries whose s50 value is not "true" form the not-kept list. A grouped query then returns each
 * active option code from the commons OPCFLAG and OPCEMP tables, minus the four codes in
 * WhereFlags. Each returned code that is on the not-kept list gets a warning. The result reflects
 * only whether the query ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using Instalador.Properties;

namespace Instalador.Clases
{
    public class ProcesoDTSOPCFLAGSNoActivos : ProcesoDTSValidacionBase
    {
        public override string _Proceso
        {
           get { return "Validación de OPCFLAGS no activos"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Configuracion;
        
        /// <summary>
        /// Subset of _lstOpcFlags whose _Sage50 is false. LoadFlags rebuilds it on every _Validate.
        /// </summary>
        List<Opcflag> _lstOpcFlagsNoActivos = new List<Opcflag>();
        List<Opcflag> _lstOpcFlags = new List<Opcflag>();

        public ProcesoDTSOPCFLAGSNoActivos(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }

        public override bool _Validate()
        {
            bool lValida = false;
            string cOpcion = string.Empty;
            DataTable oRes = new DataTable();

            // The flags must be loaded before the query results are checked, because FlagOperativo
            // reads the list that LoadFlags builds.
            LoadFlags();

            // Only OPCEMP rows whose estado is true are joined. Grouping by codigo turns several
            // companies with the same option into one row, and MAX picks a single value for each
            // other column.
            lValida = DB.SQLExec("SELECT MAX(o.codigo) AS codigo, MAX(o.nombre) AS nombre, MAX(o.variable) AS variable, "
                                + Environment.NewLine + " MAX(e.empresa) AS empresa, MAX(e.tipo_opc) AS tipo_opc "
                                + Environment.NewLine + " FROM "
                                + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " + Environment.NewLine
                                + " INNER JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " e ON o.codigo = e.tipo_opc " + Environment.NewLine
                                + " WHERE e.estado  = " + DB.SQLTrue()
                                + Environment.NewLine + WhereFlags()
                                + Environment.NewLine + " GROUP BY o.codigo", ref oRes);


            // A failed query gives false with no warnings. A successful query with no rows gives
            // true with no warnings.
            if (lValida && oRes!= null && oRes.Rows.Count > 0)
            {
                foreach (DataRow oLin in oRes.Rows)
                {
                    // Codes missing from the resource XML count as operative, so they never get a
                    // warning.
                    if (!FlagOperativo(Convert.ToInt32(oLin["codigo"])))
                    {
                        cOpcion = Convert.ToString(oLin["nombre"]).Trim();
                        _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "La opción de configuración (" + cOpcion + ") no está contemplado en " + Params._NombreProducto + ". Esta opción de configuración quedará desactivada."));
                    }
                }
            }

            Functions._DisposeDatatable(oRes);
            return lValida;
        }

        private string WhereFlags()
        {
            // These option codes are left out of the query, so they never raise a warning.
            return " AND o.codigo != 10023 AND o.codigo != 10402"
                    + Environment.NewLine + " AND o.codigo != 10337"
                    + Environment.NewLine + " AND o.codigo != 20008";
        }

        private bool FlagOperativo(int tnCodigoFlag)
        {

            // The option is operative when its code is absent from the not-kept list. Duplicate
            // entries in the XML only make that list longer and do not change the outcome.
            var oRes = _lstOpcFlagsNoActivos.AsEnumerable().Where(flag => flag._Codigo == tnCodigoFlag).ToList();
            return (oRes != null && oRes.Count == 0);
        }

        private void LoadFlags()
        {
            XmlNodeList oXmlNodeList = _XmlNodeList();

            // Both lists are cleared first so that repeated runs do not add the same resource
            // entries again.
            _lstOpcFlags.Clear();
            _lstOpcFlagsNoActivos.Clear();

            if (oXmlNodeList != null)
            {
                foreach (XmlElement item in oXmlNodeList)
                {
                    _lstOpcFlags.Add(new Opcflag(item));
                }
            }

            _lstOpcFlagsNoActivos = _lstOpcFlags.AsEnumerable().Where(flag => flag._Sage50 == false).ToList();
        }

        protected internal XmlNodeList _XmlNodeList()
        {

            XmlNodeList oXmlNodes = null;

            // The XML comes from the compiled resources, so it cannot be changed without
            // rebuilding. LoadXml throws on malformed content.
            string tcxmlContent = Resources.actopcflags;
            XmlDocument oXmlDoc = new XmlDocument();
            oXmlDoc.LoadXml(tcxmlContent);

            if (oXmlDoc != null)
            {
                oXmlNodes = oXmlDoc.SelectNodes("opcflags/opcflag");
            }

            return oXmlNodes;
        }

        private class Opcflag
        {
            private int _nCodigo;
            public int _Codigo { get { return _nCodigo; } set { _nCodigo = value; } }

            private string _cNombre = string.Empty;
            public string _Nombre { get { return _cNombre; } set { _cNombre = value; } }

            private string _cVariable = string.Empty;
            public string _Variable { get { return _cVariable; } set { _cVariable = value; } }

            private bool _lSage50;
            public bool _Sage50 { get { return _lSage50; } set { _lSage50 = value; } }

            public Opcflag() { }

            /// <summary>
            /// Each opcflag element must contain codigo, nombre, variable and s50 children. A
            /// missing child throws a NullReferenceException, and a non-numeric codigo throws a
            /// FormatException.
            /// </summary>
            public Opcflag(XmlElement toXmlElement)
            {
                _nCodigo = Convert.ToInt32(toXmlElement["codigo"].InnerText);
                _cNombre = Convert.ToString(toXmlElement["nombre"].InnerText);
                _cVariable = Convert.ToString(toXmlElement["variable"].InnerText);

                // s50 counts as true only when its trimmed text equals "true" in any letter case.
                // Any other text makes the option not kept.
                _lSage50 = Convert.ToString(toXmlElement["s50"].InnerText).Trim().ToLower() == "true";
            }
        }
    }
}
