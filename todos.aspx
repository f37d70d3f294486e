<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="todos.aspx.cs" Inherits="Default2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>Jornada <asp:Label ID="labJornada" runat="server" /> del <asp:Label ID="labFecha" runat="server" /></p>
    <asp:Table ID="Table1" runat="server" />
</asp:Content>
