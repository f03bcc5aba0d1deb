<%@ Page Language="C#" Inherits="manage_Question_ExAnswerManage" %>
<!DOCTYPE html>
<html>
<head><title>考试答案管理</title></head>
<body>
<form id="form1" runat="server">
<table border="1">
    <tr><th></th><th>ID</th><th>学生ID</th><th>班级组</th><th>试卷ID</th><th>答案</th><th>操作</th></tr>
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <tr>
                <td><input type="checkbox" name="item" value="<%#Eval("ID")%>" /></td>
                <td><%#Eval("ID")%></td>
                <td><%#Eval("Stuid")%></td>
                <td><%#GetGroup(Eval("Stuid").ToString())%></td>
                <td><%#Eval("Paperid")%></td>
                <td><%#Eval("Answer")%></td>
                <td><a href="?menu=delete&id=<%#Eval("ID")%>" onclick="return confirm('确定删除？');">删除</a></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
共<asp:Label ID="Allnum" runat="server" />条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第<asp:Label ID="Nowpage" runat="server" />页/共<asp:Label ID="PageSize" runat="server" />页
每页<asp:Label ID="Label1" runat="server" />条
<asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" />
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" OnClientClick="return confirm('确定删除选中的答案？');" />
</form>
</body>
</html>
