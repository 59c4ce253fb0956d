using System;
using System.Data;
using System.Windows.Forms;

namespace ProjA.Common
{
    // Control helpers shared by the forms.
    internal class clsControls
    {
        // Adds a label and its control on one line of a form
        public void AddField(Control parent, string strLabel, Control control, int intX, int intY)
        {
            parent.Controls.Add(new Label { Text = strLabel, Left = intX, Top = intY + 3, AutoSize = true });
            control.SetBounds(intX + 100, intY, 170, 22);
            parent.Controls.Add(control);
        }

        public void AddButton(Control parent, string strText, int intX, int intY, EventHandler click)
        {
            Button btn = new Button { Text = strText, Left = intX, Top = intY, Width = 90 };
            btn.Click += click;
            parent.Controls.Add(btn);
        }

        public DataGridView AddGrid(Form frm)
        {
            DataGridView grd = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            frm.Controls.Add(grd);
            grd.BringToFront();
            return grd;
        }

        // Shows only the named columns (comma separated), in that order, under the given headers
        public void SetColumns(DataGridView grd, string strColumns, params string[] headers)
        {
            string[] names = strColumns.Split(',');
            foreach (DataGridViewColumn col in grd.Columns)
            {
                col.Visible = Array.IndexOf(names, col.Name) >= 0;
            }
            for (int i = names.Length - 1; i >= 0; i--)
            {
                grd.Columns[names[i]].HeaderText = headers[i];
                grd.Columns[names[i]].DisplayIndex = 0;
            }
            grd.AutoResizeColumns();
        }

        // Fills a combo box from a DataTable and keeps the chosen value
        public void FillCombo(ComboBox cbo, DataTable dt, string strValue, string strDisplay)
        {
            object value = cbo.SelectedValue;
            cbo.DisplayMember = strDisplay;
            cbo.ValueMember = strValue;
            cbo.DataSource = dt;
            if (value != null)
            {
                cbo.SelectedValue = value;
            }
        }

        // Reads a number; shows clsApi.MESSAGE_FORMAT when the text is not one
        public bool GetNumber(string strText, out decimal value)
        {
            if (decimal.TryParse(strText, out value))
            {
                return true;
            }
            MessageBox.Show(clsApi.MESSAGE_FORMAT, clsApi.APP_NAME);
            return false;
        }

        // Shows the label and clsApi.MESSAGE_ERROR2 when the field is empty
        public bool IsEmpty(TextBox txt, string strLabel)
        {
            if (txt.Text.Trim() != "")
            {
                return false;
            }
            MessageBox.Show(strLabel + " " + clsApi.MESSAGE_ERROR2, clsApi.APP_NAME);
            return true;
        }

        // Shows clsApi.MESSAGE_ERROR when a statement of clsDatabase failed (-1)
        public void CheckResult(int intRet)
        {
            if (intRet != 0)
            {
                MessageBox.Show(clsApi.MESSAGE_ERROR, clsApi.APP_NAME);
            }
        }
    }
}
