/*
 * Exposes the admin-side operations on subjects, questions, paragraphs, exams, subject-question
 * and subject-exam mappings, results, chat details, courses, messages, admit cards and uploaded
 * logins. Each operation is a single call on one DAL.MasterAccess held by the handler. Every
 * method passes its arguments through in its own parameter order and returns the data-access
 * result unchanged. Nothing is validated, converted or cached here, and any exception from the
 * data layer reaches the caller. Parameters named outparam are ordinary by-value strings, so only
 * the return value carries a result back.
 */
using System;
using System.Data;

namespace BAL
{
    public class MasterHandler
    {

        /// <summary>
        /// Created with each MasterHandler, so handlers never share a data-access object; it is the
        /// handler's only state.
        /// </summary>
        DAL.MasterAccess ma = new DAL.MasterAccess();

        /// <summary>
        /// The bool comes straight from the data layer; the subject text is neither trimmed nor
        /// checked for duplicates here.
        /// </summary>
        public bool AddSubject(string Subject)
        {
            return ma.AddSubject(Subject);
        }

        /// <summary>
        /// Hands back the DataTable the data layer returns, without filtering or reshaping it.
        /// </summary>
        public System.Data.DataTable GetSubjectDetails()
        {
            return ma.GetSubjectDetails();
        }

        /// <summary>
        /// Dashboard getters: each calls the data-access method of the same name.
        /// </summary>
        public System.Data.DataTable get_online_enquiry()
        { return ma.get_online_enquiry(); }

        public System.Data.DataTable get_total_question()
        { return ma.get_total_question(); }

        public System.Data.DataTable get_total_exam()
        { return ma.get_total_exam(); }

        public System.Data.DataTable get_total_sub()
        { return ma.get_total_sub(); }

        public System.Data.DataTable get_total_stu()
        { return ma.get_total_stu(); }

        /// <summary>
        /// Subjects are looked up by an int srno, while questions and exams in this class are keyed
        /// by strings.
        /// </summary>
        public System.Data.DataTable GetSubjectDetails_By_Id(int srno)
        {
            return ma.GetSubjectDetails_By_Id(srno);
        }

        /// <summary>
        /// Takes only regno, whereas the two result lookups that follow take regno and then examid.
        /// </summary>
        public DataTable getmarks(string regno)
        {
            return ma.getmarks(regno);
        }

        public DataTable getstudentinfo4result(string regno, string examid)
        {
            return ma.getstudentinfo4result(regno, examid);
        }

        public DataTable getsubjectwisemarks(string regno, string examid)
        {
            return ma.getsubjectwisemarks(regno, examid);
        }

        /// <summary>
        /// course and Type are forwarded as given; no allowed values are enforced here.
        /// </summary>
        public DataTable _Get_Admit_Card_Details_By_Course(string course, string Type)
        {
            return ma._Get_Admit_Card_Details_By_Course(course, Type);
        }

        /// <summary>
        /// Looks a subject up by its text and returns the data layer's int.
        /// </summary>
        public int GetId_of_subject(string subject, string outparam)
        {
            return ma.GetId_of_subject(subject, outparam);
        }

        /// <summary>
        /// The new text comes first and the Srno of the row second; callers must keep that order.
        /// </summary>
        public bool UpdateSubject(string Subject, int Srno)
        {
            return ma.UpdateSubject(Subject, Srno);
        }

        public bool DeleteSubject(int Srno)
        {
            return ma.DeleteSubject(Srno);
        }

        /// <summary>
        /// The result is a string, not a number, so any incrementing or formatting of the next id
        /// belongs to the caller.
        /// </summary>
        public string Get_Max_QuestionId(string outparam)
        {
            return ma.Get_Max_QuestionId(outparam);
        }

