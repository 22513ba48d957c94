/*
 * Keeps Google Maps configurations keyed by the parent code of their postal code column. _Load
 * rebuilds them from a dictionary of query columns. It groups postal code columns by a config code
 * of the form "cp@@poblacion" and finds each group's population column. It gathers the extra
 * columns present in the query and links the config back to the involved columns. _SetColumn and
 * _RemoveColumn then keep every config's column list in step as numeric columns are added or
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.formul.Clases
{
    public class GoogleMapsConfigManager
    {
        /// <summary>
        /// Keyed by _GetCodigoParent() of the postal code column, so each parent has one config.
        /// </summary>
        Dictionary<string, GoogleMapsConfig> _oListConfig = new Dictionary<string, GoogleMapsConfig>();

        /// <summary>
        /// An existing config for the key is returned as it is, and toColPoblacion is ignored.
        /// </summary>
        public GoogleMapsConfig _AddConfig(ColumnDefinition toColCP, ColumnDefinition toColPoblacion)
        {
            GoogleMapsConfig loConfig;
            string lcKey = toColCP._GetCodigoParent();

            if (_oListConfig.ContainsKey(lcKey))
            {
                loConfig = _oListConfig[lcKey];
            }
            else
            {
                loConfig = new GoogleMapsConfig(toColCP, toColPoblacion);
                _oListConfig.Add(lcKey, loConfig);
            }
            return loConfig;
        }

        public void _Load(Dictionary<string, ColumnDefinition> toListColumns)
        {
            /* CARGA LAS CONFIGURACIONES DE GOOLEMAPS ASIGNADAS */
            _oListConfig.Clear();
            // Only postal code columns are grouped; groups with an empty config code are skipped.
            IEnumerable<IGrouping<string, ColumnDefinition>> loQuery = toListColumns.Values.Where(f => f._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal).GroupBy(d => d._GoogleMapsConfig._Codigo);
            foreach (var toGroup in loQuery)
            {
                string lcKey = toGroup.Key;
                if (!String.IsNullOrEmpty(toGroup.Key))
                {
                    // Recuperamos el código de la columna de código postal
                    string lcCPCodigo = toGroup.Key.Substring(0, (lcKey.IndexOf("@@")));

                    // Buscamos las columnas, si no se encuentra la de población la buscamos en la lista de colmnas seleccionas
                    ColumnDefinition loColCp = toListColumns[lcCPCodigo];
                    ColumnDefinition loColPoblacion;
                    // The population column comes from the first match in this order. First, the
                    // config's stored column. Next, the column named after "@@", so "CP@@POB"
                    // gives "POB". Then the first population column whose config code starts with
                    // the postal code column's code. Last, any population column.
                    if (loColCp._GoogleMapsConfig._ColumnPoblacion != null)
                    {
                        loColPoblacion = loColCp._GoogleMapsConfig._ColumnPoblacion;
                    }
                    else if (!String.IsNullOrEmpty(loColCp._GoogleMapsConfig._Codigo) && toListColumns.ContainsKey(loColCp._GoogleMapsConfig._Codigo.Substring(loColCp._GoogleMapsConfig._Codigo.IndexOf("@@") + 2)))
                    {
                        loColPoblacion = toListColumns[loColCp._GoogleMapsConfig._Codigo.Substring(loColCp._GoogleMapsConfig._Codigo.IndexOf("@@") + 2)];
                    }
                    else if (!String.IsNullOrEmpty(loColCp._GoogleMapsConfig._Codigo))
                    {
                        loColPoblacion = toListColumns.Values.Where(f => (f._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion) && f._GoogleMapsConfig._Codigo.StartsWith(loColCp._Codigo)).FirstOrDefault();
                    }
                    else
                    {
                        loColPoblacion = toListColumns.Values.Where(f => f._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion).FirstOrDefault();
                    }

                    // Without a population column the group creates no config.
                    if (loColPoblacion != null)
                    {
                        GoogleMapsConfig loConfig = _AddConfig(loColCp, loColPoblacion);
                        List<ColumnDefinition> loListCol = toListColumns.Values.Where(loCol => loCol._GoogleMapsConfig._Codigo == loConfig._Codigo).ToList();

                        if (loListCol.Count > 0)
                        {
                            // Rebuilds _Columns from the configs of every column sharing this
                            // code. _Activo ends up as the last such column's value.
                            loConfig._Columns.Clear();
                            loListCol.ForEach(loCol =>
                            {
                                loConfig._Activo = loCol._GoogleMapsConfig._Activo;
                                loCol._GoogleMapsConfig._Columns.ToList().ForEach(loColumns =>
                                {
                                    // An entry is kept if its code is "contador" or in the query,
                                    // and its postal code and population columns are both in the
                                    // query. For duplicate codes the first one wins.
                                    var loValue = loColumns.Value;
                                    // Descartamos las columnas que no están en la consulta
                                    if (loValue._Codigo == "contador" || toListColumns.ContainsKey(loValue._Codigo))
                                    {
                                        // Sólo si el código postal y la población están en la consulta
                                        if (toListColumns.ContainsKey(loValue._CodigoCP) && toListColumns.ContainsKey(loValue._CodigoPoblacion) && !loConfig._Columns.ContainsKey(loValue._Codigo))
                                        {
                                            loConfig._Columns.Add(loValue._Codigo, loValue);
                                        }
                                    }
                                });
                                loCol._GoogleMapsConfig = loConfig;
                            });
                        }
                        else
                        {
                            // When no column carries the code yet, the config is attached to just
                            // the postal code and population columns.
                            loColCp._GoogleMapsConfig = loConfig;
                            loColPoblacion._GoogleMapsConfig = loConfig;
                        }

                        /* ASIGNA LA CONFIGURACIÓN A LAS COLUMNAS DE HIJOS QUE TENGAN COMO PARENT A ESTE CAMPO DE TIPO CP */
                        if (toListColumns.ContainsKey(loColCp._GetCodigoParent()))
                        {
                            // A parent column of postal code type shares the same config.
                            ColumnDefinition loColParent = toListColumns[loColCp._GetCodigoParent()];
                            if (loColParent._TipoCampo == GoogleMapsConfig.TipoCampo.CodigoPostal)
                            {
                                loColParent._GoogleMapsConfig = loConfig;
                            }
                        }

                        // The first population column with the same parent becomes the related
                        // population column.
                        List<ColumnDefinition> loListColChild = toListColumns.Values.Where(f => f._TipoCampo == GoogleMapsConfig.TipoCampo.Poblacion && f._GetCodigoParent() == loColCp._GetCodigoParent()).ToList();
                        if (loListColChild.Count > 0)
                        {
                            ColumnDefinition loColPoblacionRelConfig = loListColChild.First();
                            loConfig._ColumnPoblacionRel = loColPoblacionRelConfig;
                            loColPoblacionRelConfig._GoogleMapsConfig = loConfig;
                        }
                    }
                }
            }
        }

        public void _RemoveColumn(ColumnDefinition toColumn)
        {
            // Removes the column from every config that lists it.
            foreach (var loConfig in _oListConfig.Values)
            {
                if (loConfig._Columns.ContainsKey(toColumn._Codigo))
                {
                    loConfig._Columns.Remove(toColumn._Codigo);
                }
            }
        }

        public void _SetColumn(ColumnDefinition toColumn)
        {
            // Only numeric columns are added, to each config that lacks them. The new entry takes
            // that config's postal code and population codes.
            if (toColumn != null && toColumn._IsNumeric)
            {
                foreach (var loConfig in _oListConfig.Values)
                {
                    if (!loConfig._Columns.ContainsKey(toColumn._Codigo))
                    {
                        GoogleMapsConfig.GoogleMapsConfigColums loNewGCol = new GoogleMapsConfig.GoogleMapsConfigColums(true, toColumn._Titulo);
                        loNewGCol._ColumnDefinition = toColumn;
                        loNewGCol._CodigoCP = loConfig._ColumnCP._Codigo;
                        loNewGCol._CodigoPoblacion = loConfig._ColumnPoblacion._Codigo;
                        loConfig._Columns.Add(toColumn._Codigo, loNewGCol);
                    }
                }
            }
        }
    }
}
