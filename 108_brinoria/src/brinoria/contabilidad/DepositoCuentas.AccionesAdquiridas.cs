/*
 * Keeps a grid of dated lines recording numbers of shares for one company. The lines are stored in
 * table dc_a6 of the Gestion database and ordered by the line column. DepositoCuentasA6 builds its
 * column layout in CrearEstructura from either constructor and works against the two-part key in
 * Clave. On _Load it takes the company from the principal DepositoCuentas maintenance and then
 * hands over to the base load. HojaA6 is the row object the grid binds to, and each new grid row
 * gets today's date through the handler wired in _Configurar_Grid.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas
    {
        public class DepositoCuentasA6 : brinoria.ewbase.ewManteTRel<DepositoCuentasA6.HojaA6, DepositoCuentasA6.Clave>
        {
            public DepositoCuentasA6()
            {
                CrearEstructura();
            }

            public DepositoCuentasA6(string tcCodigoEmpresa)
            {
                // The company key is set before CrearEstructura runs, but _Load replaces it with
                // the principal's _Codigo whenever a principal is attached.
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                CrearEstructura();
            }

            public override void _Load()
            {
                // With no principal maintenance attached nothing is loaded, not even the base
                // load. The cast below throws InvalidCastException if the principal is not a
                // DepositoCuentas.
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((brinoria.contabilidad.DepositoCuentas)_ewMantePrincipal)._Codigo;
                    base._Load();
                }
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "dc_a6";
                _Condicion = "";
                _OrdenarPor = " linea ";

                // The pattern's nine digits top out at 999,999,999, which still fits the int
                // behind _Acciones, since int.MaxValue is 2,147,483,647.
                ewMascara oMascara = new ewMascara("999999999");
                oMascara._Mascara_Net = "#";

                // Company and line are hidden and not editable, but they are marked updatable, so
                // their key values go along with each row.
                _AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6);
                _AddCampoTRel("_Descripcion", "Descripci", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Descripción del negocio", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Acciones", "Acciones", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Número de acciones adquiridas", gridColumnsTypes.Entero, oMascara, 0);
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += _ManteGrid__DataSource_Row_New_Event1;
            }

            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                // Only the date gets a default on a new row; description stays "" and shares stay
                // 0 from the HojaA6 field initialisers.
                _CurrentItem._Fecha = System.DateTime.Today;
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            public class HojaA6 : brinoria.interficies.ILinTRel
            {
                public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
                public int _Linea { get => _nLinea; set => _nLinea = value; }
                private int _nLinea = 0;
                public System.DateTime _Fecha { get => _dFecha; set => _dFecha = value; }
                private System.DateTime _dFecha = default;
                public string _Descripcion { get => _cDescripcion; set => _cDescripcion = value; }
                public int _Acciones { get => _dAcciones; set => _dAcciones = value; }
                private int _dAcciones;

                public object _Parent
                {
                    get { return loParent; }
                    // Any object other than a DepositoCuentasA6 throws InvalidCastException here;
                    // null is accepted.
                    set { loParent = (DepositoCuentas.DepositoCuentasA6)value; }
                }
                private DepositoCuentas.DepositoCuentasA6 loParent;

                public bool Fila_Plena() => true;

                private string _cEmpresa = "";
                private string _cDescripcion = "";
            }
        }
    }
}