        /// <summary>
        /// Sixteen values are forwarded by position. option and ans are single strings, and Marks
        /// and NegMarks are decimals passed without rounding. A parameter added or reordered here
        /// must be matched in the data-layer signature.
        /// </summary>
        public bool AddQuestion(string QID, string Question, int NoofOption, int Noofanswer, string Explanation, string Hint, decimal Marks, decimal NegMarks, string DLevel, string Status, string option, string ans, int paraid, string type, string sid, string qtype)
        {
            return ma.AddQuestion(QID, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks, DLevel, Status, option, ans, paraid, type, sid, qtype);
        }


        /// <summary>
        /// All eight values are strings, dates and fee included, and none is parsed here, unlike
        /// AddExam, which takes DateTime and decimal values.
        /// </summary>
        public bool addonlinetestinfo(string tdate, string ldate, string ttime, string status, string testname, string testfee, string forclass, string testtime2)
        {
            return ma.addonlinetestinfo(tdate, ldate, ttime, status, testname, testfee, forclass, testtime2);
        }

        /// <summary>
        /// marks arrives as a string and is forwarded without conversion.
        /// </summary>
        public bool AddMeritList(string coursenm, string marks)
        {
            return ma.AddMeritList(coursenm, marks);
        }

        public bool AddOption(string QID, string Option)
        {
            return ma.AddOption(QID, Option);
        }

        /// <summary>
        /// Takes the same two strings as AddOption, and its second parameter is also named Option.
        /// </summary>
        public bool AddAnswer(string QID, string Option)
        {
            return ma.AddAnswer(QID, Option);
        }


        public System.Data.DataTable GetQuestionDetails()
        {
            return ma.GetQuestionDetails();
        }

        public System.Data.DataTable Get_Question_Details_By_sId(string sid)
        {
            return ma.Get_Question_Details_By_sId(sid);
        }

        public System.Data.DataTable Get_Question_Details_By_Id(string Qid)
        {
            return ma.Get_Question_Details_By_Id(Qid);
        }

        /// <summary>
        /// Takes only the QID; no new option text passes through this method.
        /// </summary>
        public bool UpdateOption(string QID)
        {
            return ma.UpdateOption(QID);
        }

        public bool UpdateAnswer(string QID)
        {
            return ma.UpdateAnswer(QID);
        }

        /// <summary>
        /// Forwards the same sixteen values in the same order as AddQuestion.
        /// </summary>
        public bool UpdateQuestion(string QID, string Question, int NoofOption, int Noofanswer, string Explanation, string Hint, decimal Marks, decimal NegMarks, string DLevel, string Status, string option, string ans, int paraid, string type, string sid, string qtype)
        {
            return ma.UpdateQuestion(QID, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks, DLevel, Status, option, ans, paraid, type, sid, qtype);
        }

        public bool Delete_Question_Option_Answer(string QID)
        {
            return ma.Delete_Question_Option_Answer(QID);
        }

        /// <summary>
        /// Thirteen values are forwarded by position. ExamDate and ExamTime are separate DateTime
        /// values, Duration and the marks are decimals, and validity and Noofattempts are ints.
        /// </summary>
        public bool AddExam(string ExamId, string Exam, int Noofqus, decimal TotalMarks, decimal PassMark, DateTime ExamDate, DateTime ExamTime, decimal Duration, int Noofattempts, string Status, int validity, string notice, string examcenter)
        {
            return ma.AddExam(ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration, Noofattempts, Status, validity, notice, examcenter);
        }

        /// <summary>
        /// Returns a string, as Get_Max_QuestionId does.
        /// </summary>
        public string Get_Max_ExamId(string outparam)
        {
            return ma.Get_Max_ExamId(outparam);
        }

        public System.Data.DataTable GetExamDetails()
        {
            return ma.GetExamDetails();
        }

        public System.Data.DataTable Get_Exam_Details_By_Id(string Examid)
        {
            return ma.Get_Exam_Details_By_Id(Examid);
        }

        /// <summary>
        /// srno is a string here, while the subject, paragraph, course and message lookups use an
        /// int srno.
        /// </summary>
        public DataTable getonlinetest_info(string srno)
        {
            return ma.getonlinetest_info(srno);
        }

