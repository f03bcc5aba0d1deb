/*
 * Checks the class picker. Top classes link by absolute path and their children by relative path,
 * with names URL-encoded as UTF-8. Picking one writes its id and name back to the opening page and
 * closes the dialog.
 */
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class SelecQuestionClassTests
{
    readonly Site site;
    public SelecQuestionClassTests(Site site) { this.site = site; }

    [Fact]
    public async Task ShowsTreeAndHandsOnTheChoice()
    {
        SqlHelper.ExecuteSql("DELETE FROM Exam_Class");
        // Rows are (id, name, parent id): 代数 and 几何 sit under 数学, and parent 0 marks a top class.
        SqlHelper.ExecuteSql("INSERT INTO Exam_Class VALUES (1, ?, 0), (2, ?, 0), (3, ?, 1), (4, ?, 1)", "数学", "语文", "代数", "几何");
        var b = new Browser(site);
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fExam%2fSelecQuestionClass.aspx", "admin", "admin123");
        Assert.Contains(">我的课程</a>", b.Html);
        Assert.Contains("href=\"/manage/Exam/SelecQuestionClass.aspx?c_id=1&amp;c_name=%e6%95%b0%e5%ad%a6\"", b.Html);
        Assert.Contains("href=\"/manage/Exam/SelecQuestionClass.aspx?c_id=2&amp;c_name=%e8%af%ad%e6%96%87\"", b.Html);
        Assert.Contains("href=\"SelecQuestionClass.aspx?c_id=3&amp;c_name=%e4%bb%a3%e6%95%b0\"", b.Html);
        Assert.Contains("href=\"SelecQuestionClass.aspx?c_id=4&amp;c_name=%e5%87%a0%e4%bd%95\"", b.Html);
        await b.Get("SelecQuestionClass.aspx?c_id=3&c_name=代数");
        Assert.Contains("<script>setvalue('hfid','3');setvalue('txtClassname','代数');;parent.Dialog.close();</script>", b.Html);
    }
}
