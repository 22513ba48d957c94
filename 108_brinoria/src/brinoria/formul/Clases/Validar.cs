/*
 * Checks that a sales or purchase document held in a dynamic field is ready for an operation, and
 * shows a Spanish warning through the document's own _MessageBox when it is not.
 * _Validar_Documento picks which checks to run from a MessageBoxString value, and _MessageButton
 * turns that same value into the warning text. The document comes from the constructor that takes
 * an object; with the parameterless constructor it stays null and validation returns false without
 * any message. Members are bound at run time, so a document lacking _Numero, _Cabecera,
 * _Solo_Lectura, _Documento_Vacio or _MessageBox throws only when a check reaches that member.
 */
using brinoria;
using brinoria.formul.Clases;
using brinoria.@global;
using Sage.DriveManagement.Interfaces;
using CallaBex.ERP.SignXAdES;
using CallaBex.S50.CloudId;
using CallaBex.S50.Update;
using System;
using System.Management;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using Unity;

namespace brinoria.formul.Clases
{
    public class Validar
    {
        //-----------------------------------------------------
        public dynamic _Documento;
        //-----------------------------------------------------

        public Validar()
        {
        }

        //---------------------------------------------------------------------------------
        public Validar(Object toDocVenta)
        {
            this._Documento = toDocVenta;
           
        }
        //---------------------------------------------------------------------------------
        public bool _Validar_Documento(MessageBoxString teMessage = MessageBoxString.Todos)
        {
            // With no document there is nothing to show a message on, so this fails silently.
            if (_Documento == null)
                return false;
            // Read once before the switch because it decides which header party must be filled in:
            // _Cliente for Ventas, _Proveedor for every other type.
            eTipoDocumentoGeneral _eTipoDocumentoGeneral = _Documento._TipoDocumentoGeneral;
            switch (teMessage)
            {
                case MessageBoxString.NoHayDocumento:
                    {
                        // For example, a Ventas document numbered "A1" whose _Cliente is blank
                        // fails here and shows the NoHayDocumento text, not the
                        // NoHayClienteDocumento one.
                        if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace((_eTipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas ? _Documento._Cabecera._Cliente : _Documento._Cabecera._Proveedor)))
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.NoHayDocumento), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        break;
                    }
                case MessageBoxString.NoHayLineasDocumento:
                    {
                        if (_Documento._Documento_Vacio())
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.NoHayLineasDocumento), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        break;
                    }
                case MessageBoxString.SoloLectura:
                    {
                        if (_Documento._Solo_Lectura)
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.SoloLectura), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        break;
                    }
                // The default runs read-only, then number and party, then lines, and stops at the
                // first failure, so only one message appears. A read-only empty document reports
                // only that it is read-only.
                case MessageBoxString.Todos:
                    {
                        if (_Documento._Solo_Lectura)
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.SoloLectura), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace((_eTipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas ? _Documento._Cabecera._Cliente : _Documento._Cabecera._Proveedor)))
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.NoHayDocumento), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        if (_Documento._Documento_Vacio())
                        {
                            _Documento._MessageBox(_MessageButton(MessageBoxString.NoHayLineasDocumento), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return false;
                        }
                        break;
                    }
            }
            // Reached when every selected check passed. It is also reached when teMessage has no
            // case above, such as NoHayClienteDocumento, because then no check runs.
            return true;
        }
        //---------------------------------------------------------------------------------
        public String _MessageButton(MessageBoxString toMensaje)
        {
            // Stays empty for any value without a case, so the caller gets "" rather than null.
            String leRetVal = String.Empty;
            switch (toMensaje)
            {
                case MessageBoxString.NoHayDocumento:
                    leRetVal = "Para poder continuar debe haber un documento en pantalla.";
                    break;
                case MessageBoxString.NoHayLineasDocumento:
                    leRetVal = "Para poder continuar el documento actual debe tener líneas.";
                    break;
                case MessageBoxString.NoHayClienteDocumento:
                    leRetVal = "Para poder continuar el documento debe tener asignado un cliente.";
                    break;
                case MessageBoxString.SoloLectura:
                    // The line break makes the dialog show the two sentences on separate lines.
                    leRetVal = "El documento es de sólo lectura." + Environment.NewLine + " No se puede realizar ninguna operación.";
                    break;
            }
            return (leRetVal);
        }
    }
}
