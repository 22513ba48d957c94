/*
 * Extends a point-of-sale sales line with a seller field, plain accessors for origin note
 * references and line flags, a customer display helper and a bulk field loader. Setting the seller
 * can reject the value and roll it back, fire a line event and recompute the commission, in that
 * order. _UpdateSilent fills private fields by name through reflection and skips the seller
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.reports;
using System.Reflection;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.images;
using System.Data.SqlClient;
namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : obveVanLin
    {
        public string _Vendedor
        {
            // A null current value is replaced with a space-padded string, so callers never see
            // null; with _nLong_Vendedor of 4 the getter returns four spaces.
            get
            {
                if (_ewCampoVendedor._NewVal == null)
                {
                    _ewCampoVendedor._NewVal = new string(' ', _nLong_Vendedor);
                }
                return Convert.ToString(_ewCampoVendedor._NewVal);
            }
            set
            {
                if (_ewCampoVendedor._NewVal == null)
                {
                    _ewCampoVendedor._NewVal = new string(' ', _nLong_Vendedor);
                    _ewCampoVendedor._OldVal = new string(' ', _nLong_Vendedor);
                }
                // Keeps the value from before the previous edit, so a rejected seller can restore
                // both stored values exactly.
                string cOldVal = _ewCampoVendedor._OldVal == null ? new string(' ', _nLong_Vendedor) : _ewCampoVendedor._OldVal.ToString();
                _ewCampoVendedor._OldVal = _ewCampoVendedor._NewVal;
                _ewCampoVendedor._NewVal = value;
                // The snapshot is taken after the new value is in place, so the line event
                // receives the changed field.
                ewCampo oCampoAux = _ewCampoVendedor._Clonar();
                // A blank or unchanged seller is stored without validation, without recalculating
                // the commission and without calling _Update.
                if (_ewCampoVendedor._Changed() && !string.IsNullOrWhiteSpace(value))
                {
                    // The existence check only runs when the global wl_vencap converts to true and
                    // the value differs from the document header's seller.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_vencap")) && _oDocVentaRef._Cabecera._Vendedor != value) {
                            if (!_oDocVentaRef._ExisteVendedor(value)) {
                                _oDocVentaRef._MessageBox("El vendedor no existe.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            // Rolls back both values, so the getter returns the previous seller.
                            _ewCampoVendedor._NewVal = _ewCampoVendedor._OldVal;
                            _ewCampoVendedor._OldVal = cOldVal;
                            return;
                        }
                        if (oCampoAux._Changed())
                        {
                            _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Vendedor, this, oCampoAux);
                        }
                    }
                    // The commission is only recalculated when both price and units are nonzero;
                    // for example, 0 units leaves it untouched.
                    if (_Precio != decimal.Zero && _Unidades != decimal.Zero)
                    {
                        _Calcular_Comision("", false, 0.0M);
                    }
                    _ewCampoVendedor._Update();
                }

            }
        }

        public string _EjeAlbOri
        {
            get { return _cEjeAlbOri; }
            set { _cEjeAlbOri = value; }
        }

        public string _LetAlbOri
        {
            get { return _cLetAlbOri; }
            set { _cLetAlbOri = value; }
        }

        public string _NumAlbOri
        {
            get { return _cNumAlbOri; }
            set { _cNumAlbOri = value; }
        }

        public int _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        public bool _Invita
        {
            get { return _lInvita; }
            set { _lInvita = value; }
        }

        public bool _Consumo
        {
            get { return _lConsumo; }
            set { _lConsumo = value; }
        }

        private bool TengoDisplay()
        {
            // Casts the global terminal to Terminal, which throws if it holds another type.
            return ((Terminal)EW_GLOBAL._Terminal)._Display != null;
        }
        private void DisplayOperation_Importe(string tcNombre, decimal tnImporte) {
            if (TengoDisplay()) {
                ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Importe(tcNombre, tnImporte);
            }
        }

        public override void _UpdateSilent(Dictionary<string, object> toValores) {
            // Matches dictionary keys against field names, so a key with no matching field is
            // ignored.
            FieldInfo[] lstFields = typeof(obveVanLinTPV).GetFields(BindingFlags.NonPublic | 
                                                             BindingFlags.Instance);
            foreach (FieldInfo f in lstFields)
            {
                if (toValores.ContainsKey(f.Name))
                {
                    try
                    {
                        // Units get special handling: the entry must be an ewCampo, whose new
                        // value is copied into the existing field after its current value moves to
                        // the old value. Any other kind of entry is skipped.
                        if (f.Name == "_nUnidades")
                        {
                            ewCampo campo = toValores[f.Name] as ewCampo;
                            if (campo != null)
                            {
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                _nUnidades._NewVal = Convert.ToDecimal(campo._NewVal);
                            }
                        } else
                        f.SetValue(this, toValores[f.Name]);
                    }
                    catch (Exception e)
                    {
                        // A failed assignment, such as a value of the wrong type, is logged and
                        // the loop goes on to the remaining fields.
                        DB.Registrar_Error(e);
                    }
                }
            }
        }
    }
}
