-- 考试管理网站的数据库结构；start.sh 在数据库不存在时用它建库
CREATE TABLE Admin (AdminId INTEGER PRIMARY KEY, AdminName TEXT, AdminPassword TEXT);
CREATE TABLE Users (UserID INTEGER PRIMARY KEY, UserName TEXT, UserPwd TEXT);
CREATE TABLE Recruitment (UserID INTEGER PRIMARY KEY, UserName TEXT, TrueName TEXT);
CREATE TABLE ExClassgroup (GroupID INTEGER PRIMARY KEY, Regulationame TEXT);
CREATE TABLE ExStudent (ID INTEGER PRIMARY KEY, Stuname TEXT, Stugroup INTEGER);
CREATE TABLE ExAnswer (ID INTEGER PRIMARY KEY, Stuid INTEGER, Paperid INTEGER, Answer TEXT);
CREATE TABLE Exam_Class (C_Id INTEGER PRIMARY KEY, C_ClassName TEXT, C_ClassId INTEGER DEFAULT 0);
CREATE TABLE ExamPoint (ID INTEGER PRIMARY KEY, TestPoint TEXT);
CREATE TABLE Exam_Type (t_id INTEGER PRIMARY KEY, t_name TEXT, t_type INTEGER);
CREATE TABLE Exam_Sys_Questions (p_id INTEGER PRIMARY KEY, p_title TEXT, p_Inputer TEXT, p_Difficulty INTEGER,
  p_Class INTEGER, p_Content TEXT, p_Views INTEGER, p_Type INTEGER, p_Knowledge INTEGER, p_CreateTime DATETIME,
  p_Optioninfo TEXT, p_ChoseNum INTEGER, p_shuming TEXT, p_Answer TEXT, p_Shipin TEXT, Paper_Id INTEGER,
  p_Order INTEGER, p_defaultScores DOUBLE, IsToShare INTEGER, parentId INTEGER);
CREATE TABLE Exam_Sys_Papers (id INTEGER PRIMARY KEY, p_name TEXT, p_class INTEGER);
CREATE TABLE Paper_Questions (id INTEGER PRIMARY KEY, PaperID INTEGER, QuestionType INTEGER, QuesNum INTEGER, Course DOUBLE);
CREATE TABLE ScoreStatics (ID INTEGER PRIMARY KEY, PaperID INTEGER, QuestionIDs TEXT, Answer TEXT, Fraction DOUBLE,
  GraderWill TEXT, ProfileScore INTEGER DEFAULT 0);

-- 密码为MD5：admin / admin123，student / student123
INSERT INTO Admin VALUES (1, 'admin', '0192023A7BBD73250516F069DF18B500');
INSERT INTO Users VALUES (1, 'student', 'AD6A280417A0F533D8B670C61667E1A0');
INSERT INTO Exam_Type VALUES (1, '单选题', 1), (2, '多选题', 2), (3, '判断题', 3), (4, '填空题', 4), (5, '问答题', 5);
