/*
 * Turns a wide result DataTable into ReportComplete records, one per row, carrying result,
 * prediction and signal columns for each of eighteen models instead of five plus a top model. The
 * constructor reads every column by name as text, and GetCompleteReports returns that same list.
 */
using System.Collections.Generic;
using ReportRows;
using System.Data;

    /// <summary>
    /// The list is built fully in the constructor, so an instance is ready to use immediately and
    /// an empty table gives an empty list.
    /// </summary>
    public class ReportCompleteManager
    {
        # region Properties

        /// <summary>
        /// generische lijst met rapporteringrecords
        /// </summary>
        List<ReportRows.ReportComplete> report;
        # endregion

        # region Constructors

        /// <summary>
        /// creatie van instantie op basis van DataTable
        /// </summary>
        /// <param name="table"></param>
        public ReportCompleteManager(DataTable table){
            // alloceren generieke lijst
            report = new List<ReportRows.ReportComplete>();
            // referentie naar rij in dataset
            ReportRows.ReportComplete historychainrow = null; 
            // loop alle rijen in de dataset
            foreach (DataRow historyrow in table.Rows)
            {
                // 57 string arguments grouped in three blocks of eighteen with the same model
                // order in each block (st1 through class): all results, then all predictions, then
                // all signals, framed by the equity name first and settings and classification
                // last. The block order and the order within each block must match the
                // ReportComplete constructor exactly; a swap compiles but stores values under the
                // wrong model, and a column absent from the table makes the indexer throw.
                historychainrow = new ReportComplete(
                    historyrow["EquityName"].ToString(),
                    historyrow["st1Result"].ToString(),
            historyrow["st1bResult"].ToString(),
            historyrow["st2Result"].ToString(),
            historyrow["mskResult"].ToString(),
            historyrow["momResult"].ToString(),
            historyrow["rs1Result"].ToString(),
            historyrow["rs2Result"].ToString(),
            historyrow["rg1Result"].ToString(),
            historyrow["rg2Result"].ToString(),
            historyrow["parResult"].ToString(),
            historyrow["ms2Result"].ToString(),
             historyrow["mo2Result"].ToString(),
             historyrow["strResult"].ToString(),
             historyrow["stlResult"].ToString(),
             historyrow["combResult"].ToString(),
             historyrow["annResult"].ToString(),
             historyrow["ann2Result"].ToString(),
             historyrow["classResult"].ToString(),
                    
             historyrow["st1Pred"].ToString(),
            historyrow["st1bPred"].ToString(),
            historyrow["st2Pred"].ToString(),
            historyrow["mskPred"].ToString(),
            historyrow["momPred"].ToString(),
            historyrow["rs1Pred"].ToString(),
            historyrow["rs2Pred"].ToString(),
            historyrow["rg1Pred"].ToString(),
            historyrow["rg2Pred"].ToString(),
            historyrow["parPred"].ToString(),
            historyrow["ms2Pred"].ToString(),
             historyrow["mo2Pred"].ToString(),
             historyrow["strPred"].ToString(),
             historyrow["stlPred"].ToString(),
             historyrow["combPred"].ToString(),
             historyrow["annPred"].ToString(),
             historyrow["ann2Pred"].ToString(),
             historyrow["classPred"].ToString(),

             historyrow["st1Signal"].ToString(),
            historyrow["st1bSignal"].ToString(),
            historyrow["st2Signal"].ToString(),
            historyrow["mskSignal"].ToString(),
            historyrow["momSignal"].ToString(),
            historyrow["rs1Signal"].ToString(),
            historyrow["rs2Signal"].ToString(),
            historyrow["rg1Signal"].ToString(),
            historyrow["rg2Signal"].ToString(),
            historyrow["parSignal"].ToString(),
            historyrow["ms2Signal"].ToString(),
             historyrow["mo2Signal"].ToString(),
             historyrow["strSignal"].ToString(),
             historyrow["stlSignal"].ToString(),
             historyrow["combSignal"].ToString(),
             historyrow["annSignal"].ToString(),
             historyrow["ann2Signal"].ToString(),
             historyrow["classSignal"].ToString(),
            historyrow["Settings"].ToString(),
                    historyrow["Classification"].ToString()
                    );
                // Records are appended in table row order, so a record's position in the list
                // matches its row's position in the table.
                report.Add(historychainrow);
            }
        }

        # endregion

        # region Methodes
        /// <summary>
        /// retourneert generieke lijst met rapporteringrecords
        /// </summary>
        /// <returns>generieke lijst</returns>
        public List<ReportRows.ReportComplete> GetCompleteReports() { return (report); }

    }
        # endregion
