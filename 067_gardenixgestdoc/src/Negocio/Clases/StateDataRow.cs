/*
 * Detects whether an object changed by copying its public underscore-prefixed properties into a
 * DataRow snapshot and comparing snapshots. A subclass sets _Tipo. _TipoActualizacion returns
 * Insert when no snapshot exists yet and otherwise Update or Nothing, then keeps the new snapshot.
 * A stored Delete state is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class StateDataRow
    {
        private DataRow _drObjeto;
        private DataTable _dtObjeto;
        private eTipoActualizacionObjeto _eInsertUpdate;
        protected internal Type _Tipo;

        /// <summary>
        /// Overriding this to return false makes _DataRowCopia leave the stored snapshot as it is.
        /// </summary>
        public virtual bool _DataRowCondicion()
        {
            return true;
        }

        /// <summary>
        /// Takes the current state as the baseline, so the next _TipoActualizacion returns Nothing
        /// rather than Insert unless a property changed.
        /// </summary>
        protected internal void _DataRowCopia()
        {
            if (_DataRowCondicion())
            {
                _drObjeto = DataRowObjeto();
            }
        }
        protected internal eTipoActualizacionObjeto _TipoActualizacion()
        {
            if (_eInsertUpdate != eTipoActualizacionObjeto.Delete)
            {
                DataRow drObjeto = DataRowObjeto();
                if (_drObjeto != null)
                {
                    // Compares column values, so for Propiedad a change in _Valor alone gives
                    // Update.
                    if (!DataRowComparer.Default.Equals(_drObjeto, drObjeto))
                    {
                        _eInsertUpdate = eTipoActualizacionObjeto.Update;
                    }
                    else
                    {
                        _eInsertUpdate = eTipoActualizacionObjeto.Nothing;
                    }
                }
                else
                {
                    _eInsertUpdate = eTipoActualizacionObjeto.Insert;
                }

                _drObjeto = null;
                _drObjeto = drObjeto;
            }
            return _eInsertUpdate;
        }

        private DataRow DataRowObjeto()
        {
            if (_Tipo == null)
            {
                return null;
            }
            // Reads the properties of _Tipo rather than the runtime type.
            System.ComponentModel.PropertyDescriptorCollection properties = System.ComponentModel.TypeDescriptor.GetProperties(_Tipo);
            List<string> lsExcluir = new List<string>() { "_Children", "_Error_message" };
            DataRow dataRow;
            // Columns are built only while no snapshot is stored. Nullable property types are
            // stored as their underlying type.
            if (_drObjeto == null)
            {
                _dtObjeto = new DataTable();
                foreach (System.ComponentModel.PropertyDescriptor item in properties)
                {
                    if (!String.IsNullOrWhiteSpace(item.Name) && item.Name.Substring(0, 1) == "_" && !lsExcluir.Contains(item.Name))
                    {
                        _dtObjeto.Columns.Add(item.Name, Nullable.GetUnderlyingType(item.PropertyType) ?? item.PropertyType);
                    }
                }
            }
            dataRow = _dtObjeto.NewRow();
            foreach (System.ComponentModel.PropertyDescriptor item in properties)
            {
                if (!String.IsNullOrWhiteSpace(item.Name) && item.Name.Substring(0, 1) == "_" && !lsExcluir.Contains(item.Name))
                {
                    try
                    {
                        dataRow[item.Name] = item.GetValue(this) ?? DBNull.Value;
                    }
                    catch (Exception)
                    {
                        // A property whose getter throws is recorded as DBNull instead of failing
                        // the snapshot.
                        dataRow[item.Name] = DBNull.Value;
                    }
                }
            }
            return dataRow;
        }
    }
}
