/*
 * Exposes the student-side operations: listing exams, reading questions and options, recording
 * answer status, login and logout times and final results, and managing student records,
 * correspondence, virtual-class messages, password changes, uploaded logins and pre-order question
 * data. Each method is a single call on one DAL.StudentAccess held by the handler. Arguments are
 * forwarded in parameter order and the data-access result is returned unchanged. Nothing is
 * computed, validated or caught here. Parameters named outparam are ordinary by-value strings, so
 * only return values carry results back.
 */
using System;
using System.Data;

namespace BAL
{
    public class StudentHandler
    {
        /// <summary>
        /// Created with each StudentHandler, so handlers never share a data-access object; it is
        /// the handler's only state.
        /// </summary>
        DAL.StudentAccess sa = new DAL.StudentAccess();

        /// <summary>
        /// No date is supplied from here; only regno is forwarded, as in
        /// getexam_details_by_Backdate.
        /// </summary>
        public System.Data.DataTable getexam_details_by_currentdate(string regno)
        {
            return sa.getexam_details_by_currentdate(regno);
        }

        public System.Data.DataTable getexam_details_by_Backdate(string RegNo)
        {
            return sa.getexam_details_by_Backdate(RegNo);
        }

        public System.Data.DataTable Get_Subjects_Details_By_ExamId(string ExamID)
        {
            return sa.Get_Subjects_Details_By_ExamId(ExamID);
        }

        public System.Data.DataTable Get_Question_Details_By_ExamId(string ExamID)
        {
            return sa.Get_Question_Details_By_ExamId(ExamID);
        }

        /// <summary>
        /// Takes the int subject id, while the exam lookup above takes a string ExamID.
        /// </summary>
        public System.Data.DataTable Get_Question_Details_By_SubjectId(int subid)
        {
            return sa.Get_Question_Details_By_SubjectId(subid);
        }

        /// <summary>
        /// examid, subid and quesid are forwarded in that order.
        /// </summary>
        public System.Data.DataTable Get_Question_Details_By__ExamId_SubjectId_QuesId(string examid, int subid, string quesid)
        {
            return sa.Get_Question_Details_By__ExamId_SubjectId_QuesId(examid, subid, quesid);
        }

        public System.Data.DataTable Get_Options_By_QuestionId(string QuestionId)
        {
            return sa.Get_Options_By_QuestionId(QuestionId);
        }

        public int GetTotalQuestion_BySubId(int subid, string outparam)
        {
            return sa.GetTotalQuestion_BySubId(subid, outparam);
        }

        /// <summary>
        /// subjectid is a string here, although subject ids are ints in the lookups above; noofnas
        /// is the only int.
        /// </summary>
        public bool Add_Status_Details(string Qid, string ExamId, string RegNo, string Opt, string status, int noofnas, string subjectid)
        {
            return sa.Add_Status_Details(Qid, ExamId, RegNo, Opt, status, noofnas, subjectid);
        }

        /// <summary>
        /// Arguments go in the order examid, Qid, Regno, which differs from the order in the method
        /// name; callers must follow the parameter list.
        /// </summary>
        public System.Data.DataTable Get_Status_Details_By__ExamId_RegNo_QuesId(string examid, string Qid, string Regno)
        {
            return sa.Get_Status_Details_By__ExamId_RegNo_QuesId(examid, Qid, Regno);
        }

        /// <summary>
        /// The decimal is returned as the data layer gives it, with no rounding here.
        /// </summary>
        public decimal Get_Percentage_Complete_by_ExamId_RegNo(string Examid, string regno, string outparam)
        {
            return sa.Get_Percentage_Complete_by_ExamId_RegNo(Examid, regno, outparam);
        }

        /// <summary>
        /// Elapsed time and, below, time taken both come back as strings that are not parsed here.
        /// </summary>
        public string GetElaspedTime_ByExamiId_Rego(string examid, string regno, string outparam)
        {
            return sa.GetElaspedTime_ByExamiId_Rego(examid, regno, outparam);
        }

        public string GetTimeTaken_ByExamiId_Rego(string examid, string regno, string outparam)
        {
            return sa.GetTimeTaken_ByExamiId_Rego(examid, regno, outparam);
        }

        /// <summary>
        /// LoginTime and, below, LogOutTime are strings, so their format is whatever the caller
        /// supplies.
        /// </summary>
        public bool Add_Login_Time_Details(string ExamId, string RegNo, string LoginTime)
        {
            return sa.Add_Login_Time_Details(ExamId, RegNo, LoginTime);
        }

        public bool Add_LogOut_Time_Details(string ExamId, string RegNo, string LogOutTime)
        {
            return sa.Add_LogOut_Time_Details(ExamId, RegNo, LogOutTime);
        }

