using System;
using System.IO;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DocManager.Tools
{
    /// <summary>
    /// MakeDbScript SQLFILE SCRIPTFILE: writes the schema script of the mobile document manager's
    /// local database (SQL CE) in the script file that DBUpdater.CreateBase reads.
    /// </summary>
    internal static class MakeDbScript
    {
        private static void Main(string[] args)
        {
            if (File.Exists(args[1]))
                File.Delete(args[1]);
            ScriptFile.CreateFile(args[1]);

            ScriptFile scriptFile = new ScriptFile(args[1], false);
            try
            {
                ScriptSchemaKey key = new ScriptSchemaKey();
                key.dbType = DBType.SqlCE;
                key.scriptOrder = 1;
                key.systemType = SystemType.mobileDocManager;
                scriptFile.AddScript(key, File.ReadAllText(args[0]));
            }
            finally
            {
                scriptFile.Close();
            }
        }
    }
}
