/*
 * Edits the A1 sheet of a DepositoCuentas maintenance object. Two numeric pairs, closing balance
 * and shares for the preceding and current year, are bound to the object's _DepositoCuentasA1
 * part. A grid is attached to its _DepositoCuentasA1D part and limited to 56 rows. The full
 * constructor must store the object before constructorVarios reads it. _Binding and _Cancelar only
 * work once constructorVarios has cached _oDepositoCuentasA1.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasAutocarteraA1 : PaginaManteBase, ITabMante

    {
        // ****************************************************************
        // Propiedades privadas
        DepositoCuentasA1 _oDepositoCuentasA1;

        // Propiedades públicas
        public DepositoCuentas _oDeposito
        {
            get { return (DepositoCuentas)_ewMante; }
        }

        // ****************************************************************
        //  Constructores
        public DepositoCuentasAutocarteraA1()
        {
            InitializeComponent();
        }

        public DepositoCuentasAutocarteraA1(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();

                // Must be set before constructorVarios, which casts _ewMante to DepositoCuentas;
                // passing any other ewMante type throws InvalidCastException there.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                constructorVarios();
            }
        }

        // ****************************************************************
        // Métodos públicos

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtSaldoAnt.ReadOnly = llReadOnlyPaginas;
            txtSaldo.ReadOnly = llReadOnlyPaginas;
            txtAccionesAnt.ReadOnly = llReadOnlyPaginas;
            txtAcciones.ReadOnly = llReadOnlyPaginas;

            mtgConcepto._ReadOnly = llReadOnlyPaginas;

        }

        public override void _Binding()
        {
            // Bindeamos los controles con las propiedades de la DepositoCuentasA1
            bindearControlPropiedadMante(txtSaldoAnt, _oDepositoCuentasA1, "Value", "_SaldoA");
            // The Ant controls in the preceding-year panel map to _SaldoA and _AccionesA, and the
            // others to _Saldo and _Acciones. When the page is built with the parameterless
            // constructor, _oDepositoCuentasA1 is still null here.
            bindearControlPropiedadMante(txtSaldo, _oDepositoCuentasA1, "Value", "_Saldo");
            bindearControlPropiedadMante(txtAccionesAnt, _oDepositoCuentasA1, "Value", "_AccionesA");
            bindearControlPropiedadMante(txtAcciones, _oDepositoCuentasA1, "Value", "_Acciones");

        }

        //****************************************************************
        // Métodos privados
        private void constructorVarios()
        {
            // Controles de los mantes

            _oDepositoCuentasA1 = ((DepositoCuentas)_ewMante)._DepositoCuentasA1;

            DepositoCuentas.DepositoCuentasA1D _oDepositoCuentasA1D = _oDeposito._DepositoCuentasA1D;

            // The grid is assigned only when none is set yet. If several pages share one
            // DepositoCuentas, the first one built keeps its grid and later ones leave it alone.
            if (_oDepositoCuentasA1D._Grid == null)
            {
                _oDepositoCuentasA1D._Grid = mtgConcepto;
            }


            mtgConcepto._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Every new or inserted row first passes through MtgConcepto__Row_New_Before, which
            // can veto it through tlOk.
            mtgConcepto._Row_New_Before += new brinoria.objetos.UserControls.Mantegrid._Row_New_Before_Handler(MtgConcepto__Row_New_Before);
        }

        private void MtgConcepto__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            //si el número de registros llega a 56 no se puede añadir más.
            if (mtgConcepto._Grid.Rows.Count>= 56)
            {
                // With 55 rows the add goes ahead. At 56 or more the user is warned and tlOk comes
                // back false.
                FUNCTIONS._MessageBox("No se pueden añadir más de 56 registros en este apartado.", "Hoja A1",
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
                return;
            }
        }

        public void _Cancelar()
        {
            _oDepositoCuentasA1._Cancel();
            // Rebinding after _Cancel makes the four numeric controls show the object's current
            // values again.
            _Binding();
        }

        
        
    }
}
