/*
 * Converts birth date and place between the COM-visible DateAndPlaceOfBirth and message types. One
 * method builds a new object from the status message's DateAndPlaceOfBirth, and the other builds a
 * DateAndPlaceOfBirth1 from an IDateAndPlaceOfBirth. Both methods log their start and finish
 * through Logging.Info, with the finish entry in a finally block so it is written both on return
 * and on exceptions. Any exception is logged with Logging.Error and then rethrown unchanged.
 */
using System;
using CallaBex.ERP.SEPA.Credit.Tansfer.Transaction.InformationV09;
using System.Runtime.InteropServices;
using System.Text;

namespace CallaBex.ERP.SEPA {

    [ComVisible(false)]
    class DateAndPlaceOfBirthV7 {

        /// <summary>
        /// Rellena un objeto IDateAndPlaceOfBirth a través de un objeto DateAndPlaceOfBirth
        /// </summary>
        public static IDateAndPlaceOfBirth FillFromDtAndPlcOfBirth(CallaBex.ERP.SEPA.Transaction.Information.Status.DateAndPlaceOfBirth _DtAndPlcOfBirth) {
            try {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillFromDtAndPlcOfBirth to IDateAndPlaceOfBirth").ToString(), "SEPA");
                // Assigning through the interface setters stores the place strings encoded. Null
                // or empty source strings are skipped by those setters and leave the fields null.
                IDateAndPlaceOfBirth _DateAndPlaceOfBirth = new DateAndPlaceOfBirth();

                _DateAndPlaceOfBirth.BirthDate = _DtAndPlcOfBirth.BirthDt;
                _DateAndPlaceOfBirth.ProvinceOfBirth = _DtAndPlcOfBirth.PrvcOfBirth;
                _DateAndPlaceOfBirth.CityOfBirth = _DtAndPlcOfBirth.CityOfBirth;
                _DateAndPlaceOfBirth.CountryOfBirth = _DtAndPlcOfBirth.CtryOfBirth;

                return _DateAndPlaceOfBirth;
            }
            catch (Exception ex) {
                Logging.Error(ex, "FillFromDtAndPlcOfBirth() to IDateAndPlaceOfBirth");
                throw;
            }
            finally {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillFromDtAndPlcOfBirth to IDateAndPlaceOfBirth").ToString(), "SEPA");
            }
        }


        /// <summary>
        /// Rellena un objeto DateAndPlaceOfBirth1 a través de un objeto IDateAndPlaceOfBirth
        /// </summary>
        public static DateAndPlaceOfBirth1 FillToDateAndPlaceOfBirth(IDateAndPlaceOfBirth _DateAndPlaceOfBirth) {

            try {
                Logging.Info(new StringBuilder(Properties.Resources.LogStartFunction).Append("FillToDateAndPlaceOfBirth from IDateAndPlaceOfBirth").ToString(), "SEPA");

                // An object with no data yields null, so no empty element is built. A null
                // argument raises NullReferenceException here, which is logged and rethrown.
                if (_DateAndPlaceOfBirth.IsNullDateAndPlaceOfBirth())
                    return null;
                else
                    return new DateAndPlaceOfBirth1 {
                        BirthDt = _DateAndPlaceOfBirth.BirthDate,
                        PrvcOfBirth = _DateAndPlaceOfBirth.ProvinceOfBirth,
                        CityOfBirth = _DateAndPlaceOfBirth.CityOfBirth,
                        CtryOfBirth = _DateAndPlaceOfBirth.CountryOfBirth
                    };
            }

            catch (Exception ex) {
                Logging.Error(ex, "FillToDateAndPlaceOfBirth() from IDateAndPlaceOfBirth");
                throw;
            }

            finally {
                Logging.Info(new StringBuilder(Properties.Resources.LogFinishFunction).Append("FillToDateAndPlaceOfBirth from IDateAndPlaceOfBirth").ToString(), "SEPA");
            }
        }
    }
}