        public System.Data.DataTable get_stu_exam_detailsbyid(string regno, string examid)
        {
            return ma.get_stu_exam_detailsbyid(regno, examid);
        }

        /// <summary>
        /// Forwards the same thirteen values in the same order as AddExam.
        /// </summary>
        public bool UpdateExam(string ExamId, string Exam, int Noofqus, decimal TotalMarks, decimal PassMark, DateTime ExamDate, DateTime ExamTime, decimal Duration, int Noofattempts, string Status, int validity, string notice, string examcenter)
        {
            return ma.UpdateExam(ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration, Noofattempts, Status, validity, notice, examcenter);
        }

        /// <summary>
        /// srno comes first, followed by the same eight strings in the same order as
        /// addonlinetestinfo.
        /// </summary>
        public bool updateonlinetestinfo(string srno, string tdate, string ldate, string ttime, string status, string testname, string testfee, string forclass, string testtime2)
        {
            return ma.updateonlinetestinfo(srno, tdate, ldate, ttime, status, testname, testfee, forclass, testtime2);
        }

        public bool Delete_Exam(string Examid)
        {
            return ma.Delete_Exam(Examid);
        }

        /// <summary>
        /// The subject is identified by its int id; TotalQues and TotalMarks are forwarded as
        /// given, not computed here.
        /// </summary>
        public bool Mapp_Add_Subject_Question_Head(int Subject, int TotalQues, decimal TotalMarks)
        {
            return ma.Mapp_Add_Subject_Question_Head(Subject, TotalQues, TotalMarks);
        }

        public System.Data.DataTable studentbyid(string userid)
        {
            return ma.studentbyid(userid);
        }

        /// <summary>
        /// Links one int subject id to one string QuestionId per call.
        /// </summary>
        public bool Mapp_Add_Subject_Question_Details(int Subject, string QuestionId)
        {
            return ma.Mapp_Add_Subject_Question_Details(Subject, QuestionId);
        }

        /// <summary>
        /// Returns the data layer's int for the given QuestionId.
        /// </summary>
        public int Check_Question_Exist_In_Mapp(string QuestionId, string outparam)
        {
            return ma.Check_Question_Exist_In_Mapp(QuestionId, outparam);
        }


        /// <summary>
        /// The paragraph text arrives in a parameter named Subject.
        /// </summary>
        public bool AddPargraph(string Subject)
        {
            return ma.AddPargraph(Subject);
        }

        public System.Data.DataTable GetPargraphDetails()
        {
            return ma.GetPargraphDetails();
        }

        public System.Data.DataTable GetParagraphDetails_By_Id(int srno)
        {
            return ma.GetParagraphDetails_By_Id(srno);
        }

        public int GetId_of_Paragraph(string subject, string outparam)
        {
            return ma.GetId_of_Paragraph(subject, outparam);
        }

        public bool UpdateParagraph(string Subject, int Srno)
        {
            return ma.UpdateParagraph(Subject, Srno);
        }

        public bool DeleteParagraph(int Srno)
        {
            return ma.DeleteParagraph(Srno);
        }

        /// <summary>
        /// This method and Check_Question_Not_Exist_In_Subject take the same QuestionId and SubId
        /// but are separate data-layer calls, so neither result is derived from the other.
        /// </summary>
        public int Check_Question_Exist_In_Subject(string QuestionId, int SubId, string outparam)
        {
            return ma.Check_Question_Exist_In_Subject(QuestionId, SubId, outparam);
        }

        public int Check_Question_Not_Exist_In_Subject(string QuestionId, int SubId, string outparam)
        {
            return ma.Check_Question_Not_Exist_In_Subject(QuestionId, SubId, outparam);
        }

        public int Get_SubjectId_by_QuestionId(string QuestionId, string outparam)
        {
            return ma.Get_SubjectId_by_QuestionId(QuestionId, outparam);
        }

