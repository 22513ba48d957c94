/*
 * Exports the portable sensitive fields of one entity instance to a file. _Exportar reads the
 * entity's portable fields from RGPD.ENTIDAD_D and builds one SELECT per field, returning the
 * field's display name and its value cast to nvarchar(max). It joins them with UNION ALL, runs the
 * query and hands the resulting table to the configured exporter, which defaults to CSV. The path
 * of the generated file is kept in static state and cleared at the start of every export.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace gardenix.rgpd
{
    static class RgpdFileExportManager
    {
        /// <summary>
        /// Shared by all callers. Assigning null through the setter makes the getter create a new
        /// CSV exporter on the next read, so the getter never returns null.
        /// </summary>
        static IRgpdFileExportOperations _oGeneradorFicherosExportacion = null;
        static string _cRutaFicheroGenerado = string.Empty;

        internal static IRgpdFileExportOperations _GeneradorFicherosExportacion
        {
            get
            {
                if (_oGeneradorFicherosExportacion == null) { _oGeneradorFicherosExportacion = new RgpdFileExportToCSV(); }

                return _oGeneradorFicherosExportacion;
            }
            set
            {
                _oGeneradorFicherosExportacion = value;
            }
        }

        public static string _RutaFicheroGenerado { get { return _cRutaFicheroGenerado; } private set { _cRutaFicheroGenerado = value; } }

        public static bool _Exportar(IRgpdInstanciaEntidad toOrigen, bool tlSolicitarRuta = true)
        {
            var llHayFichero = false;

            // Reset first so a failed or cancelled export leaves an empty path instead of the
            // previous file's path.
            _cRutaFicheroGenerado = "";

            var tdDatos = obtenerDatosExportacion(toOrigen);

            if (_GeneradorFicherosExportacion != null)
                if (_GeneradorFicherosExportacion._Exportar(tdDatos, tlSolicitarRuta))
                {
                    llHayFichero = true;
                    _cRutaFicheroGenerado = _GeneradorFicherosExportacion._RutaFicheroGenerado;
                }

            return llHayFichero;
        }

        private static DataTable obtenerDatosExportacion(IRgpdInstanciaEntidad toOrigen)
        {
            var ldtDatos = new DataTable();

            // With no portable fields no query runs and the empty table is returned; the CSV
            // exporter then returns false.
            var camposSensibles = obtenerCamposSensiblesDeLaEntidad(toOrigen._CodigoEntidad);
            // Construir la query UNION
            if (camposSensibles.Any())
            {
                StringBuilder sbSql = new StringBuilder();
                camposSensibles.ToList().ForEach(loCampo =>
                {
                    // Last() is compared by reference to each item, so only the final element gets
                    // no separator; e.g. with fields A, B and C the text is "A UNION ALL B UNION
                    // ALL C".
                    sbSql.Append(queryCampoSensible(loCampo, toOrigen._CodigoInstancia) + (camposSensibles.Last() == loCampo ? "" : " UNION ALL "));
                });
                DB.SQLExec(sbSql.ToString(), ref ldtDatos, 0, false);
            }
            return ldtDatos;
        }

        private static string queryCampoSensible(IRgpdCampoSensible toCampo, string tcCodigoInstania)
        {
            // Casting every value to nvarchar(max) with the server collation gives all branches of
            // the UNION ALL the same type and collation for VALORCAMPO, whatever the source column
            // type.
            return "SELECT " +
                DB.SQLString(toCampo._Nombre) + " AS DESCRIPCIONCAMPO, " +
                "CAST(" + toCampo._Campo + " as nvarchar(max)) COLLATE " + DB._ServerColation() + " AS VALORCAMPO " +
                " FROM " + DB.SQLDatabase(toCampo._BaseDeDatos, toCampo._Tabla) + " WHERE " + toCampo._CampoInstancia + " = " + DB.SQLString(tcCodigoInstania.TrimEnd());
        }

        private static IEnumerable<IRgpdCampoSensible> obtenerCamposSensiblesDeLaEntidad(string tcCodigoEntidad)
        {
            // Only fields with PORTABLE = 1 and a non-empty CAMPOINS are exported; CAMPOINS is the
            // column matched against the instance code in each per-field query.
            var lcSql = "SELECT CODENT, BBDD, TABLA, CAMPO, NOMBRE, CODTRATA, CODCATEG, PORTABLE, CAMPOINS FROM " +
                          DB.SQLDatabase("RGPD", "ENTIDAD_D")
                        + " WHERE CODENT = " + DB.SQLString(tcCodigoEntidad.TrimEnd()) + " AND PORTABLE = 1 " +
                          " AND CAMPOINS != '' ";

            DataTable ltCampos = new DataTable();
            List<IRgpdCampoSensible> listaCampos = new List<IRgpdCampoSensible>();
            if (DB.SQLExec(lcSql, ref ltCampos) && ltCampos.Rows.Count > 0)
            {
                ltCampos.AsEnumerable().Cast<DataRow>().ToList().ForEach(loEle =>
                {
                    listaCampos.Add(new CampoSensible(loEle));
                });
            }

            //Solo debe salir cuando el addon MAYORIST este instalado
            if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("MAYORIST") == null)
            {
                // The comparison is exact and case-sensitive, so only fields whose database is
                // exactly "MAYORIST" are dropped and never queried.
                listaCampos = listaCampos.Where(loEle => loEle._BaseDeDatos != "MAYORIST").ToList();
            }

            return listaCampos;
        }
    }
}
