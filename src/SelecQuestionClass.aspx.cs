/*
 * Shows a course class tree for choosing a class inside a dialog. Clicking a class reloads this
 * page with c_id and c_name in the query string. That first load registers a script that calls
 * setvalue for txtClassname and hfid and then closes the parent dialog. Bind builds the root and
 * the top-level classes, and InitTreeNode adds each one's direct subclasses.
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

public partial class manage_Question_SelecQuestionClass : CustomerPageAction 
{
    EvreTix.BLL.B_Exam_Class cll = new EvreTix.BLL.B_Exam_Class();
    protected void Page_Load(object sender, EventArgs e)
    {
		EvreTix.BLL.B_Admin od = new EvreTix.BLL.B_Admin();
        od.CheckIsLogin();
		if (!Page.IsPostBack)
        {
            Bind(); 
            // The script is built only when c_name is given. The name is JavaScript-encoded
            // because it sits inside a quoted script argument, while the id is an integer from
            // CLng.
            if (!string.IsNullOrEmpty(Request.QueryString["c_name"]))
            {
                int id = DataConverter.CLng(Request.QueryString["c_id"]);
                string def = Request.QueryString["c_name"].ToString();
                string strScript = "setvalue('txtClassname','" + HttpUtility.JavaScriptStringEncode(def) + "');";
				string strScript0 = "setvalue('hfid','" + id + "');";
				Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>" + strScript0 + strScript + ";parent.Dialog.close();</script>");
            }
        }
    }
    private void Bind()
    {
        // Parent id 0 selects the top-level classes. The root node only expands or collapses, and
        // ExpandDepth 1 shows the root open on first display.
        DataTable dt = cll.GetSelectByC_ClassId(0);
        TreeNode NewNode = new TreeNode();
        NewNode.Value = "0";
        NewNode.Text = "我的课程";
        NewNode.ToolTip = "我的课程";
        tvNav.Nodes.Add(NewNode);
        tvNav.ExpandDepth = 1;
		NewNode.SelectAction = TreeNodeSelectAction.Expand;
        if (dt != null)
        {
            foreach (DataRow dr in dt.Rows)
            {
                TreeNode childNode = new TreeNode();
                childNode.Value = dr["C_Id"].ToString();
                childNode.Text = dr["C_ClassName"].ToString();
                // Top-level links are prefixed with customPath2 and "Exam/", while subclass links
                // in InitTreeNode are relative. Both URL-encode the class name.
                childNode.NavigateUrl = CustomerPageAction.customPath2 + "Exam/SelecQuestionClass.aspx?c_id=" + dr["C_Id"].ToString() + "&c_name=" + HttpUtility.UrlEncode(dr["C_ClassName"].ToString());
                childNode.ToolTip = dr["C_ClassName"].ToString();
                NewNode.ChildNodes.Add(childNode);
                InitTreeNode(childNode.ChildNodes, DataConverter.CLng(dr["C_Id"].ToString()));
            }
        }
    }

    public void InitTreeNode(TreeNodeCollection Nds, int ParentID)
    {
        // Adds only the direct children of ParentID, with no further recursion, so the tree stops
        // two levels below the root.
        DataTable ndt = cll.GetSelectByC_ClassId(ParentID); TreeNode childNode;
        foreach (DataRow dr in ndt.Rows)
        {
            childNode = new TreeNode();
            childNode.Value = dr["C_Id"].ToString();
            childNode.Text = dr["C_ClassName"].ToString();
            childNode.NavigateUrl = "SelecQuestionClass.aspx?c_id=" + dr["C_Id"].ToString() + "&c_name=" + HttpUtility.UrlEncode(dr["C_ClassName"].ToString());
            childNode.ToolTip = dr["C_ClassName"].ToString();
            Nds.Add(childNode);
        }
        if (ndt != null) { ndt.Dispose(); }
    }

}
