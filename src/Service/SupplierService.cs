/*
 * Lists supplier ids and names, ordered by name, for the product form's combo box.
 */
using System.Data;

namespace ProjA.Service
{
    internal class SupplierService
    {
        public DataTable GetAll()
        {
            return basMain.Database.GetTable("SELECT SupplierId, SupplierName FROM supplier ORDER BY SupplierName");
        }
    }
}
