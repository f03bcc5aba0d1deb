/*
 * Shows a grader one submitted exam paper with the answers recorded for it, and saves the score
 * the grader enters. On first load, Bind reads the paper id from "pid" and fills the title, totals
 * and outer repeater with the paper's question groups. Each group's ItemDataBound then takes, from
 * the score record named by "sid", the question ids whose type matches the group and binds them to
 * a nested repeater. GetContent and GetAns render each question's recorded answer as prefilled
 * inputs and its stored correct answer. sub_Click writes the entered score and grader name back to
 * the "sid" record.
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

public class manage_Exam_MakeScore : CustomerPageAction
{
    protected Literal liTitle;
    protected Literal liNum;
    protected Literal liCourse;
    protected HtmlInputText score;
    protected Button sub;
    protected Button Button1;
    protected Repeater Repeater1;
    protected HtmlInputText Hsid;
    protected HtmlInputText Hclass;
    protected HtmlForm form1;

    protected B_Exam_Sys_Papers besp = new B_Exam_Sys_Papers();
    protected B_Exam_Sys_Questions besq = new B_Exam_Sys_Questions();
    protected B_Paper_Questions bpq = new B_Paper_Questions();
    protected B_Exam_Type bet = new B_Exam_Type();
    protected B_User buser = new B_User();
    B_Admin badmin = new B_Admin();
    protected B_ScoreStatics bstatics = new B_ScoreStatics();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, postbacks included, before any data is bound.
        buser.CheckIsLogin();
        // Binding runs only on first load; on postback the controls keep their values from view
        // state.
        if (!IsPostBack)
        {
            Bind();
        }
    }
    void Bind()
    {
        int id = DataConverter.CLng(Request.QueryString["pid"]);
        ViewState["id"] = id;
        M_Exam_Sys_Papers model = besp.GetSelect(id);
        if (model != null && model.id > 0)
        {
            // ItemDataBound reads the score record id from Hsid, so it must be set before
            // Repeater1.DataBind below.
            Hsid.Value = Request.QueryString["sid"];
            Hclass.Value = model.p_class.ToString();

            liTitle.Text = "<font style='font-size:9pt;font-size: Medium; font-weight: bold;'>" + model.p_name + "<答案></font>";
            DataTable dt = bpq.Select_PaperId(model.id);
            double MarkTotal = 0;
            int CourseTotal = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row adds its per-question mark times its question count: rows (Course
                    // 2, QuesNum 10) and (Course 5, QuesNum 4) give 2*10+5*4 = 40 marks over 14
                    // questions.
                    MarkTotal += DataConverter.CDouble(dr["Course"]) * DataConverter.CLng(dr["QuesNum"]);
                    CourseTotal += DataConverter.CLng(dr["QuesNum"]);
                }
                Repeater1.DataSource = dt.DefaultView;
                Repeater1.DataBind();
            }
            // With no rows, both totals show 0.
            liCourse.Text = MarkTotal.ToString();
            liNum.Text = CourseTotal.ToString();
        }
    }
    protected string GetChineseNumd(string num)
    {
        // A fixed format argument "1" is passed through to GetChineseNum with the number string.
        string strFormDat = "1";
        EvreTix.Common.GetChineseNum gcn = new EvreTix.Common.GetChineseNum(num, strFormDat);

        return gcn.GetChinNum();
    }

    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Only data rows are handled; header, footer and separator items are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            HiddenField hfQid = e.Item.FindControl("hfid") as HiddenField;
            // The score record is fetched again for every group item.
            M_ScoreStatics model1 = bstatics.GetSelect(Convert.ToInt32(Hsid.Value));
            // The first two characters of QuestionIDs are skipped and the rest is split on commas;
            // each piece must parse as an integer or Convert.ToInt32 throws.
            string QIDs = model1.QuestionIDs.Substring(2);
            string[] info = QIDs.Split(',');
            string qids = "";
            for (int i = 0; i < info.Length; i++)
            {
                M_Exam_Sys_Questions modelq = besq.GetSelect(Convert.ToInt32(info[i]));
                // A question belongs to this group when its type id, as text, equals the group's
                // hidden field value.
                if (modelq.p_Type.ToString() == hfQid.Value)
                {
                   qids += modelq.p_id + ",";
                }
            }
            // If questions 12 and 20 match, qids is "12,20," and the trim leaves "12,20"; with no
            // match it is empty.
            string sqids=    qids.TrimEnd(',');

             // The nested repeater is bound only when the lookup returns rows; otherwise it stays
             // empty.
             DataTable table = bstatics.GetSelect(sqids);
               Repeater Repeater2 = e.Item.FindControl("Repeater2") as Repeater;
               if ((table != null) && (table.Rows.Count > 0))
               {
                   Repeater2.DataSource = table.DefaultView;
                   Repeater2.DataBind();
               }
        }
    }
    /// <summary>
    /// 根据试题内容，得到试题
    /// </summary>
    public string GetContent(string id)
    {        
        int Pid = DataConverter.CLng(Request.QueryString["pid"]);
        int _sid = Convert.ToInt32(Request.QueryString["sid"]);
        // The score record is reloaded on each call, once per rendered question.
        M_ScoreStatics model1 = bstatics.GetSelect(_sid);
        string UserInfo = model1.Answer;
        string youranswer = "";
        // Answer holds entries separated by '|', each a question id followed by comma-separated
        // answer pieces; the loop ignores the text after the last '|'. For "7,A,C|9,1|" and id
        // "7", the pieces after the id are rejoined as "A,C".
        string[] QueryInfo = UserInfo.Split('|');
        string[] useranswerinfo;
        for (int i = 0; i < QueryInfo.Length - 1; i++)
        {
            useranswerinfo = QueryInfo[i].Split(',');
            if (useranswerinfo[0] == id)
            {
                for (int j = 1; j < useranswerinfo.Length; j++)
                {
                    youranswer = youranswer + useranswerinfo[j] + ",";
                }
                 youranswer = youranswer.Substring(0, youranswer.Length - 1);
            }
        }

        M_Exam_Sys_Questions _model = besq.GetSelect(DataConverter.CLng(id));
        string content = "";
        if (_model != null && _model.p_id>0)
        {
            M_Exam_Type tmodel = bet.GetSelectById(_model.p_Type);
            // Option i is labelled with the i-th letter, so up to ten options can be shown.
            string[] abc = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };
            string pp = "";
            string[] anwerinfo = null;
            if(tmodel!=null && tmodel.t_id>0){
            switch (tmodel.t_type)
            {
                case 1://单选题
                    pp = "";
                    // Single choice: options are comma-separated, and a radio is checked only when
                    // the whole recorded answer equals its letter.
                    anwerinfo = _model.p_Optioninfo.Split(',');
                    if (anwerinfo != null && anwerinfo.Length > 0)
                    {
                        pp = "<div class='Mulchoice' align='left' >";

                        for (int i = 0; i < anwerinfo.Length; i++)
                        {
                            // All radios share the question id as their name, so the browser
                            // treats them as one group; each click reports the paper id, question
                            // id and letter to GetAnswer.
                            if (youranswer == abc[i])
                                pp += "<input type='radio' id='" + id + i + "' name='" + id + "' value='" + abc[i] + "' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" checked='checked' /> " + abc[i] + "：" + anwerinfo[i] +"<br>";
                            else
                                pp += "<input type='radio' id='" + id + i + "' name='" + id + "' value='" + abc[i] + "' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\"  /> " + abc[i] + "：" + anwerinfo[i]+"<br>";
                        }
                        pp += "</div>";
                    }
                    content = _model.p_Content + "\n" + pp;
                    break;
                case 2://多选题
                    pp = "";
                    anwerinfo = _model.p_Optioninfo.Split(',');
                    if (anwerinfo != null && anwerinfo.Length > 0)
                    {
                        pp = "<div class='Mulchoice' align='left' >";
                        for (int i = 0; i < anwerinfo.Length; i++)
                        {
                            // Multiple choice uses a containment test, so a recorded "A,C" checks
                            // both A and C.
                            if (youranswer.IndexOf(abc[i]) >= 0)//判断字符是否包含在字符串
                                pp += "<input type='checkbox' id='" + id + i + "' name='" + id + "'  value='" + abc[i] + "'  onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" checked='checked'/> " + abc[i] + "：" + anwerinfo[i] +"<br>";
                            else
                                pp += "<input type='checkbox' id='" + id + i + "' name='" + id + "'  value='" + abc[i] + "'  onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" /> " + abc[i] + "：" + anwerinfo[i] + "<br>";
                        }
                        pp += "</div>";
                    }
                    content = _model.p_Content + "\n" + pp;
                    break;
                case 3://判断
                    // True/false: "1" checks the value-1 radio; any other answer, including empty,
                    // checks the value-0 radio.
                    if (youranswer == "1")  
                        content = _model.p_Content + "\n<div align='left'><input type='radio' id='" + id + "1' name='" + id + "' value='0' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\"/>错误&nbsp;<input type='radio' id='" + id + "1' name='" + id + "' value='1' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" checked='checked' />正确</div>";
                    else
                        content = _model.p_Content + "\n<div align='left'><input type='radio' id='" + id + "1' name='" + id + "' value='0' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" checked='checked'/>错误&nbsp;<input type='radio' id='" + id + "1' name='" + id + "' value='1' onclick=\"GetAnswer('"+Pid+"','" + id + "',this.value)\" />正确</div>";
                    break;
                case 4://填空
                    string cc = "";
                    // Fill-in: the text is split at each "()" marker and a textbox goes between
                    // consecutive parts. For "The () is ()." with answer "sky^blue", the three
                    // parts give two boxes prefilled "sky" and "blue", followed by ".".
                    string[] contentparts = _model.p_Content.Split(new string[] { "()" }, StringSplitOptions.None);
                    if (contentparts != null && contentparts.Length > 0)
                    {
                        string[] blankanswers = youranswer.Split('^');
                        for (int j = 0; j < contentparts.Length - 1; j++)
                        {
                            // Boxes beyond the number of '^'-separated answers are left empty;
                            // recorded text is HTML-encoded before being placed in the value.
                            cc += contentparts[j] + "<input id='" + id + (j + 1) + "' name='" + id + (j + 1) + "' type='text' value='" + (j < blankanswers.Length ? HttpUtility.HtmlEncode(blankanswers[j]) : "") + "' />";
                        }
                        cc += contentparts[contentparts.Length - 1];

                    }
                    // The content is rebuilt from its parts here instead of prefixing p_Content;
                    // with no marker, only the text itself is shown.
                    content = cc;
                    break;
                case 5://问答
                    // Essay answers are shown encoded in a textarea that reports its value to
                    // GetAnswer when focus leaves it.
                    content = _model.p_Content + "<br><textarea id='" + id + "1' name='" + id + "' style='height: 96px; width: 420px' onblur=\"GetAnswer('"+Pid+"','" + id + "',this.value)\">"+HttpUtility.HtmlEncode(youranswer)+"</textarea>";
                    break;
                // An unknown type, or a type lookup that finds nothing, leaves content empty.
                default:
                    break;
            }
             }
        }
        return content;
    }
    public string GetAns(string id)
    {
        M_Exam_Sys_Questions _model = besq.GetSelect(DataConverter.CLng(id));
        string content = "";
        if (_model != null && _model.p_id > 0)
        {
            M_Exam_Type tmodel = bet.GetSelectById(_model.p_Type);
            switch (tmodel.t_type)
            {
                case 1://单选题
                    // For choice and essay questions, the stored answer is shown as it is.
                    content = "正确答案为："+_model.p_Answer;
                    break;
                case 2://多选题
                    content = "正确答案为："+_model.p_Answer;
                    break;
                case 3://判断
                     // True/false answers "0" and "1" are shown as words; any other value leaves
                     // content empty.
                     if (_model.p_Answer == "0")
                        content = "正确答案为：错误（False）";
                     else if (_model.p_Answer == "1")
                         content = "正确答案为：正确（True）";
                    break;
                case 4://填空
                    // Fill-in answers are split on '&' and all but the last piece are joined with
                    // no separator: "sky&blue&" shows "skyblue".
                    string[] answerparts = _model.p_Answer.Split('&');
                    string str = "";
                    for (int i = 0; i < answerparts.Length - 1; i++)
                    {
                        str += answerparts[i];
                    }
                    content = "正确答案为："+str;
                    break;
                case 5://问答
                     content = "正确答案为："+_model.p_Answer;
                    break;
                default:
                    break;
            }
        }
        return content;
    }
    protected void sub_Click(object sender, EventArgs e)
    {
        int T_sid = Convert.ToInt32(Request.QueryString["sid"]);
       M_ScoreStatics _model1 =new M_ScoreStatics();
        _model1.ProfileScore=1;
        _model1.GraderWill = badmin.GetAdminLogin().AdminName;
       // An empty score field shows an alert and returns before anything is written.
       if( Request.Form["score"].ToString()=="")
       {
           Response.Write("<script>alert('请输入分数！')</script>");
           return;
        }
        // The posted text is parsed with the server's current culture, so the decimal separator
        // follows that culture.
        _model1.Fraction = Convert.ToDouble(Request.Form["score"].ToString());
        // Only the record id, the score and the name of the logged-in admin reach the update.
        bstatics.UpdateScore(T_sid,_model1.Fraction,_model1.GraderWill);
        // Going back two history entries skips both this postback response and the grading page it
        // was posted from.
        Response.Write("<script>alert('改卷成功！');history.go(-2)</script>");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Cancel leaves without saving, going back two history entries in the same way.
        Response.Write(" <script>history.go(-2)</script> ");
    }
}
