/*
 * Maintains operation records in the GESTION operacion table, keyed by Codigo and edited through
 * FormOperaciones. It exposes the TIPO field and a query that lists the operations of one type.
 * TipoOpera uses that query to refuse deleting a type that is still assigned.
 */
using System;
using brinoria.formul;
using brinoria.functions;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.db;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    public class Operaciones : ewMante
    {
        public bool _EnUso = false;
        private string _tipo = "";
        
        public Operaciones()
        {
            // Properties must be set before base._Load, because the load relies on the table, key
            // and database they define.
            this._CargaPropiedades();//Privada                
            base._Load();//protegida
        }

        public Operaciones(string tcCodigo)
        {
            this._CargaPropiedades();//Privada            
            // Assigned after _CargaPropiedades, which resets _Codigo to empty.
            this._Codigo = tcCodigo;
            base._Load();//protegida
        }

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "GESTION";
            _Tabla = "operacion";
            _TituloCabecera = "Operaciones";
            _TituloMantenimiento = "Mantenimiento de operaciones";
            _Pantalla = "OPERACION";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(FormOperaciones);
        }
        
        public override bool _Save_Before()
        {

            return true;

        }

        [FieldName("TIPO")]
        [DisplayName("Tipo de operación")]
        public string _Tipo
        {
            get { return Convert.ToString(this._Campo(this.GetFieldName("_Tipo"))); }
            set
            {
                // Null or empty values are not written, so the stored TIPO keeps its old value;
                // _tipo still records what was assigned.
                if (!string.IsNullOrEmpty(value))
                {
                    this._Campo(this.GetFieldName("_Tipo"), value);                    
                }
                _tipo = value;
            }
        }

        public DataTable GetOperaciones(string __tipo)
        {
            DataTable dt = new DataTable(); 
            // Both sides are compared in upper case, so "mec" matches "MEC"; rows with an empty
            // TIPO are excluded, and an empty table comes back when nothing matches.
            DB.SQLExec("SELECT CODIGO, NOMBRE, TIPO FROM " +
                        DB.SQLDatabase("GESTION","OPERACION") +
                     " WHERE UPPER(TIPO)=" + DB.SQLString(__tipo.ToUpper()) + " AND TIPO <> ''",ref dt);
            return dt; 
      
        }
        
    }
    
}
