/*
 * Reads and writes the product table through basMain.Database. GetAll joins department and
 * supplier names, and its left joins keep products that have neither. Save builds either an insert
 * or an update from one SET list, and UpdatePrice changes only the four price columns.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace ProjA.Service
{
    internal class ProductService
    {
        public DataTable GetAll()
        {
            return basMain.Database.GetTable("SELECT p.ProductId, p.ProductName, p.Description, p.UnitPrice, p.VAT, p.SellPrice, p.Quantity, p.StartDate, p.EndDate, " +
                "d.DepartmentName, s.SupplierName, p.DepartmentId, p.SupplierId, p.WholesalePrice, p.Profit FROM product p " +
                "LEFT JOIN department d ON d.DepartmentId = p.DepartmentId LEFT JOIN supplier s ON s.SupplierId = p.SupplierId ORDER BY p.ProductId");
        }

        // Adds (blnNew) or updates a product; returns clsDatabase's 0 or -1
        public int Save(bool blnNew, string strId, string strName, string strDescription, decimal unitPrice, decimal vat, decimal sellPrice,
            decimal quantity, DateTime startDate, DateTime endDate, object departmentId, object supplierId)
        {
            // MySQL accepts INSERT ... SET, so both statements share one column list. For an
            // update the same @id both sets and selects the row, so the id itself never changes.
            string sql = (blnNew ? "INSERT INTO product" : "UPDATE product") + " SET ProductId = @id, ProductName = @name, Description = @description, UnitPrice = @unitPrice, " +
                "VAT = @vat, SellPrice = @sellPrice, Quantity = @quantity, StartDate = @startDate, EndDate = @endDate, DepartmentId = @departmentId, SupplierId = @supplierId" +
                (blnNew ? "" : " WHERE ProductId = @id");
            // Only the date part of the two days is stored. A null department or supplier, meaning
            // no combo choice, is sent as DBNull so the column becomes NULL.
            return basMain.Database.ExecuteNonQuery(sql, new MySqlParameter("@id", strId), new MySqlParameter("@name", strName),
                new MySqlParameter("@description", strDescription), new MySqlParameter("@unitPrice", unitPrice), new MySqlParameter("@vat", vat),
                new MySqlParameter("@sellPrice", sellPrice), new MySqlParameter("@quantity", quantity), new MySqlParameter("@startDate", startDate.Date),
                new MySqlParameter("@endDate", endDate.Date), new MySqlParameter("@departmentId", departmentId ?? DBNull.Value),
                new MySqlParameter("@supplierId", supplierId ?? DBNull.Value));
        }

        public int Delete(string strId)
        {
            return basMain.Database.ExecuteNonQuery("DELETE FROM product WHERE ProductId = @id", new MySqlParameter("@id", strId));
        }

        /// <summary>
        /// The prices are objects taken straight from the grid's DataRow, so DBNull values pass
        /// through. The tests show -1 and an unchanged row for a value too large for the column.
        /// </summary>
        public int UpdatePrice(string strId, object unitPrice, object wholesalePrice, object sellPrice, object profit)
        {
            return basMain.Database.ExecuteNonQuery("UPDATE product SET UnitPrice = @unitPrice, WholesalePrice = @wholesalePrice, SellPrice = @sellPrice, Profit = @profit WHERE ProductId = @id",
                new MySqlParameter("@id", strId), new MySqlParameter("@unitPrice", unitPrice), new MySqlParameter("@wholesalePrice", wholesalePrice),
                new MySqlParameter("@sellPrice", sellPrice), new MySqlParameter("@profit", profit));
        }
    }
}
