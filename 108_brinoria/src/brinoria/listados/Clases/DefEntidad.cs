using brinoria.db;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// <para>Defines the administration options for a record.</para>
    /// <para>Defining this class:</para>
    /// <para>Database: Defines the database/archive it belongs to.</para>
    /// <para>Table: Defines the table that has the field that you wish to display.</para>
    /// <para>Field: The field that you wish to display.</para>
    /// <para>Relationship: Defines any relationships with other administrations.</para>
    /// <para>Within the relationship:</para>
    /// <para>Defines the ON "IQ_FORMCAB.C_CODIGO=IQ_FORMLIN.C_CODIGO" where field="C_DESCRIPCION"</para>
    /// This organizes the documentation and the grouping by field.
    /// </summary>
    public class DefEntidad : brinoria.interficies.IDefEntidad
    {
        private string _cCampo = "";
        private string _cDB = "";
        private string _cRelacion = "";
        private string _cTabla = "";

        private List<brinoria.interficies.IDefEntidad> _lisEntidadesVarias;
        private bool _cEmpresa;

        /// <summary>
        /// Interface IDefEntidad.
        /// </summary>
        public List<brinoria.interficies.IDefEntidad> _lisEntidades
        {
            get
            {
                return _lisEntidadesVarias;
            }
            set
            {
                _lisEntidadesVarias = value;
            }
        }

        /// <summary>
        /// Propiedad que define que campo se debe mostrar
        /// </summary>
        public string _Campo
        {
            get
            {
                return _cCampo;
            }
            set
            {
                _cCampo = value;
            }
        }

        /// <summary>
        /// Propiedad que define la BBDD
        /// </summary>
        public string _DB
        {
            get
            {
                return _cDB;
            }
            set
            {
                _cDB = value;
            }
        }

        /// <summary>
        /// Específica que para esta tabla no exite un campo C_CODEMPRESA, por lo tanto no se añadirá la opción a seleccionar solo los registros de la empresa al buscar.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no empresa]; otherwise, <c>false</c>.
        /// </value>
        public bool _Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }

        /// <summary>
        /// Define si la definición tiene relaciones con otras entidades (el cual afecta en el recuperador de filtros). Cuando se define se usa loDefEntidad._DB,loDefEntidad._Tabla,loDefEntidad._Campo,loDefEntidad._Relacion.
        /// </summary>
        public string _Relacion
        {
            get
            {
                return _cRelacion;
            }
            set
            {
                _cRelacion = value;
            }
        }

        /// <summary>
        /// Propiedad que define la Tabla
        /// </summary>
        public string _Tabla
        {
            get
            {
                return _cTabla;
            }
            set
            {
                _cTabla = value;
            }
        }

        /// <summary>
        /// Defines the administration options for a record
        /// </summary>
        public DefEntidad()
        {
        }

        /// <summary>
        /// Returns the administration definitions to be shown in the administration options.
        /// </summary>
        /// <param name="toDefEntidades">To definition entidades.</param>
        /// <param name="tcRel">The tc relative.</param>
        /// <returns>
        /// Returns the administration definitions to be shown in the administration options.
        /// </returns>
        public static Dictionary<string, brinoria.interficies.IDefEntidad> _GetDefEntidades(Dictionary<string, brinoria.interficies.IDefEntidad> toDefEntidades, string tcRel = "")
        {
            // Without a relation filter, each key with child definitions shows its first child
            // that has no _Relacion, and a key without children shows itself. With a filter, keys
            // are matched by key or by the child's _Relacion.
            var loDefEntidadesToShow = new Dictionary<string, brinoria.interficies.IDefEntidad>();
            if (toDefEntidades != null)
            {
                foreach (var loDef in toDefEntidades)
                {
                    if (string.IsNullOrEmpty(tcRel))
                    {
                        if (loDef.Value._lisEntidades != null)
                        {
                            // FirstOrDefault takes the first match in list order, so reordering
                            // _lisEntidades changes which definition is shown. A key whose
                            // children all carry a relation is left out.
                            var loDefEntidad = loDef.Value._lisEntidades.Where(loTmp => string.IsNullOrEmpty(loTmp._Relacion)).FirstOrDefault();
                            if (loDefEntidad != null)
                            {
                                loDefEntidadesToShow.Add(loDef.Key, loDefEntidad);
                            }
                        }
                        else
                        {
                            loDefEntidadesToShow.Add(loDef.Key, loDef.Value);
                        }
                    }
                    else
                    {
                        if (loDef.Value._lisEntidades != null)
                        {
                            // The requested key itself is shown through its unrelated child, and
                            // other keys only through a child whose _Relacion equals tcRel.
                            if (loDef.Key == tcRel)
                            {
                                var loDefEntidad = loDef.Value._lisEntidades.Where(loTmp => string.IsNullOrEmpty(loTmp._Relacion)).FirstOrDefault();
                                if (loDefEntidad != null)
                                {
                                    loDefEntidadesToShow.Add(loDef.Key, loDefEntidad);
                                }
                            }
                            else
                            {
                                var loDefEntidad = loDef.Value._lisEntidades.Where(loTmp => loTmp._Relacion == tcRel).FirstOrDefault();
                                if (loDefEntidad != null)
                                {
                                    loDefEntidadesToShow.Add(loDef.Key, loDefEntidad);
                                }
                            }
                        }
                        else
                        {
                            // A childless definition appears under a filter only when it is the
                            // requested key. Its own _Relacion is then followed recursively to
                            // pull in the related keys.
                            if (loDef.Key == tcRel)
                            {
                                loDefEntidadesToShow.Add(loDef.Key, loDef.Value);
                                if (!string.IsNullOrEmpty(loDef.Value._Relacion))
                                {
                                    // The recursion stops only when a chain of _Relacion values
                                    // ends. A key whose relation points back to itself, or a cycle
                                    // of relations, would recurse without end.
                                    var loDefEntidadesTmp = _GetDefEntidades(toDefEntidades, loDef.Value._Relacion);
                                    var loTabsKeys = loDefEntidadesTmp.Keys;
                                    foreach (var loKey in loTabsKeys)
                                    {
                                        // Keys already added keep their definition, and the
                                        // recursive result only fills in missing keys.
                                        if (!loDefEntidadesToShow.ContainsKey(loKey))
                                        {
                                            loDefEntidadesToShow.Add(loKey, loDefEntidadesTmp[loKey]);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // In the unfiltered view, any key that another definition names as its _Relacion
                // is dropped. For example, with A related to "B", B is hidden and only A is
                // listed.
                if (string.IsNullOrEmpty(tcRel))
                {
                    var lDefEntidad = new Dictionary<string, brinoria.interficies.IDefEntidad>();

                    var listanombres = loDefEntidadesToShow.Values.Where(loTmp => !string.IsNullOrEmpty(loTmp._Relacion))
                        .Select(loTmp => loTmp._Relacion).ToList();
                    foreach (var loDef in loDefEntidadesToShow)
                    {
                        if (!listanombres.Contains(loDef.Key))
                        {
                            lDefEntidad.Add(loDef.Key, loDef.Value);
                        }
                    }
                    loDefEntidadesToShow = lDefEntidad;
                }
            }
            return loDefEntidadesToShow;
        }

        /// <summary>
        /// Defines the administration options for a record
        /// </summary>
        /// <param name="tcCampo">Campo a mostrar.</param>
        /// <param name="tcTabla">Tabla donde irá el campo a mostrar</param>
        /// <param name="tcRelacion">Relación con el resto de la Base de Datos</param>
        /// <param name="tcDb">Motor</param>
        /// <param name="tlEmpresa">Si la tabla tiene o no campo de empresa.</param>
        public DefEntidad(string tcCampo, string tcTabla, string tcRelacion, string tcDb = "GESTION", bool tlEmpresa = false)
        {
            // When tcDb is not given, the definition belongs to "GESTION" and is marked as having
            // no company field.
            _cCampo = tcCampo;
            _cTabla = tcTabla;
            _cRelacion = tcRelacion;
            _cDB = tcDb;
            _cEmpresa = tlEmpresa;
        }
    }
}
