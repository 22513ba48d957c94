using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// Clase para <see cref="IDesgloseCobrosEnMetalico"/>
    /// </summary>
    public class DesgloseCobrosEnMetalico : brinoria.interficies.IDesgloseCobrosEnMetalico, IDisposable
    {
        #region PROPIEDADES IDesgloseCobrosEnMetalico

        /// <summary>
        /// Interfaz para metálico
        /// </summary>
        private brinoria.interficies.IMetalico _oMetalico;

        /// <summary>
        /// Variable <see cref="List{T}"/> con la lista de DatosCobrosMetalicoAsientosPrevisiones (asiento y previsiones)
        /// </summary>
        private List<brinoria.interficies.IDatosCobroEnMetalico> _lstCobrosMetalicoAsientosPrevisiones;

        /// <summary>
        /// Variable para importe
        /// </summary>
        private decimal _nImporte;

        /// <summary>
        /// Variable para el metalico valido
        /// </summary>
        private bool _lMetalicoValido;

        /// <summary>
        /// Variable para metálico válido
        /// </summary>
        protected internal bool _AvisoMetalicoValido { get { return _lMetalicoValido && _Lineas.Count == 0; } }

        /// <summary>
        /// Propiedad para la variable _empresa
        /// </summary>
        public string _Empresa { get { return _cEmpresa; } set { _cEmpresa = value; } }

        /// <summary>
        /// Propiedad para la variable _cAsi
        /// </summary>
        public string _Asi { get { return _cAsi; } set { _cAsi = value; } }

        /// <summary>
        /// Variable de guid
        /// </summary>
        public string _Guid { get { return _cGuid; } set { _cGuid = value; } }

        /// <summary>
        /// Propiedad para la variable _import
        /// </summary>
        public decimal _Importe { get { return _nImporte; } }

        /// <summary>
        /// variable de lineas
        /// </summary>
        public BindingList<brinoria.interficies.ILineaDesgloseCobroEnMetalico> _Lineas { get { return _lstLineas; } set { _lstLineas = value; } }

        #endregion

        #region VARIABLES
        /// <summary>
        /// Variable empresa
        /// </summary>
        private string _cEmpresa = string.Empty;

        /// <summary>
        /// Variable _cAsi
        /// </summary>
        private string _cAsi = string.Empty;

        /// <summary>
        /// Variable de GUID
        /// </summary>
        private string _cGuid = string.Empty;

        /// <summary>
        /// Variable para list de <see cref="BindingList{T}"/>
        /// </summary>
        private BindingList<brinoria.interficies.ILineaDesgloseCobroEnMetalico> _lstLineas = new BindingList<brinoria.interficies.ILineaDesgloseCobroEnMetalico>();

        /// <summary>
        /// variable para usuario
        /// </summary>
        private string _cUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario"));

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DesgloseCobrosEnMetalico() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toMetalico"></param>
        /// <param name="tdtDesglose"></param>
        /// <param name="tlAddNIFS"></param>
        public DesgloseCobrosEnMetalico(brinoria.interficies.IMetalico toMetalico, DataTable tdtDesglose, bool tlAddNIFS): this()
        {
            _oMetalico = toMetalico;

            // The interface is cast to the concrete Metalico, so any other IMetalico
            // implementation throws here.
            var loMetalico = (Metalico)_oMetalico;

            _nImporte = loMetalico._ImporteCobrosAsiento;

            _lstCobrosMetalicoAsientosPrevisiones = loMetalico._CobrosMetalicoAsientosPrevisiones;

            ConstructorPrivado(tdtDesglose, tlAddNIFS);
        }

        #region METODOS IDesgloseCobrosEnMetalico

        /// <summary>
        /// Metodo para Constructor
        /// </summary>
        /// <param name="tdtDesglose"></param>
        /// <param name="tlAddNIFS"></param>
        private void ConstructorPrivado(DataTable tdtDesglose, bool tlAddNIFS)
        {
            AsignarClaves(tdtDesglose, _lstCobrosMetalicoAsientosPrevisiones);

            tdtDesglose.AsEnumerable().ToList().ForEach(m =>
            {
                _Lineas.Add(new LineaDesgloseCobroEnMetalico(this, m));
            });

            // When NIFs are preloaded here, _lMetalicoValido stays false, so _AddLinea will not
            // preload them a second time.
            if (tlAddNIFS)
            {
                AddNIFS();
                return;
            }

            _lMetalicoValido = true;
        }

        /// <summary>
        /// Validar el nif
        /// </summary>
        /// <param name="tcNIF"></param>
        /// <returns>Boolean</returns>
        protected internal bool _ValidarNIF(string tcNIF)
        {
            _oMetalico._Mensaje_Error = string.Empty;

            var tlstCobrosMetalicoAsientosPrevisiones = _lstCobrosMetalicoAsientosPrevisiones.AsEnumerable().Where(val => val._NIF == tcNIF).ToList();

            // The list returned by ToList is never null, so this check comes down to "no
            // collection in the entry has this NIF".
            if (tlstCobrosMetalicoAsientosPrevisiones != null && tlstCobrosMetalicoAsientosPrevisiones.Count == 0)
            {
                _oMetalico._Mensaje_Error = $"No existe ningún cliente en el asiento con el NIF {tcNIF}.";

                return false;
            }

            return true;
        }

        /// <summary>
        /// Validación 
        /// </summary>
        /// <returns>Boolean</returns>
        public bool _Valid()
        {
            // Only lines that have a NIF, a fiscal year and a non-zero amount count toward the
            // total compared with the entry.
            var lnDesgloseImporte = _Lineas.AsEnumerable().Where(l => !string.IsNullOrWhiteSpace(l._NIF) && !string.IsNullOrWhiteSpace(l._Ejercicio) && l._Importe != 0)
                    .Sum(s => s._Importe);

            // The mismatch question only appears when the valid lines add up to something other
            // than zero and a form is attached. Example: entry total 1000 and lines of 600 and 300
            // give 900, so the user is asked; if every line is 0 or incomplete, the sum is 0 and
            // no question is shown.
            if ((lnDesgloseImporte != 0 && _nImporte != lnDesgloseImporte) && ((Metalico)_oMetalico)._Form != null)
            {
                ewbase.ewMascara moMascara = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));

                if (DialogResult.No == functions.FUNCTIONS._MessageBox($"El importe de cobros en metálico {_nImporte.ToString(moMascara._Mascara_Net)} del asiento, no coincide con el importe {lnDesgloseImporte.ToString(moMascara._Mascara_Net)} del desglose de los cobros en metálico.{Environment.NewLine}{Environment.NewLine}¿Desea continuar?"
                    , "Desglose de cobros en metálico", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Metodo para guardar
        /// </summary>
        /// <returns></returns>
        public bool _Save()
        {
            bool tlResultado = true;

            _oMetalico._Mensaje_Error = string.Empty;

            var loSQLInstruction = new System.Text.StringBuilder();

            // Every line appends its own statement to one buffer, and the whole batch runs in a
            // single SQLExec call; if nothing was appended, no call is made and the result stays
            // true.
            _Lineas.AsEnumerable().ToList().ForEach(lin => { Save(lin, ref loSQLInstruction); });

            if (!string.IsNullOrWhiteSpace(loSQLInstruction.ToString()))
            {
                tlResultado = db.DB.SQLExec(loSQLInstruction.ToString());
            }

            if (!tlResultado)
            {
                MensajeError($"Se ha producido un error al actualizar el desglose de cobros en metálico.{Environment.NewLine}{db.DB.Error_Message}");
            }

            loSQLInstruction = null;

            return tlResultado;
        }

        /// <summary>
        /// Metodo para añadir una linea
        /// </summary>
        /// <returns></returns>
        public bool _AddLinea()
        {
            bool tlResultado = true;

            int tnCount = _Lineas.Count;

            // si hay alguna línea anterior con NIF o ejercicio vacío o donde el importe sea 0 no añadir
            if (tnCount > 0)
            {
                // A new line is refused while any existing line is still missing its NIF or fiscal
                // year or has a zero amount, so at most one incomplete line exists at a time.
                var tlstLinea = _Lineas.AsEnumerable().ToList().Where(lin => string.IsNullOrWhiteSpace(lin._NIF) || string.IsNullOrWhiteSpace(lin._Ejercicio) || lin._Importe == 0).ToList();

                tlResultado = tlstLinea != null && tlstLinea.Count == 0;
            }

            if (tlResultado)
            {
                // si hay 0 lineas en el control (*1) y hay asientos con nifs validos (*2)
                if (tnCount == 0 && _lMetalicoValido)
                {
                    AddNIFS();
                }
                else
                {
                    _Lineas.Add(new LineaDesgloseCobroEnMetalico(this));
                }
            }

            return tlResultado;
        }

        /// <summary>
        /// Metodo para eliminar la instrucción (GENERAL).
        /// </summary>
        /// <returns>Boolean</returns>
        public bool _Delete()
        {
            _oMetalico._Mensaje_Error = string.Empty;

            var loSQLInstruction = new System.Text.StringBuilder();

            // Every line, saved or not, adds a DELETE; one with _Linea 0 matches no stored row
            // because saved lines are numbered from 1 upward.
            _Lineas.AsEnumerable().ToList().ForEach(lin => { Delete(lin, ref loSQLInstruction); });

            return Delete(loSQLInstruction);
        }

        /// <summary>
        /// Metodo para eliminar la linea desde el formulario.
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        /// <returns></returns>
        public bool _DeleteLinea(brinoria.interficies.ILineaDesgloseCobroEnMetalico toIDesgloseCobrosEnMetalico)
        {
            // The database row is deleted first, and the line leaves the grid only if that
            // succeeds; an unsaved line (_Linea 0) needs no SQL and is removed right away.
            bool tlResultado = Delete(toIDesgloseCobrosEnMetalico);

            if (tlResultado && _Lineas.Contains(toIDesgloseCobrosEnMetalico))
            {
                _Lineas.Remove(toIDesgloseCobrosEnMetalico);
            }

            return tlResultado;
        }

        /// <summary>
        /// Validar si tiene importe 0
        /// </summary>
        /// <returns>Boolean</returns>
        public bool _ValidImporte()
        {
            // Lines with a zero amount but no NIF are not counted here; _Save skips those or
            // deletes them instead.
            var tlLineaIgualA0 = _Lineas.AsEnumerable().ToList().Where(m => m._Importe == 0 && !string.IsNullOrWhiteSpace(m._NIF)).ToList();

            if (tlLineaIgualA0 != null && tlLineaIgualA0.Count > 0)
            {
                // The suffix turns the message plural when more than one line has a zero amount.
                var tcMensaje = (tlLineaIgualA0.Count > 1 ? "s" : "");

                if (DialogResult.No == functions.FUNCTIONS._MessageBox($"¿Desea continuar y guardar la{tcMensaje} línea{tcMensaje} de importe a 0 del detalle de los cobros en metálico del asiento?{Environment.NewLine}{Environment.NewLine}Si desea descartar la{tcMensaje} línea{tcMensaje} con importe 0, elimínela{tcMensaje} manualmente antes de continuar."
               , "Desglose de cobros en metálico", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    return false;
            }

            return true;
        }
        #endregion

        #region METODOS PRIVADOS

        /// <summary>
        /// Asignar claves
        /// </summary>
        /// <param name="tdtDesglose"></param>
        /// <param name="tlstCobrosMetalicoAsientosPrevisiones"></param>
        private void AsignarClaves(DataTable tdtDesglose, List<brinoria.interficies.IDatosCobroEnMetalico> tlstCobrosMetalicoAsientosPrevisiones)
        {
            if (tdtDesglose.Rows.Count > 0)
            {
                // Every stored row of a breakdown shares empresa, asi and guid, so the first row
                // is enough to set the keys.
                DataRow drFilaDesglose = tdtDesglose.Rows[0];

                _cEmpresa = Convert.ToString(drFilaDesglose["empresa"]);
                _cAsi = Convert.ToString(drFilaDesglose["asi"]);
                _cGuid = Convert.ToString(drFilaDesglose["guid"]);

                return;
            }

            // With no stored rows, the keys come from the first collection of the entry; this
            // requires the list to hold at least one element, because FirstOrDefault on an empty
            // list gives null and the next line would throw.
            var loFirstOrDefault = tlstCobrosMetalicoAsientosPrevisiones.FirstOrDefault();

            _cEmpresa = loFirstOrDefault._Empresa;
            _cAsi = loFirstOrDefault._Asi;
            _cGuid = loFirstOrDefault._Guid;
        }

        /// <summary>
        /// Agregar los nifs de los asientos con cobros en metalico
        /// </summary>
        private void AddNIFS()
        {
            // NIF and fiscal year pairs are collected only from collections with a NIF, and
            // Distinct removes repeats so one customer and year produces a single line (anonymous
            // types compare by value).
            var tlstCobrosMetalicoAsientosPrevisiones = _lstCobrosMetalicoAsientosPrevisiones.AsEnumerable().Where(m => !string.IsNullOrWhiteSpace(m._NIF)).Select(m => new { m._NIF, m._EjercicioOperacion }).Distinct().ToList();

            foreach (var tcItem in tlstCobrosMetalicoAsientosPrevisiones)
            {
                AddNIF(tcItem._NIF, tcItem._EjercicioOperacion);
            }
        }

        /// <summary>
        /// Agregar nif
        /// </summary>
        /// <param name="tcNIF"></param>
        /// <param name="tcEjercicioOperacion"></param>
        /// <returns></returns>
        private bool AddNIF(string tcNIF, string tcEjercicioOperacion)
        {
            // A pair is not added when a line with the same NIF (ignoring trailing spaces) and the
            // same fiscal year already exists; the year must match exactly.
            var tlstLinea = _Lineas.AsEnumerable().Where(m => m._NIF.TrimEnd() == tcNIF.TrimEnd() && m._Ejercicio == (tcEjercicioOperacion)).ToList();

            if (tlstLinea != null && tlstLinea.Count == 0)
            {
                _Lineas.Add(new LineaDesgloseCobroEnMetalico(this, tcNIF, tcEjercicioOperacion));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Metodo para guardar uno.
        /// </summary>
        /// <param name="toILineaDesgloseCobroEnMetalico"></param>
        /// <param name="toStringBuilder"></param>
        private void Save(brinoria.interficies.ILineaDesgloseCobroEnMetalico toILineaDesgloseCobroEnMetalico, ref System.Text.StringBuilder toStringBuilder)
        {
            // Eliminar si esta vacio.
            if (toILineaDesgloseCobroEnMetalico._Linea != 0 && string.IsNullOrWhiteSpace(toILineaDesgloseCobroEnMetalico._NIF))
            {
                // A line that was already stored (_Linea not 0) but whose NIF has since been
                // cleared is deleted from the table instead of being saved.
                Delete(toILineaDesgloseCobroEnMetalico, ref toStringBuilder);
                return;
            }
            else if (toILineaDesgloseCobroEnMetalico._Linea == 0)
            {
                if (!string.IsNullOrWhiteSpace(toILineaDesgloseCobroEnMetalico._NIF))
                {
                    // A new line takes the current maximum _Linea plus one, read after earlier
                    // lines in the same save have already been numbered, so several new lines in
                    // one save get consecutive values. Example: existing lines 1 and 3 plus two
                    // new lines become 4 and 5.
                    int lnNuevaLinea = _Lineas.AsEnumerable().ToList().Max(max => max._Linea) + 1;

                    toILineaDesgloseCobroEnMetalico._Linea = lnNuevaLinea;
                }
                else
                {
                    // A line that was never stored and has no NIF produces no SQL at all and keeps
                    // _Linea at 0.
                    return;
                }
            }

            // Upsert keyed on empresa, guid and linea: the UPDATE branch rewrites cif, importe,
            // ejercicio and modified of an existing row, and the INSERT branch also stores usuario
            // and asi, which an update never changes.
            toStringBuilder.Append($@"
                    IF EXISTS(SELECT * FROM { db.DB.SQLDatabase("GESTION", "MOD347M") } 
                              WHERE empresa = {db.DB.SQLString(_cEmpresa)} and guid = {db.DB.SQLString(_cGuid)} and linea = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Linea)})
                    UPDATE { db.DB.SQLDatabase("GESTION", "MOD347M") }
                    SET cif = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._NIF)}, importe = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Importe)}, 
                        ejercicio = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Ejercicio)}, modified = {db.DB.SQLString(DateTime.Now)}
                    WHERE empresa = {db.DB.SQLString(_cEmpresa)} and guid = {db.DB.SQLString(_cGuid)} and linea = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Linea)};
                    ELSE
                    INSERT INTO { db.DB.SQLDatabase("GESTION", "MOD347M") }
                    (usuario, empresa, cif, importe, ejercicio, linea, asi, guid)  
                    Values(
                        {db.DB.SQLString(_cUsuario)},{db.DB.SQLString(_cEmpresa)},{db.DB.SQLString(toILineaDesgloseCobroEnMetalico._NIF)},{db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Importe)},
                        {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Ejercicio)}, {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Linea)}, {db.DB.SQLString(_cAsi)}, {db.DB.SQLString(_cGuid)})
                    ;"
                    );
        }

        /// <summary>
        /// Eliminar la instrucción de SQL general. La linea.
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        /// <returns>Boolean</returns>
        private bool Delete(brinoria.interficies.ILineaDesgloseCobroEnMetalico toIDesgloseCobrosEnMetalico)
        {
            // Line 0 was never written to the table, so there is nothing to delete.
            if (toIDesgloseCobrosEnMetalico._Linea == 0)
                return true;

            var lcMetalicoDesglose = new System.Text.StringBuilder();

            Delete(toIDesgloseCobrosEnMetalico, ref lcMetalicoDesglose);

            return Delete(lcMetalicoDesglose);
        }

        /// <summary>
        /// Metodo para eliminar la instrucción.
        /// </summary>
        /// <param name="toStringBuilder"></param>
        /// <returns>Boolean</returns>
        private bool Delete(System.Text.StringBuilder toStringBuilder)
        {
            bool tlResultado = db.DB.SQLExec(toStringBuilder.ToString());

            if (!tlResultado)
            {
                MensajeError($"Se ha producido un error al borrar el desglose de cobros en metálico.{Environment.NewLine}{db.DB.Error_Message}");
            }

            return tlResultado;
        }

        /// <summary>
        /// Mostrar o guardar un mensaje de error
        /// </summary>
        /// <param name="tcMensaje"></param>
        private void MensajeError(string tcMensaje)
        {
            // With a form attached, the error is shown to the user; without one, it is stored in
            // _Mensaje_Error for the caller to read.
            if (((Metalico)_oMetalico)._Form != null)
            {
                functions.FUNCTIONS._MessageBox(tcMensaje, "Desglose de cobros en metálico", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                _oMetalico._Mensaje_Error = tcMensaje;
            }
        }

        /// <summary>
        /// Metodo para eliminar uno.
        /// </summary>
        /// <param name="toILineaDesgloseCobroEnMetalico"></param>
        /// <param name="toStringBuilder"></param>
        private void Delete(brinoria.interficies.ILineaDesgloseCobroEnMetalico toILineaDesgloseCobroEnMetalico, ref System.Text.StringBuilder toStringBuilder)
        {
            toStringBuilder.Append($@"DELETE FROM { db.DB.SQLDatabase("gestion", "mod347m") }
                                    WHERE empresa = {db.DB.SQLString(_cEmpresa)}
                                    AND guid = {db.DB.SQLString(_cGuid)}
                                    AND linea = {db.DB.SQLString(toILineaDesgloseCobroEnMetalico._Linea)}; ");
        }
        #endregion

        /// <summary>
        /// Liberar espacio
        /// </summary>
        public void Dispose()
        {
            _oMetalico = null;

            if (_lstLineas != null)
            {
                // Each line drops its reference back to this object before the list is cleared.
                _lstLineas.AsEnumerable().Reverse().ToList().ForEach(lin => { ((LineaDesgloseCobroEnMetalico)lin).Dispose(); });
            }

            _lstLineas?.Clear();
            _lstLineas = null;

            _lstCobrosMetalicoAsientosPrevisiones?.Clear();
            _lstCobrosMetalicoAsientosPrevisiones = null;
        }
    }

    /// <summary>
    /// Clase para <see cref="LineaDesgloseCobroEnMetalico"/>. Línea desgloce por cada cliente.
    /// </summary>
    public class LineaDesgloseCobroEnMetalico : brinoria.interficies.ILineaDesgloseCobroEnMetalico, IDisposable
    {
        #region PROPIEDADES ILineaDesgloseCobroEnMetalico

        /// <summary>
        /// Variable para ejercicio
        /// </summary>
        public string _Ejercicio { get { return _cEjercicio; } set { _cEjercicio = value; } }

        /// <summary>
        /// Variable para NIF
        /// </summary>
        public string _NIF { get { return _cNIF; } set { _cNIF = ValidarNIF(value); } }

        /// <summary>
        /// Variable para importe
        /// </summary>
        public decimal _Importe { get { return _nImporte; } set { _nImporte = value; } }

        /// <summary>
        /// Variable para linea
        /// </summary>
        public int _Linea { get { return _nLinea; } set { _nLinea = value; } }

        /// <summary>
        /// Variable _cEjercicio
        /// </summary>
        private string _cEjercicio = string.Empty;

        /// <summary>
        /// Variable cNIF
        /// </summary>
        private string _cNIF = string.Empty;

        /// <summary>
        /// Variable nImporte
        /// </summary>
        private decimal _nImporte;

        /// <summary>
        /// Variable int _nLinea
        /// </summary>
        private int _nLinea;

        /// <summary>
        /// Varibale para <see cref="brinoria.interficies.IDesgloseCobrosEnMetalico"/>
        /// </summary>
        private brinoria.interficies.IDesgloseCobrosEnMetalico _oIDesgloseCobrosEnMetalico;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        public LineaDesgloseCobroEnMetalico(brinoria.interficies.IDesgloseCobrosEnMetalico toIDesgloseCobrosEnMetalico) : this(toIDesgloseCobrosEnMetalico, "", "") { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        /// <param name="tcNIF"></param>
        /// <param name="tcEjercicio"></param>
        public LineaDesgloseCobroEnMetalico(brinoria.interficies.IDesgloseCobrosEnMetalico toIDesgloseCobrosEnMetalico, string tcNIF, string tcEjercicio)
        {
            ConstructorPrivado(toIDesgloseCobrosEnMetalico, tcNIF, tcEjercicio);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        /// <param name="tdrDesglose"></param>
        public LineaDesgloseCobroEnMetalico(brinoria.interficies.IDesgloseCobrosEnMetalico toIDesgloseCobrosEnMetalico, DataRow tdrDesglose)
        {
            _oIDesgloseCobrosEnMetalico = toIDesgloseCobrosEnMetalico;
            _cEjercicio = Convert.ToString(tdrDesglose["ejercicio"]);
            // Loaded rows are assigned straight to the fields, bypassing the _NIF setter, so
            // stored NIFs are not checked again against the entry.
            _cNIF = Convert.ToString(tdrDesglose["nif"]);
            _nImporte = Convert.ToDecimal(tdrDesglose["importe"]);
            _nLinea = Convert.ToInt32(tdrDesglose["lineam"]);
        }

        /// <summary>
        /// Metodo para Constructor
        /// </summary>
        /// <param name="toIDesgloseCobrosEnMetalico"></param>
        /// <param name="tcNIF"></param>
        /// <param name="tcEjercicio"></param>
        private void ConstructorPrivado(brinoria.interficies.IDesgloseCobrosEnMetalico toIDesgloseCobrosEnMetalico, string tcNIF = "", string tcEjercicio = "")
        {
            _oIDesgloseCobrosEnMetalico = toIDesgloseCobrosEnMetalico;
            // A line with no fiscal year given falls back to the global "wc_any" value.
            _cEjercicio = string.IsNullOrWhiteSpace(tcEjercicio) ? Convert.ToString(global.EW_GLOBAL._GetVariable("wc_any")) : tcEjercicio;
            _cNIF = tcNIF;
            _nImporte = decimal.Zero;
            _nLinea = 0;
        }

        #region MÉTODOS
        /// <summary>
        /// Validar el nif
        /// </summary>
        /// <param name="tcNewNIF"></param>
        /// <returns></returns>
        private string ValidarNIF(string tcNewNIF)
        {
            // Blank input clears the NIF, and an empty NIF makes _Save delete a stored line or
            // skip a new one.
            if (string.IsNullOrWhiteSpace(tcNewNIF))
                return "";

            // The NIF is formatted and trailing spaces are trimmed before lookup, so the value
            // stored is the one compared with the entry's NIFs.
            tcNewNIF = functions.FUNCTIONS._FormatoStringModelosNIF(tcNewNIF).TrimEnd();

            // An unknown NIF leaves the previous value in place, and the reason is left in the
            // Metalico error message.
            if (!((DesgloseCobrosEnMetalico)_oIDesgloseCobrosEnMetalico)._ValidarNIF(tcNewNIF))
                return _cNIF;

            return tcNewNIF;
        }
        #endregion

        /// <summary>
        /// Liberar espacio
        /// </summary>
        public void Dispose()
        {
            _oIDesgloseCobrosEnMetalico = null;
        }
    }
}
