/*
 * Checks the grading page for one paper and one student's submission, and the Chinese numbers used
 * for section headings.
 */
using System.Data;
using System.Threading.Tasks;
using EvreTix.Common;
using Xunit;

[Collection("site")]
public class MakeScoreTests
{
    readonly Site site;
    public MakeScoreTests(Site site) { this.site = site; }

    async Task<Browser> Open()
    {
        SqlHelper.ExecuteSql("DELETE FROM Exam_Sys_Papers; DELETE FROM Paper_Questions; DELETE FROM Exam_Sys_Questions; DELETE FROM ScoreStatics");
        // Sections are (id, paper, type, count, points each): 1×2 + 1×3 + 1×1 + 2×2 + 1×10 gives
        // the 20 points and 6 questions the page reports.
        SqlHelper.ExecuteSql("INSERT INTO Exam_Sys_Papers VALUES (1, ?, 0); INSERT INTO Paper_Questions VALUES (1, 1, 1, 1, 2), (2, 1, 2, 1, 3), (3, 1, 3, 1, 1), (4, 1, 4, 2, 2), (5, 1, 5, 1, 10)", "期中考试");
        SqlHelper.ExecuteSql("INSERT INTO Exam_Sys_Questions (p_id, p_Type, p_Content, p_Optioninfo, p_Answer) VALUES (1, 1, '1+1=?', '1,2,3', 'B'), (2, 2, ?, '2,3,4', 'A,C'), (3, 3, ?, '', '1'), (4, 4, '1+()=2, 2+()=4', '', '1&2&')", "偶数有", "天是蓝的");
        // Answers are pairs of question id and answer, each ended by |; question 4's two blanks
        // are separated by ^.
        SqlHelper.ExecuteSql("INSERT INTO ScoreStatics (ID, PaperID, QuestionIDs, Answer) VALUES (6, 1, '0,1,2,3,4', '1,B|2,A,C|3,1|4,1^a<b|')");
        var b = new Browser(site);
        // The grading page needs a member session as well as an admin one, so both sign-ins happen
        // in the same browser.
        await b.SignIn("/User/Login.aspx", "student", "student123");
        await b.SignIn("/manage/Login.aspx?ReturnUrl=%2fmanage%2fExam%2fMakeScore.aspx%3fpid%3d1%26sid%3d6", "admin", "admin123");
        return b;
    }

    [Fact]
    public async Task ShowsAnswersAndCorrectAnswers()
    {
        var b = await Open();
        Assert.Contains("期中考试", b.Html);
        Assert.Contains("总分：20分，共6题", b.Html);
        Assert.Contains("<h3>一、共1题，每题2分</h3>", b.Html);
        Assert.Contains("<h3>四、共2题，每题2分</h3>", b.Html);
        Assert.Contains("<h3>五、共1题，每题10分</h3>", b.Html);
        Assert.Contains("value='B' onclick=\"GetAnswer('1','1',this.value)\" checked='checked'", b.Html);
        Assert.Equal(2, b.Count("name='2'  value='A'  onclick=\"GetAnswer('1','2',this.value)\" checked") + b.Count("name='2'  value='C'  onclick=\"GetAnswer('1','2',this.value)\" checked"));
        Assert.Contains("value='1' onclick=\"GetAnswer('1','3',this.value)\" checked='checked'", b.Html);
        // Each () in the fill-in question becomes a text box named with the question id plus the
        // blank number, holding that blank's answer HTML-encoded.
        Assert.Contains("1+<input id='41' name='41' type='text' value='1' />=2, 2+<input id='42' name='42' type='text' value='a&lt;b' />=4", b.Html);
        Assert.Contains("正确答案为：B", b.Html);
        Assert.Contains("正确答案为：A,C", b.Html);
        Assert.Contains("正确答案为：正确（True）", b.Html);
    }

    [Fact]
    public async Task RecordsScoreWithGrader()
    {
        var b = await Open();
        await b.Post("score", "", "sub", "提交分数");
        Assert.Contains("请输入分数！", b.Html);
        DataRow row = SqlHelper.ExecuteTable("SELECT Fraction, GraderWill, ProfileScore FROM ScoreStatics").Rows[0];
        // An empty score is refused and leaves the row untouched, with ProfileScore still 0.
        Assert.Equal(new object[] { System.DBNull.Value, System.DBNull.Value, 0L }, row.ItemArray);
        await b.Post("score", "88.5", "sub", "提交分数");
        Assert.Contains("改卷成功", b.Html);
        row = SqlHelper.ExecuteTable("SELECT Fraction, GraderWill, ProfileScore FROM ScoreStatics").Rows[0];
        // The grader is stored as the signed-in admin's name, and ProfileScore becomes 1.
        Assert.Equal(new object[] { 88.5, "admin", 1L }, row.ItemArray);
    }

    [Fact]
    public void NumbersSectionsInChinese()
    {
        foreach (var pair in new[] { "1 一", "9 九", "10 十", "12 十二", "20 二十", "35 三十五" })
            Assert.Equal(pair.Split(' ')[1], new GetChineseNum(pair.Split(' ')[0], "1").GetChinNum());
    }
}
