/*
 * Checks the admin answer list: ten answers to a page, each with its student's class group, and
 * deletion by a single link or by ticked boxes.
 */
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class ExAnswerManageTests
{
    readonly Site site;
    public ExAnswerManageTests(Site site) { this.site = site; }

    async Task<Browser> Open(int answers)
    {
        SqlHelper.ExecuteSql("DELETE FROM ExAnswer; DELETE FROM ExStudent; DELETE FROM ExClassgroup");
        // Student 1 is in group 一班 and student 2 in 二班.
        SqlHelper.ExecuteSql("INSERT INTO ExClassgroup VALUES (1, ?), (2, ?); INSERT INTO ExStudent VALUES (1, 's1', 1), (2, 's2', 2)", "一班", "二班");
        // Answers 1 to 10 belong to student 1 and any after that to student 2, so with 12 answers
        // page 2 shows the two 二班 rows.
        for (int i = 1; i <= answers; i++)
            SqlHelper.ExecuteSql("INSERT INTO ExAnswer VALUES (?, ?, 1, ?)", i, i <= 10 ? 1 : 2, "answer" + i);
        var b = new Browser(site);
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fQuestion%2fExAnswerManage.aspx", "admin", "admin123");
        return b;
    }

    /// <summary>
    /// SQLite returns count(*) as a 64-bit integer, hence the cast to long.
    /// </summary>
    static long Left() => (long)SqlHelper.ExecuteTable("SELECT count(*) FROM ExAnswer").Rows[0][0];

    [Fact]
    public async Task ListsTenToAPageWithGroups()
    {
        var b = await Open(12);
        Assert.Equal(10, b.Count("name=\"item\""));
        Assert.Contains("<span id=\"Allnum\">12</span>", b.Html);
        Assert.Equal(10, b.Count("<td>一班</td>"));
        await b.Get("?Currentpage=2");
        Assert.Equal(2, b.Count("name=\"item\""));
        Assert.Equal(2, b.Count("<td>二班</td>"));
        Assert.Contains("answer12", b.Html);
    }

    [Fact]
    public async Task DeletesByLinkAndTicked()
    {
        var b = await Open(5);
        await b.Get("?menu=delete&id=2");
        Assert.Equal(4, Left());
        // Posting with nothing ticked must delete nothing.
        await b.Post("Button3", "删除选中");
        Assert.Equal(4, Left());
        // A single item value "1,4" is what the server reads when two boxes named item are ticked,
        // because repeated form values are joined with commas.
        await b.Post("item", "1,4", "Button3", "删除选中");
        Assert.Contains("操作成功", b.Html);
        Assert.Equal("3,5", string.Join(",", SqlHelper.ExecuteTable("SELECT group_concat(ID) FROM ExAnswer").Rows[0][0]));
    }
}
