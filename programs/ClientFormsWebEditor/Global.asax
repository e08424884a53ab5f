<%@ Application Inherits="QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.Global" Language="C#" %>
