/*
 * A form with two date pickers whose button shows every sale between the chosen days in the shared
 * report viewer. frmReportByProduct inherits it and overrides only the title and ShowReport.
 */
using System.Windows.Forms;

namespace ProjA
{
    // Every sale between two days, shown in frmReportViewer.
    internal class frmReport : Form
    {
        protected DateTimePicker dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short }, dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short };

        public frmReport()
        {
            Text = "Báo cáo bán hàng";
            Width = 320;
            Height = 150;
            basMain.Controls.AddField(this, "Từ ngày", dtpFrom, 10, 10);
            basMain.Controls.AddField(this, "Đến ngày", dtpTo, 10, 38);
            basMain.Controls.AddButton(this, "Xem", 110, 70, (o, e) =>
            {
                // The form's title is handed to the viewer through clsApi.pstrTypeReport before it
                // opens, so a subclass that changes Text names its own report.
                clsApi.pstrTypeReport = Text;
                ShowReport();
            });
        }

        protected virtual void ShowReport()
        {
            basMain.frmReportViewer.ShowReport(basMain.SellService.GetReport(dtpFrom.Value, dtpTo.Value), "SellDate,ProductId,ProductName,Quantity,Price,Amount",
                "Ngày bán", clsApi.strProductIdLang, clsApi.strProductNmLang, clsApi.strProductQuantityLang, clsApi.strProductSellPriceLang, "Thành tiền");
        }
    }
}
