/*
 * Maintenance for billing types in the Gestion table tipo_fac. A type can be deleted only when no
 * customer holds its code in the tipofac column.
 */
using System;
using System.Data;

using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.cliente
{
    public class TipoFacturacion : ewMante
    {
        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        public TipoFacturacion()
        {            
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "tipo_fac";
            _TituloMantenimiento = "Mantenimiento de Tipos de Facturación";
            _Pantalla = "TIPO_FAC";
        }

        public override bool _Delete()
        {
            bool loConflicto = false;
            string lcSql = string.Empty;
            DataTable dt = new DataTable();
            
            string lcConta = string.Empty;

            //Comprobar si el Tipo de Factura está asignado a algun cliente.
            lcConta = "SELECT COUNT(*) as tipofac FROM " + DB.SQLDatabase("CLIENTES") + " WHERE tipofac = " + DB.SQLString(_Codigo);
            // The count is aliased as tipofac so the next check can read the row by that column
            // name.
            DB.SQLExec(lcConta, ref dt);

            // A null result, an empty table or a zero count all set loConflicto to true, which
            // lets the base delete run. Any positive count returns false and sets the error
            // message.
            if (dt == null || dt.Rows.Count == 0 || Convert.ToInt32(dt.Rows[0]["tipofac"]) == 0)
            {
                loConflicto = true;
            }

            if (loConflicto == true)
            {
                //Procedemos a la eliminación en la Tabla Tipo_Fac
                return base._Delete();
            }
            else
            {    
                this._Error_Message = "Este código de Tipo de Facturación está asignado a clientes. No se puede borrar el tipo de facturación.";
                return loConflicto;
            }
        }

    }
}
