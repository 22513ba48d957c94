/*
 * Loads the SQL data queries this adapter offers and hands them out per dataset. Initialise clears
 * the shared query list and reads every embedded JSON query resource under the Queries prefix. It
 * then adds a grouping query for each of four known raw queries that loaded. Per-dataset requests
 * go through OnGetQueries(dataset), which drops queries tagged "dashboard" when a TordeTix dataset
 * has dashboard workbooks turned off. Until Initialise runs, the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Sage.Data.Exchange.Model;
using Sage.Data.Exchange.SQL;
using Sage.Data.Exchange.TordeTix.Queries;

namespace Sage.Data.Exchange.TordeTix
{	
	/// <summary>
	/// Created by the app service, which passes itself in; loaded queries receive that service
	/// through AppService.
	/// </summary>
	internal class TordeTixDataSyncExtractor : SQLDataExtractor<TordeTixDataSyncAppService>, IDataSyncExtractorForDataset
    {
        #region members

        /// <summary>
        /// Returned as is by OnGetQueries; LoadQueries clears it and refills it in place.
        /// </summary>
        private DataQueries _dataQueries;
        #endregion
        #region constructors

        public TordeTixDataSyncExtractor(TordeTixDataSyncAppService appService) : base(appService)
        {
            _dataQueries = new DataQueries();
        }


        #endregion

        public void Initialise()
        {
            LoadQueries();
        }

        /// <summary>
        /// Public entry point for the per-dataset filter below.
        /// </summary>
        public IEnumerable<IDataQuery> GetQueries(IDataset dataset)
        {
            return OnGetQueries(dataset);
        }

        #region Overrides of DataSyncExtractor

        protected override IEnumerable<IDataQuery> OnGetQueries()
        {
            return _dataQueries;
        }
        
        /// <summary>
        /// Dashboard queries are dropped only for TordeTixDataset datasets that have
        /// IncludeDashboardWorkbooks off; any other dataset gets every query.
        /// </summary>
        protected IEnumerable<IDataQuery> OnGetQueries(IDataset dataset)
        {
            IEnumerable<IDataQuery> queries = OnGetQueries();

            TordeTixDataset ESdataset = dataset as TordeTixDataset;
            // Datasets that are not TordeTixDataset, null included, get the full list.
            if (ESdataset == null || ESdataset.IncludeDashboardWorkbooks)
                return queries;

            // The filter is lazy: it runs when enumerated, against the list's contents at that
            // moment.
            return queries.Where(q => !IsDashboardQuery(q));
        }

        /// <summary>
        /// A query counts as a dashboard query only if it is a JsonSQLDataQueryS50cES whose
        /// FilterStrings holds an element equal to "dashboard". The match is on whole elements and
        /// is case-sensitive, so "Dashboard" or "dashboard-x" do not count.
        /// </summary>
        private bool IsDashboardQuery(IDataQuery query)
        {
            var ESquery = query as JsonSQLDataQueryS50cES;
            if (ESquery == null || ESquery.FilterStrings == null || ESquery.FilterStrings.Length == 0)
                return false;
            return ESquery.FilterStrings.Contains("dashboard");
        }

        #endregion
        #region helpers


        /// <summary>
        /// Loads all queries EDP queries from the assembly manifest, any external embedded queries and
        /// those loaded by reflection.
        /// </summary>
        private void LoadQueries()
        {
            // Clearing first lets Initialise run again without duplicating queries.
            _dataQueries.Clear();
            LoadEmbeddedQueries();            

            // create aggregation queries based off known/loaded queries

            DataQuery ecommerceCustomersRaw = _dataQueries.FirstOrDefault(dq => dq.Name == "sdiEcommerceCustomersRaw");
            // Groupings can only be added after the embedded load, since they wrap raw queries
            // found there. Each is named after its raw query without "Raw", so
            // sdiEcommerceCustomersRaw gives sdiEcommerceCustomers. A raw query that did not load
            // simply gets no grouping.
            if (ecommerceCustomersRaw != null)
            {
                GroupingDataQueryFixed ecommerceCustomersGrouping = new GroupingDataQueryFixed("sdiEcommerceCustomers", _dataQueries.First(dq => dq.Name == "sdiEcommerceCustomersRaw"));
                _dataQueries.Add(ecommerceCustomersGrouping);
            }
            DataQuery presalesRoutesRaw = _dataQueries.FirstOrDefault(dq => dq.Name == "sdiPresalesRoutesRaw");
            if (presalesRoutesRaw != null)
            {
                GroupingDataQueryFixed presalesRoutessGrouping = new GroupingDataQueryFixed("sdiPresalesRoutes", _dataQueries.First(dq => dq.Name == "sdiPresalesRoutesRaw"));
                _dataQueries.Add(presalesRoutessGrouping);
            }
            DataQuery presalesCustomersRaw = _dataQueries.FirstOrDefault(dq => dq.Name == "sdiPresalesCustomersRaw");
            if (presalesCustomersRaw != null)
            {
                GroupingDataQueryFixed presalesCustomersGrouping = new GroupingDataQueryFixed("sdiPresalesCustomers", _dataQueries.First(dq => dq.Name == "sdiPresalesCustomersRaw"));
                _dataQueries.Add(presalesCustomersGrouping);
            }
            DataQuery DataQueryPresalesOrderRaw = _dataQueries.FirstOrDefault(dq => dq.Name == "sdiPresalesOrdersRaw");
            if (DataQueryPresalesOrderRaw != null)
            {
                GroupingDataQueryFixed DataQueryPresalesOrderSdi = new GroupingDataQueryFixed("sdiPresalesOrders", _dataQueries.First(dq => dq.Name == "sdiPresalesOrdersRaw"));

                _dataQueries.Add(DataQueryPresalesOrderSdi);
            }            
        }

        /// <summary>
        /// Loads all queries embedded in the manifest (Queries path).
        /// </summary>
        private void LoadEmbeddedQueries()
        {
            Assembly assembly = Assembly.GetExecutingAssembly(); // Need to get the correct assembly in order to retrieve embedded resources / queries
            // Only resources whose names begin with the Queries prefix are parsed; other embedded
            // resources are ignored.
            foreach (string resource in assembly.GetManifestResourceNames().Where(r => r.StartsWith("Sage.Data.Exchange.TordeTix.Queries")))
            {
                JsonSQLDataQueryS50cES query = null;
                Exception ex = null;
                // A resource that fails to parse is caught here, so one bad file only logs a
                // warning and loading continues with the rest.
                try
                {
                    using (Stream ES = assembly.GetManifestResourceStream(resource))
                    {
                        query = JsonSQLDataQueryS50cES.LoadFrom(AppService, ES);
                    }
                }
                catch (Exception e)
                {
                    ex = e;
                }

                if (query != null)
                {
                    // A parsed query still needs both a name and SQL text; if either is missing,
                    // an error is traced and the query is skipped.
                    if (String.IsNullOrEmpty(query.Name))
                        Trace.TraceError("Unable to add query {0} as a name value is not present.", resource);
                    else if (String.IsNullOrEmpty(query.Query))
                        Trace.TraceError("Unable to add query {0} as a query value is not present.", query.Name);
                    else
                        _dataQueries.Add(query);
                }
                else
                    Trace.TraceWarning("An error occurred whilst attempting to load query {0}.\nReason: {1}", resource, ((ex == null) ? "unknown" : ex.Message));
            }
        }

        private void LoadCodedQueries()
        {
        }

        private bool IsNotDashboardQuery(IDataQuery q)
        {
            return !IsDashboardQuery(q);
        }

        #endregion
    }
}
