/*
 * Declares the contract for one line of an accounting entry. It has read-only identity fields, the
 * account as both a code and an ICuenta object, and Debe and Haber amounts with Div counterparts
 * and a rate. IVA, retention, exempt IVA and RECC records from this namespace can be attached.
 * Analytic splits are grouped under string keys in _DatosNivelesAnaliticos, with read-only totals.
 * Methods save, delete, clone, add a split, return secondary data as DataTables, show a message
 * box and set punteo.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.interficies
{
    public interface IAsientosLinea
    {
        string _Empresa { get; }
        int _Numero { get; }
        DateTime _Fecha { get; }
        string _Divisa { get; set; }
        int _Arqueo { get; }
        string _Guid { get; }
        string _Guid_Id { get; }   // NO se puede hacer set ya que se recuperará automaticamente del _Guid
        string _Tipo { get; }
        string _Referencia { get; set; }
        string _Archivo { get; }
        string _Libro { get; }

        string _Cuenta { get; set; }
        /// <summary>
        /// _Cuenta and _oCuenta are both settable, and the implementation decides whether setting
        /// one updates the other.
        /// </summary>
        ICuenta _oCuenta { get; set; }

        string _Definicion { get; set; }

        decimal _Debe { get; set; }
        decimal _Haber { get; set; }
        string _Asi { get; }
        int _Linea { get; set; }
        decimal _DebeDiv { get; set; }
        decimal _HaberDiv { get; set; }
        decimal _Cambio { get; set; }
        bool _Punteo { get; set; }
        string _Factura { get; set; }
        string _Proveedor { get; set; }
        bool _Secundaria { get; }

        string _Observacion { get; set; }

        IAsientosDatosIva _DatosIva { get; set; }
        int _Operacion { get; }

        IAsientosDatosRetencion _DatosRetencion { get; set;  }

        brinoria.contabilidad.eTipoCuenta _TipoLinea { get; }

        /// <summary>
        /// The _Es flags are read-only, while the matching data records are settable.
        /// </summary>
        bool _EsIva { get; }

        bool _EsRetencion { get; }

        bool _EsIvaExento { get; }

        string _PlanContable1 { get; set; }
        /// <summary>
        /// Each plan code is settable, but its definition has only a getter.
        /// </summary>
        string _PlanContable1Definicion { get; }

        string _PlanContable2 { get; set; }
        string _PlanContable2Definicion { get; }

        string _PlanContable1Completo { get; set; }
        string _PlanContable2Completo { get; set; }

        string _Cif { get; set; }
        string _Nombre { get; set; }
        Dictionary<string, System.ComponentModel.BindingList<IAsientosDatosSecundarias>> _DatosNivelesAnaliticos { get; set; }

        /// <summary>
        /// Each total is a nested dictionary, from a string key and then an int key to a decimal.
        /// One holds base amounts and one holds Div amounts. The references are read-only, but the
        /// dictionaries themselves stay mutable.
        /// </summary>
        Dictionary<string, Dictionary<int, decimal>> _TotalNivelesAnaliticos { get; }
        Dictionary<string, Dictionary<int, decimal>> _TotalNivelesAnaliticosDivisa { get; }

        bool _ISV { get; }       // Se registro el ISV

        string _ConceptoConciliacion { get; set; }

        IAsientosDatosIvaRECC _DatosIvaRECC { get; set; }

        bool _EsIvaRECC { get; }

        bool _Suplido { get; set; }

        IAsientosDatosIvaExento _DatosIvaExento { get; set; }

        bool _Manual { get; set; }
        bool _EntradaMan { get; set; }

        int _Tipo_mov { get; }

        string _ContrapartidaAsiento { get; set; }

        bool _Expenses { get; }
        #region Métodos
        bool _Save();
        /// <summary>
        /// 26/03/2018 Se añade un parámetro para cuando se borra un asiento no se pregunte 
        /// </summary>
        bool _Delete(bool tlDesdeBorrarAsiento = false);
        void _Clonar(IAsientosLinea toAsientosLinea);
        /// <summary>
        /// tnLinea defaults to -1 when omitted.
        /// </summary>
        IAsientosDatosSecundarias _AddSecundaria(string tcPlan, int tnLinea = -1);
        DataTable _SecundariasCuentaLinea(string tcPlan = "", string tcNivell = "", string tcCuenta = "");
        DataTable _SecundariasCuentaNivel(string tcCuenta, string tcPlan, string tcSecundaria = "");
        /// <summary>
        /// Takes buttons, icon and default button, plus a DialogResult passed as
        /// toResultadoDefecte, and returns a DialogResult.
        /// </summary>
        System.Windows.Forms.DialogResult _MessageBox(string tcMensaje, System.Windows.Forms.MessageBoxButtons toBotones, System.Windows.Forms.MessageBoxIcon toIcono, System.Windows.Forms.MessageBoxDefaultButton toBotonDefecto, System.Windows.Forms.DialogResult toResultadoDefecte);
        bool _Puntear(bool tlPunteo);

        #endregion
    }
}
