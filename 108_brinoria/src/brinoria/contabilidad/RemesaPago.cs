/*
 * Maps a payment remittance record onto the ewMante maintenance base: the REMESAPA table in the
 * GESTION database, keyed by company and number. Typed properties read and write record fields
 * through _Campo. _Importe adds up the amounts of the PREVIS rows tied to the remittance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using System.ComponentModel;
namespace brinoria.contabilidad
{
    public class RemesaPago : ewMante
    {
        [DefaultValue("")]
        public string _Empresa
        {
            get
            {
                return Convert.ToString(this._Campo("EMPRESA"));
            }
            set
            {
                this._Campo("EMPRESA", value);
            }
        }

        [DefaultValue("")]
        public int _Numero
        {
            get
            {
                return Convert.ToInt32(this._Campo("NUMERO"));
            }
            set
            {
                this._Campo("NUMERO", value);
                // Setting the number also writes EMPRESA from _lcEmpresa, so both key fields
                // always change together.
                this._Campo("EMPRESA", this._lcEmpresa);
            }
        }

        [DefaultValue("")]
        public string _Emesa
        {
            get
            {
                return Convert.ToString(this._Campo("EMESA"));
            }
            set
            {
                this._Campo("EMESA", value);
            }
        }




        /// <summary>
        /// Captured once per instance, from the trimmed global wc_empresa value, when the object is
        /// created.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        public RemesaPago()
        {            
            this._CargaPropiedades();
        }
        public RemesaPago(int tnNumero)
        {
            this._CargaPropiedades();
        }

        private void _CargaPropiedades()
        {
            this._lTodos = true;
            // Comma-separated composite key matching the two fields written by the _Numero setter.
            this._Clave = "EMPRESA,NUMERO";
            this._DataBase = "GESTION";
            this._Tabla = "REMESAPA";
            this._TituloMantenimiento = "Remesas de pago";
            this._TituloCabecera = "Remesa de pago";
            this._TituloMenu = "Remesa de pago";
            this._Pantalla = "REM_PAGO";
        }

        public decimal _Importe(int tnRemesa = 0)
        {

            decimal r = 0;

            DataTable lcCursor = new DataTable();


            if (tnRemesa > 0)
            {

                // A positive argument repoints this object, and through the setter its company, to
                // that remittance. With 0 or less, the current number is used.
                this._Numero = tnRemesa;
            }

            // The filter fixes one company and one remittance, so the grouping yields at most one
            // row. With no matching rows the method returns 0; for example, rows of 100.50 and 20
            // give 120.50.
            if (DB.SQLExec("SELECT SUM(p.importe) AS importe FROM " + DB.SQLDatabase("comunes", "PREVIS") + " p" +
                            " WHERE p.empresa =" + DB.SQLString(this._Empresa) +
                            " AND p.remesa =" + DB.SQLString(this._Numero) +
                            " GROUP BY p.empresa,p.remesa", ref lcCursor) &&  lcCursor.Rows.Count>0 ) { 

                r = Convert.ToDecimal(lcCursor.Rows[0]["importe"]);      
            }
            return r;
        }
    }
}
