/*
 * Loads the server settings from the key=value file named by IniFile and turns them into the
 * connection string of the shared basMain.MyConnection. IniFile must be set before GetFileConfig
 * is called, as the tests do.
 */
using System.Collections.Generic;
using System.IO;

namespace ProjA.Model
{
    // Server settings read from Config.ini (key=value lines), and the last error of clsDatabase.GetTable.
    internal class ServerModel
    {
        public string IniFile { get; set; }

        public string Error { get; set; }

        public void GetFileConfig()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string strLine in File.ReadAllLines(IniFile))
            {
                // The line is split at the first '=', so any later '=' stays in the value. A line
                // without '=' or starting with one gives -1 or 0 and is skipped. A repeated key
                // keeps its last value.
                int intPos = strLine.IndexOf('=');
                if (intPos > 0)
                {
                    values[strLine.Substring(0, intPos).Trim()] = strLine.Substring(intPos + 1).Trim();
                }
            }
            clsApi.pstrTimeOut = values["TimeOut"];
            clsApi.pstrConnect = string.Format("server={0};port={1};database={2};uid={3};pwd={4};charset=utf8mb4;default command timeout={5}",
                values["Server"], values["Port"], values["Database"], values["User"], values["Password"], clsApi.pstrTimeOut);
            basMain.MyConnection.ConnectionString = clsApi.pstrConnect;
        }
    }
}
