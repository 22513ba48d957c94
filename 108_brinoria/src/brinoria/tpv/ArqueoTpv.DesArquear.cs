/*
 * Reverses a closed point-of-sale cash count (arqueo) for the active company and fiscal year. It
 * runs the add-on hook before, then checks that the count has a number and that the operator may
 * undo it. It then flags the record, copies the vista field from the TPV delivery notes to their
 * gestion counterparts, and unlinks every dependent row by setting its arqueo to 0. Finally it
 * deletes the count's detail and header rows and decrements the stored count number, then runs the
 * add-on hook after. The early returns skip the after hook.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.tpv;

namespace brinoria.tpv
{
	public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons,
		IArqueoTpv
	{
		#region IArqueoTpv METHODS

		//-----------------------------------------------------------------------------------------------
		/// <summary>
		/// desarqueo.
		/// </summary>
		//-----------------------------------------------------------------------------------------------
		public virtual bool _DesArquear()
		{
			// The TPV operator name comes from a global variable. When it is empty or whitespace,
			// the permission check below is skipped entirely, as it is for the SUPERVISOR user.
			string lsDescripcion = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv"));
            
			// The error state is reset here so that the final return reflects only this call. No
			// later line in this method assigns _Error, so the result depends on what the called
			// members set.
			_Error = false;
			_Mensaje_Error = "";

			_Addons_DesArquear(TipoExecute.Before);

            //Comprobar si se puede desarquear el arqueo
            if (_nNumero == 0)
            {
                // A number of 0 means the count was never closed, so there is nothing to undo.
                _MessageBox("No se puede desarquear un arqueo sin haber asignado número al arqueo. Debe estar situado en un arqueo ya cerrado con anterioridad.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            //Comprobctar que el operario de TPV, si lo tuviera asignado, puede hacer la operación.
            if (_lcUsuario != "SUPERVISOR" && (!String.IsNullOrWhiteSpace(lsDescripcion)) &&
                (!Convert.ToBoolean(DB.SQLValor("opc_user", "opctpv='08' and operario", lsDescripcion, "valor", "comunes"))))
            {
                // The permission comes from the opc_user row for option '08' and this operator,
                // converted to a boolean.
                _MessageBox("El operario de TPV '" + lsDescripcion + "' no tiene permisos para desarquear.", "", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                return false;
            }

            //Marcar como borrado logico el registro
            _UpdateOffLine(2);

            //Actualizar la vista de albaranes de vanta de tpv con gestión.
            DB.SQLExec("update " + DB.SQLDatabase("gestion", "c_albven") +
                       " set vista = b.vista" +
                       " from " + DB.SQLDatabase("gestion", "c_albven") + " b" +
                       " inner join " + DB.SQLDatabase("tpv", "c_albven") + " a on a.empresa = b.empresa " +
                       " and a.numero = b.numero " +
                       " and a.letra = b.letra " +
                       " and a.ejercicio = " + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                       " where a.arqueo=" + DB.SQLString(_nNumero) +
                       " and a.ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                       " and a.empresa = " + DB.SQLString(_lcEmpresaActiva));

            //Update ARQUEO 0 en TPV!C_ALBVEN,TPV!TIKES,TPV!VALES y TPV!REPOSI
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "c_albven") + " set usuario = " + DB.SQLString(_lcUsuarioTablas) + ", arqueo=0 where arqueo=" + DB.SQLString(_nNumero) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and empresa=" + DB.SQLString(_lcEmpresaActiva)))
            {
                // This is the only update whose failure aborts. The offline flag and the vista
                // copy have already run and are not reverted by this method.
                _MessageBox("(_Desarquear) Error al poner a 0 el campo ARQUEO de tpv!c_albven.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // From here on, a failed statement only shows a message and processing continues. The
            // fiscal year is always right-padded to 15 characters, so a 4-character value gains 11
            // trailing spaces before comparison.
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "tikets") + " set usuario = " + DB.SQLString(_lcUsuarioTablas) + ", arqueo=0 where arqueo=" + DB.SQLString(_nNumero) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and empresa=" + DB.SQLString(_lcEmpresaActiva)))
            {
                _MessageBox("(_Desarquear) Error al poner a 0 el campo ARQUEO de tpv!tikets.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "vales") + " set usuario = " + DB.SQLString(_lcUsuarioTablas) + ", arqueo=0 where arqueo=" + DB.SQLString(_nNumero) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and empresa=" + DB.SQLString(_lcEmpresaActiva)))
            {
                _MessageBox("(_Desarquear) Error al poner a 0 el campo ARQUEO de tpv!vales.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "reposi") + " set usuario = " + DB.SQLString(_lcUsuarioTablas) + ", arqueo=0 where arqueo=" + DB.SQLString(_nNumero) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and empresa=" + DB.SQLString(_lcEmpresaActiva)))
            {
                _MessageBox("(_Desarquear) Error al poner a 0 el campo ARQUEO de tpv!reposi.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // cob_pago is released the same way as the four tables named in the comment above.
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "cob_pago") + " set usuario = " + DB.SQLString(_lcUsuarioTablas) + ", arqueo=0 where arqueo=" + DB.SQLString(_nNumero) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and empresa=" + DB.SQLString(_lcEmpresaActiva)))
            {
                _MessageBox("(_Desarquear) Error al poner a 0 el campo ARQUEO de tpv!cob_pago.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            //Borrar los registros de la tabla TPV!D_ARQUEO y TPV!ARQUEOS
            if (!DB.SQLExec("delete from " + DB.SQLDatabase("tpv", "d_arqueo") + " where empresa=" + DB.SQLString(_lcEmpresaActiva) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and arqueo=" + DB.SQLString(_nNumero)))
            {
                // Detail rows are matched on their arqueo column, while the header below is
                // matched on numero.
                _MessageBox("(_Desarquear) Error al borrar registros de tpv!d_arqueo.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (!DB.SQLExec("delete from " + DB.SQLDatabase("tpv", "arqueos") + " where empresa=" + DB.SQLString(_lcEmpresaActiva) + " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and numero=" + DB.SQLString(_nNumero)))
            {
                _MessageBox("(_Desarquear) Error al borrar registro de tpv!arqueos.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            //Disminuir el nº de arqueo en uno en la tabla TPV!CONFTICK
            if (!_Error)
            {
                // The counter decrement runs after the rows are deleted and is skipped whenever
                // _Error is set.
                FUNCTIONS._RestaNumero(_lcEmpresaActiva, _nNumero, "arqueo", "conftick", "tpv");
            }

			// The after hook runs only when the method reaches this point, including when
			// individual updates or deletes reported failures.
			_Addons_DesArquear(TipoExecute.After);
			return !_Error;
        }

		#endregion IArqueoTpv METHODS
	}
}
