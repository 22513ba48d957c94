#define DEBUG
using System;
using System.Data;

using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using System.Windows.Forms;
using System.Data.OleDb;
using CallaBex.ERP.SEPA;

using System.ComponentModel;
using brinoria.sepa;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.sepa;
using brinoria.@global;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Microsoft.VisualBasic;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Gestiona la remesa de cobro y el mantenimiento de la misma
    /// </summary>
    public class Remesa : ewMante
    {
        /// <summary>
        /// The company code is read once when the object is built, from the global variable
        /// wc_empresa.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        [DefaultValue("")]
        public string _Empresa
        {
            get { return Convert.ToString(_Campo("EMPRESA")); }
            set { _Campo("EMPRESA", value); }
        }
        /// <summary>
        /// Ref. de la remesa
        /// </summary>		
        [DefaultValue("")]
        public int _Numero
        {
            get
            {
                return Convert.ToInt32(_Campo("NUMERO"));
            }
            // Setting the number also stamps the session company, so the composite key
            // EMPRESA,NUMERO is always complete.
            set
            {
                _Campo("NUMERO", value);
                _Campo("EMPRESA", _lcEmpresa);
            }
        }
        /// <summary>
        /// Emesa de la remesa
        /// </summary>
        [DefaultValue("")]
        public string _Emesa
        {
            get { return Convert.ToString(_Campo("EMESA")); }
            set { _Campo("EMESA", value); }
        }
        //Constructor de la clase Remesa
        public Remesa()
        {
            _CargaPropiedades();
        }

        //Sobrecarga del constructor de la clase Remesa
        public Remesa(int tnNumero)
        {
            _CargaPropiedades();
            _Numero = tnNumero;
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            // Remittances are keyed by company plus number.
            _Clave = "EMPRESA,NUMERO";
            _DataBase = "GESTION";
            _Tabla = "REMESA";
            _TituloMantenimiento = "Remesas de cobro";
            _TituloCabecera = "Remesa de cobro";
            _TituloMenu = "Remesa de cobro";
            _Pantalla = "REM_BANC";
        }

        /// <summary>
        /// Sobreescritura del metodo _Load de ewMante
        /// </summary>
        public override void _Load()
        {
            base._Load();
        }

        /// <summary>
        /// Importe de la remesa de cobro
        /// </summary>
        /// <param name="tnRemesa">Número de remesa a buscar el importe total. Si no se informa se usará el número de remesa cargada en la sesión.</param>
        /// <returns>Importe de la remesa</returns>
        public decimal _Importe(int tnRemesa = 0)
        {
            decimal lnImporte; lnImporte = 0;
            DataTable loData = new DataTable();

            // A positive argument changes the loaded remittance number (and company) as a side
            // effect. Zero or negative values keep the current number.
            if (tnRemesa > 0) { _Numero = tnRemesa; }

            // Adds up the collection forecast amounts in previ_cl that are assigned to this
            // company and remittance.
            if (DB.SQLExec("SELECT SUM(p.importe) AS importe FROM " + DB.SQLDatabase("comunes", "previ_cl") +
                           " p WHERE p.empresa =" + DB.SQLString(_Empresa) + " AND p.remesa =" + DB.SQLString(_Numero) + 
                           " GROUP BY p.empresa,p.remesa", ref loData) && loData.Rows.Count > 0)
            {
                // With no matching forecasts there are no rows and the result stays 0. A null sum
                // would make Convert.ToDecimal return 0 as well.
                lnImporte = Convert.ToDecimal(loData.Rows[0]["importe"]);
            }

            return(lnImporte);
        }

    }
}
