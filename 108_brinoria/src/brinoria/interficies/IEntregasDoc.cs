/*
 * Declares one delivery entry tied to a document: date, concept, plain and foreign-currency
 * amounts with rate and rate type, line, account, table and number field, and accounting text. It
 * also holds an error message slot. Its methods save, delete, transfer using a dictionary of named
 * parameters, and return a breakdown as a DataTable.
 */
using brinoria.ewbase;
using System;
using System.Data;

namespace brinoria.interficies
{
    public interface IEntregasDoc
    {
        DateTime _Fecha { get; set; }
        string _Concepto { get; set; }
        decimal _Importe { get; set; }
        decimal _ImporteDiv { get; set; }
        decimal _Cambio { get; set; }
        eTipoCambio _TipoCambio { get; set; }
        string _Divisa { get; set; }
        int _Linea { get; set; }
        string _Asi { get; set; }
        Boolean _Sel { get; set; }

        int _Arqueo { get; set; }

        Boolean _Origen { get; set; }

        String _Titulo { get; set; }

        String _Cuenta { get; set; }

        String _Nombre { get; set; }

        String _Tabla { get; set; }

        String _CampoNumero { get; set; }

        String _Texto_Asiento { get; set; }

        Object _Documento { get; set; }

        String _Mensaje_Error { get; set; }

        string _NumeroDocumento { get; }
        string _DocumentoOrigen { get; }

        // Métodes

        bool _Save();

        bool _Delete();

        bool _Traspaso(System.Collections.Generic.Dictionary<string, Object> taParametros);

        DataTable _Desglose();

    }
}
