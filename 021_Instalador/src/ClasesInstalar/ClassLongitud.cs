// Written from its callers (VerificarGrupos, InstalarBase._ObtenerLongitudes): the widenable key
// fields of COMUNES!CONFIG (its principal fields), each key with its default length (DEFECTO).
using System;
using System.Collections.Generic;
using System.Data;

namespace Instalador.ClasesInstalar
{
    public class CampoLongitud
    {
        public string Clave { get; set; } = "";
        public int Len { get; set; }
    }

    public class ClassLongitud
    {
        public List<CampoLongitud> _Longitudes { get; private set; } = new List<CampoLongitud>();

        public bool _CargarLongitudes()
        {
            _Longitudes = new List<CampoLongitud>();
            DataTable ldt = null;
            if (!Clases.DB.SQLExec("SELECT CLAVE, DEFECTO FROM " + Clases.DB.SQLDatabase("COMUNES", "CONFIG") + " WHERE PRINCIPAL = " + Clases.DB.SQLTrue() + " ORDER BY CLAVE", ref ldt) || ldt == null)
                return false;
            foreach (DataRow ldr in ldt.Rows)
            {
                string lcClave = Convert.ToString(ldr["CLAVE"]).Trim().ToUpper();
                if (_Longitudes.Exists(x => x.Clave == lcClave)) continue;
                _Longitudes.Add(new CampoLongitud { Clave = lcClave, Len = Convert.ToInt32(ldr["DEFECTO"]) });
            }
            return true;
        }
    }
}
