/*
 * Synchronizes a secondary maintenance with the rows of the principal one. It copies filter key
 * values across by key position and reloads the secondary. Then it pairs each principal row with a
 * secondary item that matches on the principal's key fields, creating the item when none matches.
 * Each paired item gets a link to its principal row and to this extension, and grid cells bound to
 * secondary fields are refreshed from it. Secondary items whose principal-row link is still null
 * are then removed.
 */
using CallaBex.ERP.SEPA;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    /// <summary>
    /// Rel de manttos Det
    /// </summary>
    /// <typeparam name="_LinTRel"></typeparam>
    /// <typeparam name="_ClaveTRel"></typeparam>
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : brinoria.interficies.IExtensionManteTRel
        where _LinTRel : brinoria.interficies.ILinTRel
       where _ClaveTRel : brinoria.interficies.IClaves
    {

        public virtual void _Load()
        {
            // In the Before phase the load returns at once, so all of the work happens only in the
            // other phase.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                return;
            }

            _bIsLoading = true;


            short _iIndiceClave = 0;
            // The principal's key properties are read once and reused for every row below; pairing
            // keys by index assumes both key objects list their properties in the same order.
            PropertyInfo[] _aPropClaves = ManteTRelPrincipal._Claves.GetType().GetProperties();
            // Indicamos las claves del mantenimiento
            foreach (PropertyInfo oPropClave in _aPropClaves)
            {
                ClaveTRel oClaveTRel = (ClaveTRel)oPropClave.GetValue(ManteTRelPrincipal._Claves, null);
                // A filter key passes its value to the secondary key at the same position; for
                // example, a filter in the second principal key property writes into the second
                // secondary key property.
                if (oClaveTRel._EsFiltro == true)
                {
                    //y le cargamos el valor de la principal
                    short _iIndiceClaveSecundario = 0;
                    foreach (PropertyInfo oPropClaveSecundario in manteTRelBase._Claves.GetType().GetProperties())
                    {
                        if (_iIndiceClaveSecundario == _iIndiceClave)
                        {
                            ((ClaveTRel)oPropClaveSecundario.GetValue(manteTRelBase._Claves, null))._Valor = oClaveTRel._Valor;
                            break;
                        }
                        _iIndiceClaveSecundario += 1;
                    }
                }
                _iIndiceClave += 1;
            }
            // The secondary reloads only after the filter values are set, so its items reflect
            // them.
            manteTRelBase._Load();

            // Uno a uno cargamos los Items del datatable  
            manteTRelBase._bIsLoading = true;

            foreach (dynamic oRow in ManteTRelPrincipal._Items)
            {
                // Maps each secondary field name to this principal row's key value, translating
                // names through the shared table column name.
                Dictionary<string, object> diccionaryItem = new Dictionary<string, object>();
                foreach (PropertyInfo _Info in _aPropClaves)
                {
                    ewCampoTRel _fDefCampoTermporal = ManteTRelPrincipal._ListDefCampos[_Info.Name];

                    ewCampoTRel _fDefCampo = manteTRelBase.GetDefCampoFromFieldName(_fDefCampoTermporal._CampoTabla);
                    diccionaryItem.Add(_fDefCampo._Nombre, ManteTRelPrincipal.GetPropertyValue(oRow, _Info.Name));
                }
                // A null result means no secondary item currently has these key values.
                dynamic _oTempRow = manteTRelBase._GetItem(diccionaryItem, false);
                if (_oTempRow == null)
                {
                    //creamos uno nuevo y lo insertamos ya
                    _oTempRow = manteTRelBase._NewItem(-1);
                    // The new item gets the key values so that it corresponds to this principal
                    // row.
                    foreach (var oField in diccionaryItem)
                    {
                        ewCampoTRel _fDefCampoTermporal = ManteTRelPrincipal._ListDefCampos[oField.Key];
                        ewCampoTRel _fDefCampo = manteTRelBase.GetDefCampoFromFieldName(_fDefCampoTermporal._CampoTabla);
                        manteTRelBase.SetPropertyValue(_oTempRow, _fDefCampo._Nombre, oField.Value);
                    }
                }

                // This link marks the item as paired; the sweep at the end keeps only items that
                // have it.
                _oTempRow.LiniaManteTRelPrincipal = oRow;
                _oTempRow._Extension = this;
                if (localgrid != null)
                {
                    #region Añado el campo _ObjTRel al grid de detalle
                    // The grid row is found by comparing its bound object by reference; if none is
                    // found the index stays at -1 and no cells are written.
                    int _iIndentityIndex = -1;
                    foreach (DataGridViewRow _oRow in localgrid.Rows)
                    {
                        if (_oRow.DataBoundItem == oRow)
                        {
                            _iIndentityIndex = _oRow.Index;
                            break;
                        }
                    }

                    if (_iIndentityIndex > -1)
                    {
                        foreach (DataGridViewColumn _oColumn in localgrid.Columns)
                        {
                            // Only columns whose DataPropertyName is a secondary field are filled,
                            // and their values come from the secondary item.
                            if (manteTRelBase._ListDefCampos.ContainsKey(_oColumn.DataPropertyName))                            
                            {
                                var _oValue = manteTRelBase.GetPropertyValue(_oTempRow, _oColumn.DataPropertyName);
                                localgrid.Rows[_iIndentityIndex].Cells[_oColumn.Index].Value = _oValue;
                            }
                        }
                    }
                    #endregion
                }
            }

            // The loop runs backwards so that removing an item does not shift the items still to
            // be checked.
            for( var i = manteTRelBase._Items.Count -1; i>=0; i--)
            {
                dynamic oItem = manteTRelBase._Items[i];
                if (oItem.LiniaManteTRelPrincipal == null)
                {
                    //remove
                    manteTRelBase._Items.Remove(oItem);
                }
            }
            _bIsLoading = false;
            manteTRelBase._bIsLoading = false;
        }       
    }
}
