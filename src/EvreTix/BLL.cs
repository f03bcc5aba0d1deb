/*
 * Business classes for the exam site: each method hands one SQL statement and its values to
 * SqlHelper and returns a DataTable, a model filled from the first row, or an affected-row count.
 * Admin and member sign-in share Check and SignIn, which differ only by session key, table and
 * login page. SignIn stores the matched id in the session, Check lets a request through only when
 * that key is present, and GetAdminLogin reads the admin row for the id that SignIn left there.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        public void CheckIsLogin()
        {
            Check("AdminId", "~/manage/Login.aspx");
        }
        public M_AdminInfo GetAdminLogin()
        {
            // With no one signed in, the session value is null, no row matches, and GetModel
            // returns an M_AdminInfo whose AdminName is null.
            return SqlHelper.GetModel<M_AdminInfo>("SELECT * FROM Admin WHERE AdminId=?", HttpContext.Current.Session["AdminId"]);
        }
        public bool Login(string name, string password)
        {
            return SignIn("AdminId", "SELECT AdminId FROM Admin WHERE AdminName=? AND AdminPassword=?", name, password);
        }
        // 未登录时转到登录页，登录后回到原页面
        internal static void Check(string key, string loginPage)
        {
            HttpContext context = HttpContext.Current;
            // Response.Redirect ends the current request, so page code after the check does not
            // run for a visitor without the key.
            if (context.Session[key] == null)
                context.Response.Redirect(loginPage + "?ReturnUrl=" + HttpUtility.UrlEncode(context.Request.RawUrl));
        }
        // 密码以MD5保存
        internal static bool SignIn(string key, string sql, string name, string password)
        {
            // The password is hashed before the query, so the stored column must hold the
            // uppercase hex digest this method produces; the name is matched as given.
            DataTable dt = SqlHelper.ExecuteTable(sql, name, FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5"));
            // With duplicate matches the first row's id goes into the session; with no match the
            // session is left as it was and false comes back.
            if (dt.Rows.Count > 0)
                HttpContext.Current.Session[key] = dt.Rows[0][0];
            return dt.Rows.Count > 0;
        }
    }
    public class B_User
    {
        public void CheckIsLogin()
        {
            B_Admin.Check("UserID", "~/User/Login.aspx");
        }
        public bool Login(string name, string password)
        {
            // Same flow as the admin sign-in but under the UserID key, so an admin session and a
            // member session can exist side by side.
            return B_Admin.SignIn("UserID", "SELECT UserID FROM Users WHERE UserName=? AND UserPwd=?", name, password);
        }
    }
    public class B_ExAnswer
    {
        public DataTable Select_All()
        {
            return SqlHelper.ExecuteTable("SELECT * FROM ExAnswer ORDER BY ID");
        }
        public int DeleteByGroupID(int id)
        {
            // Removes the one answer whose ID equals id and returns the rows deleted, 0 when none
            // matches.
            return SqlHelper.ExecuteSql("DELETE FROM ExAnswer WHERE ID=?", id);
        }
    }
    public class B_ExStudent
    {
        public M_ExStudent GetSelect(int id)
        {
            return SqlHelper.GetModel<M_ExStudent>("SELECT * FROM ExStudent WHERE ID=?", id);
        }
    }
    public class B_ExClassgroup
    {
        public M_ExClassgroup GetSelect(int id)
        {
            return SqlHelper.GetModel<M_ExClassgroup>("SELECT * FROM ExClassgroup WHERE GroupID=?", id);
        }
    }
    public class B_Recruitment
    {
        public DataTable GetRecruintmentallTech()
        {
            return SqlHelper.ExecuteTable("SELECT UserID, UserName, TrueName FROM Recruitment ORDER BY UserID");
        }
    }
    public class B_Exam_Class
    {
        /// <summary>
        /// 按名称取类别，parentId不小于0时只取该父类别下的
        /// </summary>
        public M_Exam_Class GetSelectByCName(string name, int parentId = -1)
        {
            // The parent id is bound twice. With the default -1 the first test holds and any class
            // of that name matches; with 0 or more only a class whose C_ClassId equals it matches.
            return SqlHelper.GetModel<M_Exam_Class>("SELECT * FROM Exam_Class WHERE C_ClassName=? AND (? < 0 OR C_ClassId=?)", name, parentId, parentId);
        }
        public DataTable GetSelectByC_ClassId(int parentId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Exam_Class WHERE C_ClassId=? ORDER BY C_Id", parentId);
        }
    }
    public class B_ExamPoint
    {
        public M_ExamPoint GetSelectByPointName(string name)
        {
            return SqlHelper.GetModel<M_ExamPoint>("SELECT * FROM ExamPoint WHERE TestPoint=?", name);
        }
    }
    public class B_Exam_Type
    {
        public M_Exam_Type GetSelectByName(string name)
        {
            return SqlHelper.GetModel<M_Exam_Type>("SELECT * FROM Exam_Type WHERE t_name=?", name);
        }
        public M_Exam_Type GetSelectById(int id)
        {
            return SqlHelper.GetModel<M_Exam_Type>("SELECT * FROM Exam_Type WHERE t_id=?", id);
        }
    }
    public class B_Exam_Sys_Questions
    {
        public int GetInsert(M_Exam_Sys_Questions model)
        {
            // Every public field except p_id becomes a column of the same name, so the model's
            // fields must match the table's columns.
            var fields = typeof(M_Exam_Sys_Questions).GetFields().Where(f => f.Name != "p_id").ToList();
            // Names, placeholders and values all come from the same field list, so the nth value
            // always fills the nth column.
            return SqlHelper.ExecuteSql("INSERT INTO Exam_Sys_Questions (" + string.Join(",", fields.Select(f => f.Name)) + ") VALUES (" + string.Join(",", fields.Select(f => "?")) + ")", fields.Select(f => f.GetValue(model)).ToArray());
        }
        public M_Exam_Sys_Questions GetSelect(int id)
        {
            return SqlHelper.GetModel<M_Exam_Sys_Questions>("SELECT * FROM Exam_Sys_Questions WHERE p_id=?", id);
        }
    }
    public class B_Exam_Sys_Papers
    {
        public M_Exam_Sys_Papers GetSelect(int id)
        {
            return SqlHelper.GetModel<M_Exam_Sys_Papers>("SELECT * FROM Exam_Sys_Papers WHERE id=?", id);
        }
    }
    public class B_Paper_Questions
    {
        /// <summary>
        /// 试卷的各大题：题型(QuestionType)、题数(QuesNum)、每题分数(Course)
        /// </summary>
        public DataTable Select_PaperId(int paperId)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Paper_Questions WHERE PaperID=? ORDER BY id", paperId);
        }
        public int DeleteByGroupID(int id)
        {
            return SqlHelper.ExecuteSql("DELETE FROM Paper_Questions WHERE id=?", id);
        }
    }
    public class B_ScoreStatics
    {
        public M_ScoreStatics GetSelect(int id)
        {
            return SqlHelper.GetModel<M_ScoreStatics>("SELECT * FROM ScoreStatics WHERE ID=?", id);
        }
        /// <summary>
        /// 取ID在逗号分隔列表中的试题
        /// </summary>
        public DataTable GetSelect(string ids)
        {
            // The list and each p_id are wrapped in commas, so only whole ids match: for "0,1,12"
            // the text ",0,1,12," contains ",1," and ",12," but not ",2,".
            return SqlHelper.ExecuteTable("SELECT * FROM Exam_Sys_Questions WHERE instr(',' || ? || ',', ',' || p_id || ',') > 0 ORDER BY p_id", ids);
        }
        public int UpdateScore(int id, double fraction, string grader)
        {
            // ProfileScore 1 marks the sheet as graded; returns the rows updated, 0 for an unknown
            // id.
            return SqlHelper.ExecuteSql("UPDATE ScoreStatics SET Fraction=?, GraderWill=?, ProfileScore=1 WHERE ID=?", fraction, grader, id);
        }
    }
}
