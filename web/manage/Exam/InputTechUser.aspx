<%@ Page Language="C#" Inherits="manage_Exam_InputTechUser" %>
<!DOCTYPE html>
<html>
<head><title>选择招生人员</title></head>
<body>
<form id="form1" runat="server">
    <asp:DropDownList ID="EnrollUser" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="下一步" OnClick="Button1_Click" />
</form>
</body>
</html>
