<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="home2.aspx.cs" Inherits="_Default" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Bienvenido, <asp:Label ID="Label1" runat="server" /></p>
</asp:Content>
