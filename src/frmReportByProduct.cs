namespace ProjA
{
    // The sales between two days summed per product, shown in frmReportViewer.
    internal class frmReportByProduct : frmReport
    {
        public frmReportByProduct()
        {
            Text = "Báo cáo theo sản phẩm";
        }

        protected override void ShowReport()
        {
            basMain.frmReportViewer.ShowReport(basMain.SellService.GetReportByProduct(dtpFrom.Value, dtpTo.Value), "ProductId,ProductName,Quantity,Amount",
                clsApi.strProductIdLang, clsApi.strProductNmLang, clsApi.strProductQuantityLang, "Thành tiền");
        }
    }
}
