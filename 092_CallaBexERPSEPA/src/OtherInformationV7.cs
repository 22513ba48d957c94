/*
 * Converts scheme identification data between the status-report message types and the
 * credit-transfer V09 message types, with IOtherInformation as the common carrier. The FillFrom
 * pair reads the first element of a GenericOrganisation/PersonIdentification1 list into a new
 * OtherInformation. A private helper handles the scheme-name choice, copying a Cd item into Code
 * and a Prtry item into Owner. The FillTo pair goes the other way and builds a one-element list
 * whose scheme name comes from a private helper that prefers Code over Owner. Both directions
 * return null instead of an empty result when there is nothing to carry. Most steps log their
 * start and finish, and they rethrow after logging errors.
 */
using StatusInformation = CallaBex.ERP.SEPA.Transaction.Information.Status;
using TransferInformationV09 = CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CallaBex.ERP.SEPA
{
    /// <summary>
    /// Holds only static conversion methods and no state, and is not exposed to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class OtherInformationV7
    {
        /// <summary>
        /// Funcion que rellena un objeto IOtherInformation desde una lista GenericOrganisationIdentification1
        /// </summary>
        /// <param name="_GenericOrganisationIdentification1List">Lista GenericOrganisationIdentification1</param>
        /// <returns>Objeto IOtherInformation relleno desde el primer elemento de la lista</returns>
        public static IOtherInformation FillFromGenericOrganisationIdentification1List(List<StatusInformation.GenericOrganisationIdentification1> _GenericOrganisationIdentification1List)
        {
            // Stays null when the list is null or empty, so the caller gets null rather than an
            // empty object.
            IOtherInformation _OtherInformation = null;
            if (_GenericOrganisationIdentification1List != null && _GenericOrganisationIdentification1List.Count > 0)
            {
                // Only element 0 is read; any further list entries are ignored.
                _OtherInformation = new OtherInformation();
                _OtherInformation.Identification = _GenericOrganisationIdentification1List[0].Id;
                // Issuer is copied only inside this branch, so an element with Issr but no SchmeNm
                // yields an object with just Identification set.
                if (_GenericOrganisationIdentification1List[0].SchmeNm != null)
                {
                    // The helper fills Code or Owner on the same object and returns that same
                    // reference, so this reassignment does not swap the object.
                    _OtherInformation = FillFromOrganisationIdentificationSchemeName1Choice(_OtherInformation, _GenericOrganisationIdentification1List[0].SchmeNm);
                    _OtherInformation.Issuer = _GenericOrganisationIdentification1List[0].Issr;
                }
            }
            return _OtherInformation;
        }

        /// <summary>
        /// Funcion que rellena un objeto IOtherInformation desde una lista GenericPersonIdentification1
        /// </summary>
        /// <param name="_GenericPersonIdentification1List">Lista GenericPersonIdentification1</param>
        /// <returns>Objeto IOtherInformation relleno desde el primer elemento de la lista</returns>
        public static IOtherInformation FillFromGenericPersonIdentification1List(List<StatusInformation.GenericPersonIdentification1> _GenericPersonIdentification1List)
        {
            // Same flow as the organisation variant: null for a null or empty list, otherwise
            // built from element 0 alone.
            IOtherInformation _OtherInformation = null;
            if (_GenericPersonIdentification1List != null && _GenericPersonIdentification1List.Count > 0)
            {
                _OtherInformation = new OtherInformation();
                _OtherInformation.Identification = _GenericPersonIdentification1List[0].Id;
                // As on the organisation side, Issuer is taken only when SchmeNm is present.
                if (_GenericPersonIdentification1List[0].SchmeNm != null)
                {
                    // The person helper maps the choice into the same object and returns it.
                    _OtherInformation = FillFromPersonIdentificationSchemeName1Choice(_OtherInformation, _GenericPersonIdentification1List[0].SchmeNm);
                    _OtherInformation.Issuer = _GenericPersonIdentification1List[0].Issr;
                }
            }
            return _OtherInformation;
        }

        /// <summary>
        /// Transforma de OrganisationIdentificationSchemeName1Choice a IOtherInformation
        /// </summary>
        private static IOtherInformation FillFromOrganisationIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, StatusInformation.OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1Choice)
        {
            // The finally block writes the finish entry on every exit, including when an exception
            // is rethrown.
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IInformationReasonStatus").ToString(), "SEPA");

                // A null choice leaves the object untouched, and it is still returned.
                if (_OrganisationIdentificationSchemeName1Choice != null)
                {
                    // Controlamos si se esta informando el elemento Cd o Prtry y lo asignamos en el IOtherInformation
                    if (_OrganisationIdentificationSchemeName1Choice.ItemElementName == StatusInformation.ItemChoiceType.Cd)
                    {
                        // Cd maps to Code and Prtry maps to Owner; any other ItemElementName value
                        // leaves both fields as they were.
                        _OtherInformation.Code = _OrganisationIdentificationSchemeName1Choice.Item;
                    }
                    else if (_OrganisationIdentificationSchemeName1Choice.ItemElementName == StatusInformation.ItemChoiceType.Prtry)
                    {
                        _OtherInformation.Owner = _OrganisationIdentificationSchemeName1Choice.Item;
                    }
                }
                return _OtherInformation;
            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "FillFromOrganisationIdentificationSchemeName1Choice() to IInformationReasonStatus");
                // throw; rethrows the original exception with its stack trace after it has been
                // logged.
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IInformationReasonStatus").ToString(), "SEPA");

            }
        }
        /// <summary>
        /// Transforma de PersonIdentificationSchemeName1Choice a IOtherInformation
        /// </summary>
        private static IOtherInformation FillFromPersonIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, StatusInformation.PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IInformationReasonStatus").ToString(), "SEPA");

                // Same mapping as the organisation helper, but it compares against
                // ItemChoiceType1, the enum used by the person scheme choice.
                if (_PersonIdentificationSchemeName1Choice != null)
                {
                    // Controlamos si se esta informando el elemento Cd o Prtry y lo asignamos en el IOtherInformation
                    if (_PersonIdentificationSchemeName1Choice.ItemElementName == StatusInformation.ItemChoiceType1.Cd)
                    {
                        _OtherInformation.Code = _PersonIdentificationSchemeName1Choice.Item;
                    }
                    else if (_PersonIdentificationSchemeName1Choice.ItemElementName == StatusInformation.ItemChoiceType1.Prtry)
                    {
                        _OtherInformation.Owner = _PersonIdentificationSchemeName1Choice.Item;
                    }
                }
                return _OtherInformation;
            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "FillFromOrganisationIdentificationSchemeName1Choice() to IInformationReasonStatus");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillFromOrganisationIdentificationSchemeName1Choice to IInformationReasonStatus").ToString(), "SEPA");

            }
        }

        /// <summary>
        /// Transforma de IOtherInformation a List<GenericOrganisationIdentification1>
        /// </summary>
        /// <param name="_OtherInformation"></param>
        public static List<TransferInformationV09.GenericOrganisationIdentification1> FillToGenericOrganisationIdentification1List(IOtherInformation _OtherInformation)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");

                // Starts empty and gains at most one element; an empty list is turned into null
                // before returning.
                List<TransferInformationV09.GenericOrganisationIdentification1> _GenericOrganisationIdentification1List = new List<TransferInformationV09.GenericOrganisationIdentification1>();
                if (_OtherInformation != null)
                {
                    // A fresh element, whose SchmeNm is whatever the type's constructor leaves
                    // there; the helper creates a new choice when that is null.
                    TransferInformationV09.GenericOrganisationIdentification1 _GenericOrganisationIdentification1 = new TransferInformationV09.GenericOrganisationIdentification1();
                    // Counts as empty only when Identification, the derived scheme choice and
                    // Issuer are all null. For example, Identification, Code, Owner and Issuer all
                    // null give null, and nothing is added. The helper runs here and again below
                    // with the same arguments.
                    if (_OtherInformation.Identification == null && (FillToOrganisationIdentificationSchemeName1Choice(_OtherInformation, _GenericOrganisationIdentification1.SchmeNm) == null) && _OtherInformation.Issuer == null)
                    {
                        // Dropping the element keeps the list empty, so the method returns null.
                        _GenericOrganisationIdentification1 = null;
                    }
                    else
                    {
                        _GenericOrganisationIdentification1.Id = _OtherInformation.Identification;
                        // Id is assigned even when it is null, as long as the scheme or Issuer
                        // carries something.
                        _GenericOrganisationIdentification1.SchmeNm = FillToOrganisationIdentificationSchemeName1Choice(_OtherInformation, _GenericOrganisationIdentification1.SchmeNm);
                        _GenericOrganisationIdentification1.Issr = _OtherInformation.Issuer;
                        _GenericOrganisationIdentification1List.Add(_GenericOrganisationIdentification1);
                    }
                }
                // An empty list is reported to the caller as null.
                if (_GenericOrganisationIdentification1List.Count > 0)
                {
                    return _GenericOrganisationIdentification1List;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception _ex)
            {

                Logging.Error(_ex, "FillToGenericOrganisationIdentification1List()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillToGenericOrganisationIdentification1List").ToString(), "SEPA");

            }


        }

        /// <summary>
        /// Transforma de IOtherInformation a OrganisationIdentificationSchemeName1Choice
        /// </summary>
        private static TransferInformationV09.OrganisationIdentificationSchemeName1Choice FillToOrganisationIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, TransferInformationV09.OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");

                // Reuses the caller's choice object when one is given, so its fields are
                // overwritten in place; otherwise it starts from a new instance.
                TransferInformationV09.OrganisationIdentificationSchemeName1Choice _OrganisationIdentificationSchemeName1ChoiceResponse = null;
                if (_OrganisationIdentificationSchemeName1Choice == null)
                {
                    _OrganisationIdentificationSchemeName1ChoiceResponse = new TransferInformationV09.OrganisationIdentificationSchemeName1Choice();
                }
                else
                {
                    _OrganisationIdentificationSchemeName1ChoiceResponse = _OrganisationIdentificationSchemeName1Choice;
                }
                // Se puede informar Code o Owner pero no ambos
                if (_OtherInformation.Code == null && _OtherInformation.Owner == null)
                {
                    // With neither Code nor Owner set there is no scheme, and null tells
                    // FillToGenericOrganisationIdentification1List so.
                    _OrganisationIdentificationSchemeName1ChoiceResponse = null;
                }
                else if (_OtherInformation.Code != null && _OtherInformation.Code.Length > 0)
                {
                    _OrganisationIdentificationSchemeName1ChoiceResponse.ItemElementName = TransferInformationV09.ItemChoiceType.Cd;
                    _OrganisationIdentificationSchemeName1ChoiceResponse.Item = _OtherInformation.Code;
                }
                else if (_OtherInformation.Owner != null && _OtherInformation.Owner.Length > 0)
                {
                    _OrganisationIdentificationSchemeName1ChoiceResponse.ItemElementName = TransferInformationV09.ItemChoiceType.Prtry;
                    _OrganisationIdentificationSchemeName1ChoiceResponse.Item = _OtherInformation.Owner;
                }

                return _OrganisationIdentificationSchemeName1ChoiceResponse;
            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "FillToOrganisationIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillToOrganisationIdentificationSchemeName1Choice").ToString(), "SEPA");
            }

        }

        /// <summary>
        /// Transforma de IOtherInformation a List<GenericPersonIdentification1>
        /// </summary>
        /// <param name="_OtherInformation"></param>
        public static List<TransferInformationV09.GenericPersonIdentification1> FillToGenericPersonIdentification1List(IOtherInformation _OtherInformation)
        {
            // Same flow as the organisation variant but without logging: at most one element, and
            // null in place of an empty list.
            List<TransferInformationV09.GenericPersonIdentification1> _GenericPersonIdentification1List = new List<TransferInformationV09.GenericPersonIdentification1>();
            if (_OtherInformation != null)
            {
                TransferInformationV09.GenericPersonIdentification1 _GenericPersonIdentification1 = new TransferInformationV09.GenericPersonIdentification1();
                // Empty means Identification, the derived scheme choice and Issuer are all null;
                // the scheme helper is called again below with the same arguments.
                if (_OtherInformation.Identification == null && (FillToPersonIdentificationSchemeName1Choice(_OtherInformation, _GenericPersonIdentification1.SchmeNm) == null) && _OtherInformation.Issuer == null)
                {
                    // Dropping the element leaves the list empty, so null is returned.
                    _GenericPersonIdentification1 = null;
                }
                else
                {
                    _GenericPersonIdentification1.Id = _OtherInformation.Identification;
                    _GenericPersonIdentification1.SchmeNm = FillToPersonIdentificationSchemeName1Choice(_OtherInformation, _GenericPersonIdentification1.SchmeNm);
                    _GenericPersonIdentification1.Issr = _OtherInformation.Issuer;
                    _GenericPersonIdentification1List.Add(_GenericPersonIdentification1);
                }
            }
            if (_GenericPersonIdentification1List.Count > 0)
            {
                return _GenericPersonIdentification1List;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Transforma de IOtherInformation a PersonIdentificationSchemeName1Choice
        /// </summary>
        private static TransferInformationV09.PersonIdentificationSchemeName1Choice FillToPersonIdentificationSchemeName1Choice(IOtherInformation _OtherInformation, TransferInformationV09.PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1Choice)
        {
            try
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogStartFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");

                // Same reuse-or-create step and the same Code-over-Owner rule as the organisation
                // helper, using ItemChoiceType1 values.
                TransferInformationV09.PersonIdentificationSchemeName1Choice _PersonIdentificationSchemeName1ChoiceResponse = null;
                if (_PersonIdentificationSchemeName1Choice == null)
                {
                    _PersonIdentificationSchemeName1ChoiceResponse = new TransferInformationV09.PersonIdentificationSchemeName1Choice();
                }
                else
                {
                    _PersonIdentificationSchemeName1ChoiceResponse = _PersonIdentificationSchemeName1Choice;
                }
                // Se puede informar Code o Owner pero no ambos
                if (_OtherInformation.Code == null && _OtherInformation.Owner == null)
                {
                    // Neither Code nor Owner set means no scheme, so null tells the caller to
                    // treat the scheme as absent.
                    _PersonIdentificationSchemeName1ChoiceResponse = null;
                }
                else if (_OtherInformation.Code != null && _OtherInformation.Code.Length > 0)
                {
                    _PersonIdentificationSchemeName1ChoiceResponse.ItemElementName = TransferInformationV09.ItemChoiceType1.Cd;
                    _PersonIdentificationSchemeName1ChoiceResponse.Item = _OtherInformation.Code;
                }
                else if (_OtherInformation.Owner != null && _OtherInformation.Owner.Length > 0)
                {
                    _PersonIdentificationSchemeName1ChoiceResponse.ItemElementName = TransferInformationV09.ItemChoiceType1.Prtry;
                    _PersonIdentificationSchemeName1ChoiceResponse.Item = _OtherInformation.Owner;
                }

                return _PersonIdentificationSchemeName1ChoiceResponse;
            }
            catch (Exception _ex)
            {
                Logging.Error(_ex, "FillToPersonIdentificationSchemeName1Choice()");
                throw;
            }
            finally
            {
                Logging.Info(new StringBuilder(CallaBex.ERP.SEPA.Properties.Resources.LogFinishFunction).Append("FillToPersonIdentificationSchemeName1Choice").ToString(), "SEPA");
            }

        }

    }

}
