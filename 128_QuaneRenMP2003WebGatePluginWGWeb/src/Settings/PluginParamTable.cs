/*
 * Names of the settings table and its key and value columns, shared as read-only strings.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
    class PluginParamTable
    {
        static public readonly String TableName = "PLUGINPARAM";
        static public readonly String PluginParamKey = "PLUGINPARAMKEY";
        static public readonly String PluginParamValue = "PLUGINPARAMVALUE";
    }
}
