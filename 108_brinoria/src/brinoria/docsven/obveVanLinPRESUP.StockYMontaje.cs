using System;
using System.Collections.Generic;
using System.Reflection;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.db;

namespace brinoria.docsven
{
    public partial class obveVanLinPRESUP : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
    {
        public override bool _UsaLotes
        {
            get
            {
                _lVentaLot = _oArticulo._Con_Lotes();
                return _lVentaLot;
            }
            set
            {
                base._UsaLotes=value;
            }
        }

        public override bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje="")
        {
            // A quotation never blocks a line for lack of stock.
            return true;
        }

        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Reflection reads only non-public instance fields declared on this exact type, so a
            // key naming a field inherited from a base class, or a public field, is ignored.
            FieldInfo[] loFields=typeof(obveVanLinPRESUP).GetFields(BindingFlags.NonPublic|BindingFlags.Instance);
            foreach (FieldInfo lioField in loFields)
            {
                if (toValores.ContainsKey(lioField.Name))
                {
                    try
                    {
                        // Units are not replaced wholesale: the current new value is kept as the
                        // old value before the incoming ewCampo's new value is copied in, so the
                        // change stays traceable.
                        if (lioField.Name=="_nUnidades")
                        {
                            ewCampo _Uds=toValores[lioField.Name] as ewCampo;
                            if (_Uds!=null)
                            {
                                _nUnidades._OldVal=_nUnidades._NewVal;
                                _nUnidades._NewVal=Convert.ToDecimal(_Uds._NewVal);
                            }
                        }
                        else
                        {
                            lioField.SetValue(this, toValores[lioField.Name]);
                        }
                    }
                    catch (Exception e)
                    {
                        // A value that fails to convert or assign is logged and skipped; the
                        // remaining fields are still copied.
                        DB.Registrar_Error(e);
                    }
                }
            }
        }

        protected override bool _Evitar_Desglose_Montaje()
        {
            // Returning false lets assembly items be split into their parts.
            return false;
        }


    }

}
