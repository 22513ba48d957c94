/*
 * Keeps a related-table extension in step with its principal maintenance. On save, each filled
 * principal row gets a key dictionary in this table's field names. The matching item is reused, or
 * a new one is created and filled from the keys and the bound grid row. Items no longer present
 * are removed, and the base maintenance performs the actual save. Delete and null export pass
 * straight to the base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using System.Windows.Forms;
using System.Reflection;

using brinoria.objetos;


using brinoria.interficies;



namespace brinoria.ewbase
{
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel where _LinTRel : ILinTRel where _ClaveTRel : IClaves
    {

        #region Metodos
        public virtual bool _Save()
        {
            // With no table name, or when this extension runs in the Before phase, nothing is
            // synchronized and the save counts as successful.
            if (string.IsNullOrWhiteSpace(_Tabla)) { return true; }
            if (_eBeforeAfter == TipoExecute.Before) { return true; }

            // Each property name of the principal key object is used as a lookup key into the
            // principal's field definitions.
            PropertyInfo[] propertyInfos = ManteTRelPrincipal._Claves.GetType().GetProperties();

            List<_LinTRel> lst = new List<_LinTRel>();

            foreach (var i in ManteTRelPrincipal._Items)
            {
                if (i.Fila_Plena())
                {
                    Dictionary<string, object> _Claves = new Dictionary<string, object>();
                    foreach (PropertyInfo _info in propertyInfos)
                    {
                        ewCampoTRel _defCampo = ManteTRelPrincipal._ListDefCampos[_info.Name];

                        // The principal field's _CampoTabla is translated to this table's
                        // definition, so dictionary keys are this table's _Nombre values.
                        ewCampoTRel _defCampoTabla = manteTRelBase.GetDefCampoFromFieldName(_defCampo._CampoTabla);

                        // Two key properties resolving to the same table field would make Add
                        // throw.
                        _Claves.Add(_defCampoTabla._Nombre, ManteTRelPrincipal.GetPropertyValue(i, _info.Name));
                        //pasamos las propiedades de las claves
                        //en la tabla ManteTRelPrincipal._Claves las propiedades son Nombre_Campo de la definición
                        //en la tabla localgrid las propiedades son _CampoTabla

                    }
                    _LinTRel _LinIt = manteTRelBase._GetItem(_Claves, false);
                    // A null result means no item with these keys exists yet, so a new one is
                    // created and its key fields set.
                    if (_LinIt == null)
                    {
                        //añadir
                        _LinIt = manteTRelBase._NewItem(-1);
                        foreach (var _Pair in _Claves)
                        {
                            manteTRelBase.SetPropertyValue(_LinIt, _Pair.Key, _Pair.Value);

                        }

                        if (localgrid != null)
                        {
                            int _RowIndex = -1;
                            // The grid row is matched by reference to the bound item; the last
                            // match wins, and -1 means the item is not shown.
                            foreach (DataGridViewRow _row in localgrid.Rows)
                            {
                                if (_row.DataBoundItem == i)
                                {
                                    _RowIndex = _row.Index;
                                }
                            }

                            if (_RowIndex > -1)
                            {
                                //las columnas que están el la tabla de la base de datos, ponemos el contenido
                                foreach (DataGridViewColumn column in localgrid.Columns)
                                {
                                    // Only columns whose DataPropertyName is a field of this table
                                    // are copied, under that field's _Nombre.
                                    if (manteTRelBase._ListDefCampos.ContainsKey(column.DataPropertyName))
                                    {
                                        var _value = localgrid.Rows[_RowIndex].Cells[column.Index].Value;
                                        ewCampoTRel _defCampo = manteTRelBase._ListDefCampos[column.DataPropertyName];
                                        manteTRelBase.SetPropertyValue(_LinIt, _defCampo._Nombre, _value);
                                    }
                                }
                            }
                        }

                    }

                    // Found and newly created items both go into lst, which becomes the set of
                    // items to keep.
                    lst.Add(_LinIt);
                }

            }

            //eliminar las que sobran
            if (_Items.Count!=lst.Count)
            {
                try
                {
                    // Except uses default equality, so every item not in lst is removed.
                    List<_LinTRel> ltrEliminar = _Items.Except(lst).ToList();
                    if (ltrEliminar.Any())
                    {
                        ltrEliminar.ForEach(i=> _Items.Remove(i));
                    }
                }
                catch (Exception ex)
                {
                    // Removal errors are logged and the save still proceeds.
                    manteTRelBase._dataAccess.Registrar_Error(ex);
                }
            }


            return manteTRelBase._Save();
        }
        public virtual bool _Delete()
        {
            return manteTRelBase._Delete();
        }
        protected virtual void _Exportar_Null()
        {
            manteTRelBase._Exportar_Null();
        }
        #endregion // Metodos
    }
}
