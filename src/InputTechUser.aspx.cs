/*
 * Fills the EnrollUser drop-down with recruitment staff and, on button click, redirects to
 * InputUser.aspx with the chosen user's id as Tid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;

public partial class manage_Exam_InputTechUser : CustomerPageAction 
{
    protected EvreTix.BLL.B_Recruitment RecruitmentBll = new EvreTix.BLL.B_Recruitment();
    protected void Page_Load(object sender, EventArgs e)
    {
		EvreTix.BLL.B_Admin da = new EvreTix.BLL.B_Admin();
        da.CheckIsLogin();
		DataTable dt = RecruitmentBll.GetRecruintmentallTech();
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each item shows TrueName, or UserName when TrueName is empty, and carries UserID
                // as its value.
                EnrollUser.Items.Add(new ListItem(dt.Rows[i]["TrueName"].ToString()==""?dt.Rows[i]["UserName"].ToString():dt.Rows[i]["TrueName"].ToString(),dt.Rows[i]["UserID"].ToString()));
            }           
        }
        // The placeholder's value is empty, so choosing it posts an empty string, which passes the
        // null check below and yields an empty Tid.
        EnrollUser.Items.Insert(0, new ListItem("选择招生人员", ""));
    }
      protected void Button1_Click(object sender, EventArgs e)
     {
         if (Request.Form["EnrollUser"] != null)
         {
             Response.Redirect("InputUser.aspx?Tid=" + Request.Form["EnrollUser"]);
         }
    }
}
