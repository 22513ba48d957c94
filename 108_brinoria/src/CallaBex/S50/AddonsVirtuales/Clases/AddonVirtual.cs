/*
 * Abstract base for virtual addons: properties hold catalogue data, AddRow copies them into a
 * caller's addons table when the overridable Condition allows it, and two helpers query stored
 * variables to decide whether the addon is active, either in the COMUNES store or across one store
 * per group.
 */
namespace CallaBex.S50.AddonsVirtuales.Clases
{
    using CallaBex.S50.Addons.Virtual;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.ewbase;
    using System;
    using System.Data;
    using System.Collections.Generic;
    using brinoria.nortatro;

    public abstract class AddonVirtual : Modulo, IAddonVirtual
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int Revision { get; set; }
        public string Nombre2 { get; set; }
        public string Descripcion { get; set; }
        public string Observaciones { get; set; }
        public bool Activo { get; set; }
        public string Libreria { get; set; }
        public string Clase { get; set; }
        public bool Visible { get; set; }
        public bool Instalado { get; set; }
        public int Tipo { get; set; }
        public int Solucion { get; set; }
        public int SmallProf { get; set; }
        public int ModoInstall { get; set; }

        /// <summary>
        /// Returns the added row, or null when Condition rejects the addon; the table must already
        /// have each column written here, since the DataRow indexer throws on an unknown column
        /// name.
        /// </summary>
        public DataRow AddRow(ref DataTable addonsDataTable)
        {
            DataRow dr = null;
            if (Condition())
            {
                dr = addonsDataTable.NewRow();
                dr[metadata.Nombre] = Nombre;
                dr[metadata.Revision] = Revision;
                dr[metadata.Nombre2] = Nombre2;
                dr[metadata.Activo] = Activo;
                dr[metadata.Libreria] = Libreria;
                dr[metadata.Clase] = Clase;
                dr[metadata.Visible] = Visible;
                dr[metadata.Instalado] = Instalado;
                dr[metadata.Tipo] = Tipo;
                dr[metadata.Solucion] = Solucion;
                dr[metadata.SmallProf] = SmallProf;
                dr[metadata.Descripcion] = Descripcion;
                dr[metadata.Observaciones] = Observaciones;
                // Flags the row as virtual and records the library from the inherited
                // _LibreriaModulo, which ModuloVirtual overrides.
                dr[metadata.AddonVirtual] = true;
                dr[metadata.LibreriaModulo] = _LibreriaModulo;
                addonsDataTable.Rows.Add(dr);
            }
            return dr;
        }

        /// <summary>
        /// Column names used by AddRow.
        /// </summary>
        internal static class metadata
        {
            internal static readonly string Id = "ID";
            internal static readonly string Nombre = "NOMBRE";
            internal static readonly string Revision = "REVISION";
            internal static readonly string Nombre2 = "NOMBRE2";
            internal static readonly string Activo = "ACTIVO";
            internal static readonly string Libreria = "LIBRERIA";
            internal static readonly string Clase = "CLASE";
            internal static readonly string Visible = "VISIBLE";
            internal static readonly string Instalado = "INSTALADO";
            internal static readonly string Tipo = "TIPO";
            internal static readonly string Solucion = "SOLUCION";
            internal static readonly string SmallProf = "SMALLPROF";
            internal static readonly string Descripcion = "DESCRIP";
            internal static readonly string Observaciones = "OBSERVA";
            internal static readonly string AddonVirtual = "ADDON_VIRTUAL";
            internal static readonly string LibreriaModulo = "LIBRERIA_MODULO";
            internal static readonly string ModoInstall = "MODOINSTALL";
        }

        /// <summary>
        /// By default the addon is inactive for any groups; SoloFactuAddon overrides this to
        /// delegate to _GetActivoGruposVariable.
        /// </summary>
        public virtual bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return false;
        }

        /// <summary>
        /// Returning false here leaves the table unchanged and makes AddRow return null.
        /// </summary>
        protected virtual bool Condition()
        {
            return true;
        }

        /// <summary>
        /// True when COMUNES VARIABLE has a row named tcNombreVariable, compared in lower case,
        /// whose value cast to text and lowercased is '.t.'; a null name throws at ToLower.
        /// </summary>
        protected bool _AddonActivoVariable(string tcNombreVariable)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DataTable ldtSQL = new DataTable();
            DB.SQLExec(@"
                           Select variable from " + DB.SQLDatabase("COMUNES", "VARIABLE") + @"
                                  where lower(variable) = " + DB.SQLString(tcNombreVariable.ToLower()) + @" and lower(CAST(valor as varchar)) = '.t.'", ref ldtSQL);

            // A null table and an empty result both give false.
            bool llRet = !(ldtSQL == null || ldtSQL.Rows.Count == 0);

            FUNCTIONS._DisposeDatatable(ldtSQL);
            return llRet;
        }


        /// <summary>
        /// Runs the same test over one store per group, named "COMU" plus the group, with the
        /// selects joined by UNION; for groups "01" and "02" it queries COMU01 and COMU02 and is
        /// true if either matches.
        /// </summary>
        protected bool _GetActivoGruposVariable(List<string> tlstGrupos, string tcNombreVariable)
        {
            DataTable ldtSQL = new DataTable();
            string lcSQL = "";
            foreach (string item in tlstGrupos)
            {
                string lcGrupoVar = "COMU" + item;

                lcSQL += string.IsNullOrWhiteSpace(lcSQL) ? "" : " UNION ";
                lcSQL += @"
                           Select variable from " + DB.SQLDatabaseReal(lcGrupoVar, "VARIABLE") + @"
                                  where lower(variable) = " + DB.SQLString(tcNombreVariable.ToLower()) + @" and lower(CAST(valor as varchar)) = '.t.'";
            }
            // An empty group list builds no SQL, so nothing runs and the fresh empty table yields
            // false; a null list throws in the foreach.
            if (!string.IsNullOrWhiteSpace(lcSQL))
            {
                DB.SQLExec(lcSQL, ref ldtSQL);
            }

            bool llRet = !(ldtSQL == null || ldtSQL.Rows.Count == 0);

            FUNCTIONS._DisposeDatatable(ldtSQL);

            return llRet;
        }

    }
}
