/*
 * An editable grid of every product's four prices. Edits stay in the bound DataTable until the
 * save button is pressed. The save then sends one UpdatePrice per modified row, reports each
 * failure and reloads, which resets the row states.
 */
using System.Data;
using System.Windows.Forms;

namespace ProjA
{
    // Edits the prices of all products in a grid and saves the changed rows.
    internal class frmUpdateProductPrice : Form
    {
        DataGridView grdPrice;
        DataTable dtProduct;

        public frmUpdateProductPrice()
        {
            Text = "Cập nhật giá";
            Width = 720;
            Height = 450;
            Panel pnl = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Controls.Add(pnl);
            basMain.Controls.AddButton(pnl, "Lưu", 10, 8, (o, e) =>
            {
                // Both end calls commit the cell being edited into its DataRow first; otherwise
                // the last change would not be Modified yet and would be skipped.
                grdPrice.EndEdit();
                BindingContext[dtProduct].EndCurrentEdit();
                foreach (DataRow row in dtProduct.Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        basMain.Controls.CheckResult(basMain.ProductService.UpdatePrice(row["ProductId"].ToString(),
                            row["UnitPrice"], row["WholesalePrice"], row["SellPrice"], row["Profit"]));
                    }
                }
                LoadData();
            });
            grdPrice = basMain.Controls.AddGrid(this);
            grdPrice.ReadOnly = false;
            grdPrice.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // A price that is not a number is refused and the cell keeps its value
            grdPrice.DataError += (o, e) =>
            {
                MessageBox.Show(clsApi.MESSAGE_FORMAT, clsApi.APP_NAME);
                grdPrice.CancelEdit();
            };
            Load += (o, e) => LoadData();
        }

        void LoadData()
        {
            // dtProduct keeps the table the grid is bound to, so the save loop reads the same rows
            // the user edited.
            grdPrice.DataSource = dtProduct = basMain.ProductService.GetAll();
            basMain.Controls.SetColumns(grdPrice, "ProductId,ProductName,UnitPrice,WholesalePrice,SellPrice,Profit", clsApi.strProductIdLang, clsApi.strProductNmLang,
                clsApi.strProductInitLang, clsApi.strProductUnitPriceMultipleLang, clsApi.strProductSingleUnitPriceLang, clsApi.strProductProfitLang);
            // Id and name are locked so only the price columns can be edited.
            grdPrice.Columns["ProductId"].ReadOnly = true;
            grdPrice.Columns["ProductName"].ReadOnly = true;
        }
    }
}
