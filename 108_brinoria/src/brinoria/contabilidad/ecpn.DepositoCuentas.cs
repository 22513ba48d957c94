/*
 * Part of the DepositoCuentas form that fills, stores and reloads two line collections, ECPNA and
 * ECPNB. For ECPNA, CalcularFormulasECPNA copies the bound lines into the shared _dtDades table
 * and runs the annual-data load and formula resolution on that table. It then rebinds new line
 * objects built from the result. For ECPNB, _LoadDepositoCuentasECPNB reads the stored cells for
 * _Codigo, or a zero-filled template when none exist, and pivots them into one object per line
 * with up to twelve column slots. CargarDatosAnualesECPNB then fills three lookup tables using the
 * same _Tipo_Informe and _Fitxer_ECPNB filters as the other queries here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.reports;
using System.Linq.Expressions;
namespace brinoria.contabilidad{
    public partial class DepositoCuentas : ewManteExtended
    {
        #region "METODOS"

        /// <summary>
        /// Recomputes the ECPNA lines. Each bound line becomes a row of _dtDades, the later steps
        /// work on that table, and the bound list is then replaced by new objects built from the
        /// resulting rows. The old objects are not updated in place.
        /// </summary>
        internal protected void CalcularFormulasECPNA()
        {
            // Must run before the loop, because the loop appends to _dtDades and sets its columns
            // by name. Setting a column the table does not have throws, so the table has to be
            // prepared first.
            ReestablecerDades();
            foreach (DepositoCuentas_ECPNA _DepositoCuentasECPNA_Colección in this._DepositoCuentasECPNA)
            {
                                // One working row per bound line, added in list order. The column
                                // names set here (empresa, clau, actual, anterior and the rest)
                                // are the ones the projection below reads back.
                                DataRow DR = _dtDades.NewRow();
                                DR["empresa"] = _DepositoCuentasECPNA_Colección._Empresa;
                                DR["clau"] = _DepositoCuentasECPNA_Colección._CodigoDiseno;
                                DR["ap"] = _DepositoCuentasECPNA_Colección._ActivoPasivo;
                                DR["definicio"] = _DepositoCuentasECPNA_Colección._Definicion;
                                DR["actual"] = _DepositoCuentasECPNA_Colección._SaldoActual;
                                DR["anterior"] = _DepositoCuentasECPNA_Colección._SaldoAnterior;
                                DR["notas"] = _DepositoCuentasECPNA_Colección._Memoria;
                                DR["codigodc"] = _DepositoCuentasECPNA_Colección._CodigoDepositoCuentas;
                                DR["codigois"] = _DepositoCuentasECPNA_Colección._CodigoImpuestoSociedades;                                                                
                                DR["pare"] = _DepositoCuentasECPNA_Colección._Padre;
                                DR["fc"] = _DepositoCuentasECPNA_Colección._FormulaCuenta;    
                                // fet starts false for every line. It is read back out of the
                                // table after ResolverFormulas, so whatever value the table holds
                                // then reaches the rebuilt objects.
                                DR["fet"] = false;
                                DR["coloractual"] = _DepositoCuentasECPNA_Colección._ColorActual;
                                DR["coloranterior"] = _DepositoCuentasECPNA_Colección._ColorAnterior;


                _dtDades.Rows.Add(DR);                
            }

            // Order matters: the annual data is loaded only after every line row exists, and
            // before ResolverFormulas runs over the full table.
            CargarDatosAnualesECPNA();

            ResolverFormulas();

            // When _dtDades ends with no rows, the projection is skipped and _DepositoCuentasECPNA
            // keeps its current list.
            if (_dtDades.Rows.Count > 0)
            {
                // Renames the working columns to the names passed to the
                // DepositoCuentas_ECPNA(DataRow) constructor, for example empresa to codigo, clau
                // to codigodis, actual to ejercicio and anterior to ejercicioa. Field<decimal> and
                // Field<bool> throw on DBNull, so actual, anterior, fet and both color columns
                // must hold values in every row by this point.
                DataTable Dades = (from a in _dtDades.AsEnumerable()
                               select new
                               {
                                    codigo = a.Field<string>("empresa"),
                                    codigodis = a.Field<string>("clau"),
                                    definicion = a.Field<string>("definicio"),
                                    codigodc = a.Field<string>("codigodc"),
                                    codigois = a.Field<string>("codigois"),
                                    memoria = a.Field<string>("notas"),
                                    ejercicio = a.Field<decimal>("actual"),               
                                    ejercicioa = a.Field<decimal>("anterior"),                                    
                                    fc = a.Field<string>("fc"),
                                    fet = a.Field<bool>("fet"),
                                    pare = a.Field<string>("pare"),
                                    ap = a.Field<string>("ap"),
                                    coloractual = a.Field<bool>("coloractual"),
                                    coloranterior = a.Field<bool>("coloranterior")
                               }).__CopyToDataTable();


                // Each row of the projected table becomes one new line object, in the table's row
                // order.
                List<DepositoCuentas_ECPNA> LECPNA = new List<DepositoCuentas_ECPNA>();
                        foreach (DataRow Registre in Dades.Rows)
                        {

                            DepositoCuentas_ECPNA _DepositoCuentasECPNA_Colección = new DepositoCuentas_ECPNA(Registre);
                            LECPNA.Add(_DepositoCuentasECPNA_Colección);
                        }
                // The field now refers to a new BindingList built from these objects; the previous
                // list is not modified.
                _DepositoCuentasECPNA = new BindingList<DepositoCuentas_ECPNA>(LECPNA.ToList());
            }


        }
        
        /// <summary>
        /// Rewrites the stored ECPNB cells for _Codigo: every DC_ECPNB row with that codigo is
        /// deleted, then each line in the bound list is saved again. Returns true in every case.
        /// With a null list, nothing is deleted or saved.
        /// </summary>
        public bool _SaveDepositoCuentasECPNB()
        {
            if (_DepositoCuentasECPNB != null)
            {               
                // Deleting first means a line no longer in the list also leaves storage, since
                // only lines still in the list are written back.
                DB.SQLExec(" DELETE  FROM " + DB.SQLDatabase("GESTION", "DC_ECPNB") + " WHERE codigo = " + DB.SQLString(_Codigo));

                foreach (DepositoCuentas_ECPNB _DepositoCuentasECPNB_Colección in this._DepositoCuentasECPNB)
                {
                    // All twelve color flags, slots 0 to 11, are cleared on each object before it
                    // is saved, so color marks do not survive this call.
                    _DepositoCuentasECPNB_Colección._ColorColumna0 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna1 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna2 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna3 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna4 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna5 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna6 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna7 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna8 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna9 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna10 = false;
                    _DepositoCuentasECPNB_Colección._ColorColumna11 = false;

                      _DepositoCuentasECPNB_Colección._Save();
                    
                }


            }
            return true;
        }

        /// <summary>
        /// Loads the ECPNB lines for _Codigo into _DepositoCuentasECPNB and always returns true.
        /// Stored cells come from DC_ECPNB; when there are none, a zero-filled template is built
        /// from the ANUALES line and column definitions and saved at once. Either result holds one
        /// row per line and column, which the loop pivots into one object per line.
        /// </summary>
        public bool _LoadDepositoCuentasECPNB()
        {            
            _PbColumna = "C";

            // counter tracks which column slot the next row of the current line fills; it is reset
            // to 1 whenever a new line code appears.
            int counter = 0;
            // Set when the template query is used, so the pivoted lines are saved before
            // returning.
            bool dadesDc_ECPNB = false;
            DataTable dtDades = new DataTable();

            // Stored cells are DC_ECPNB rows for _Codigo whose codfila is a line definition (pb T)
            // of the file _Fitxer_ECPNB, whose ECPN entry has tipo T and matches _Tipo_Informe.
            // Rows come in line position order, with memoria empty and color false in every row.
            DB.SQLExec(" SELECT a.codigo, a.codfila as codigodis, b.definicio AS definicion, a.codigodc, a.codigois, a.codcolum as columna, '' as memoria,  a.importe as saldo, b.fc, b.fet, b.pare, b.ap, b.descripcion, cast(0 as bit) as color  FROM " + DB.SQLDatabase("GESTION", "DC_ECPNB") + " a  " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " b ON a.codfila = b.clau AND b.pb = 'T'  " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND c.tipo = 'T'  AND c.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND b.fitxer = " + DB.SQLString(_Fitxer_ECPNB) +
                       " WHERE a.codigo = " + DB.SQLString(_Codigo) + " ORDER BY b.posicion ", ref dtDades);

            // No stored cell exists for this code and file, so the template is built instead, with
            // saldo 0.00 in every cell.
            if (dtDades.Rows.Count == 0)
            {
              dadesDc_ECPNB = true;

              // The two ANUALES joins pair each line definition (pb T) with each column definition
              // (pb C) of the same file, giving lines times columns rows; for example, 5 lines and
              // 3 columns give 15 rows. ANUALES_IS supplies codigois for a line and column pair,
              // and COALESCE turns a missing match into an empty string.
              DB.SQLExec(
                    " SELECT " + DB.SQLString(_Codigo) + " AS codigo, a.clau AS codigodis, a.definicio AS definicion, a.codigodc, COALESCE(d.codigois,'') AS codigois, c.clau as columna, '' AS memoria,  0.00 AS saldo, a.fc, a.fet, a.pare, a.ap, a.descripcion, cast(0 as bit) as color " +
                    "   FROM " + DB.SQLDatabase("GESTION", "ECPN")+ " b  " +                       
                    "  INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " a ON b.codigo = a.fitxer AND b.tipo = a.pb AND a.pb = 'T'  " +
                    "  INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " c  ON b.codigo = c.fitxer AND c.pb = 'C' " +
                    "  LEFT JOIN " + DB.SQLDatabase("GESTION", "ANUALES_IS") + " d ON b.codigo = d.fitxer AND b.tipo = d.pb AND a.clau = d.clau AND c.clau = d.columna " +
                    " WHERE b.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND a.fitxer = " + DB.SQLString(_Fitxer_ECPNB) + " ORDER BY a.posicion ", ref dtDades);
            }

            // Codigo holds the line codes already seen, in the same order as LECPNB, so an index
            // found in one is valid in the other.
            List<string> Codigo = new List<string>();
            List<DepositoCuentas_ECPNB> LECPNB = new List<DepositoCuentas_ECPNB>();
                foreach (DataRow Registre in dtDades.Rows)
                {
                    // An object is built for every row, but only the one from a line's first row
                    // is kept.
                    DepositoCuentas_ECPNB _DepositoCuentasECPNB_Colección = new DepositoCuentas_ECPNB(Registre, false);                    
                    int index = Codigo.IndexOf(Convert.ToString(Registre["codigodis"]));
                    // A line's first row goes to the new object through its constructor, and the
                    // following rows of that line fill slots 1 to 11. Example: rows A, B and C of
                    // line X create the object from A, set slot 1 from B (counter goes from 1 to
                    // 2), then slot 2 from C (counter goes from 2 to 3).
                    if (index < 0)
                    {
                        LECPNB.Add(_DepositoCuentasECPNB_Colección);
                        Codigo.Add(Convert.ToString(Registre["codigodis"]));
                        counter = 1;
                    }
                    else
                    {
                        // The slot number comes from counter, not from index, and any new code
                        // resets counter to 1, so the rows of one line must arrive one after
                        // another. A thirteenth or later row of a line matches no case and sets
                        // nothing, though counter still increments.
                        switch (counter)
                        {
                            case 1:
                                LECPNB[index]._CodigoColumna1 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades1 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna1 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna1 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 2:
                                LECPNB[index]._CodigoColumna2 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades2 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna2 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna2 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 3:
                                LECPNB[index]._CodigoColumna3 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades3 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna3 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna3 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 4:
                                LECPNB[index]._CodigoColumna4 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades4 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna4 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna4 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 5:
                                LECPNB[index]._CodigoColumna5 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades5 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna5 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna5 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 6:
                                LECPNB[index]._CodigoColumna6 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades6 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna6 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna6 = Convert.ToBoolean(Registre["color"]);
                                break;                            
                            case 7:
                                LECPNB[index]._CodigoColumna7 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades7 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna7 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna7 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 8:
                                LECPNB[index]._CodigoColumna8 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades8 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna8 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna8 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 9:
                                LECPNB[index]._CodigoColumna9 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades9 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna9 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna9 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 10:
                                LECPNB[index]._CodigoColumna10 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades10 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna10 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna10 = Convert.ToBoolean(Registre["color"]);
                                break;
                            case 11:
                                LECPNB[index]._CodigoColumna11 = Convert.ToString(Registre["columna"]);
                                LECPNB[index]._CodigoImpuestoSociedades11 = Convert.ToString(Registre["codigois"]);
                                LECPNB[index]._SaldoColumna11 = Convert.ToDecimal(Registre["saldo"]);
                                LECPNB[index]._ColorColumna11 = Convert.ToBoolean(Registre["color"]);
                                break;
                        }
                        counter++;
                    }

                }
                // The bound list gets one object per distinct line code, in the order each code
                // was first seen.
                _DepositoCuentasECPNB = new BindingList<DepositoCuentas_ECPNB>(LECPNB.ToList());

                // Only template lines are saved here; stored data is not rewritten on load. Once
                // the template is saved, the next load takes the stored-cells query.
                if (dadesDc_ECPNB)
                {
                    _SaveDepositoCuentasECPNB();
                }

                // Posar text descripció amb espais en funció del nivell.
                IndentDescriptionECPNB();

                // Càrrega de dades pel càlcul de les formules.
                CargarDatosAnualesECPNB();

                return true;
      }

        /// <summary>
        /// Deletes every stored ECPNB cell for _Codigo, then sets _Fitxer_ECPNB from
        /// ComprobarTipoInforme. After this, the next _LoadDepositoCuentasECPNB finds no stored
        /// cells and builds and saves a zero template for the file chosen here.
        /// </summary>
        public void ForzarBorradoBalanceECPNB()
        {            
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "DC_ECPNB") + " WHERE codigo = " + DB.SQLString(_Codigo));
            _Fitxer_ECPNB = ComprobarTipoInforme();
        }
        /// <summary>
        /// Fills three tables filtered by _Tipo_Informe and _Fitxer_ECPNB: _dtAnuales with the line
        /// definitions, _dtColumnas with the column definitions and _dtAnualesIS with codigois for
        /// each line and column pair. _LoadDepositoCuentasECPNB calls it last, after the lines are
        /// bound.
        /// </summary>
        internal void CargarDatosAnualesECPNB()
        {
            _PbColumna = "C";
            // Line definitions (pb T) in position order, with coloractual and coloranterior added
            // as false for every row.
            DB.SQLExec(
                       "SELECT b.*, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior  FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND b.pb = c.tipo AND c.tipo = 'T' " +
                       " WHERE c.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND b.fitxer = " + DB.SQLString(_Fitxer_ECPNB) + " ORDER BY b.posicion ", ref _dtAnuales);

            // Column definitions (pb C) in position order; VALORACT and VALORANT start at 0.0 for
            // every column.
            DB.SQLExec(
                       "SELECT b.CLAU, b.DEFINICIO, b.DESCRIPCION, 0.0 AS VALORACT, 0.0 AS VALORANT, b.FC, b.ACTUAL, b.ANTERIOR, b.CONDICION, b.AP, b.GF, b.NOTAS FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND b.pb = 'C' AND c.tipo = 'T' " +
                       " WHERE c.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND b.fitxer = " + DB.SQLString(_Fitxer_ECPNB) + " ORDER BY b.posicion ", ref _dtColumnas);

            // Line and column pairs with their codigois, ordered by CLAU and then COLUMNA.
            DB.SQLExec(
                       "SELECT b.CLAU, b.COLUMNA, b.CODIGOIS FROM " + DB.SQLDatabase("GESTION", "ANUALES_IS") + " b " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND c.tipo = 'T' " +
                       " WHERE c.t_informe = " + DB.SQLString(_Tipo_Informe) + " AND b.fitxer = " + DB.SQLString(_Fitxer_ECPNB) + " ORDER BY b.CLAU, b.COLUMNA ", ref _dtAnualesIS);
        }
              #endregion "METODOS"

    }

}
