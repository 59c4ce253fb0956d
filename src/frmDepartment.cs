/*
 * A window for the department table: a name box with add, rename and delete buttons above a grid.
 * Each button calls DepartmentService, then Save reports a failed result and reloads the grid.
 * Clicking a row copies its name into the box so it can be renamed.
 */
using System.Data;
using System.Windows.Forms;

namespace ProjA
{
    // The departments (Kho lưu): add, rename and delete.
    internal class frmDepartment : Form
    {
        TextBox txtName = new TextBox();
        DataGridView grdDepartment;

        public frmDepartment()
        {
            Text = clsApi.strProductDepartLang;
            Width = 420;
            Height = 400;
            Panel pnl = new Panel { Dock = DockStyle.Top, Height = 75 };
            Controls.Add(pnl);
            basMain.Controls.AddField(pnl, clsApi.strProductDepartLang, txtName, 10, 10);
            basMain.Controls.AddButton(pnl, "Thêm", 10, 42, (o, e) =>
            {
                if (!basMain.Controls.IsEmpty(txtName, clsApi.strProductDepartLang))
                {
                    Save(basMain.DepartmentService.Insert(txtName.Text.Trim()));
                }
            });
            basMain.Controls.AddButton(pnl, "Sửa", 105, 42, (o, e) =>
            {
                // Rename and delete act on the grid's current row, so they do nothing while the
                // grid has no row.
                if (grdDepartment.CurrentRow != null && !basMain.Controls.IsEmpty(txtName, clsApi.strProductDepartLang))
                {
                    Save(basMain.DepartmentService.Update(SelectedId(), txtName.Text.Trim()));
                }
            });
            basMain.Controls.AddButton(pnl, "Xóa", 200, 42, (o, e) =>
            {
                if (grdDepartment.CurrentRow != null)
                {
                    Save(basMain.DepartmentService.Delete(SelectedId()));
                }
            });
            // The grid is added after the top-docked panel and brought to front, so it is docked
            // last and fills the space below the panel.
            grdDepartment = basMain.Controls.AddGrid(this);
            grdDepartment.CellClick += (o, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    txtName.Text = grdDepartment.Rows[e.RowIndex].Cells["DepartmentName"].Value.ToString();
                }
            };
            Load += (o, e) => LoadData();
        }

        int SelectedId()
        {
            return (int)((DataRowView)grdDepartment.CurrentRow.DataBoundItem)["DepartmentId"];
        }

        /// <summary>
        /// Runs after every button, so the grid shows the table as stored even after a failed
        /// statement.
        /// </summary>
        void Save(int intRet)
        {
            basMain.Controls.CheckResult(intRet);
            LoadData();
        }

        void LoadData()
        {
            grdDepartment.DataSource = basMain.DepartmentService.GetAll();
            basMain.Controls.SetColumns(grdDepartment, "DepartmentId,DepartmentName", "Mã", clsApi.strProductDepartLang);
        }
    }
}
