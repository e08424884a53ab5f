<%@ Page Language="C#" AutoEventWireup="true" Inherits="MobileWebSteward._Default" %>
