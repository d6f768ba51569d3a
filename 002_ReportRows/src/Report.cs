/*
 * Holds one report row for an equity that compares five models and a top model: for each of the
 * six it stores a name, a result, a prediction and a signal, plus a settings string and a
 * classification for the row. The constructor copies all twenty-seven strings in a fixed order,
 * and each property reads or replaces one field with no checks. The model columns are generic, so
 * which model sits in Model1 depends only on the name string passed with it.
 */
using System;

namespace ReportRows
{
    /// <summary>
    /// Compared with BestModels, this row adds a signal per model and names its first column
    /// EquityName; its top-model properties are spelled TopModel with a capital M.
    /// </summary>
    public class Report
    {
        private string m_equity_name;
        private string m_model1_name;
        private string m_model2_name;
        private string m_model3_name;
        private string m_model4_name;
        private string m_model5_name;
        /// <summary>
        /// The top model is stored as its own set of columns; nothing here checks that its name
        /// matches one of Model1 to Model5 or that its result is the best of them.
        /// </summary>
        private string m_topmodel_name;
        private string m_model1_result;
        private string m_model2_result;
        private string m_model3_result;
        private string m_model4_result;
        private string m_model5_result;
        private string m_topmodel_result;
        private string m_model1_pred;
        private string m_model2_pred;
        private string m_model3_pred;
        private string m_model4_pred;
        private string m_model5_pred;
        private string m_topmodel_pred;
        /// <summary>
        /// Signals block, one per model slot, in the same order as the name, result and prediction
        /// blocks.
        /// </summary>
        private string m_model1_signal;
        private string m_model2_signal;
        private string m_model3_signal;
        private string m_model4_signal;
        private string m_model5_signal;
        private string m_topmodel_signal;
        private string m_settings;
        private string m_classification;

        /// <summary>
        /// Takes twenty-seven string parameters in this order: equity name, six names, six results,
        /// six predictions, six signals (each block Model1 to Model5, then the top model), then
        /// settings and classification. A swapped pair of arguments still compiles and lands under
        /// the wrong slot. There is no parameterless constructor.
        /// </summary>
        public Report(string equity_name, string model1_name, string model2_name, string model3_name, string model4_name, string model5_name, string topmodel_name, string model1_result, string model2_result, string model3_result, string model4_result, string model5_result, string topmodel_result, string model1_pred, string model2_pred, string model3_pred, string model4_pred, string model5_pred, string topmodel_pred, string model1_signal, string model2_signal, string model3_signal, string model4_signal, string model5_signal, string topmodel_signal, string settings, string classification)
        {
            // Values are stored as given; null and empty strings are kept, not replaced.
            m_equity_name = equity_name;
            m_model1_name = model1_name;
            m_model2_name = model2_name;
            m_model3_name = model3_name;
            m_model4_name = model4_name;
            m_model5_name = model5_name;
            m_topmodel_name = topmodel_name;
            m_model1_result = model1_result;
            m_model2_result = model2_result;
            m_model3_result = model3_result;
            m_model4_result = model4_result;
            m_model5_result = model5_result;
            m_topmodel_result = topmodel_result;
            m_model1_pred = model1_pred;
            m_model2_pred = model2_pred;
            m_model3_pred = model3_pred;
            m_model4_pred = model4_pred;
            m_model5_pred = model5_pred;
            m_topmodel_pred = topmodel_pred;
            m_model1_signal = model1_signal;
            m_model2_signal = model2_signal;
            m_model3_signal = model3_signal;
            m_model4_signal = model4_signal;
            m_model5_signal = model5_signal;
            m_topmodel_signal = topmodel_signal;
            m_settings = settings;
            m_classification = classification;
        }

        public String EquityName { get => m_equity_name; set => m_equity_name = value; }
        public String Model1Name { get => m_model1_name; set => m_model1_name = value; }
        public String Model2Name { get => m_model2_name; set => m_model2_name = value; }
        public String Model3Name { get => m_model3_name; set => m_model3_name = value; }
        public String Model4Name { get => m_model4_name; set => m_model4_name = value; }
        public String Model5Name { get => m_model5_name; set => m_model5_name = value; }
        public String TopModelName { get => m_topmodel_name; set => m_topmodel_name = value; }
        public String Model1Result { get => m_model1_result; set => m_model1_result = value; }
        public String Model2Result { get => m_model2_result; set => m_model2_result = value; }
        public String Model3Result { get => m_model3_result; set => m_model3_result = value; }
        public String Model4Result { get => m_model4_result; set => m_model4_result = value; }
        public String Model5Result { get => m_model5_result; set => m_model5_result = value; }
        public String TopModelResult { get => m_topmodel_result; set => m_topmodel_result = value; }
        public String Model1Pred { get => m_model1_pred; set => m_model1_pred = value; }
        public String Model2Pred { get => m_model2_pred; set => m_model2_pred = value; }
        public String Model3Pred { get => m_model3_pred; set => m_model3_pred = value; }
        public String Model4Pred { get => m_model4_pred; set => m_model4_pred = value; }
        public String Model5Pred { get => m_model5_pred; set => m_model5_pred = value; }
        public String TopModelPred { get => m_topmodel_pred; set => m_topmodel_pred = value; }
        /// <summary>
        /// Setting one signal leaves the matching result and prediction untouched, so a caller that
        /// changes one must keep the others consistent itself.
        /// </summary>
        public String Model1Signal { get => m_model1_signal; set => m_model1_signal = value; }
        public String Model2Signal { get => m_model2_signal; set => m_model2_signal = value; }
        public String Model3Signal { get => m_model3_signal; set => m_model3_signal = value; }
        public String Model4Signal { get => m_model4_signal; set => m_model4_signal = value; }
        public String Model5Signal { get => m_model5_signal; set => m_model5_signal = value; }
        public String TopModelSignal { get => m_topmodel_signal; set => m_topmodel_signal = value; }
        public String Settings { get => m_settings; set => m_settings = value; }
        public String Classification { get => m_classification; set => m_classification = value; }
    }
}
