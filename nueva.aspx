<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" Inherits="ASP.Default2" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePageMethods="true" />
    <p>Jornada:
    <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="id" DataValueField="id" DataTextFormatString="Jornada {0}" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:quinielonConnectionString %>"
        ProviderName="<%$ ConnectionStrings:quinielonConnectionString.ProviderName %>" SelectCommand="SELECT id, fecha FROM jornada ORDER BY id" /></p>
    <table>
<tr><td>1</td>
<td><asp:TextBox ID="TextBox1" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" Text="*" />
<asp:AutoCompleteExtender ID="TextBox1_AutoCompleteExtender" runat="server" TargetControlID="TextBox1" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox2" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender1" runat="server" TargetControlID="TextBox2" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>2</td>
<td><asp:TextBox ID="TextBox3" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender2" runat="server" TargetControlID="TextBox3" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox4" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="TextBox4" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender3" runat="server" TargetControlID="TextBox4" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>3</td>
<td><asp:TextBox ID="TextBox5" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="TextBox5" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender4" runat="server" TargetControlID="TextBox5" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox6" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox6" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender5" runat="server" TargetControlID="TextBox6" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>4</td>
<td><asp:TextBox ID="TextBox7" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox7" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender6" runat="server" TargetControlID="TextBox7" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox8" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox8" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender7" runat="server" TargetControlID="TextBox8" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>5</td>
<td><asp:TextBox ID="TextBox9" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="TextBox9" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender8" runat="server" TargetControlID="TextBox9" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox10" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="TextBox10" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender9" runat="server" TargetControlID="TextBox10" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>6</td>
<td><asp:TextBox ID="TextBox11" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="TextBox11" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender10" runat="server" TargetControlID="TextBox11" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox12" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="TextBox12" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender11" runat="server" TargetControlID="TextBox12" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>7</td>
<td><asp:TextBox ID="TextBox13" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator13" runat="server" ControlToValidate="TextBox13" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender12" runat="server" TargetControlID="TextBox13" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox14" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="TextBox14" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender13" runat="server" TargetControlID="TextBox14" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>8</td>
<td><asp:TextBox ID="TextBox15" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator15" runat="server" ControlToValidate="TextBox15" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender14" runat="server" TargetControlID="TextBox15" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox16" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator16" runat="server" ControlToValidate="TextBox16" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender15" runat="server" TargetControlID="TextBox16" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>9</td>
<td><asp:TextBox ID="TextBox17" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator17" runat="server" ControlToValidate="TextBox17" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender16" runat="server" TargetControlID="TextBox17" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox18" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator18" runat="server" ControlToValidate="TextBox18" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender17" runat="server" TargetControlID="TextBox18" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>10</td>
<td><asp:TextBox ID="TextBox19" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator19" runat="server" ControlToValidate="TextBox19" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender18" runat="server" TargetControlID="TextBox19" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox20" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator20" runat="server" ControlToValidate="TextBox20" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender19" runat="server" TargetControlID="TextBox20" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>11</td>
<td><asp:TextBox ID="TextBox21" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator21" runat="server" ControlToValidate="TextBox21" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender20" runat="server" TargetControlID="TextBox21" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox22" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator22" runat="server" ControlToValidate="TextBox22" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender21" runat="server" TargetControlID="TextBox22" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>12</td>
<td><asp:TextBox ID="TextBox23" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator23" runat="server" ControlToValidate="TextBox23" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender22" runat="server" TargetControlID="TextBox23" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox24" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator24" runat="server" ControlToValidate="TextBox24" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender23" runat="server" TargetControlID="TextBox24" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>13</td>
<td><asp:TextBox ID="TextBox25" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator25" runat="server" ControlToValidate="TextBox25" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender24" runat="server" TargetControlID="TextBox25" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox26" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator26" runat="server" ControlToValidate="TextBox26" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender25" runat="server" TargetControlID="TextBox26" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>14</td>
<td><asp:TextBox ID="TextBox27" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator27" runat="server" ControlToValidate="TextBox27" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender26" runat="server" TargetControlID="TextBox27" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox28" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator28" runat="server" ControlToValidate="TextBox28" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender27" runat="server" TargetControlID="TextBox28" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
<tr><td>15</td>
<td><asp:TextBox ID="TextBox29" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator29" runat="server" ControlToValidate="TextBox29" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender28" runat="server" TargetControlID="TextBox29" ServiceMethod="GetCompletionList" UseContextKey="true" /></td>
<td><asp:TextBox ID="TextBox30" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator30" runat="server" ControlToValidate="TextBox30" Text="*" />
<asp:AutoCompleteExtender ID="AutoCompleteExtender29" runat="server" TargetControlID="TextBox30" ServiceMethod="GetCompletionList" UseContextKey="true" /></td></tr>
    </table>
    <asp:Button ID="Button1" runat="server" Text="Crear chiquiniela" OnClick="Button1_Click" />
    <asp:ConfirmButtonExtender ID="Button1_ConfirmButtonExtender" runat="server" TargetControlID="Button1"
        ConfirmText="¿Crear la nueva chiquiniela? Se cerrará la actual." />
</asp:Content>
