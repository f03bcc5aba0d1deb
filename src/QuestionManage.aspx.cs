/*
 * Lists the questions of the paper named by the pid query value, with a caller-chosen page size,
 * and deletes them by group id. Deletes come singly from the query string or in bulk from posted
 * checkboxes. Page_Load works only on the first request: it shows the paper title, runs any
 * query-string delete and binds the list. On postbacks, the selector and page-size handlers reload
 * the rows and call Page_list to rebuild links, counters and selector.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Question_Paper_QuestionManage : CustomerPageAction
{
    private B_Exam_Sys_Papers bps = new B_Exam_Sys_Papers();
    private B_Exam_Type bqt = new B_Exam_Type();
    private B_Paper_Questions bpq = new B_Paper_Questions();
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
		B_Admin badmin= new B_Admin();
        badmin.CheckIsLogin();
		if (!Page.IsPostBack)
        {
            int paperid = DataConverter.CLng(Request.QueryString["pid"]);
            M_Exam_Sys_Papers bean = bps.GetSelect(paperid);
            // The title is set only when a paper with a positive id is found.
            if (bean != null && bean.id > 0)
            {
                lipaper.Text = "<font color='red' size='3'>试卷标题：" + bean.p_name + "</font> <a href='Papers_System_Manage.aspx'><font size='3'>返回</font></a>";
            }

            if (!string.IsNullOrEmpty(Request.QueryString["menu"]) && Request.QueryString["menu"] == "delete")
            {
                int id = DataConverter.CLng(Request.QueryString["id"]);
                bpq.DeleteByGroupID(id);
            }
            DataTable Cll = bpq.Select_PaperId(paperid);
            if (Cll != null)
            {
                Page_list(Cll);
            }
        }
    }

    public void Page_list(DataTable Cll)
    {
        int CurrentPage;
        int iCurrentPage = 0;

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
        objPds.AllowPaging = true; 

        // The posted txtPage value is applied after the query value and so overrides it. With
        // neither present, PagedDataSource keeps its default of ten rows.
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            objPds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }

        if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
        {
            objPds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        }

        objPds.CurrentPageIndex = CurrentPage - 1;

        Repeater1.DataSource = objPds;
        Repeater1.DataBind();

        Allnum.Text = Cll.DefaultView.Count.ToString();

        int n = objPds.PageCount;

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


        // Each link repeats pid and the current page size, so a plain GET keeps the same paper and
        // page size. Currentpage=0 on the first link is raised to page 1 above.
        Toppage.Text = "<a href=?pid=" + DataConverter.CLng(Request.QueryString["pid"]) + "&Currentpage=0&txtPage=" + objPds.PageSize + ">首页</a>";
        Nextpage.Text = "<a href=?pid=" + DataConverter.CLng(Request.QueryString["pid"]) + "&Currentpage=" + iN + "&txtPage=" + objPds.PageSize + " >上一页</a>";
        Downpage.Text = "<a href=?pid=" + DataConverter.CLng(Request.QueryString["pid"]) + "&Currentpage=" + iM + "&txtPage=" + objPds.PageSize + " >下一页</a>";
        Endpage.Text = "<a href=?pid=" + DataConverter.CLng(Request.QueryString["pid"]) + "&Currentpage=" + numPage + "&txtPage=" + objPds.PageSize + " >尾页</a>";

        Nowpage.Text = CurrentPage.ToString(); PageSize.Text = n.ToString(); int p;
        txtPage.Text = objPds.PageSize.ToString();

        // The selector is rebuilt on every call because the page count changes with the page size.
        // Its selection tracks the current page, so page 2 selects index 1.
        DropDownList1.Items.Clear();
        for (p = 1; p <= n; p++)
        {
            DropDownList1.Items.Add(p.ToString());
        }
        DropDownList1.SelectedIndex = CurrentPage - 1;

    }

    /// <summary>
    /// Returns an empty string when no type is found or the found record's t_id is not positive.
    /// </summary>
    public string GetQuesType(string questiontype)
    {
        M_Exam_Type questypemodel1 =bqt.GetSelectById(DataConverter.CLng(questiontype));

        if (questypemodel1 != null && questypemodel1.t_id > 0)
        {
            return questypemodel1.t_name;
        }
        else
        {
            return "";
        }
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        string str;
        str = Request.Form["item"];

        // Posted values arrive comma-joined, so "3,7" deletes groups 3 and 7, while a single value
        // goes to the else branch.
        if (str != null && str != "")
        {
            if (str.IndexOf(',') > -1)
            {
                string[] jj;
                jj = str.Split(',');
                for (int j = 0; j < jj.Length; j++)
                {
                    bpq.DeleteByGroupID(DataConverter.CLng(jj[j]));
                }
            }
            else
            {
                bpq.DeleteByGroupID(DataConverter.CLng(str));
            }
        }

        // The alert and redirect back to this paper's list are written even when nothing was
        // posted. pid is JavaScript-encoded because it sits inside a script string.
        Response.Write("<script>alert('操作成功!');location.href='Paper_QuestionManage.aspx?pid=" + HttpUtility.JavaScriptStringEncode(Request.QueryString["pid"]) + "';</script>");
    }
    /// <summary>
    /// Page_Load skips binding on postbacks, so this handler reloads the paper's rows itself. The
    /// page number still comes from the posted DropDownList1 value.
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        this.ViewState["page"] = "1";
        int paperid = DataConverter.CLng(Request.QueryString["pid"]);
        DataTable Cll = bpq.Select_PaperId(paperid);
        if (Cll != null)
        {
            Page_list(Cll);
        }
    }
    /// <summary>
    /// Fires on a page-selector postback, and Page_list then reads the newly posted selection as
    /// the current page.
    /// </summary>
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        int paperid = DataConverter.CLng(Request.QueryString["pid"]);
        DataTable Cll =bpq.Select_PaperId(paperid);
        if (Cll != null)
        {
            Page_list(Cll);
        }
    }
}
