/*
 * Turns a result DataTable into Report records, one per row in row order, reading each named
 * column as text; GetReports returns the filled list itself, not a copy, so callers share and can
 * change it.
 */
using System.Collections.Generic;
using ReportRows;
using System.Data;

    /// <summary>
    /// Same pattern as the BestModels manager but with six signal columns added; the list is
    /// complete once the constructor returns.
    /// </summary>
    public class Reportmanager2
    {
        # region Properties

        /// <summary>
        /// generische lijst met rapporteringrecords
        /// </summary>
        List<ReportRows.Report> report;
        # endregion

        # region Constructors

        /// <summary>
        /// creatie van instantie op basis van DataTable
        /// </summary>
        /// <param name="table"></param>
        public Reportmanager2(DataTable table)
        {
            // alloceren generieke lijst
            report = new List<Report>();
            // referentie naar rij in dataset
            Report historychainrow = null;
            // loop alle rijen in de dataset
            foreach (DataRow historyrow in table.Rows)
            {
                // 27 string arguments in fixed order: equity, six model names, six results, six
                // predictions, six signals (Model1Signal to TopModelSignal), then settings and
                // classification; since all are strings, a reordering compiles silently but shifts
                // every later field in the Report.
                historychainrow = new Report(
                    historyrow["EquityName"].ToString(),
                    historyrow["Model1Name"].ToString(),
                    historyrow["Model2Name"].ToString(),
                    historyrow["Model3Name"].ToString(),
                    historyrow["Model4Name"].ToString(),
                    historyrow["Model5Name"].ToString(),
                    historyrow["TopModelName"].ToString(),
                    historyrow["Model1Result"].ToString(),
                    historyrow["Model2Result"].ToString(),
                    historyrow["Model3Result"].ToString(),
                    historyrow["Model4Result"].ToString(),
                    historyrow["Model5Result"].ToString(),
                    historyrow["TopModelResult"].ToString(),
                    historyrow["Model1Pred"].ToString(),
                    historyrow["Model2Pred"].ToString(),
                    historyrow["Model3Pred"].ToString(),
                    historyrow["Model4Pred"].ToString(),
                    historyrow["Model5Pred"].ToString(),
                    historyrow["TopModelPred"].ToString(),
                    historyrow["Model1Signal"].ToString(),
                    historyrow["Model2Signal"].ToString(),
                    historyrow["Model3Signal"].ToString(),
                    historyrow["Model4Signal"].ToString(),
                    historyrow["Model5Signal"].ToString(),
                    historyrow["TopModelSignal"].ToString(),
                    historyrow["Settings"].ToString(),
                    historyrow["Classification"].ToString()
                    );
                // Appending keeps table row order, so index i in the list matches row i of the
                // table; an empty table leaves the list empty.
                report.Add(historychainrow);
            }
        }

        # endregion

        # region Methodes
        /// <summary>
        /// retourneert generieke lijst met rapporteringrecords
        /// </summary>
        /// <returns>generieke lijst</returns>
        public List<Report> GetReports() { return (report); }

    }
        # endregion