        public bool Remove_Question_ByQuestionId(string qid)
        {
            return ma.Remove_Question_ByQuestionId(qid);
        }

        /// <summary>
        /// The total comes back as a string, not a decimal.
        /// </summary>
        public string Get_Total_Ques_Marks_By_SubId(int sid, string outparam)
        {
            return ma.Get_Total_Ques_Marks_By_SubId(sid, outparam);
        }

        /// <summary>
        /// Takes the same three values as Mapp_Add_Subject_Question_Head.
        /// </summary>
        public bool Mapp_Update_Subject_Question_Head(int Subject, int TotalQues, decimal TotalMarks)
        {
            return ma.Mapp_Update_Subject_Question_Head(Subject, TotalQues, TotalMarks);
        }

        /// <summary>
        /// Only the int subject id is forwarded; the details themselves are not passed in.
        /// </summary>
        public bool Mapp_Update_Subject_Question_Details(int sid)
        {
            return ma.Mapp_Update_Subject_Question_Details(sid);
        }

        public int Check_Subject_Exist_In_Mapp(int SubId, string outparam)
        {
            return ma.Check_Subject_Exist_In_Mapp(SubId, outparam);
        }

        public System.Data.DataTable Get_Subject_Details_4_Exam()
        {
            return ma.Get_Subject_Details_4_Exam();
        }

        /// <summary>
        /// A separate, parameterless data-layer call from Get_Subject_Details_4_Exam; the two
        /// results are not related here.
        /// </summary>
        public System.Data.DataTable Get_Subject_Details_4_Exam_R()
        {
            return ma.Get_Subject_Details_4_Exam_R();
        }

        public System.Data.DataTable AllSubject()
        {
            return ma.AllSubject();
        }

        public System.Data.DataTable Get_question_type_4_Exam()
        {
            return ma.Get_question_type_4_Exam();
        }

        /// <summary>
        /// The exam is passed in a parameter named sid, and a string is returned.
        /// </summary>
        public string Get_ExamId_ByExam(string sid, string outparam)
        {
            return ma.Get_ExamId_ByExam(sid, outparam);
        }

        /// <summary>
        /// Links one int subject id to one string ExamId per call.
        /// </summary>
        public bool Mapp_Add_Subject_Exam_Details(int Subject, string ExamId)
        {
            return ma.Mapp_Add_Subject_Exam_Details(Subject, ExamId);
        }

        /// <summary>
        /// Only examid is forwarded.
        /// </summary>
        public bool Mapp_Update_Subject_Exam_Details(string examid)
        {
            return ma.Mapp_Update_Subject_Exam_Details(examid);
        }

        /// <summary>
        /// This method and Check_Subject_Not_Exist_In_Exam both take ExamId and then SubId, and
        /// each makes its own data-layer call.
        /// </summary>
        public int Check_Subject_Exist_In_Exam(string ExamId, int SubId, string outparam)
        {
            return ma.Check_Subject_Exist_In_Exam(ExamId, SubId, outparam);
        }

        public int Check_Subject_Not_Exist_In_Exam(string ExamId, int SubId, string outparam)
        {
            return ma.Check_Subject_Not_Exist_In_Exam(ExamId, SubId, outparam);
        }

        public int Check_Exam_Exist_In_Mapp(string ExamID, string outparam)
        {
            return ma.Check_Exam_Exist_In_Mapp(ExamID, outparam);
        }

        public bool Remove_Subject_BySubId(int subid)
        {
            return ma.Remove_Subject_BySubId(subid);
        }

        /// <summary>
        /// Returns a string for the given int subject id.
        /// </summary>
        public string Get_ExamId_by_SubId(int subid, string outparam)
        {
            return ma.Get_ExamId_by_SubId(subid, outparam);
        }

        public System.Data.DataTable Get_Student_Details_4_Exam()
        {
            return ma.Get_Student_Details_4_Exam();
        }

        public bool Mapp_Add_Exam_Student_Details(string ExamID, string RegNo)
        {
            return ma.Mapp_Add_Exam_Student_Details(ExamID, RegNo);
        }

