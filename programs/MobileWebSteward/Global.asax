<%@ Application Inherits="QuaneRen.NorbeTor.MobileWebSteward.Global" Language="C#" %>
