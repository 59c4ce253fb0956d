/*
 * A sale form: a product combo filled from ProductService, labels showing the chosen product's
 * sell price and stock, and a quantity box. The sell button calls SellService.Sell, reports a
 * failure and reloads the list so the labels show the new stock.
 */
using System.Data;
using System.Windows.Forms;

namespace ProjA
{
    // Sells a quantity of one product: records the sale and lowers its stock.
    internal class frmSellProduct : Form
    {
        ComboBox cboProduct = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        TextBox txtQuantity = new TextBox();
        Label lblPrice = new Label(), lblStock = new Label();

        public frmSellProduct()
        {
            Text = "Bán hàng";
            Width = 320;
            Height = 200;
            basMain.Controls.AddField(this, clsApi.strProductNmLang, cboProduct, 10, 10);
            basMain.Controls.AddField(this, clsApi.strProductSellPriceLang, lblPrice, 10, 38);
            basMain.Controls.AddField(this, "Tồn kho", lblStock, 10, 66);
            basMain.Controls.AddField(this, clsApi.strProductQuantityLang, txtQuantity, 10, 94);
            basMain.Controls.AddButton(this, "Bán", 110, 125, (o, e) =>
            {
                decimal quantity;
                // The quantity only has to parse as a decimal; the button does nothing while no
                // product is chosen.
                if (cboProduct.SelectedValue != null && basMain.Controls.GetNumber(txtQuantity.Text, out quantity))
                {
                    basMain.Controls.CheckResult(basMain.SellService.Sell(cboProduct.SelectedValue.ToString(), quantity));
                    LoadProducts();
                }
            });
            cboProduct.SelectedIndexChanged += (o, e) => ShowProduct();
            LoadProducts();
        }

        void LoadProducts()
        {
            basMain.Controls.FillCombo(cboProduct, basMain.ProductService.GetAll(), "ProductId", "ProductName");
            ShowProduct();
        }

        void ShowProduct()
        {
            // The combo is bound to the product DataTable, so each item is a DataRowView carrying
            // every column of GetAll. With no item the labels are cleared.
            DataRowView row = cboProduct.SelectedItem as DataRowView;
            lblPrice.Text = row == null ? "" : row["SellPrice"].ToString();
            lblStock.Text = row == null ? "" : row["Quantity"].ToString();
        }
    }
}
