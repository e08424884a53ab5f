using System;
using System.IO;
using System.Text;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DocManager.Tools
{
    /// <summary>
    /// MakeDbScript SCRIPTFILE SQLFILE...: writes the schema script of the mobile document manager's
    /// local database (SQL CE) in the script file that DBUpdater.CreateBase reads. The SQL files run
    /// in the given order; their comment lines are left out.
    /// </summary>
    internal static class MakeDbScript
    {
        private static void Main(string[] args)
        {
            StringBuilder script = new StringBuilder();
            for (int i = 1; i < args.Length; i++)
                foreach (string line in File.ReadAllLines(args[i]))
                    if (!line.TrimStart().StartsWith("--"))
                        script.AppendLine(line);

            if (File.Exists(args[0]))
                File.Delete(args[0]);
            ScriptFile.CreateFile(args[0]);

            ScriptFile scriptFile = new ScriptFile(args[0], false);
            try
            {
                ScriptSchemaKey key = new ScriptSchemaKey();
                key.dbType = DBType.SqlCE;
                key.scriptOrder = 1;
                key.systemType = SystemType.mobileDocManager;
                scriptFile.AddScript(key, script.ToString());
            }
            finally
            {
                scriptFile.Close();
            }
        }
    }
}
