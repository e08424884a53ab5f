<%@ WebHandler Language="C#" Class="QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.PacketImage" %>
