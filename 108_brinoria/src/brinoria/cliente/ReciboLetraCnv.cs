/*
 * Receipt document for letters of exchange (LetraCanvio). It reports the name LETRA and a fixed
 * base report LETRACNV, and on first use it creates a DocPrintLetraCanvio whose copy count comes
 * from the recibos configuration entry.
 */
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using System;
using System.Data;
using System.Windows.Forms;


namespace brinoria.cliente
{
    public class ReciboLetraCnv : Recibo
    {
        private string _cNombre = "LETRA";
        public override string _Nombre {
            get { return this._cNombre; }
            // The new name is not stored as given: it goes through _TrataNombre together with the
            // current name.
            set { this._cNombre = this._TrataNombre(this._cNombre, value); }
        }

        public override string _ReportBase
        {
            get { return "LETRACNV"; }
            // Assignments are ignored, so the base report stays LETRACNV. DocPrintRecibo falls
            // back to it when the company setting is blank.
            set { }
        }

        public override IDocPrint _DocPrint {
            get
            {
                if (this._oDocPrint == null)
                {
                    this._oDocPrint = new DocPrintLetraCanvio(this);
                    this._oDocPrint._Numero_Copias = Convert.ToInt32(EW_GLOBAL._diccionarioCfgFact.GetValue("recibos"));
                }
                return this._oDocPrint; 
            }
            // Assigning null clears the cached printer, so the next read of the getter builds a
            // new one with a fresh copy count.
            set
            {
                // Sólo aceptar valores válidos (recibos tipo cuota) o null
                if (value == null)
                    this._oDocPrint = null;
                else
                {
                    if (value is DocPrintReciboCuota)
                        this._oDocPrint = (DocPrintReciboCuota)value;
                }

            }
        }
    }
}