        public System.Data.DataTable Get_Results_Details_By_ExamId(string Examid)
        {
            return ma.Get_Results_Details_By_ExamId(Examid);
        }

        public System.Data.DataTable Get_Report_Details_By_ExamId_RegNo(string Examid,string regno)
        {
            return ma.Get_Report_Details_By_ExamId_RegNo(Examid, regno);
        }

        /// <summary>
        /// Despite the name, regno and status are forwarded along with examid.
        /// </summary>
        public bool Update_Result_Publish_By_ExamId(string examid, string regno, string status)
        {
            return ma.Update_Result_Publish_By_ExamId(examid, regno, status);
        }

        public System.Data.DataTable Get_Results_Details_By_ExamId_RegNo(string Examid, string RegNo)
        {
            return ma.Get_Results_Details_By_ExamId_RegNo(Examid, RegNo);
        }

        /// <summary>
        /// The name carries a double underscore; Count_Expires_By_ExamId_RegNo takes the same two
        /// ids plus outparam.
        /// </summary>
        public bool Add_Expires__Details(string ExamId, string RegNo)
        {
            return ma.Add_Expires__Details(ExamId, RegNo);
        }

        public int Count_Expires_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            return ma.Count_Expires_By_ExamId_RegNo(ExamId, RegNo, outparam);
        }

        public System.Data.DataTable Get_Student_Details_By_Course(string course)
        {
            return ma.Get_Student_Details_By_Course(course);
        }

        /// <summary>
        /// course comes first and regno second.
        /// </summary>
        public bool Mapp_Add_Details_4_Chat(string course, string regno)
        {
            return ma.Mapp_Add_Details_4_Chat(course, regno);
        }

        public System.Data.DataTable Get_Details_4_Chat_By_Course(string course)
        {
            return ma.Get_Details_4_Chat_By_Course(course);
        }

        /// <summary>
        /// Only course is forwarded.
        /// </summary>
        public bool Mapp_Update_Details_4_Chat(string course)
        {
            return ma.Mapp_Update_Details_4_Chat(course);
        }

        public System.Data.DataTable Get_Details_4_Chat_By_RegNo(string regno)
        {
            return ma.Get_Details_4_Chat_By_RegNo(regno);
        }

        public System.Data.DataTable Get_Details_4_Chat()
        {
            return ma.Get_Details_4_Chat();
        }

