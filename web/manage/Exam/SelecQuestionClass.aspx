<%@ Page Language="C#" Inherits="manage_Question_SelecQuestionClass" %>
<!DOCTYPE html>
<html>
<head>
    <title>选择试题类别</title>
    <script type="text/javascript">
        // 把选中的值填入打开本页的父页面中该ID的字段
        function setvalue(id, value) { parent.document.getElementById(id).value = value; }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <asp:TreeView ID="tvNav" runat="server" />
</form>
</body>
</html>
