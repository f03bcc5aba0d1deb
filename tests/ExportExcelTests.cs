/*
 * Checks the question import page: the template download, and an upload in which class, knowledge
 * point and question type names are looked up and stored as ids.
 */
using System.Text;
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class ExportExcelTests
{
    readonly Site site;
    public ExportExcelTests(Site site) { this.site = site; }

    async Task<Browser> Open()
    {
        var b = new Browser(site);
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fExam%2fExportExcel.aspx", "admin", "admin123");
        return b;
    }

    [Fact]
    public async Task TemplateDownloads()
    {
        var b = await Open();
        // Posting LinkButton1 as the event target is what a click on that link does.
        await b.Post("__EVENTTARGET", "LinkButton1");
        Assert.Equal("application/vnd.ms-excel", b.Response.Content.Headers.ContentType.MediaType);
        Assert.Equal("QuestionTemp.xls", b.Response.Content.Headers.ContentDisposition.FileName);
        Assert.Equal("试题标题\t作者\t难度\t类别\t试题内容\t使用次数\t题型\t考点\t创建时间\t选项\t选项数量\t说明\t答案\t视频\n", b.Html);
    }

    [Fact]
    public async Task ImportStoresRowsWithLookedUpIds()
    {
        SqlHelper.ExecuteSql("DELETE FROM Exam_Sys_Questions; DELETE FROM Exam_Class; DELETE FROM ExamPoint");
        SqlHelper.ExecuteSql("INSERT INTO Exam_Class (C_Id, C_ClassName) VALUES (7, ?); INSERT INTO ExamPoint VALUES (9, ?)", "数学", "方程");
        // A header row, a question whose names all exist, a blank line, and a row whose names and
        // count match nothing.
        string file = "试题标题\t作者\t难度\t类别\t试题内容\t使用次数\t题型\t考点\t创建时间\t选项\t选项数量\t说明\t答案\t视频\r\n"
            + "第一题\t张三\t中等\t数学\t1+1=?\t2\t单选题\t方程\t2026-01-02\t1,2\t2\t说明\tB\t\r\n\r\n"
            + "第二题\t李四\t很难\t无此类\t内容\tx\t无此题型\t无此考点\t\t\t\t\t\t\r\n";
        var b = await Open();
        await b.Upload(Encoding.UTF8.GetBytes(file), "Export", "导入");
        Assert.Contains("actioninput();", b.Html);
        var rows = SqlHelper.ExecuteTable("SELECT p_title, p_Inputer, p_Difficulty, p_Class, p_Type, p_Knowledge, p_Views, p_Answer, p_Order FROM Exam_Sys_Questions ORDER BY p_id");
        Assert.Equal(2, rows.Rows.Count);
        // 中等 is stored as difficulty 3, 数学 as class 7, 单选题 as type 1 and 方程 as point 9; the first
        // imported row gets p_Order 1.
        Assert.Equal(new object[] { "第一题", "张三", 3L, 7L, 1L, 9L, 2L, "B", 1L }, rows.Rows[0].ItemArray);
        // Unknown names and the count "x" become 0, and the blank line is not counted, so the
        // second question gets order 2.
        Assert.Equal(new object[] { "第二题", "李四", 0L, 0L, 0L, 0L, 0L, "", 2L }, rows.Rows[1].ItemArray);
    }
}
