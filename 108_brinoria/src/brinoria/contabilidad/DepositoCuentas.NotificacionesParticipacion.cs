/*
 * Keeps a grid of participation notices for one company, stored in table dc_a7 of the Gestion
 * database and ordered by line. Each line names the notifying company and gives the communication
 * date, the percentage held, the reduction date and the later percentage. DepositoCuentasA7
 * defines these columns in CrearEstructura, and its two-part key in Clave pairs the company with
 * the line number. On _Load it copies the company from the principal DepositoCuentas before
 * calling the base load. HojaA7 is the bound row type, and new grid rows get today in both date
 * columns through the handler added in _Configurar_Grid.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas
    {
        public class DepositoCuentasA7 : brinoria.ewbase.ewManteTRel<DepositoCuentasA7.HojaA7, DepositoCuentasA7.Clave>
        {
            public DepositoCuentasA7()
            {
                CrearEstructura();
            }

            public DepositoCuentasA7(string tcCodigoEmpresa)
            {
                // Replaced by the principal's _Codigo as soon as _Load runs with a principal
                // attached.
                _Claves._Empresa._Valor = tcCodigoEmpresa;
                CrearEstructura();
            }

            public override void _Load()
            {
                // Without a principal nothing loads. A principal that is not a DepositoCuentas
                // makes the cast throw InvalidCastException.
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((brinoria.contabilidad.DepositoCuentas)_ewMantePrincipal)._Codigo;
                    base._Load();
                }
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "dc_a7";
                _Condicion = "";
                _OrdenarPor = " linea ";

                // The pattern allows up to three integer digits and two decimals, while the range
                // limits values to 0–100. A value of 100.00 fits both, but 150.00 matches the
                // pattern and exceeds _Rango_Max.
                ewMascara oMascara = new ewMascara("999.99");
                oMascara._Rango_Min = 0.0m;
                oMascara._Rango_Max = 100.0m;

                _AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Sociedad", "Sociedad", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Sociedad comunicante", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_FechaCom", "Fechacom", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha comunicación", gridColumnsTypes.Fecha, null, 6);
                // _Participa and _Posterior receive the same oMascara instance, so any later
                // change to it would affect both columns.
                _AddCampoTRel("_Participa", "Participa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% participación", gridColumnsTypes.Número, oMascara, 0);
                _AddCampoTRel("_FechaRec", "Fecharec", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha reducción", gridColumnsTypes.Fecha, null, 6);
                _AddCampoTRel("_Posterior", "Posterior", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% posterior", gridColumnsTypes.Número, oMascara, 0);
            }

            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += _ManteGrid__DataSource_Row_New_Event1;
            }

            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                // Both dates start as today on a new row, so they are equal until edited.
                _CurrentItem._FechaCom = System.DateTime.Today;
                _CurrentItem._FechaRec = System.DateTime.Today;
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

            public class HojaA7 : brinoria.interficies.ILinTRel
            {
                public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
                public int _Linea { get => _nLinea; set => _nLinea = value; }
                private int _nLinea = 0;
                public string _Sociedad { get => _cSociedad; set => _cSociedad = value; }
                public System.DateTime _FechaCom { get => _dFechaCom; set => _dFechaCom = value; }
                /// <summary>
                /// _FechaCom and _FechaRec hold DateTime.MinValue until assigned, either by a load
                /// or by the new-row handler.
                /// </summary>
                private System.DateTime _dFechaCom = default;
                public decimal _Participa { get => _dParticipa; set => _dParticipa = value; }
                public System.DateTime _FechaRec { get => _dFechaRec; set => _dFechaRec = value; }
                private System.DateTime _dFechaRec = default;
                public decimal _Posterior { get => _dPosterior; set => _dPosterior = value; }

                public object _Parent
                {
                    get { return loParent; }
                    // Any object other than a DepositoCuentasA7 throws InvalidCastException; null
                    // passes.
                    set { loParent = (DepositoCuentas.DepositoCuentasA7)value; }
                }
                private DepositoCuentas.DepositoCuentasA7 loParent;

                public bool Fila_Plena() => true;

                private string _cEmpresa = "";
                private string _cSociedad = "";
                private decimal _dParticipa = 0.0m;
                private decimal _dPosterior = 0.0m;
            }
        }
    }
}
