/*
 * Deletes the base maintainer's line that matches a principal line, and delegates clearing to it.
 * Each key property of the principal is matched by table column to a base field name, and the
 * matching base line, if found, is deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public partial class _ExtensionManteTRel<_LinTRel, _ClaveTRel> : IExtensionManteTRel, IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>, IEnumerable
            where _LinTRel : ILinTRel
            where _ClaveTRel : IClaves
    {

        public virtual bool _DeleteItem(ILinTRel linprincipal) 
        {

            bool b = true;

            // In Before mode nothing is deleted and true is returned.
            if (_eBeforeAfter == TipoExecute.Before) { return true; } else { }

            Dictionary<string, dynamic> oDict = new Dictionary<string, dynamic>();

            foreach (PropertyInfo p in ManteTRelPrincipal._Claves.GetType().GetProperties())
            {


                ewCampoTRel oCampo = ManteTRelPrincipal._ListDefCampos[p.Name];
                // Matching goes through the table column, so the base maintainer's own field name
                // becomes the dictionary key.
                ewCampoTRel oCampoMant = manteTRelBase.GetDefCampoFromFieldName(oCampo._CampoTabla);
                oDict.Add(oCampoMant._Nombre, ManteTRelPrincipal.GetPropertyValue(linprincipal, p.Name));


            }
            _LinTRel oLin = manteTRelBase._GetItem(oDict, false);
            // A missing base line is not treated as an error, and the result stays true.
            if (oLin != null) { manteTRelBase._DeleteItem(oLin); } else { }

            return b; 

        }
        public virtual void _Clear() { manteTRelBase._Clear(); }
    }
}
