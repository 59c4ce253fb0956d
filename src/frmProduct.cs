/*
 * The main window: eleven product fields over a grid of all products, add, update and delete
 * buttons, and a menu that opens the other forms held by basMain. LoadData refills both combo
 * boxes and the grid. Clicking a row copies it into the fields, and Save validates them before
 * calling ProductService.Save. The form reloads each time it is activated, so changes made in the
 * other windows show once the user comes back.
 */
using ProjA.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace ProjA
{
    // The main window: the products, their fields, and the menu that opens the other screens.
    internal class frmProduct : Form
    {
        TextBox txtId = new TextBox(), txtName = new TextBox(), txtDescription = new TextBox(), txtUnitPrice = new TextBox(),
            txtVAT = new TextBox(), txtSellPrice = new TextBox(), txtQuantity = new TextBox();
        DateTimePicker dtpStartDate = new DateTimePicker { Format = DateTimePickerFormat.Short }, dtpEndDate = new DateTimePicker { Format = DateTimePickerFormat.Short };
        ComboBox cboDepartment = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList },
            cboSupplier = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        DataGridView grdProduct;
        Control[] fields;
        /// <summary>
        /// labels, fields and COLUMNS are kept in the same order, since the layout loop and
        /// SetColumns pair them by index.
        /// </summary>
        string[] labels = { clsApi.strProductIdLang, clsApi.strProductNmLang, clsApi.strProductDescriptionLang, clsApi.strProductInitLang,
            clsApi.strProductVATLang, clsApi.strProductSellPriceLang, clsApi.strProductQuantityLang, clsApi.strProductStartDateLang,
            clsApi.strProductEndDateLang, clsApi.strProductDepartLang, clsApi.strProductSupplierLang };
        // The grid's columns, in the order of the fields and labels
        const string COLUMNS = "ProductId,ProductName,Description,UnitPrice,VAT,SellPrice,Quantity,StartDate,EndDate,DepartmentName,SupplierName";

        public frmProduct()
        {
            clsControls ctl = basMain.Controls;
            Text = clsApi.strProductIdLang;
            Width = 920;
            Height = 620;
            Panel pnl = new Panel { Dock = DockStyle.Top, Height = 180 };
            Controls.Add(pnl);
            fields = new Control[] { txtId, txtName, txtDescription, txtUnitPrice, txtVAT, txtSellPrice, txtQuantity, dtpStartDate, dtpEndDate, cboDepartment, cboSupplier };
            for (int i = 0; i < fields.Length; i++)
            {
                // The first six fields go in a left column at x 10 and the rest at x 310, each 28
                // pixels below the last. For i = 7 (the start date), the field lands at x 310, y
                // 10 + 28 × (7 % 6) = 38.
                ctl.AddField(pnl, labels[i], fields[i], i < 6 ? 10 : 310, 10 + 28 * (i % 6));
            }
            ctl.AddButton(pnl, "Thêm", 410, 150, (o, e) => Save(true));
            ctl.AddButton(pnl, "Sửa", 505, 150, (o, e) => Save(false));
            ctl.AddButton(pnl, "Xóa", 600, 150, (o, e) =>
            {
                // Delete uses the id text box, not the grid row, so the id currently typed is the
                // one removed.
                ctl.CheckResult(basMain.ProductService.Delete(txtId.Text.Trim()));
                LoadData();
            });
            MenuStrip mnu = new MenuStrip();
            mnu.Items.Add(clsApi.strProductDepartLang, null, (o, e) => ShowForm(basMain.frmDepartment));
            mnu.Items.Add("Bán hàng", null, (o, e) => ShowForm(basMain.frmSellProduct));
            mnu.Items.Add("Cập nhật giá", null, (o, e) => ShowForm(basMain.frmUpdateProductPrice));
            mnu.Items.Add("Báo cáo bán hàng", null, (o, e) => ShowForm(basMain.frmReport));
            mnu.Items.Add("Báo cáo theo sản phẩm", null, (o, e) => ShowForm(basMain.frmReportByProduct));
            Controls.Add(mnu);
            MainMenuStrip = mnu;
            grdProduct = ctl.AddGrid(this);
            grdProduct.CellClick += grdProduct_CellClick;
            // Reloading on activation shows what the other screens changed
            Load += (o, e) => LoadData();
            Activated += (o, e) => LoadData();
        }

        /// <summary>
        /// Activate brings a form that is already open to the front, which Show alone does not do
        /// for a visible form.
        /// </summary>
        void ShowForm(Form frm)
        {
            frm.Show();
            frm.Activate();
        }

        void LoadData()
        {
            // The combo boxes are refilled before the grid, and FillCombo restores each choice, so
            // a reload on activation keeps the department and supplier picked.
            basMain.Controls.FillCombo(cboDepartment, basMain.DepartmentService.GetAll(), "DepartmentId", "DepartmentName");
            basMain.Controls.FillCombo(cboSupplier, basMain.SupplierService.GetAll(), "SupplierId", "SupplierName");
            grdProduct.DataSource = basMain.ProductService.GetAll();
            basMain.Controls.SetColumns(grdProduct, COLUMNS, labels);
        }

        void Save(bool blnNew)
        {
            clsControls ctl = basMain.Controls;
            decimal unitPrice, vat, sellPrice, quantity;
            // The checks run left to right and stop at the first failure, so only one message is
            // shown. The description and dates are not checked.
            if (ctl.IsEmpty(txtId, clsApi.strProductIdLang) || ctl.IsEmpty(txtName, clsApi.strProductNmLang)
                || !ctl.GetNumber(txtUnitPrice.Text, out unitPrice) || !ctl.GetNumber(txtVAT.Text, out vat)
                || !ctl.GetNumber(txtSellPrice.Text, out sellPrice) || !ctl.GetNumber(txtQuantity.Text, out quantity))
            {
                return;
            }
            ctl.CheckResult(basMain.ProductService.Save(blnNew, txtId.Text.Trim(), txtName.Text.Trim(), txtDescription.Text, unitPrice, vat, sellPrice,
                quantity, dtpStartDate.Value, dtpEndDate.Value, cboDepartment.SelectedValue, cboSupplier.SelectedValue));
            LoadData();
        }

        void grdProduct_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataRowView row = (DataRowView)grdProduct.Rows[e.RowIndex].DataBoundItem;
            string[] names = COLUMNS.Split(',');
            // Only the first seven names, the text boxes, are copied as text; the dates and combo
            // boxes need typed values and are set below.
            for (int i = 0; i < 7; i++)
            {
                fields[i].Text = row[names[i]].ToString();
            }
            // A NULL date comes back as DBNull, which the as-cast turns into null, so the picker
            // falls back to today.
            dtpStartDate.Value = row["StartDate"] as DateTime? ?? DateTime.Today;
            dtpEndDate.Value = row["EndDate"] as DateTime? ?? DateTime.Today;
            cboDepartment.SelectedValue = row["DepartmentId"];
            cboSupplier.SelectedValue = row["SupplierId"];
        }
    }
}
