/*
 * Builds the SQL INSERT that records one serial-number movement in the HISSERIE history table and
 * returns it as text without running it. Number, client, company and document date come from the
 * explicit arguments when given, otherwise from the current document line _oDocLin. A "SERVICE"
 * document takes its date from a new Services object keyed by company, letter and number; any
 * other document takes it from the line's sales document. As a side effect, the resolved client is
 * stored back into the cliente member.
 */
using System;


using brinoria.serie;
using brinoria.db;
using brinoria.@global;

using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        /// <summary>
        /// Función interna que inserta en la tabla de repercusiones, si es MODELO Va con la misma serie, y si es serie Va en blanco
        /// </summary>
        /// <param name="tcDocumento">Documento al que afecta el movimiento</param>
        /// <param name="tcMovimiento">Se registra el movimiento correspondiente</param>
        /// <param name="tnCoste">Parametro para registrar el coste en el momento que se ejecuta</param>
        /// <param name="tnPrecio">Parametro para registrar el precio en el momento que se ejecuta</param>
        /// <param name="tcObserva">Registra información adicional en el campo observ</param>
        /// <returns></returns>
        protected string QueryInsertarHisserieServices(string tcDocumento, string tcMovimiento, decimal tnCoste, decimal tnPrecio, string tcObserva, bool ignorarRegistro = false, string tcEmpresa = "", string lcNumero = "")
        {
            string lcCliente = "";
            string EmpresaActiva = "";

            // The reflection check makes a line type without a _Letra property give an empty
            // letter instead of failing.
            string lcLetra = (_oDocLin != null && _oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null ? _oDocLin._Letra : "");

            // This assigns the member, not a local, so a client found on the line stays set for
            // later calls; a non-blank client already there is kept.
            cliente = (!String.IsNullOrWhiteSpace(cliente) ? cliente : (_oDocLin != null && _oDocLin.GetType().GetProperty("_Cliente") != null ? _oDocLin._Cliente : ""));

            EmpresaActiva = (String.IsNullOrWhiteSpace(tcEmpresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim() : tcEmpresa);

            DateTime? ld_Fecha = null;

            if (tcDocumento == "SERVICE")
            {
                // The number is right-aligned to 10 characters before the letter is appended, e.g.
                // "123" with letter "A" gives seven spaces, "123A".
                lcNumero = (!String.IsNullOrWhiteSpace(lcNumero) ? lcNumero : (_oDocLin != null ? _oDocLin._Numero.ToString() : "")).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
                lcCliente = cliente.ToString().Trim();

                EmpresaActiva = (!String.IsNullOrWhiteSpace(tcEmpresa) ? tcEmpresa : (_oDocLin != null ? _oDocLin._Empresa : ""));

                Documentos.Services dbServices = new Documentos.Services();

                dbServices._Empresa = EmpresaActiva;
                // Uses the last two characters of the composed number, e.g. "3A" for the example
                // above; a number of one character or less gives an empty letter.
                dbServices._Letra = lcNumero.Length > 1 ? lcNumero.Substring(lcNumero.Length - 2) : "";
                dbServices._Numero = lcNumero.TrimEnd().PadLeft(10);

                // FECHADOC for a service is whatever _Fecha holds once company, letter and number
                // are set.
                ld_Fecha = dbServices._Fecha;
            }
            else 
            {
                lcNumero = (!String.IsNullOrWhiteSpace(lcNumero) ? lcNumero : (_oDocLin != null ? _oDocLin._Numero.ToString() : "")).TrimEnd().PadLeft(10) + lcLetra.ToString().Trim();
                lcCliente = cliente.ToString().Trim();

                EmpresaActiva = (!String.IsNullOrWhiteSpace(tcEmpresa) ? tcEmpresa : (_oDocLin != null ? _oDocLin._Empresa : ""));

                try
                {
                    // DocVenta is read only when the line type has that property and it is set;
                    // otherwise the date stays null.
                    if (_oDocLin != null && _oDocLin.GetType().GetProperty("DocVenta") != null && _oDocLin.DocVenta != null)
                    {
                        ld_Fecha = _oDocLin.DocVenta._Fecha;
                    }
                }
                catch (Exception ex)
                {
                    // A failure reading the date is logged and the insert is still built, with a
                    // null FECHADOC.
                    DB.Registrar_Error(ex);
                }
            }

            // The serie goes into SERIE for a normal serie and into MODELO for a model, with the
            // other column empty. FECHA and HORA use the current culture's short date and long
            // time.
            return ExtensionesSerie.__ToConcatenableQuery((@"INSERT INTO " + DB.SQLDatabase("COMUNES", "HISSERIE") + @"  (SERIE,FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,EMPRESA,ALMACEN,MODELO, IGNORAR, FECHADOC) Values(" +
                (_Modelo == false ? DB.SQLString(_Serie, 0) : DB.SQLString("", 0)) + ", " +
                DB.SQLString(DateTime.Now.ToString("d")) + ", " +
                DB.SQLString(DateTime.Now.ToString("T")) + ", " +
                DB.SQLString(tcDocumento, 0) + ", " +
                DB.SQLString(lcNumero, 0) + " , " +
                DB.SQLString(lcCliente, 0) + ", " +
                DB.SQLString(tcMovimiento, 0) + ", " +
                DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper(), 0) + ", " +
                DB.SQLString(tnCoste, 0) + ", " +
                DB.SQLString(tnPrecio, 0) + ", " +
                DB.SQLString(tcObserva, 0) + ", " +
                DB.SQLString(Environment.MachineName.Trim().ToUpper(), 0) + ", " +
                DB.SQLString(EmpresaActiva, 0) + ", " +
                DB.SQLString(GetAlmacen(), 0) + ", " +
                (_Modelo == true ? DB.SQLString(_Serie, 0) : DB.SQLString("", 0)) + ", " +
                (ignorarRegistro == true ? " CAST(1 as BIT) " : " CAST(0 as BIT) ") + @", " +
                DB.SQLString(ld_Fecha, 0) + ")"));
        }
    }
}
