/*
 * Provides a code-and-name text box for choosing a saved balance or report definition from one of
 * three tables, picked by a type letter. _Cargar_Propiedades sets the base control's behaviour,
 * and a caller must then run _CargarDatos. That method runs two complementary queries, merges
 * their rows into the browser's custom DataTable and picks a default code through
 * Reload_propiedades. _Resultados_Datatable tags rows whose REGBASE50 value is true with "
 * (Base)". The company plan type in tipoBalance and the file code in Fitxer carry state between
 * these steps.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.txtbox;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace brinoria.txtbox.UserControls
{
    public class txtFiltroBalance : ewtxtcodlabel
    {
        /// <summary>
        /// Evaluated once per instance at construction, using the current company from the global
        /// wc_empresa. When no report type is given, it splits rows into the company's own plan
        /// type and all others.
        /// </summary>
        private int tipoBalance = Convert.ToInt32(DB.SQLValor("CONTACNF", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "PLAN_CONTA", "GESTION"));
        private string Fitxer = "";
        protected DataTable _dtBalance = new DataTable();
        int tipoInforme;
        #region "Constructor"
      
        public txtFiltroBalance() : base()
        {           
        }
        #endregion
        #region "Funciones"
        /// <summary>
        /// Turns off maintenance, browser and code validation and fixes a two-character CODIGO key
        /// shown with NOMBRE, so selection comes only from the custom table loaded later.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Mostrar_Mante = false;
            _Mostrar_Browser = false;
            _Mostrar_Mensaje = true;
            _Validar_Codigo = false;
            _Valor_Vacio = false;            
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Nombre = "NOMBRE";
            _Mante = "";           
            _Mensaje_No_Existe = "El código no existe";

            //browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Titulos_Campos = "Código,Nombre";
        }
         public void _CargarDatos(string tcTipo, int tnTipoInforme = 0, string tcFitxer = "")
        {
            string cSql = string.Empty;
            DataTable dtBalance2 = new DataTable();

            tipoInforme = tnTipoInforme;
            Fitxer = tcFitxer;
            // B maps to CTAANUAL, P to PERANUAL, and N, T or F to ECPN filtered by that letter.
            // Any other letter leaves the table and condition from the previous call in place.
            switch (tcTipo)
            {
                case "B":
                    {
                        _Tabla = "CTAANUAL";
                        _Browser_Tabla = "CTAANUAL";
                        _Browser_Condicion = " 1 = 1 ";
                        break;
                    }
                case "P":
                    {
                        _Tabla = "PERANUAL";
                        _Browser_Tabla = "PERANUAL";
                        _Browser_Condicion = " 1 = 1 ";
                        break;
                    }
                case "N":
                case "T":
                case "F":
                    {
                        _Tabla = "ECPN";
                        _Browser_Tabla = "ECPN";
                        _Browser_Condicion = " TIPO = " + DB.SQLString(tcTipo, 0);
                        break;
                    }
            }

            // A nonzero report type narrows both queries below to that T_INFORME value.
            if (tnTipoInforme !=0 )
            {
                _Browser_Condicion += " AND T_INFORME = " +  DB.SQLString(tnTipoInforme, 0);
            }
            #region "Balances Guardados"
            cSql = " Select " + _Browser_Campos;
            cSql += " From " + DB.SQLDatabase(_Browser_Database, _Browser_Tabla);
            cSql += " Where " + _Browser_Condicion;
            // The first query fetches the preferred rows. With tnTipoInforme 0 and tipoBalance 3,
            // it takes rows with t_informe = 3. Otherwise it takes the row whose codigo equals
            // tcFitxer.
            if (tnTipoInforme == 0)
            {
                cSql += " And t_informe = " + DB.SQLString(tipoBalance, 0);
            }
            else
            {
                cSql += " And codigo = " + DB.SQLString(tcFitxer, 0);

            }
            // t_informe ascending, then REGBASE50 descending, so within each report type the rows
            // flagged as base come first.
            cSql += " Order by t_informe ASC, regbase50 DESC ";
            DB.SQLExec(cSql, ref _dtBalance);
            #endregion
            #region "Balances profesionales"
            // The second query is the exact complement of the first, under the same condition. In
            // the example it takes rows with t_informe != 3, so the preferred rows fill _dtBalance
            // before these are merged in.
            if (tnTipoInforme == 0)
            {
                cSql = " Select " + _Browser_Campos;
                cSql += " From " + DB.SQLDatabase(_Browser_Database, _Browser_Tabla);
                cSql += " Where " + _Browser_Condicion;
                cSql += " And t_informe != " + DB.SQLString(tipoBalance, 0);
                cSql += " Order by t_informe ASC, regbase50 DESC ";
            }
            else
            {
                cSql = " Select " + _Browser_Campos;
                cSql += " From " + DB.SQLDatabase(_Browser_Database, _Browser_Tabla);
                cSql += " Where " + _Browser_Condicion;
                cSql += " And codigo != " + DB.SQLString(tcFitxer, 0);
                cSql += " Order by t_informe ASC, regbase50 DESC ";

            }

            DB.SQLExec(cSql, ref dtBalance2);
            // Merging is skipped when the complement is empty, leaving _dtBalance as the first
            // query produced it.
            if (dtBalance2 != null && dtBalance2.Rows.Count > 0)
            {
                DBfunctions.SQLUnionDatatable(ref _dtBalance, dtBalance2);
            }
            _Browser_Datatable_Personalizado = _dtBalance;
            #endregion

            Reload_propiedades();
        }

        private void Reload_propiedades()
        {
            string cCodigo = String.Empty;

            // With no rows there is nothing to select, and the current code is left unchanged.
            if (_Browser_Datatable_Personalizado != null && _Browser_Datatable_Personalizado.Rows.Count > 0)
            {
                // Without a file code, the default is the key of the first row, which comes from
                // the preferred query when that returned anything.
                if (string.IsNullOrWhiteSpace(Fitxer))
                {
                    cCodigo = Convert.ToString(_Browser_Datatable_Personalizado.Rows[0][_Browser_Clave]);
                }
                else
                {
                    cCodigo = Fitxer;
                }

                // Only a change of code triggers the refresh. The refresh runs with _PrimeraVez
                // set, before the new code is assigned.
                if (_Codigo != cCodigo)
                {
                    _PrimeraVez = true;
                    _Refresh();
                    _Codigo = cCodigo;
                }
            }
        }
        public override void _Resultados_Datatable(ref DataTable loResultados)
        {
            foreach (DataRow loFila in loResultados.Rows)
            {
                // Runs one REGBASE50 lookup per result row in the current table, under the same
                // browser condition. Rows whose value converts to true get " (Base)" after their
                // trimmed name.
                if (Convert.ToBoolean(DB.SQLValor(_Tabla, _Browser_Condicion + "AND CODIGO", Convert.ToString(loFila["codigo"]), "REGBASE50", _Database)))
                {
                    loFila["nombre"] = loFila["nombre"].ToString().TrimEnd() + " (Base)";
                }
            }
            _Browser_Datatable_Personalizado = loResultados;
        }
        #endregion
        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base class
        /// clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }

}
