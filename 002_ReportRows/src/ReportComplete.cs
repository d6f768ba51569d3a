/*
 * Holds one complete report row for an equity: for each of eighteen fixed models (st1, st1b, st2,
 * msk, mom, rs1, rs2, rg1, rg2, par, ms2, mo2, str, stl, comb, ann, ann2 and class) it keeps a
 * result, a prediction and a signal, plus one settings string and one classification. The model
 * set is fixed by the fields themselves, so unlike Report and BestModels there are no model-name
 * columns, and only the member name tells which model a value belongs to. The constructor copies
 * all fifty-seven strings into fields, and the properties read or replace them one by one with no
 * checking.
 */
using System;

namespace ReportRows
{
    /// <summary>
    /// Adding or removing a model means changing four places that must stay in step: a result, pred
    /// and signal field, three constructor parameters in the matching groups, three assignments,
    /// and three properties.
    /// </summary>
    public class ReportComplete
    {
        /// <summary>
        /// Identifies the row; every other value in the object describes this one equity.
        /// </summary>
        private string m_equity_name;

        /// <summary>
        /// Results block, one per model, in the order st1 to class that the prediction and signal
        /// blocks repeat.
        /// </summary>
        private string m_st1_result;
        private string m_st1b_result;
        private string m_st2_result;
        private string m_msk_result;
        private string m_mom_result;
        private string m_rs1_result;
        private string m_rs2_result;
        private string m_rg1_result;
        private string m_rg2_result;
        private string m_par_result;
        private string m_ms2_result;
        private string m_mo2_result;
        private string m_str_result;
        private string m_stl_result;
        private string m_comb_result;
        private string m_ann_result;
        private string m_ann2_result;
        /// <summary>
        /// class_result, class_pred and class_signal belong to a model named class; the separate
        /// m_classification field further down is a row-level value, not part of this model.
        /// </summary>
        private string m_class_result;

        /// <summary>
        /// Predictions block, one per model, stored as text exactly as passed in.
        /// </summary>
        private string m_st1_pred;
        private string m_st1b_pred;
        private string m_st2_pred;
        private string m_msk_pred;
        private string m_mom_pred;
        private string m_rs1_pred;
        private string m_rs2_pred;
        private string m_rg1_pred;
        private string m_rg2_pred;
        private string m_par_pred;
        private string m_ms2_pred;
        private string m_mo2_pred;
        private string m_str_pred;
        private string m_stl_pred;
        private string m_comb_pred;
        private string m_ann_pred;
        private string m_ann2_pred;
        private string m_class_pred;

        /// <summary>
        /// Signals block, one per model; nothing here ties a signal to its prediction or result, so
        /// the three may disagree if set separately through the properties.
        /// </summary>
        private string m_st1_signal;
        private string m_st1b_signal;
        private string m_st2_signal;
        private string m_msk_signal;
        private string m_mom_signal;
        private string m_rs1_signal;
        private string m_rs2_signal;
        private string m_rg1_signal;
        private string m_rg2_signal;
        private string m_par_signal;
        private string m_ms2_signal;
        private string m_mo2_signal;
        private string m_str_signal;
        private string m_stl_signal;
        private string m_comb_signal;
        private string m_ann_signal;
        private string m_ann2_signal;
        private string m_class_signal;

        /// <summary>
        /// Row-level values shared by all eighteen models.
        /// </summary>
        private string m_settings;
        private string m_classification;

