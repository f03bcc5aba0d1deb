/*
 * Checks a paper's section list, page sizing and paging, and deleting sections by link or by
 * ticked boxes.
 */
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class Paper_QuestionManageTests
{
    readonly Site site;
    public Paper_QuestionManageTests(Site site) { this.site = site; }

    async Task<Browser> Open()
    {
        SqlHelper.ExecuteSql("DELETE FROM Exam_Sys_Papers; DELETE FROM Paper_Questions");
        // Paper 3 has sections 1 to 3. Section 4 belongs to paper 8, so it is never listed here
        // and stays through both deletions.
        SqlHelper.ExecuteSql("INSERT INTO Exam_Sys_Papers VALUES (3, ?, 0); INSERT INTO Paper_Questions VALUES (1, 3, 1, 5, 2), (2, 3, 2, 4, 3), (3, 3, 5, 1, 10), (4, 8, 3, 1, 1)", "期中考试");
        var b = new Browser(site);
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fQuestion%2fPaper_QuestionManage.aspx%3fpid%3d3", "admin", "admin123");
        return b;
    }

    static string Left() => string.Join(",", SqlHelper.ExecuteTable("SELECT group_concat(id) FROM Paper_Questions").Rows[0][0]);

    [Fact]
    public async Task ListsSectionsAndPagesBySize()
    {
        var b = await Open();
        Assert.Contains("试卷标题：期中考试", b.Html);
        Assert.Equal(3, b.Count("name=\"item\""));
        Assert.Contains("<td>单选题</td>", b.Html);
        Assert.Contains("<td>多选题</td>", b.Html);
        Assert.Contains("<td>问答题</td>", b.Html);
        // A page size of 1 puts one row on each page, so the three sections fill three pages,
        // shown in PageSize and as three page options.
        await b.Post("txtPage", "1", "__EVENTTARGET", "txtPage");
        Assert.Equal(1, b.Count("name=\"item\""));
        Assert.Contains("<span id=\"PageSize\">3</span>", b.Html);
        Assert.Equal(3, b.Count("<option"));
        // The next-page link has to keep pid, because the paper title still shows on page 2.
        await b.Get(Regex.Match(b.Html, "id=\"Downpage\"><a href=(\\S+)").Groups[1].Value);
        Assert.Contains("试卷标题：期中考试", b.Html);
        Assert.Equal(1, b.Count("name=\"item\""));
        Assert.Contains("<td>多选题</td>", b.Html);
    }

    [Fact]
    public async Task DeletesByLinkAndTicked()
    {
        var b = await Open();
        await b.Get("?pid=3&menu=delete&id=2");
        Assert.Equal("1,3,4", Left());
        // After section 2 was deleted by link, ticking 1 and 3 leaves only paper 8's section.
        await b.Post("item", "1,3", "Button3", "删除选中");
        Assert.Contains("location.href='Paper_QuestionManage.aspx?pid=3'", b.Html);
        Assert.Equal("4", Left());
    }
}
