/*
 * Hosts the "Hoja 7" grid page of a DepositoCuentas maintenance form. On construction it attaches
 * its grid to the deposit's A7 section unless one is already attached, sets fixed column widths
 * and hooks a handler that runs before each new row. That handler refuses rows beyond 33 and
 * otherwise asks every confirmation observer on the owning frmDepositoCuentas whether the row may
 * be added.
 */
using System.Data.SqlTypes;
using System.Windows.Forms;
using log4net;
using brinoria.formul.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasAutocarteraA7 : PaginaManteBase, interficies.ITabMante
    {
        public DepositoCuentas _oDeposito
        {
            get
            {
                // The cast throws InvalidCastException if _ewMante holds another ewMante type.
                return (DepositoCuentas)_ewMante;
            }
        }

        public DepositoCuentasAutocarteraA7()
        {
            InitializeComponent();
        }

        public DepositoCuentasAutocarteraA7(ewbase.ewMante toDepositoCuentas, formul.FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                eventosControles();
                // _ewMante must be set before constructorVarios, which reads the deposit through
                // _oDeposito.
                _ewMante = toDepositoCuentas;
                _oForm = loForm;

                constructorVarios();
            }
        }

        /// <summary>
        /// Bloquear controles
        /// </summary>
        /// <param name="llReadOnlyPaginas">Indicativo de solo lectura</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgHojaA7._ReadOnly = llReadOnlyPaginas;
        }

        #region Métodos privados

        private void constructorVarios()
        {
            
            var  loHojaA7 = _oDeposito._DepositoCuentasA7;
            
            #region PROPIEDADES CONTROLES
            //VOLCADO ATRIBUTOS A MANTEGRID - MEMOIZACIÓN
            if (loHojaA7._Grid == null)
            {
                //CONFIGURACIÓN DEL MANTEGRID
                loHojaA7._Grid = this.mtgHojaA7;
            }

            
            #endregion
            //Columna[0]-SOCIEDAD;
            mtgHojaA7._Grid.Columns["_Sociedad"].MinimumWidth = 305;
            mtgHojaA7._Grid.Columns["_Sociedad"].Width = 305;
            //Columna[1]- FECHA COMPROBACION
            mtgHojaA7._Grid.Columns["_FechaCom"].MinimumWidth = 150;
            mtgHojaA7._Grid.Columns["_FechaCom"].Width = 150;
            //Columna[2]-PARTICIPACION
            mtgHojaA7._Grid.Columns["_Participa"].MinimumWidth = 200;
            mtgHojaA7._Grid.Columns["_Participa"].Width = 200;
            //Columna[3]-FECHA REC
            mtgHojaA7._Grid.Columns["_FechaRec"].MinimumWidth = 150;
            mtgHojaA7._Grid.Columns["_FechaRec"].Width = 150;
            //Columna[4]-MOVIMIENTOS POSTERIORES
            mtgHojaA7._Grid.Columns["_Posterior"].MinimumWidth = 200;
            mtgHojaA7._Grid.Columns["_Posterior"].Width = 200;
            //EVENTOS
            this.mtgHojaA7._Row_New_Before += MtgHojaA7__Row_New_Before;
        }

        /// <summary>
        /// Evento antes de añadir nueva fila - max 33 registros
        /// </summary>
        /// <param name="tlOk"></param>
        /// <param name="tlInsert"></param>
        private void MtgHojaA7__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // With 33 rows present, the 34th is refused; rows up to 33 pass to the confirmation
            // check.
            if (this.mtgHojaA7._Grid.Rows.Count >= 33)
            {
                functions.FUNCTIONS._MessageBox("No se pueden añadir más de 33 registros en este apartado.", "Hoja A7", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);

                tlOk = false;
                return;
            }
            ComprobacionDatosA2 logComprobacion = new ComprobacionDatosA2(this);
            //SUPERVISAMOS LA CONFIRMACION DE COMPROBACION
            ((frmDepositoCuentas)_oForm)._lisObservadoresComprobacionDatosA2.ForEach(loEle => loEle.OnNext(logComprobacion));
            // All observers share one ComprobacionDatosA2, so the answer left after the last
            // observer decides whether the row is added.
            if (!logComprobacion._RespuestaConfirmacion) tlOk = false; 

        }

        #endregion
    }
}
