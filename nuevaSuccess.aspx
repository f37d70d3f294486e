<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>La nueva chiquiniela se ha creado.</p>
</asp:Content>
