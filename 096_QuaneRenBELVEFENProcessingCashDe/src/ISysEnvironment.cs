/*
 * Lists the folder paths the program reads: settings, database, FastReports reports and the base
 * directory. WinSysEnvironment implements it and returns each path ending in a separator.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>
    /// Описывает	зависимости	системнной части
    /// программного обеспечения		
    /// </summary>    
    public interface ISysEnvironment        
    {
    	String SettingsPath
    	{
            get;
    	}

    	String DatabasePath
    	{
            get;
    	}

        String FastReportsPath
        {
            get;
        }

        String BaseDirectoryPath
        {
            get;
        }		
    }
}
