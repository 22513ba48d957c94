/*
 * Shows the A2 sheet of a DepositoCuentas maintenance object as a single grid capped at 33 rows,
 * and answers a check sent by the owning frmDepositoCuentas form. constructorVarios attaches the
 * grid to the object's _DepositoCuentasA2 part, sizes two columns and subscribes this page to the
 * form as an observer. Each ComprobacionDatosA2 the form then pushes through OnNext is answered by
 * asking the user to confirm when the grid is empty.
 */
using System;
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
    public partial class DepositoCuentasAutocarteraA2 : PaginaManteBase, ITabMante, IObserver<ComprobacionDatosA2>
    {

        // Propiedades publicas
        public DepositoCuentas _oDeposito
        {
            get { return (DepositoCuentas)_ewMante; }
        }
        
        //Constructores
        public DepositoCuentasAutocarteraA2()
        {
            InitializeComponent();
        }

        public DepositoCuentasAutocarteraA2(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();

                // Both are set before constructorVarios, which reads them. loForm must be a
                // frmDepositoCuentas because the subscription casts it; the default null fails at
                // that call.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                constructorVarios();
            }
        }


        // ****************************************************************
        // Métodos públicos

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgHojaA2._ReadOnly = llReadOnlyPaginas;
        }
        
        public override void _Binding()
        {

            // This page has no fields of its own to bind, since it holds only the grid.
            base._Binding();
        }

        //****************************************************************
        // Métodos privados
        private void constructorVarios()
        {
            // Controles de los mantes

            DepositoCuentas.DepositoCuentasA2 _oDepositoCuentaA2 = _oDeposito._DepositoCuentasA2;

            // Only an unset grid is replaced, so a grid that is already attached stays in place.
            if (_oDepositoCuentaA2._Grid == null)
                _oDepositoCuentaA2._Grid = mtgHojaA2;

            // Both columns must already exist under these names. The name indexer yields null for
            // a missing column, and setting its width would then throw.
            mtgHojaA2._Grid.Columns["_Fecha"].MinimumWidth = 200;
            mtgHojaA2._Grid.Columns["_Fecha"].Width = 200;
            
            mtgHojaA2._Grid.Columns["_Transcripcion"].MinimumWidth = 805;
            mtgHojaA2._Grid.Columns["_Transcripcion"].Width = 805;

            // The subscription that follows hands this page to the form as an
            // IObserver<ComprobacionDatosA2>.
            mtgHojaA2._Row_New_Before += new Mantegrid._Row_New_Before_Handler(mtgHojaA2__Row_New_Before);

            ((frmDepositoCuentas)_oForm).Subscribe(this);
        }

        /// <summary>
        /// Este evento lo que hace es cuando el numero de registro llega a 33 que no te deje añadir más
        /// </summary>
        /// <param name="tlOk"></param>
        /// <param name="tlInsert"></param>
        private void mtgHojaA2__Row_New_Before(ref bool tlOk, bool tlInsert)
        {
            //si el número de registros llega a 33 no se puede añadir más.
            if (mtgHojaA2._Grid.Rows.Count >= 33)
            {
                    // At 33 rows or more the add is refused with a warning and tlOk comes back
                    // false; at 32 rows it goes ahead.
                    FUNCTIONS._MessageBox("No se pueden añadir más de 33 registros en este apartado.", "Hoja A2",
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tlOk = false;
                return;
            }


        }


        public void OnNext(ComprobacionDatosA2 tcComprobacionA2)
        {
             // When the grid has rows, _RespuestaConfirmacion is left untouched, so it keeps
             // whatever value the sender gave it.
             if (this.mtgHojaA2._Grid.Rows.Count == 0)
             {
                // Answering No switches the form to the tpHojaA2 tab so the sheet can be filled
                // in, and reports false. Answering Yes reports true.
                if (FUNCTIONS._MessageBox("Para poder presentar datos de autocartera sin incidencias posteriores se debe completar la información correspondiente en la Hoja A2." +
                                          "¿Deseas continuar sin completar esta información?",
                                            "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ((frmDepositoCuentas)_oForm)._ActivarTabAutocartera("tpHojaA2");
                    tcComprobacionA2._RespuestaConfirmacion = false;
                    return;                    
                }                

                tcComprobacionA2._RespuestaConfirmacion = true;
              }

        }

        /// <summary>
        /// Errors and completion notices from the form are ignored.
        /// </summary>
        public void OnError(Exception error)
        {
        }
        public void OnCompleted()
        {
            
        }
    }

    

}
