/*
 * Imports exam questions from an uploaded tab-separated text file and serves a blank template for
 * that file. Export_Click decodes the upload and skips its first row as the header. It maps
 * fourteen columns of each later row onto a question model, turning difficulty, class, type and
 * point names into ids (0 when not found), and inserts each row through QuestionBll. Button1_Click
 * writes only the header row as a downloadable .xls attachment, in the column order the import
 * reads. Page_Load checks for a logged-in admin.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class manage_Exam_ExportExcel : CustomerPageAction
{
    /// <summary>
    /// Used for every insert in Export_Click; ClassBll and TypeBll are read only by the private
    /// name lookups further down.
    /// </summary>
    protected B_Exam_Sys_Questions QuestionBll = new B_Exam_Sys_Questions();
    protected B_Exam_Class ClassBll = new B_Exam_Class();
    /// <summary>
    /// Replaced with a new instance on each GetTestPoint call.
    /// </summary>
    protected B_ExamPoint PointBll = new B_ExamPoint();
    protected B_Exam_Type TypeBll = new B_Exam_Type();

    protected void Page_Load(object sender, EventArgs e)
    {
        var bll = new EvreTix.BLL.B_Admin();
        // Runs on every request, including postbacks, and ASP.NET raises Load before click events,
        // so this check runs before either handler.
        bll.CheckIsLogin();
    }
    protected void Export_Click(object sender, EventArgs e)
    {
        System.IO.Stream fileStream = FileUpload1.FileContent;
        string content = StreamtoString(fileStream);
        // Empty entries are dropped, so blank lines and the trailing newline that StreamtoString
        // adds yield no rows; k starts at 1 to skip the header row.
        string[] excelRows = content.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
        for (int k = 1; k < excelRows.Length; k++)
        {
            // Each row needs at least 14 cells, because indexes 0 to 13 are read below; a shorter
            // row throws, which ends the loop while rows already inserted remain.
            string[] eachCell = excelRows[k].Split(new string[] { "\t" }, StringSplitOptions.None);
            //添加到Sys_Question表中
            M_Exam_Sys_Questions sysque = new M_Exam_Sys_Questions();
            sysque.p_title = eachCell[0].ToString();//题目
            sysque.p_Inputer = eachCell[1].ToString();//作者
            sysque.p_Difficulty = GetDiff(eachCell[2]);//难度
            sysque.p_Class = GetClass(eachCell[3]);//类别
            sysque.p_Content = eachCell[4];//试题内容
            sysque.p_Views = DataConverter.CLng(eachCell[5]);//使用次数
            sysque.p_Type = GetType(eachCell[6]);//题型
            sysque.p_Knowledge = GetTestPoint(eachCell[7]);//考点
            sysque.p_CreateTime = DataConverter.CDate(eachCell[8]);//创建时间
            sysque.p_Optioninfo = eachCell[9];//选项
            sysque.p_ChoseNum = DataConverter.CLng(eachCell[10]);//选项数量
            sysque.p_shuming = eachCell[11];//说明
            sysque.p_Answer = eachCell[12];//答案
            sysque.p_Shipin = eachCell[13];//视频
            sysque.Paper_Id = 0;
            // Order follows the row's position in the file, so the first data row gets 1.
            sysque.p_Order = k;
            sysque.p_defaultScores = 0;
            sysque.IsToShare = 0;
            sysque.parentId = 0;
            QuestionBll.GetInsert(sysque);
        }
     
        // GetType() with no argument is Object.GetType, the page's type, used here as the script
        // key; it is not the string lookup below.
        Page.ClientScript.RegisterStartupScript(GetType(), "script", "<script>actioninput();</script>");

    }
    private int GetDiff(string difficulty)
    {
        // Maps the five labels to 1 to 5, for example 中等 gives 3; any other text, including an
        // empty cell, gives 0.
        switch (difficulty)
        {
            case "基础":
                return 1;
            case "容易":
                return 2;
            case "中等":
                return 3;
            case "偏难":
                return 4;
            case "极难":
                return 5;
            default:
                return 0;
        }
    }

    /// <summary>
    /// 通过类别名称返回类别Id
    /// </summary>
    /// <param name="classname"></param>
    /// <returns></returns>
    public int GetClass(string classname)
    {


        B_Exam_Class bll = new B_Exam_Class();
        M_Exam_Class model = bll.GetSelectByCName(classname);
        // A missing model and an id of 0 or less both give 0.
        if (model != null && model.C_id > 0)
        {
            return model.C_id;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 通过题型名称返回题型Id
    /// </summary>
    /// <param name="typeName"></param>
    /// <returns></returns>
    public int GetType(string typename)
    {
        B_Exam_Type bll = new B_Exam_Type();
        M_Exam_Type model = bll.GetSelectByName(typename);
        if (model != null && model.t_id > 0)
        {
            return model.t_id;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 通过考点名称返回考点Id
    /// </summary>
    /// <param name="poingname"></param>
    /// <returns></returns>
    public int GetTestPoint(string poingname)
    {
        PointBll = new B_ExamPoint();
        M_ExamPoint model = PointBll.GetSelectByPointName(poingname);
        if (model != null && model.ID > 0)
        {
            return model.ID;
        }
        else
        {
            return 0;
        }
    }
    //定义方法
    #region
    /// <summary>
    /// 通过题型名称返回题型Id
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetTypeByName(string name)
    {
        M_Exam_Type model = TypeBll.GetSelectByName(name);
        if (model != null && model.t_id > 0)
        {
            return model.t_id;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// 通过类别名称返回类别Id
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private int GetCllByName(string name)
    {
        // Same lookup as GetClass but passes the extra argument 1 to GetSelectByCName.
        M_Exam_Class model = ClassBll.GetSelectByCName(name, 1);
        if (model != null && model.C_id > 0)
        {
            return model.C_id;
        }
        else
        {
            return 0;
        }
    }
    //StreamReader()为IO流提供接口，该类是采用UTF-8编码格式进行匹配，
    //因此创建时候采用默认的文本编码格式会显示乱码
    //解决方案：添加参数Encoding.Default
    protected string StreamtoString(System.IO.Stream filestream)
    {
        // The false argument turns off byte order mark detection, so even a file that starts with
        // a BOM is decoded with Encoding.Default.
        System.IO.StreamReader stream_reader = new System.IO.StreamReader(filestream, Encoding.Default, false);
        string str_retline = String.Empty;
        while (stream_reader.Peek() > -1)
        {
            string lines = stream_reader.ReadLine();
            // ReadLine strips either \r\n or \n, so lines are rejoined with \n only, which keeps a
            // \r out of each row's last cell.
            str_retline += lines + "\n";
        }
        stream_reader.Close();
        return str_retline;
    }
    #endregion

    protected void Button1_Click(object sender, EventArgs e)
    {
        StringBuilder str = new StringBuilder();
        //以下是提示模板中的行头
        //试题标题,作者,难度,类别,试题内容,使用次数,题型,考点,创建时间,选项,选项数量,说明,答案,视频
        string Head = "试题标题,作者,难度,类别,试题内容,使用次数,题型,考点,创建时间,选项,选项数量,说明,答案,视频";
        //将Head的逗号换成\t
        str.Append(Head.Replace(",", "\t"));
        //在末尾追加换行符
        str.Append("\n");
        //清空原Response的内容输出
        Response.Clear();
        Response.Buffer = true;
        Response.ContentType = "application/vnd.ms-excel";
        // The body is plain tab-separated text; the Excel content type and .xls filename make the
        // browser treat it as a spreadsheet download.
        Response.AddHeader("Content-Disposition", "attachment;filename=QuestionTemp.xls");
        Response.Charset = "UTF-8";
        Response.ContentEncoding = Encoding.Default;
        //将str输出到Response
        Response.Write(str.ToString());
        // End stops the page here, so no page markup is written after the template row.
        Response.End();
    }
}
