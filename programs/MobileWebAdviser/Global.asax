<%@ Application Inherits="QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Global" Language="C#" %>
