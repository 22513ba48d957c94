/*
 * Maintains operation types in the GESTION TIPOOPERAC table, keyed by Codigo and edited through
 * FormTipoOperaciones. Saving skips base validation for records being deleted. Deleting is refused
 * while any operation still uses the type's code.
 */
using System;
using brinoria.formul;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using CallaBex.S50.Fabricacion.Visual.Forms;
using brinoria.db;

namespace CallaBex.S50.Fabricacion.Negocio.Mantes
{
    public class TipoOpera : ewMante
    {
        public bool _EnUso = false;
        
        public TipoOpera()
        {
            this._CargaPropiedades();           
            base._Load();
        }

        public TipoOpera(string tcCodigo)
        {
            this._CargaPropiedades();    
            this._Codigo = tcCodigo;
            // The code is set after _CargaPropiedades resets it, so base._Load reads this type.
            base._Load();//protegida
        }

        

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "GESTION";
            _Tabla = "TIPOOPERAC";
            _TituloCabecera = "Tipo de operaciones";
            _TituloMantenimiento = "Mantenimiento de tipo de operaciones";
            _Pantalla = "TIPO_OPERA";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(FormTipoOperaciones);
        }

        
        public override bool _Save_Before()
        {
            Boolean llOk = true;

            if (this._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Borrado)
            {
                llOk = llOk && base._Save_Before();              
            }

            return llOk;
        }

        public override bool _Delete()
        {
            bool _menos_ano = false;

            // Built only to run the query; its constructor also performs a base load with an empty
            // code.
            Operaciones op = new Operaciones();

            // Any operation whose TIPO equals this code, ignoring case, blocks the delete: a
            // message is shown and false is returned with the record untouched.
            if (op.GetOperaciones(this._Codigo).Rows.Count > 0)
            {
                FUNCTIONS._MessageBox("Existen operaciones con este tipo asignado", this._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return _menos_ano;
            }
            else
            {
                // Only when no operation uses the type is the base delete run, and its result is
                // returned.
                _menos_ano = base._Delete();
            }
            return _menos_ano;

        }
    }
}