        /// <summary>
        /// Takes fifty-seven string parameters: equity name, then all eighteen results, then all
        /// eighteen predictions, then all eighteen signals, each block in the order st1, st1b, st2,
        /// msk, mom, rs1, rs2, rg1, rg2, par, ms2, mo2, str, stl, comb, ann, ann2, class, and
        /// finally settings and classification. Because every parameter is a string, passing two in
        /// the wrong slot still compiles and silently stores a value under the wrong model; named
        /// arguments at the call site avoid that. There is no parameterless constructor.
        /// </summary>
        public ReportComplete(string equity_name, string st1_result, string st1b_result, string st2_result, string msk_result, string mom_result, string rs1_result, string rs2_result, string rg1_result, string rg2_result, string par_result, string ms2_result, string mo2_result, string str_result, string stl_result, string comb_result, string ann_result, string ann2_result, string class_result, string st1_pred, string st1b_pred, string st2_pred, string msk_pred, string mom_pred, string rs1_pred, string rs2_pred, string rg1_pred, string rg2_pred, string par_pred, string ms2_pred, string mo2_pred, string str_pred, string stl_pred, string comb_pred, string ann_pred, string ann2_pred, string class_pred, string st1_signal, string st1b_signal, string st2_signal, string msk_signal, string mom_signal, string rs1_signal, string rs2_signal, string rg1_signal, string rg2_signal, string par_signal, string ms2_signal, string mo2_signal, string str_signal, string stl_signal, string comb_signal, string ann_signal, string ann2_signal, string class_signal, string settings, string classification)
        {
            // Each assignment is a plain copy of the reference; null or empty arguments are stored
            // as they are.
            m_equity_name = equity_name;
            m_st1_result = st1_result;
            m_st1b_result = st1b_result;
            m_st2_result = st2_result;
            m_msk_result = msk_result;
            m_mom_result = mom_result;
            m_rs1_result = rs1_result;
            m_rs2_result = rs2_result;
            m_rg1_result = rg1_result;
            m_rg2_result = rg2_result;
            m_par_result = par_result;
            m_ms2_result = ms2_result;
            m_mo2_result = mo2_result;
            m_str_result = str_result;
            m_stl_result = stl_result;
            m_comb_result = comb_result;
            m_ann_result = ann_result;
            m_ann2_result = ann2_result;
            m_class_result = class_result;
            m_st1_pred = st1_pred;
            m_st1b_pred = st1b_pred;
            m_st2_pred = st2_pred;
            m_msk_pred = msk_pred;
            m_mom_pred = mom_pred;
            m_rs1_pred = rs1_pred;
            m_rs2_pred = rs2_pred;
            m_rg1_pred = rg1_pred;
            m_rg2_pred = rg2_pred;
            m_par_pred = par_pred;
            m_ms2_pred = ms2_pred;
            m_mo2_pred = mo2_pred;
            m_str_pred = str_pred;
            m_stl_pred = stl_pred;
            m_comb_pred = comb_pred;
            m_ann_pred = ann_pred;
            m_ann2_pred = ann2_pred;
            m_class_pred = class_pred;
            m_st1_signal = st1_signal;
            m_st1b_signal = st1b_signal;
            m_st2_signal = st2_signal;
            m_msk_signal = msk_signal;
            m_mom_signal = mom_signal;
            m_rs1_signal = rs1_signal;
            m_rs2_signal = rs2_signal;
            m_rg1_signal = rg1_signal;
            m_rg2_signal = rg2_signal;
            m_par_signal = par_signal;
            m_ms2_signal = ms2_signal;
            m_mo2_signal = mo2_signal;
            m_str_signal = str_signal;
            m_stl_signal = stl_signal;
            m_comb_signal = comb_signal;
            m_ann_signal = ann_signal;
            m_ann2_signal = ann2_signal;
            m_class_signal = class_signal;
            m_settings = settings;
            m_classification = classification;
        }

