<%@ Page Language="C#" Inherits="manage_Exam_MakeScore" %>
<!DOCTYPE html>
<html>
<head><title>改卷</title></head>
<body>
<form id="form1" runat="server">
    <div><asp:Literal ID="liTitle" runat="server" /></div>
    <div>总分：<asp:Literal ID="liCourse" runat="server" />分，共<asp:Literal ID="liNum" runat="server" />题</div>
    <input type="text" id="Hsid" runat="server" style="display:none" />
    <input type="text" id="Hclass" runat="server" style="display:none" />
    <asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
        <ItemTemplate>
            <asp:HiddenField ID="hfid" runat="server" Value='<%#Eval("QuestionType")%>' />
            <h3><%#GetChineseNumd((Container.ItemIndex + 1).ToString())%>、共<%#Eval("QuesNum")%>题，每题<%#Eval("Course")%>分</h3>
            <asp:Repeater ID="Repeater2" runat="server">
                <ItemTemplate>
                    <div><%#Container.ItemIndex + 1%>. <%#GetContent(Eval("p_id").ToString())%></div>
                    <div style="color:red"><%#GetAns(Eval("p_id").ToString())%></div>
                </ItemTemplate>
            </asp:Repeater>
        </ItemTemplate>
    </asp:Repeater>
    分数：<input type="text" id="score" runat="server" />
    <asp:Button ID="sub" runat="server" Text="提交分数" OnClick="sub_Click" />
    <asp:Button ID="Button1" runat="server" Text="返回" OnClick="Button1_Click" />
</form>
</body>
</html>
