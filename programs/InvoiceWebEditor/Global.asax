<%@ Application Language="C#" Inherits="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.Global" %>
