<%@ Page Language="C#" Inherits="manage_Exam_ExportExcel" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>导入试题</title>
    <script type="text/javascript">
        function actioninput() { alert('导入成功！'); }
    </script>
</head>
<body>
<form id="formGuide" runat="server">
    <asp:HiddenField ID="HdnPath" runat="server" />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:Button ID="Export" runat="server" Text="导入" OnClick="Export_Click" />
    <asp:LinkButton ID="LinkButton1" runat="server" OnClick="Button1_Click">下载导入模板</asp:LinkButton>
</form>
</body>
</html>
