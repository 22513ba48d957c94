/*
 * Holds remittance information for a credit transfer as a COM-visible object: a free-text string,
 * an array of unstructured lines, and three structured fields for code, issuer and reference. Each
 * setter encodes its value through SEPA.Common before storing it. Each setter ignores null input,
 * and the string setters also ignore empty strings, so the earlier value stays in place. COM
 * callers that pass an array as a plain object go through setRemittanceInformationUnstructured,
 * which converts it to a string array and then uses the same property setter.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICTRemmittanceInformation))]
    [ComVisibleAttribute(true)]
    [Guid("cab8bcee-ddf2-4b5e-8f1e-c5295e09c0f2"), ProgId("CallaBex_ERP_SEPA.CTRemmittanceInformation")]
    public class CTRemmittanceInformation : ICTRemmittanceInformation
    {
        #region VARIABLES
        private string _RemittanceInformation;
        private string[] _RemittanceInformationUnstructured;
        private string _RemittanceInfStructuredCode;
        private string _RemittanceInfStructuredIssuer;
        private string _RemittanceInfStructuredReference;
        #endregion VARIABLES

        #region PROPERTIES
        public string RemittanceInformation
        {
            get { return _RemittanceInformation; }
            set 
            {
                // Empty input is skipped rather than clearing the field, so setting "" after "ABC"
                // leaves the encoded "ABC" in place.
                if (!String.IsNullOrEmpty(value))
                {
                    _RemittanceInformation = SEPA.Common.EncodeString(value);
                }
            }
        }
        public string[] RemittanceInformationUnstructured
        {
            get { return _RemittanceInformationUnstructured; }
            set 
            {
                // Only null is ignored here; an empty array is still passed on for encoding.
                if (value != null)
                {
                    _RemittanceInformationUnstructured = SEPA.Common.EncodeArrayOfStrings(value);
                }
            }
        }
        /// <summary>
        /// The parameter is typed object so COM clients can pass either an object[] or a string[];
        /// an argument of any other type leaves the field unchanged.
        /// </summary>
        public void setRemittanceInformationUnstructured(object _ObjRemittanceInformationUnstructured)
        { 

            if (_ObjRemittanceInformationUnstructured.GetType() == typeof(object[]))
            {
                var objarray = (_ObjRemittanceInformationUnstructured as object[]);
                String[] _StrArray = new String[objarray.Length];
                for (var i = 0; i < objarray.Length; i++)
                {
                    // ToString turns each element into text, so a number element 42 becomes "42".
                    _StrArray[i] = objarray[i].ToString();
                }
                // Assigning through the property encodes the converted lines the same way as a
                // direct string[] assignment.
                RemittanceInformationUnstructured = _StrArray;
            }
            else if (_ObjRemittanceInformationUnstructured.GetType() == typeof(String[]))
            {
                RemittanceInformationUnstructured = (_ObjRemittanceInformationUnstructured as String[]);
            }
        }     
        public string RemittanceInfStructuredCode
        {
            get { return _RemittanceInfStructuredCode; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _RemittanceInfStructuredCode = SEPA.Common.EncodeString(value);
                }
            }
        }
        public string RemittanceInfStructuredIssuer
        {
            get { return _RemittanceInfStructuredIssuer; }
            set 
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _RemittanceInfStructuredIssuer = SEPA.Common.EncodeString(value);
                }
            }
        }
        public string RemittanceInfStructuredReference
        {
            get { return _RemittanceInfStructuredReference; }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    _RemittanceInfStructuredReference = SEPA.Common.EncodeString(value);
                }
            }
        }
        #endregion
    }
}
