/*
 * Forwards cancel and clone to the wrapped manteTRelBase, and refreshes the local grid from it.
 * Each item of the principal maintenance is matched by key to a record of manteTRelBase. That
 * record's values are then written into the grid cells bound to fields the base defines.
 */
namespace brinoria.ewbase
{
    using System;
    using System.Collections.Generic;
    using brinoria.db;
    using brinoria.interficies;
    using brinoria.reports;
    using brinoria.objetos;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {
        #region Funciones
        public void _Cancel()
        {
            this.manteTRelBase._Cancel();
        }

        protected internal void _Refrescar_Grid()
        {
          
            // Key property names come from the runtime type of the principal's _Claves, reached
            // through dynamic, so a missing member fails only at run time.
            PropertyInfo[] propiedades = ((dynamic)ManteTRelPrincipal)._Claves.GetType().GetProperties();
           
            var itemsPrincipal = ((dynamic)ManteTRelPrincipal)._Items;

            foreach (var element in itemsPrincipal)
            {
                Dictionary<string, object> keyPairs = new Dictionary<string, object>();
                foreach (PropertyInfo propiedad in propiedades)
                {

                    // The principal's field definition gives the key's table column, which is
                    // mapped to this base's field name so the lookup dictionary uses the base's
                    // naming.
                    ewCampoTRel item = ((dynamic)ManteTRelPrincipal)._ListDefCampos[propiedad.Name];

                    ewCampoTRel campoField = this.manteTRelBase.GetDefCampoFromFieldName(item._CampoTabla);
                    // Add throws if two keys map to the same base field name.
                    keyPairs.Add(campoField._Nombre, ((dynamic)ManteTRelPrincipal).GetPropertyValue(element, propiedad.Name));

                }
                var itemTrel = this.manteTRelBase._GetItem(keyPairs,false);

                // Items with no matching record, or a null grid, are skipped without error.
                if (itemTrel != null && this.localgrid != null)
                {
                    int rowIndex = -1;
                    foreach (DataGridViewRow row in this.localgrid.Rows)
                    {
                        // Rows are matched by reference to the bound object; an element not shown
                        // in the grid leaves rowIndex at -1.
                        if ((row.DataBoundItem == element))
                        {
                            rowIndex = row.Index;
                            break;
                        }
                    }
                    if (rowIndex > -1)
                    {

                        foreach (DataGridViewColumn column in this.localgrid.Columns)
                        {
                            // Only columns bound to fields the base defines are overwritten; other
                            // cells keep their values.
                            if (this.manteTRelBase._ListDefCampos.ContainsKey(column.DataPropertyName))
                            {
                                var value = this.manteTRelBase.GetPropertyValue(itemTrel,column.DataPropertyName);
                                this.localgrid.Rows[rowIndex].Cells[column.Index].Value = value;
                            }
                        }

                    }
                }
            }
        }
        #endregion

        #region implementacion comun ext y manterel
        /// <summary>
        /// Virtual, so derived extensions can extend or replace the clone done by the base.
        /// </summary>
        public virtual void _Clonar(IManteTRel manteTRelOrigen)
        {
            manteTRelBase._Clonar(manteTRelOrigen);
        }
        #endregion
    }
}
