/*
 * Extends the sales delivery-note document so that its saves and deletes keep the linked row in
 * SERVICES.C_SERVICIOS in step. A service row is found by comparing ALB_EJER + EMPRESA + ALB_LET +
 * ALBARAN with the first four characters of the note's fiscal year followed by company, letter and
 * number. After a save, the note's totals are copied onto that row. On delete, the Before pass
 * refuses to go ahead when the linked service is locked. The After pass then unlinks the service
 * and its materials, returns the stock and resets the service's totals.
 */
using gardenix.services.Properties;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.reports;
using brinoria.tools;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices.WindowsRuntime;
using gardenix.services.Negocio.Clases;
using brinoria.docsven;
using System.Security.Policy;
using System.Security.Cryptography;
namespace gardenix.services.Negocio.Documentos
{
    public class ExtensionAlbaranVenta : brinoria.ewbase._ExtensionDocVentaDocumento
    {

        brinoria.ewbase.ewMante _ewMante;
        brinoria.formul.Forms.FormMante _oFormMante;
        /// <summary>
        /// Table and database are the fixed targets of every SQL statement here; both constructors
        /// copy them into the base class's _Tabla and _DataBase.
        /// </summary>
        const string tabla = "C_SERVICIOS";
        const string dataBase = "SERVICES";
        public services _oservices;
        private string _cAlbaranVenta;
        public string _AlbaranVenta
        {
            get
            {
                return this._cAlbaranVenta;
            }
            set
            {
                this._cAlbaranVenta = value;
            }
        }
        public ExtensionAlbaranVenta()
        {
            this._Tabla = tabla;
            this._DataBase = dataBase;
        }
        /// <summary>
        /// Also keeps the hosting maintenance form and that form's _ewMante alongside the table
        /// settings.
        /// </summary>
        public ExtensionAlbaranVenta(brinoria.formul.Forms.FormMante toForm)
        {
            this._oFormMante = toForm;
            this._ewMante = toForm._ewMante;
            this._Tabla = tabla;
            this._DataBase = dataBase;
        }
        /// <summary>
        /// The base save runs first, and the service row is touched only if that save succeeded and
        /// this is the After pass. The base result is returned unchanged, so a failed update does
        /// not change what the caller sees.
        /// </summary>
        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            bool retorno = base._Save(tbForzarGuardarLineas);
            if (retorno && base._eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                int iAux = 0;
                // The key is a plain concatenation with no separators, so a match depends on the
                // stored column widths lining up. For example, company "01", letter "A" and number
                // "123" give "01A123", which is appended to the four-character year.
                string sNumeroFact = this._Documento._Empresa + this._Documento._Letra + this._Documento._Numero;
                string sEjercicio = this._Documento._Cabecera._Ejercicio;
                string sTotalIngresos = DB.SQLString(this._Documento._Cabecera._Importe);
                string sTotalDocumento = DB.SQLString(this._Documento._Pie._TotalImporte);
                // BENEFICIO is computed in SQL as the new income minus the row's existing
                // SUMACOSTOT. TOTINGRESO takes the header amount, and TOTDOCUM takes the footer
                // total.
                DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) + " SET TOTINGRESO = " + sTotalIngresos + ",  BENEFICIO = " + sTotalIngresos +
                        "  - SUMACOSTOT, " +
                        "  TOTDOCUM = " + sTotalDocumento +
                        " WHERE ALB_EJER + EMPRESA + ALB_LET + ALBARAN  = SUBSTRING(" + DB.SQLString(sEjercicio, 0, ' ', false) + ", 1, 4) + " + DB.SQLString(sNumeroFact, 0, ' ', false) + " ", out iAux);
            }

            return retorno;
        }
        public override bool _Delete()
        {
            bool retorno = base._Delete();
            // This is read before the next condition, so it checks _Documento for null itself.
            bool bSoloLecturaDisabled = this._Documento != null && this._Documento._Solo_Lectura_disabled;

            // A matching service is only looked up here; the note is refused only when such a row
            // exists.
            if (retorno && this._Documento != null && base._eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                string sNumeroFact = this._Documento._Empresa + this._Documento._Letra + this._Documento._Numero;
                string sEjercicio = this._Documento._Cabecera._Ejercicio;
                DataTable dt = new DataTable();
                brinoria.db.DB.SQLExec("SELECT Ejercicio, Empresa, Letra, Numero FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE ALB_EJER + EMPRESA + ALB_LET + ALBARAN  = SUBSTRING(" + DB.SQLString(sEjercicio, 0, ' ', false) + ", 1, 4) + " + DB.SQLString(sNumeroFact, 0, ' ', false) + " ", ref dt, 0, false);
                if (dt.Rows.Count > 0)
                {
                    Services service = new Services();
                    service._Ejercicio = dt.Rows[0][0].ToString();
                    service._Empresa = dt.Rows[0][1].ToString();
                    service._Letra = dt.Rows[0][2].ToString();
                    service._Numero = dt.Rows[0][3].ToString();
                    // The read-only flag on the document can override the service lock. Returning
                    // false from the Before pass is what stops the delete.
                    if (service._Solo_Lectura && !bSoloLecturaDisabled)
                    {
                        this._Documento._MessageBox("Servicio asociado bloqueado. No se puede borrar el albarán", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }
                }
            }

            // The clean-up runs in the After pass, once the lock check in the Before pass has
            // let the delete go ahead.
            if (retorno && this._Documento != null && base._eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                int iAux = 0;
                string sNumeroFact = this._Documento._Empresa + this._Documento._Letra + this._Documento._Numero;
                string sEjercicio = this._Documento._Cabecera._Ejercicio;
                DataTable dt = new DataTable();
                brinoria.db.DB.SQLExec("SELECT Ejercicio, Empresa, Letra, Numero FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE ALB_EJER + EMPRESA + ALB_LET + ALBARAN  = SUBSTRING(" + DB.SQLString(sEjercicio, 0, ' ', false) + ", 1, 4) + " + DB.SQLString(sNumeroFact, 0, ' ', false) + " ", ref dt, 0, false);
                // The service object is built even when no row matches, because the budget check
                // below still calls it.
                Services service = new Services();
                if (dt.Rows.Count > 0)
                {
                    service._Ejercicio = dt.Rows[0][0].ToString();
                    service._Empresa = dt.Rows[0][1].ToString();
                    service._Letra = dt.Rows[0][2].ToString();
                    service._Numero = dt.Rows[0][3].ToString();
                    //Saca lo que tiene el albarán y lo devuelve al almacén
                    foreach (gardenix.services.Negocio.Clases.ServiceMateriales.Linia LinMat in service._Materiales._Lineas)
                    {
                        // Only material lines delivered on this service's own note are cleared.
                        // Lines tied to other notes keep their link.
                        if (LinMat._Alb_ejer + LinMat._Empresa + LinMat._Alb_let + LinMat._Albaran == service._AlbaranEjercicio + service._Empresa + service._AlbaranLetra + service._Albaran)
                        {
                            LinMat._Alb_ejer = "";
                            LinMat._Alb_let = "";
                            LinMat._Albaran = "";
                        }
                    }
                    // Runs after the links are cleared, so the stock recount sees those lines as
                    // no longer delivered.
                    service._Materiales._DescontarTodoStock();


                    // A locked service is unlocked so that it can be edited again once the note is
                    // gone.
                    if (service._Solo_Lectura)
                    {
                        service._Bloquear_Documento(false);
                    }

                }
                // The totals written back default to zero. They take budget values only when the
                // service came from a broken-down budget and that budget loads with a non-blank
                // number. The profit is read from the service after its income and total have been
                // set from the budget.
                decimal dTotalIng = 0, dBene = 0, dTotalDoc = 0;
                if (service.esAGeneradoPresupestoDesglosado())
                {
                    obveVanPRESUP oPres = service.CargarPresupuesto();
                    if (oPres != null && !string.IsNullOrWhiteSpace(oPres._Numero))
                    {
                        service._TotalIngresos = oPres._Cabecera._Importe;
                        service._TotalDocumento = oPres._Pie._TotalImporte;
                        dTotalIng = service._TotalIngresos;
                        dBene = service._Beneficio;
                        dTotalDoc = service._TotalDocumento;

                    }
                }

                // Uses the same key as the lookup, so it must match the values the note had before
                // deletion. It clears the note columns and writes the reset totals.
                DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, _Tabla) +
                    " SET ALB_EJER = '', ALB_LET = '' , ALBARAN = '' , TOTINGRESO = " + DB.SQLString(dTotalIng, 0, ' ', false) + ", BENEFICIO = " + DB.SQLString(dBene, 0, ' ', false) + ",  " +
                    " TOTDOCUM = " + DB.SQLString(dTotalDoc, 0, ' ', false) + " " +
                    " WHERE ALB_EJER + EMPRESA + ALB_LET + ALBARAN  = SUBSTRING(" + DB.SQLString(sEjercicio, 0, ' ', false) + ", 1, 4) + " + DB.SQLString(sNumeroFact, 0, ' ', false) + " ", out iAux);
                // Also removes the note reference from SERV_MAT rows that share the same key.
                DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, "SERV_MAT") +
                    " SET ALB_EJER = '', ALB_LET = '' , ALBARAN = ''  " +
                    " WHERE ALB_EJER + EMPRESA + ALB_LET + ALBARAN  = SUBSTRING(" + DB.SQLString(sEjercicio, 0, ' ', false) + ", 1, 4) + " + DB.SQLString(sNumeroFact, 0, ' ', false) + " ", out iAux);
            }
            return retorno;
        }
    }
}
