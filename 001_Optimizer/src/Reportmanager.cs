/*
 * Turns a result DataTable into a list of BestModels records, one per row in row order, by reading
 * named columns as text in the constructor; GetBestModels then hands back that same list, not a
 * copy.
 */
using System.Collections.Generic;
using ReportRows;
using System.Data;

    /// <summary>
    /// The list is filled completely in the constructor and never changed afterwards by this class,
    /// so an instance is ready at once and an empty table gives an empty list.
    /// </summary>
    public class Reportmanager
    {
        # region Properties

        /// <summary>
        /// generische lijst met rapporteringrecords
        /// </summary>
        List<ReportRows.BestModels> report;
        # endregion

        # region Constructors

        /// <summary>
        /// creatie van instantie op basis van DataTable
        /// </summary>
        /// <param name="table"></param>
        public Reportmanager(DataTable table)
        {
            // alloceren generieke lijst
            report = new List<BestModels>();
            // referentie naar rij in dataset
            BestModels historychainrow = null; 
            // loop alle rijen in de dataset
            foreach (DataRow historyrow in table.Rows)
            {
                // All 21 arguments are strings, so the compiler cannot catch a swapped column:
                // this order (equity, six names, six results, six predictions, settings,
                // classification) must match the BestModels constructor parameter by parameter,
                // and a column name absent from the table makes the DataRow indexer throw.
                historychainrow = new BestModels(
                    historyrow["EquityName"].ToString(),
                    historyrow["Model1Name"].ToString(),
                    historyrow["Model2Name"].ToString(),
                    historyrow["Model3Name"].ToString(),
                    historyrow["Model4Name"].ToString(),
                    historyrow["Model5Name"].ToString(),
                    historyrow["TopmodelName"].ToString(),
                    historyrow["Model1Result"].ToString(),
                    historyrow["Model2Result"].ToString(),
                    historyrow["Model3Result"].ToString(),
                    historyrow["Model4Result"].ToString(),
                    historyrow["Model5Result"].ToString(),
                    historyrow["TopmodelResult"].ToString(),
                    historyrow["Model1Pred"].ToString(),
                    historyrow["Model2Pred"].ToString(),
                    historyrow["Model3Pred"].ToString(),
                    historyrow["Model4Pred"].ToString(),
                    historyrow["Model5Pred"].ToString(),
                    historyrow["TopmodelPred"].ToString(),
                    historyrow["Settings"].ToString(),
                    historyrow["Classification"].ToString()
                    );
                // Each row yields a new record with no duplicate check, so repeated equities stay
                // separate entries.
                report.Add(historychainrow);
            }
        }

        # endregion

        # region Methodes
        /// <summary>
        /// retourneert generieke lijst met rapporteringrecords
        /// </summary>
        /// <returns>generieke lijst</returns>
        public List<BestModels> GetBestModels() { return (report); }

    }
        # endregion
