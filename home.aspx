<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeFile="home.aspx.cs" Inherits="Default2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="labQuePaso" runat="server" />
    <p>Jornada <asp:Label ID="labJornada" runat="server" /><asp:Label ID="labJornada1" runat="server" />
    del <asp:Label ID="labFecha" runat="server" /></p>
    <asp:Label ID="Label2" runat="server" Text="Tus aciertos" />
    <asp:Table ID="Table1" runat="server" />
    <asp:Label ID="Label1" runat="server" />
</asp:Content>
