/*
 * Maps the company's DC_A1 row to four decimal amounts (SALDOA, ACCIONESA, SALDO, ACCIONES)
 * through the base field accessor, tied to the DEPOCUEN screen. Loading first makes sure a row
 * exists for the current company, inserting one with all four amounts at zero if none is found,
 * then lets the base class read it. Cancelling reloads.
 */
using System;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;

//! @file DepositoCuentasA1.cs
/** @brief Clase DepositoCuentasA1

*/
//! Clase DepositoCuentasA1
namespace brinoria.contabilidad
{
    public class DepositoCuentasA1 : ewMante
   {
       #region Variables Campos Propios
       [DefaultValue(0)]
       public decimal _SaldoA
       {
           get { return Convert.ToDecimal(_Campo("SALDOA")); }
           set { _Campo("SALDOA", value); }
       }


    [DefaultValue(0)]
       public decimal _AccionesA
       {
           get { return Convert.ToDecimal(_Campo("ACCIONESA"));  }
           set { _Campo("ACCIONESA", value); }
       }

       [DefaultValue(0)]
       public decimal _Saldo
       {
           get { return Convert.ToDecimal(_Campo("SALDO")); }
           set { _Campo("SALDO", value); }
       }

       [DefaultValue(0)]
       public decimal _Acciones
       {
           get { return Convert.ToDecimal(_Campo("ACCIONES")); }
           set { _Campo("ACCIONES", value); }
       }
       #endregion Variables Campos Propios

       /// <summary>
       /// Taken once per instance from the global wc_empresa variable and trimmed. _Load uses this
       /// value, not _Codigo, to look up or create the row.
       /// </summary>
       internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

       #region Constructores
       //! @brief Constructor sin parámetros
       public DepositoCuentasA1 () : base()
      {
         inicializarConstructor();
         // Runs after inicializarConstructor, which set _Codigo to an empty string, so the key
         // ends up equal to the company.
         _Codigo = _lcEmpresa;
         _Load();
      }

      public DepositoCuentasA1 (string tcCodigo) : base()
      {
        inicializarConstructor(tcCodigo);
        _Load();
      }

       #endregion Constructores

       #region Métodos Públicos
       private void inicializarConstructor(string tcCodigo = "") {
           _Clave = "CODIGO";
           _DataBase = "GESTION";
           _Tabla = "DC_A1";
           _Pantalla = "DEPOCUEN";
           _FormManteBaseType = typeof(frmDepositoCuentas);
           _Codigo = tcCodigo;
       }

       //! @brief Público _Load(). Redefine el método homologo de ftSGBDR
       public override void _Load()
      {
            _Pantalla = "DEPOCUEN";
            DataTable tdtDepCue = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_A1") + " WHERE codigo = " + DB.SQLString(_lcEmpresa),
                       ref tdtDepCue);

            // An empty result means no row exists yet. The insert gives the base load a record to
            // read. A null table skips the insert.
            if (tdtDepCue != null && tdtDepCue.Rows.Count == 0)
            {
                 // Generem un registre nou en la taula DC_A1
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "DC_A1") + " (Codigo, saldoa, accionesa, saldo, acciones) "
                           + "VALUES(" + DB.SQLString(_lcEmpresa) + ", 0, 0, 0, 0)");
            }

          // Must run after the insert so a new row is found.
          base._Load();
        
      }

      //! @brief Público _Save(). Redefine el método homologo de ftSGBDR
      public override bool _Save()
      {
            return base._Save();
      }

      //! @brief Público _Cancel(). Redefine el método homologo de ftSGBDR
      public override void _Cancel()
      {
         base._Cancel();
         // Re-reads the stored amounts after the base class discards the edits.
         _Load();
      }

      #endregion Métodos Públicos
    }


}
