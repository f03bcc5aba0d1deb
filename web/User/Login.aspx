<%@ Page Language="C#" Inherits="User_Login" %>
<!DOCTYPE html>
<html>
<head><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
    用户名：<asp:TextBox ID="TxtName" runat="server" /><br />
    密码：<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /><br />
    <asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="Login_Click" />
    <asp:Label ID="LblMessage" runat="server" ForeColor="Red" />
</form>
</body>
</html>
