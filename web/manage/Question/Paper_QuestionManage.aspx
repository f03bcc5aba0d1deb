<%@ Page Language="C#" Inherits="manage_Question_Paper_QuestionManage" %>
<!DOCTYPE html>
<html>
<head><title>试卷大题管理</title></head>
<body>
<form id="form1" runat="server">
<asp:Literal ID="lipaper" runat="server" />
<table border="1">
    <tr><th></th><th>ID</th><th>题型</th><th>题数</th><th>每题分数</th><th>操作</th></tr>
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="item" value="<%#Eval("id")%>" /></td>
                <td><%#Eval("id")%></td>
                <td><%#GetQuesType(Eval("QuestionType").ToString())%></td>
                <td><%#Eval("QuesNum")%></td>
                <td><%#Eval("Course")%></td>
                <td><a href="?pid=<%#Eval("PaperID")%>&menu=delete&id=<%#Eval("id")%>" onclick="return confirm('确定删除？');">删除</a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
共<asp:Label ID="Allnum" runat="server" />条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />页/共<asp:Label ID="PageSize" runat="server" />页
每页<asp:TextBox ID="txtPage" runat="server" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" Width="30" />条
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" OnClientClick="return confirm('确定删除选中的大题？');" />
</form>
</body>
</html>
