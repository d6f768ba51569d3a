/*
 * Declares the form's fields, constructor and disposal, while the other half builds the controls
 * and raises events through the three delegate fields below.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;

public partial class BackTestResultsForm : System.Windows.Forms.Form
{
    private IContainer components;

    public BackTestResultsForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    //class variables

    private ResultsEventHandler oncancel;
    /// <summary>
    /// Invoked after the user answers Yes to the closing prompt; the export button invokes
    /// onexportdsignalslist.
    /// </summary>
    private ResultsEventHandler onclose;
    private ResultsEventHandler onexportdsignalslist;

    /// <summary>
    /// Each PlotCurve call overwrites this, so it refers only to the latest curve.
    /// </summary>
    private ZedGraph.LineItem myCurve;
    private ZedGraph.ZedGraphControl zedGraphControl;
    private System.Windows.Forms.GroupBox y_axis_groupbox;
    private System.Windows.Forms.RadioButton y_axis_linear_radiobutton;
    private System.Windows.Forms.RadioButton y_axis_logarithmic_radiobutton;
    /// <summary>
    /// While this button is disabled, closing the form is cancelled and the cancel prompt is shown
    /// instead.
    /// </summary>
    public System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Button cancel_button;

    private System.Windows.Forms.Label label1;
    public System.Windows.Forms.TextBox ResultsTextBox;
    private System.Windows.Forms.Label label2;
    public System.Windows.Forms.Label OptimizationLabel;
    public System.Windows.Forms.Button ExportButton;
    public System.Windows.Forms.Label HorizonLabel;
    private System.Windows.Forms.Label label4;
}