        public System.Data.DataTable Get_Status_Details_By__ExamId_RegNo(string examid, string Regno)
        {
            return sa.Get_Status_Details_By__ExamId_RegNo(examid, Regno);
        }

        /// <summary>
        /// Fifteen values are forwarded by position, and nothing is derived here. FinalMarks,
        /// FinalPercentage and Result must already be worked out by the caller, and TotalTime,
        /// TimeTaken and TimeSave are strings.
        /// </summary>
        public bool Add_Final_Result_Details(string ExamId, string RegNo, int Answered, int Total, decimal AnsMarks, decimal NegMarks, decimal TotalMarks, decimal FinalMarks, decimal PassPercentage, decimal FinalPercentage, string Result, string Pulish, string TotalTime, string TimeTaken, string TimeSave)
        {
            return sa.Add_Final_Result_Details(ExamId, RegNo, Answered, Total, AnsMarks, NegMarks, TotalMarks, FinalMarks, PassPercentage, FinalPercentage, Result, Pulish, TotalTime, TimeTaken, TimeSave);
        }

        /// <summary>
        /// TotalMarks is a string here, unlike the decimals in Add_Final_Result_Details.
        /// </summary>
        public bool insert_subjectwisemarks(string ExamId, string RegNo, string subjectid, string subjectnm, string TotalMarks)
        {
            return sa.insert_subjectwisemarks(ExamId, RegNo, subjectid, subjectnm, TotalMarks);
        }

        /// <summary>
        /// Thirty-one values are forwarded by position. _password sits between id and
        /// PresentAddress, Amount is the only decimal and applydate the only DateTime, so any added
        /// field must be matched in the data-layer signature.
        /// </summary>
        public bool Add_Student_Details(string Course, string name, string category, string fathernm, string fatheroccu, string mothernm, string motheroccu, string dob, string gender, string schoolnm, string affliateto, string id,string _password ,string PresentAddress, string PinCode, string District, string State, string Landline, string MobileNo, string EmailID, string knowaboutELROLIA, string CGPA, string NTSE, string achievement, string Photo, string Marksheet, string Signature, decimal Amount, string Status, string type, DateTime applydate)
        {
            return sa.Add_Student_Details(Course, name, category, fathernm, fatheroccu, mothernm, motheroccu, dob, gender, schoolnm, affliateto, id, _password,PresentAddress, PinCode, District, State, Landline, MobileNo, EmailID, knowaboutELROLIA, CGPA, NTSE, achievement, Photo, Marksheet, Signature, Amount, Status, type, applydate);
        }

        public System.Data.DataTable Get_AdmitCard_Details_By__ExamId_RegNo(string examid, string Regno)
        {
            return sa.Get_AdmitCard_Details_By__ExamId_RegNo(examid, Regno);
        }

        /// <summary>
        /// Date is a string. Update_Corespondance_Details takes the same five values followed by
        /// srno.
        /// </summary>
        public bool Add_Corespondance_Details(string Title, string Date, string FileNm, string Course,string RegNo)
        {
            return sa.Add_Corespondance_Details(Title, Date, FileNm, Course, RegNo);
        }

        public bool Update_Corespondance_Details(string Title, string Date, string FileNm, string Course, string RegNo, int srno)
        {
            return sa.Update_Corespondance_Details(Title, Date, FileNm, Course, RegNo, srno);
        }

        public System.Data.DataTable Get_Corespondance_Details()
        {
            return sa.Get_Corespondance_Details();
        }

        public System.Data.DataTable Get_Corespondance_Details_ById(int srno)
        {
            return sa.Get_Corespondance_Details_ById(srno);
        }

        /// <summary>
        /// A different data-layer delete from delete_Details_of_corespondance_ById, although both
        /// take an int srno.
        /// </summary>
        public bool delete_Details(int srno)
        {
            return sa.delete_Details(srno);
        }

        /// <summary>
        /// Twelve strings go through, including separate Date_Time and Date values. The inbox and
        /// outbox variants add a leading int srno, and the outbox one takes no Status.
        /// </summary>
        public bool Add_Virtual_Class_Details(string SenderID, string SenderNm, string Subject, string Message, string ReceiverID, string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID, string Status)
        {
            return sa.Add_Virtual_Class_Details(SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID, Status);
        }

        public bool Add_Virtual_Inbox_Details(int srno, string SenderID, string SenderNm, string Subject, string Message, string ReceiverID, string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID, string Status)
        {
            return sa.Add_Virtual_Inbox_Details(srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID, Status);
        }

