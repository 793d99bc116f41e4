<%@ WebService Language="C#" CodeBehind="WS_MobileAPI.asmx.cs" Class="TALTAREL.WS_MobileAPI" %>