        /// <summary>
        /// Apart from EquityName, Settings and Classification, properties here start with a
        /// lower-case model prefix (st1Result, mskPred), unlike the Model1Result style of Report;
        /// code that refers to these members by name must use this exact spelling.
        /// </summary>
        public String EquityName { get => m_equity_name; set => m_equity_name = value; }
        public String st1Result { get => m_st1_result; set => m_st1_result = value; }
        public String st1bResult { get => m_st1b_result; set => m_st1b_result = value; }
        public String st2Result { get => m_st2_result; set => m_st2_result = value; }
        public String mskResult { get => m_msk_result; set => m_msk_result = value; }
        public String momResult { get => m_mom_result; set => m_mom_result = value; }
        public String rs1Result { get => m_rs1_result; set => m_rs1_result = value; }
        public String rs2Result { get => m_rs2_result; set => m_rs2_result = value; }
        public String rg1Result { get => m_rg1_result; set => m_rg1_result = value; }
        public String rg2Result { get => m_rg2_result; set => m_rg2_result = value; }
        public String parResult { get => m_par_result; set => m_par_result = value; }
        public String ms2Result { get => m_ms2_result; set => m_ms2_result = value; }
        public String mo2Result { get => m_mo2_result; set => m_mo2_result = value; }
        public String strResult { get => m_str_result; set => m_str_result = value; }
        public String stlResult { get => m_stl_result; set => m_stl_result = value; }
        public String combResult { get => m_comb_result; set => m_comb_result = value; }
        public String annResult { get => m_ann_result; set => m_ann_result = value; }
        public String ann2Result { get => m_ann2_result; set => m_ann2_result = value; }
        public String classResult { get => m_class_result; set => m_class_result = value; }
        /// <summary>
        /// Each property returns only its own field; none derives one value from another.
        /// </summary>
        public String st1Pred { get => m_st1_pred; set => m_st1_pred = value; }
        public String st1bPred { get => m_st1b_pred; set => m_st1b_pred = value; }
        public String st2Pred { get => m_st2_pred; set => m_st2_pred = value; }
        public String mskPred { get => m_msk_pred; set => m_msk_pred = value; }
        public String momPred { get => m_mom_pred; set => m_mom_pred = value; }
        public String rs1Pred { get => m_rs1_pred; set => m_rs1_pred = value; }
        public String rs2Pred { get => m_rs2_pred; set => m_rs2_pred = value; }
        public String rg1Pred { get => m_rg1_pred; set => m_rg1_pred = value; }
        public String rg2Pred { get => m_rg2_pred; set => m_rg2_pred = value; }
        public String parPred { get => m_par_pred; set => m_par_pred = value; }
        public String ms2Pred { get => m_ms2_pred; set => m_ms2_pred = value; }
        public String mo2Pred { get => m_mo2_pred; set => m_mo2_pred = value; }
        public String strPred { get => m_str_pred; set => m_str_pred = value; }
        public String stlPred { get => m_stl_pred; set => m_stl_pred = value; }
        /// <summary>
        /// annPred is declared before combPred, the reverse of the constructor and field order;
        /// only the constructor's parameter order binds callers, so this swap has no effect on
        /// construction.
        /// </summary>
        public String annPred { get => m_ann_pred; set => m_ann_pred = value; }
        public String combPred { get => m_comb_pred; set => m_comb_pred = value; }
        public String ann2Pred { get => m_ann2_pred; set => m_ann2_pred = value; }
        public String classPred { get => m_class_pred; set => m_class_pred = value; }
        /// <summary>
        /// Setting a signal here changes only that signal and leaves the model's result and
        /// prediction as they were.
        /// </summary>
        public String st1Signal { get => m_st1_signal; set => m_st1_signal = value; }
        public String st1bSignal { get => m_st1b_signal; set => m_st1b_signal = value; }
        public String st2Signal { get => m_st2_signal; set => m_st2_signal = value; }
        public String mskSignal { get => m_msk_signal; set => m_msk_signal = value; }
        public String momSignal { get => m_mom_signal; set => m_mom_signal = value; }
        public String rs1Signal { get => m_rs1_signal; set => m_rs1_signal = value; }
        public String rs2Signal { get => m_rs2_signal; set => m_rs2_signal = value; }
        public String rg1Signal { get => m_rg1_signal; set => m_rg1_signal = value; }
        public String rg2Signal { get => m_rg2_signal; set => m_rg2_signal = value; }
        public String parSignal { get => m_par_signal; set => m_par_signal = value; }
        public String ms2Signal { get => m_ms2_signal; set => m_ms2_signal = value; }
        public String mo2Signal { get => m_mo2_signal; set => m_mo2_signal = value; }
        public String strSignal { get => m_str_signal; set => m_str_signal = value; }
        public String stlSignal { get => m_stl_signal; set => m_stl_signal = value; }
        public String combSignal { get => m_comb_signal; set => m_comb_signal = value; }
        public String annSignal { get => m_ann_signal; set => m_ann_signal = value; }
        public String ann2Signal { get => m_ann2_signal; set => m_ann2_signal = value; }
        public String classSignal { get => m_class_signal; set => m_class_signal = value; }
        /// <summary>
        /// Settings and Classification have the same names here as in Report and BestModels, and
        /// each holds one value for the whole row.
        /// </summary>
        public String Settings { get => m_settings; set => m_settings = value; }
        public String Classification { get => m_classification; set => m_classification = value; }
    }
}