        public int Check_Student_Exist_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            return ma.Check_Student_Exist_By_ExamId_RegNo(ExamId, RegNo, outparam);
        }

        public System.Data.DataTable Get_Combine_Details_4_Chat_By_RegNo(string regno)
        {
            return ma.Get_Combine_Details_4_Chat_By_RegNo(regno);
        }

        /// <summary>
        /// Separate from Check_Student_Exist_By_ExamId_RegNo, although both take the same
        /// arguments.
        /// </summary>
        public int Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            return ma.Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo(ExamId, RegNo, outparam);
        }

        public bool Mapp_Update_Student_Exam(string examid)
        {
            return ma.Mapp_Update_Student_Exam(examid);
        }

        /// <summary>
        /// The total comes back as a string for the given recid.
        /// </summary>
        public string Get_New_Total_from_Inbox(string recid,string outparam)
        {
            return ma.Get_New_Total_from_Inbox(recid, outparam);
        }

        public bool Mapp_Update_Status_Details_4_Chat(string regno)
        {
            return ma.Mapp_Update_Status_Details_4_Chat(regno);
        }

        /// <summary>
        /// This call and Mapp_Update_Status_Details_4_Chat each take only regno and reach different
        /// data-layer methods.
        /// </summary>
        public bool Mapp_Update_Status_4Off_Details_4_Chat(string regno)
        {
            return ma.Mapp_Update_Status_4Off_Details_4_Chat(regno);
        }

        public System.Data.DataTable Get_Student_Details_Not_Confirm_By_Course(string course)
        {
            return ma.Get_Student_Details_Not_Confirm_By_Course(course);
        }

        /// <summary>
        /// amount is a decimal. coursefor is forwarded here but is not a parameter of UpdateCourse.
        /// </summary>
        public bool AddCourse(string Course, decimal amount,string coursefor)
        {
            return ma.AddCourse(Course, amount, coursefor);
        }

        public System.Data.DataTable GetCourseDetails()
        {
            return ma.GetCourseDetails();
        }


        public System.Data.DataTable getmeritlist()
        {
            return ma.getmeritlist();
        }

        public System.Data.DataTable GetCourseDetails_By_Id(int srno)
        {
            return ma.GetCourseDetails_By_Id(srno);
        }

        public DataTable get_stu_details_byExamId(string ExamID)
        {
            return ma.get_stu_details_byExamId(ExamID);
        }

        public int GetId_of_Course(string course, string outparam)
        {
            return ma.GetId_of_Course(course, outparam);
        }

        /// <summary>
        /// Returns the course as a string for the given int srno.
        /// </summary>
        public string GetCourse_By_Id(int srno, string outparam)
        {
            return ma.GetCourse_By_Id(srno, outparam);
        }

        /// <summary>
        /// course and amount come first and the Srno of the row last.
        /// </summary>
        public bool UpdateCourse(string course, decimal amount, int Srno)
        {
            return ma.UpdateCourse(course, amount, Srno);
        }

        public bool DeleteCourse(int Srno)
        {
            return ma.DeleteCourse(Srno);
        }

        /// <summary>
        /// date is a DateTime. UpdateMessage takes the same three values followed by srno.
        /// </summary>
        public bool AddMessage(string msgtype, string msg, DateTime date)
        {
            return ma.AddMessage(msgtype, msg, date);
        }

        public System.Data.DataTable GetMessageDetails()
        {
            return ma.GetMessageDetails();
        }

        /// <summary>
        /// Fifteen strings are forwarded by position. Exam date, time and duration are strings
        /// here, unlike the DateTime and decimal values AddExam takes.
        /// </summary>
        public bool addadmitcard(string regno,string name,string fathernm,string dob,string gender,string userid,string password,string mobileno,string Photo,string presentaddress,string ExamId,string ExamDate,string ExamTime,string Duration,string ExamCenter)
        {
            return ma.addadmitcard(regno, name, fathernm, dob, gender, userid, password, mobileno, Photo,presentaddress,ExamId,ExamDate,ExamTime,Duration,ExamCenter);
        }

        public System.Data.DataTable getadmitcard(string regno)
        {
            return ma.getadmitcard(regno);
        }

        public System.Data.DataTable getexamdetails(string regno)
        {
            return ma.getexamdetails(regno);
        }

        public System.Data.DataTable GetMessageDetails_By_Type(string type)
        {
            return ma.GetMessageDetails_By_Type(type);
        }

        public System.Data.DataTable GetMsgDetails_By_Id(int srno)
        {
            return ma.GetMsgDetails_By_Id(srno);
        }

        public bool UpdateMessage(string msgtype, string msg, DateTime date, int srno)
        {
            return ma.UpdateMessage(msgtype, msg, date, srno);
        }

        public bool DeleteMessage(int Srno)
        {
            return ma.DeleteMessage(Srno);
        }

        public System.Data.DataTable Get_Upload_Login_Details(string type)
        {
            return ma.Get_Upload_Login_Details(type);
        }

        /// <summary>
        /// The row is identified by a string regid.
        /// </summary>
        public bool Delete_Uploaded_Login_Details_By_Id(string regid)
        {
            return ma.Delete_Uploaded_Login_Details_By_Id(regid);
        }

        /// <summary>
        /// Filters by category string only.
        /// </summary>
        public DataTable studentdetails(string category)
        { return ma.studentdetails(category); }

        public DataTable getallonlinetest_info()
        { return ma.getallonlinetest_info(); }

    }
}
