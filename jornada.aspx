<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="Default2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <p>Jornada <asp:Label ID="labJornada" runat="server" /> del <asp:Label ID="labFecha" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Table ID="Table1" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="Label1" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="Guardar resultados" OnClick="Button1_Click" />
    <asp:ConfirmButtonExtender ID="Button1_ConfirmButtonExtender" runat="server" TargetControlID="Button1"
        ConfirmText="¿Guardar los resultados y publicar los aciertos?" />
</asp:Content>