        public bool Add_Virtual_OutBox_Details(int srno, string SenderID, string SenderNm, string Subject, string Message, string ReceiverID, string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID)
        {
            return sa.Add_Virtual_OutBox_Details(srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID);
        }

        /// <summary>
        /// Returns the data layer's int.
        /// </summary>
        public int Get_Max_Srno_from_Virtal_Class(string outparam)
        {
            return sa.Get_Max_Srno_from_Virtal_Class(outparam);
        }

        /// <summary>
        /// Unlike Add_Student_Details, takes no password, Amount, Status, type or applydate, and
        /// adds FeeStatus at the end.
        /// </summary>
        public bool Update_Student_Details(string Course, string name, string category, string fathernm, string fatheroccu, string mothernm, string motheroccu, string dob, string gender, string schoolnm, string affliateto, string id, string PresentAddress, string PinCode, string District, string State, string Landline, string MobileNo, string EmailID, string knowaboutELROLIA, string CGPA, string NTSE, string achievement, string Photo, string Marksheet, string Signature, string FeeStatus)
        {
            return sa.Update_Student_Details(Course, name, category, fathernm, fatheroccu, mothernm, motheroccu, dob, gender, schoolnm, affliateto, id, PresentAddress, PinCode, District, State, Landline, MobileNo, EmailID, knowaboutELROLIA, CGPA, NTSE,achievement, Photo, Marksheet, Signature, FeeStatus);
        }

        public System.Data.DataTable Get_Inbox_Details(string regno)
        {
            return sa.Get_Inbox_Details(regno);
        }

        /// <summary>
        /// regno comes first and the int subid second.
        /// </summary>
        public System.Data.DataTable Get_Inbox_Details_By_SubId(string regno, int subid)
        {
            return sa.Get_Inbox_Details_By_SubId(regno, subid);
        }

        /// <summary>
        /// Marks one inbox row, identified by regno and an int srno.
        /// </summary>
        public bool Update_Inbox_Status(string regno, int srno)
        {
            return sa.Update_Inbox_Status(regno, srno);
        }


        /// <summary>
        /// Takes only the int subid, with no regno.
        /// </summary>
        public System.Data.DataTable Get_Message_Details_by_SubId(int subid)
        {
            return sa.Get_Message_Details_by_SubId(subid);
        }

        public System.Data.DataTable Get_Corespondance_Details_ByRegNo(string regno)
        {
            return sa.Get_Corespondance_Details_ByRegNo(regno);
        }

        public bool delete_Details_of_corespondance_ById(int srno)
        {
            return sa.delete_Details_of_corespondance_ById(srno);
        }

        public System.Data.DataTable get_result_by_regno(string regno)
        {
            return sa.get_result_by_regno(regno);
        }

        /// <summary>
        /// Both oldpass and newpass are forwarded; no comparison between them is made here.
        /// </summary>
        public bool Change_password(string regno,string oldpass,string newpass)
        {
            return sa.Change_password(regno, oldpass, newpass);
        }

        /// <summary>
        /// Returns a string for the examid and regno pair.
        /// </summary>
        public string Get_Status_Of_answers(string examid, string regno, string outparam)
        {
            return sa.Get_Status_Of_answers(examid, regno, outparam);
        }

        /// <summary>
        /// Returns a string; status is forwarded as given alongside Class and Type.
        /// </summary>
        public string Upload_Login_Details(string Regid, string Name, string password, string Class, string Type, string status, string outparam)
        {
            return sa.Upload_Login_Details(Regid, Name, password, Class, Type, status, outparam);
        }

        /// <summary>
        /// Returns the data layer's int for the regid and int subid pair.
        /// </summary>
        public int Check_Exaisting_Question_pre_Order(string regid, int subid, string outparam)
        {
            return sa.Check_Exaisting_Question_pre_Order(regid, subid, outparam);
        }

        /// <summary>
        /// srno comes first, then the question fields in the same order as
        /// MasterHandler.AddQuestion, with Options and Answers as single strings. RegId and the int
        /// SubId come last.
        /// </summary>
        public bool Insert_PreOrder_Data(int srno, string QuestionId, string Question, int NoofOption, int Noofanswer, string Explanation, string Hint, decimal Marks, decimal NegMarks, string DLevel, string Status, string Options, string Answers, int ParagraphId, string Type, string RegId, int SubId)
        {
            return  sa.Insert_PreOrder_Data(srno,QuestionId, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks, DLevel, Status, Options, Answers, ParagraphId, Type, RegId, SubId);
        }

        /// <summary>
        /// regno and the int subid are forwarded in that order.
        /// </summary>
        public DataTable Get_PreOrder_Question_List(string regno, int subid)
        {
            return sa.Get_PreOrder_Question_List(regno,subid);
        }
        
    }
}
