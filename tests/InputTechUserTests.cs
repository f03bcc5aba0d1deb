/*
 * Checks that the staff list shows each recruiter by real name, falls back to the user name when
 * that is NULL, and passes the chosen id on as Tid.
 */
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class InputTechUserTests
{
    readonly Site site;
    public InputTechUserTests(Site site) { this.site = site; }

    [Fact]
    public async Task ListsStaffAndGoesOnWithTheChoice()
    {
        SqlHelper.ExecuteSql("DELETE FROM Recruitment");
        SqlHelper.ExecuteSql("INSERT INTO Recruitment VALUES (5, 'zhang', ?), (7, 'li', NULL)", "张老师");
        var b = new Browser(site);
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fExam%2fInputTechUser.aspx", "admin", "admin123");
        Assert.Contains("<option value=\"\">选择招生人员</option>", b.Html);
        Assert.Contains("<option value=\"5\">张老师</option>", b.Html);
        Assert.Contains("<option value=\"7\">li</option>", b.Html);
        await b.Post("EnrollUser", "7", "Button1", "下一步");
        Assert.Equal("/manage/Exam/InputUser.aspx?Tid=7", b.Url.PathAndQuery);
    }
}
