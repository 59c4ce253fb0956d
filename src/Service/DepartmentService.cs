/*
 * Wraps the department table's list, insert, rename and delete statements, passing names and ids
 * as parameters to basMain.Database. The write methods return its result code, which the forms
 * pass to CheckResult.
 */
using MySql.Data.MySqlClient;
using System.Data;

namespace ProjA.Service
{
    internal class DepartmentService
    {
        public DataTable GetAll()
        {
            return basMain.Database.GetTable("SELECT DepartmentId, DepartmentName FROM department ORDER BY DepartmentName");
        }

        public int Insert(string strName)
        {
            return basMain.Database.ExecuteNonQuery("INSERT INTO department (DepartmentName) VALUES (@name)", new MySqlParameter("@name", strName));
        }

        public int Update(int intId, string strName)
        {
            return basMain.Database.ExecuteNonQuery("UPDATE department SET DepartmentName = @name WHERE DepartmentId = @id",
                new MySqlParameter("@id", intId), new MySqlParameter("@name", strName));
        }

        public int Delete(int intId)
        {
            // The tests show this returns -1 while a product still refers to the department.
            return basMain.Database.ExecuteNonQuery("DELETE FROM department WHERE DepartmentId = @id", new MySqlParameter("@id", intId));
        }
    }
}
