/*
 * Holds one row of a best-model comparison: a name, five model names plus a top model name, each
 * with a result and a prediction string, and the settings and classification they were run with.
 * The constructor takes all twenty-one values in one fixed order and stores them unchanged. Each
 * property then reads or overwrites one field, with no checks, no parsing and no links between
 * fields. Unlike Report, it carries no signal columns, and it calls its first column Name rather
 * than EquityName.
 */
using System;

namespace ReportRows
{
    /// <summary>
    /// All fields are strings, and any of them may be null or empty; nothing here checks or
    /// converts them, so a result such as a percentage is returned exactly as the caller wrote it.
    /// </summary>
    public class BestModels
    {
        private string m_name;
        private string m_model1_name;
        private string m_model2_name;
        private string m_model3_name;
        private string m_model4_name;
        private string m_model5_name;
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
        private string m_settings;
        private string m_classification;

        /// <summary>
        /// Every parameter is a string, so the compiler cannot catch two arguments passed in
        /// swapped positions. Callers must follow this order exactly: name, the six names, the six
        /// results, the six predictions, then settings and classification. There is no
        /// parameterless constructor, so every instance is made through this one.
        /// </summary>
        public BestModels(string name, string model1_name, string model2_name, string model3_name, string model4_name, string model5_name, string topmodel_name, string model1_result, string model2_result, string model3_result, string model4_result, string model5_result, string topmodel_result, string model1_pred, string model2_pred, string model3_pred, string model4_pred, string model5_pred, string topmodel_pred, string settings, string classification)
        {
            m_name = name;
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
            m_settings = settings;
            m_classification = classification;
        }

        public String Name { get => m_name; set => m_name = value; }
        public String Model1Name { get => m_model1_name; set => m_model1_name = value; }
        public String Model2Name { get => m_model2_name; set => m_model2_name = value; }
        public String Model3Name { get => m_model3_name; set => m_model3_name = value; }
        public String Model4Name { get => m_model4_name; set => m_model4_name = value; }
        public String Model5Name { get => m_model5_name; set => m_model5_name = value; }
        /// <summary>
        /// Spelled TopmodelName here with a lower-case m, whereas Report uses TopModelName for the
        /// same kind of value.
        /// </summary>
        public String TopmodelName { get => m_topmodel_name; set => m_topmodel_name = value; }
        public String Model1Result { get => m_model1_result; set => m_model1_result = value; }
        public String Model2Result { get => m_model2_result; set => m_model2_result = value; }
        public String Model3Result { get => m_model3_result; set => m_model3_result = value; }
        public String Model4Result { get => m_model4_result; set => m_model4_result = value; }
        public String Model5Result { get => m_model5_result; set => m_model5_result = value; }
        public String TopmodelResult { get => m_topmodel_result; set => m_topmodel_result = value; }
        public String Model1Pred { get => m_model1_pred; set => m_model1_pred = value; }
        public String Model2Pred { get => m_model2_pred; set => m_model2_pred = value; }
        public String Model3Pred { get => m_model3_pred; set => m_model3_pred = value; }
        public String Model4Pred { get => m_model4_pred; set => m_model4_pred = value; }
        public String Model5Pred { get => m_model5_pred; set => m_model5_pred = value; }
        public String TopmodelPred { get => m_topmodel_pred; set => m_topmodel_pred = value; }
        /// <summary>
        /// Settings and Classification are single strings shared by all models in the row, not one
        /// per model.
        /// </summary>
        public String Settings { get => m_settings; set => m_settings = value; }
        public String Classification { get => m_classification; set => m_classification = value; }
    }
}
