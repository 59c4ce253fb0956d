/*
 * One window for both reports: ShowReport sets its title from clsApi.pstrTypeReport, binds the
 * rows and shows only the requested columns.
 */
using System.Data;
using System.Windows.Forms;

namespace ProjA
{
    // Shows the rows of a report under its name, clsApi.pstrTypeReport.
    internal class frmReportViewer : Form
    {
        DataGridView grdReport;

        public frmReportViewer()
        {
            Width = 720;
            Height = 450;
            grdReport = basMain.Controls.AddGrid(this);
        }

        public void ShowReport(DataTable dt, string strColumns, params string[] headers)
        {
            Text = clsApi.pstrTypeReport;
            Show();
            grdReport.DataSource = dt;
            basMain.Controls.SetColumns(grdReport, strColumns, headers);
            // Activate brings the viewer forward when it was already open behind another window.
            Activate();
        }
    }
}
