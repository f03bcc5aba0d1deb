/*
 * Checks that a manage page sends a visitor to the admin login, that a wrong password keeps them
 * there with a message, and that the right one returns them to the page first asked for. The
 * grading page still sends an admin-only visitor to the member login.
 */
using System.Threading.Tasks;
using Xunit;

[Collection("site")]
public class SignInTests
{
    readonly Site site;
    public SignInTests(Site site) { this.site = site; }

    [Fact]
    public async Task ManagePagesSendToSignInOfTheirKindAndBack()
    {
        var b = new Browser(site);
        await b.Get("/manage/Exam/InputTechUser.aspx");
        Assert.Equal("/manage/Login.aspx", b.Url.AbsolutePath);
        await b.Post("TxtName", "admin", "TxtPassword", "wrong", "BtnLogin", "登录");
        Assert.Contains("用户名或密码错误", b.Html);
        Assert.Equal("/manage/Login.aspx", b.Url.AbsolutePath);
        await b.Post("TxtName", "admin", "TxtPassword", "admin123", "BtnLogin", "登录");
        Assert.Equal("/manage/Exam/InputTechUser.aspx", b.Url.AbsolutePath);
        Assert.Contains("选择招生人员", b.Html);
        await b.Get("/manage/Exam/MakeScore.aspx?pid=1&sid=1");
        Assert.Equal("/User/Login.aspx", b.Url.AbsolutePath);
    }
}
