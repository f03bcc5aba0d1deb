/*
 * Field-only models that SqlHelper.GetModel fills by matching column names, ignoring case. A field
 * that the query does not return keeps its default value.
 */
using System;

namespace EvreTix.Model
{
    public class M_AdminInfo
    {
        public string AdminName;
    }
    public class M_ExStudent
    {
        public int Stugroup;//班级组ID
    }
    public class M_ExClassgroup
    {
        public string Regulationame;//班级组名称
    }
    public class M_Exam_Class
    {
        public int C_id;
    }
    public class M_ExamPoint
    {
        public int ID;
    }
    public class M_Exam_Type
    {
        public int t_id;
        public string t_name;
        public int t_type;//1单选 2多选 3判断 4填空 5问答
    }
    public class M_Exam_Sys_Questions
    {
        /// <summary>
        /// Left out of inserts so the database assigns it; every other field here is written to the
        /// column of the same name.
        /// </summary>
        public int p_id;
        public string p_title;
        public string p_Inputer;
        public int p_Difficulty;
        public int p_Class;
        public string p_Content;
        public int p_Views;
        public int p_Type;
        public int p_Knowledge;
        public DateTime p_CreateTime;
        public string p_Optioninfo;
        public int p_ChoseNum;
        public string p_shuming;
        public string p_Answer;
        public string p_Shipin;
        public int Paper_Id;
        public int p_Order;
        public double p_defaultScores;
        public int IsToShare;
        public int parentId;
    }
    public class M_Exam_Sys_Papers
    {
        public int id;
        public string p_name;
        public int p_class;
    }
    public class M_ScoreStatics
    {
        /// <summary>
        /// Comma-separated question ids, the form that ScoreStatics.GetSelect(string) searches.
        /// </summary>
        public string QuestionIDs;
        public string Answer;//试题ID,答案|
        public double Fraction;
        public string GraderWill;
        public int ProfileScore;//1为已改卷
    }
}
