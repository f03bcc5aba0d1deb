/*
 * Lists exam answer records ten per page in a repeater and deletes them by group id. Deletes come
 * either one at a time from a "menu=delete" query string or in bulk from posted checkbox values.
 * Page_Load checks login and runs any query-string delete before loading the table, so the list it
 * hands to Page_list already omits the removed rows. GetGroup turns a student id into the name of
 * that student's class group.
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
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Question_ExAnswerManage : CustomerPageAction 
{
    protected EvreTix.BLL.B_ExAnswer all = new EvreTix.BLL.B_ExAnswer();
	protected EvreTix.BLL.B_ExClassgroup ClassGroupBll = new EvreTix.BLL.B_ExClassgroup();
    protected EvreTix.BLL.B_ExStudent StudentBll = new EvreTix.BLL.B_ExStudent();
    protected void Page_Load(object sender, EventArgs e)
    {
		EvreTix.BLL.B_Admin da = new EvreTix.BLL.B_Admin();
        da.CheckIsLogin();
		if (Request.QueryString["menu"] != null && Request.QueryString["menu"] == "delete")
        {
            int id = DataConverter.CLng(Request.QueryString["id"]);
            all.DeleteByGroupID(id);
        }
		DataTable Cll = all.Select_All();
        Page_list(Cll);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string str;
        // Checkboxes sharing the name "item" post their checked values joined by commas, so
        // "4,9,12" gives three DeleteByGroupID calls, while a single checked box gives a plain
        // number handled by the else branch.
        str = Request.Form["item"];
        if (str != null && str != "")
        {
            if (str.IndexOf(',') > -1)
            {
                string[] jj;
                jj = str.Split(',');
                for (int j = 0; j < jj.Length; j++)
                {
                    all.DeleteByGroupID(DataConverter.CLng(jj[j]));
                }
            }
            else
            {
                int i;
                i = DataConverter.CLng(str);
                all.DeleteByGroupID(i);
            }
            Response.Write("<script>alert('操作成功!');location.href='ExExamination.aspx';</script>");
        }
    }

    /// <summary>
    /// Uses two lookups: the student record by id gives its Stugroup number, which then fetches the
    /// class group whose Regulationame is returned.
    /// </summary>
    protected string GetGroup(string studid)
    {
        int classid = StudentBll.GetSelect(DataConverter.CLng(studid)).Stugroup;
        return ClassGroupBll.GetSelect(classid).Regulationame;
    }

	//---------------------------------分页显示方法-------------------------------------------------
    public void Page_list(DataTable Cll)
    {
        int CurrentPage;
        int iCurrentPage = 0;

        // A posted DropDownList1 value wins over the query string, so a postback from the page
        // selector decides the page. A missing query value converts to 0 and is raised to page 1
        // below.
        if (Request.Form["DropDownList1"] != null)
        {
            iCurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            iCurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }

        CurrentPage = iCurrentPage;
        if (CurrentPage <= 0)
            CurrentPage = 1;

        PagedDataSource objPds = new PagedDataSource();
        objPds.DataSource = Cll.DefaultView;
        objPds.AllowPaging = true; objPds.PageSize = 10; //每页显示的记录条数

        objPds.CurrentPageIndex = CurrentPage - 1;

        Repeater1.DataSource = objPds;
        Repeater1.DataBind();

        Allnum.Text = Cll.DefaultView.Count.ToString();

        int n = objPds.PageCount;

        // For example, 25 rows at 10 per page give n = 3. On page 3, iM is capped to 3 and
        // Downpage, the next link, is disabled. On page 1, iN becomes 0 and Nextpage, the previous
        // link, is disabled.
        int iN = CurrentPage - 1; int iM = CurrentPage + 1; int numPage = n;

        if (n <= CurrentPage)
        {
            iM = n; Downpage.Enabled = false;
        }
        else
            Downpage.Enabled = true;

        if (iN <= 0)
        {
            iN = 0; Nextpage.Enabled = false;
        }
        else
            Nextpage.Enabled = true;


        Toppage.Text = "<a href=?Currentpage=0>首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + iN + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + iM + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + numPage + ">尾页</a>";

        Nowpage.Text = CurrentPage.ToString(); PageSize.Text = n.ToString(); int p;
        Label1.Text = objPds.PageSize.ToString();

        if (!this.Page.IsPostBack)
        {
            for (p = 1; p <= n; p++)
            {
                DropDownList1.Items.Add(p.ToString());
            }
        }

    }
}
