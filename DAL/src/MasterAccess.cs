/*
 * Maps application calls onto SQL Server stored procedures, one public method per procedure,
 * covering subjects, questions, paragraphs, exams, online tests, subject-question and subject-exam
 * mappings, student chat records, courses, admit cards, results, messages, uploaded logins and
 * admin counts. Each method builds a new SqlParameter array from its arguments and passes it, with
 * CommandType.StoredProcedure, to one of the static SqlDBHelper calls. ExecuteNonQuery handles
 * writes and returns a bool. ExecuteSelectCommand and ExecuteParamerizedSelectCommand return a
 * DataTable. ExecuteSelectCommandBystring and ExecuteSelectCommandBystr read back one output
 * parameter, as an int or a string. The class holds no fields, so calls share no state and can run
 * in any order; any required sequence is left to callers and the procedures.
 */
namespace DAL
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.SqlClient;
   

    #endregion

    /// <summary>
    /// Stateless: it has no fields or constructor logic, so one instance can be shared and creating
    /// one costs nothing. No argument is checked here, and nulls, empty strings and out-of-range
    /// numbers all go to SQL Server unchanged. A null string becomes a parameter whose Value is
    /// null, which ADO.NET does not send at all. The procedure then uses its default for that
    /// parameter, or raises an error if it declares none.
    /// </summary>
    public class MasterAccess
    {
        #region SUBJECT

        public bool AddSubject(string Subject)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Subject",Subject)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Subject", CommandType.StoredProcedure, param );

        }

        /// <summary>
        /// Takes no parameters, so which rows and columns the DataTable holds is decided entirely
        /// by _Master_Get_Subject.
        /// </summary>
        public DataTable GetSubjectDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Subject", CommandType.StoredProcedure);
        }


        public DataTable GetSubjectDetails_By_Id(int srno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",srno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Subject_by_Id", CommandType.StoredProcedure, param);
            
 
        }

        /// <summary>
        /// Turns a subject name into an int through an output parameter. The caller names that
        /// parameter in outparam, and the name must match the output declared by
        /// _Master_Get_Subject_by_Name. The same string is passed to the helper again as its last
        /// argument.
        /// </summary>
        public int GetId_of_subject(string subject,string outparam)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@Subject",subject ),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // This line is what makes the parameter an output. Without it the parameter stays
            // Input, and the procedure's output value is never copied back.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Master_Get_Subject_by_Name", CommandType.StoredProcedure, param,outparam);
        }

        public Boolean UpdateSubject(string Subject, int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Subject",Subject),
                                       new SqlParameter("@Srno",Srno)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Subject", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Deletes by serial number alone. Whether mapped questions or exams that refer to the
        /// subject block the delete is up to the procedure or foreign keys, and the caller sees
        /// only the bool.
        /// </summary>
        public Boolean DeleteSubject( int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",Srno)
                                    
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Del_Subject", CommandType.StoredProcedure, param);
        }



        #endregion SUBJECT

        #region QUESTION

        /// <summary>
        /// No inputs are sent; the question id comes back only through the output parameter the
        /// caller names.
        /// </summary>
        public string Get_Max_QuestionId(string outparam)
        {
            // The typed constructor fixes the type to NVarChar and the size to 1000. A returned
            // value longer than 1000 characters is cut to that size when SqlClient copies it back.
            SqlParameter[] param = { 
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // Still needed, because the typed constructor leaves Direction as Input.
            param[0].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Master_Get_QuestionId", CommandType.StoredProcedure, param, outparam);
            
        }

        public bool AddQuestion(string QID, string Question ,int NoofOption, int Noofanswer, string Explanation,string Hint,decimal  Marks,decimal NegMarks,string DLevel ,string Status,string option,
            string ans,int paraid,string type,string sid,string qtype)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID),
                                       new SqlParameter("@Question",Question),
                                       new SqlParameter("@NoofOption",NoofOption),
                                       new SqlParameter("@Noofanswer",Noofanswer),
                                       new SqlParameter("@Explanation",Explanation),
                                       new SqlParameter("@Hint",Hint),
                                       new SqlParameter("@Marks",Marks),
                                       new SqlParameter("@NegMarks",NegMarks),
                                       new SqlParameter("@DLevel",DLevel),
                                       new SqlParameter("@Status",Status),
                                       new SqlParameter("@Option",option),
                                       new SqlParameter("@Answer",ans),
                                       new SqlParameter("@ParagraphId",paraid),
                                       new SqlParameter("@Type",type),
                                       new SqlParameter("@sid",sid),
                                       new SqlParameter("@qtype",qtype)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Question", CommandType.StoredProcedure, param);

        }
        /// <summary>
        /// Every argument is a string, including the dates, the times and the fee, so each is bound
        /// as nvarchar. Any conversion to date or numeric types happens inside addonlinetestinfo,
        /// under that procedure's own format rules.
        /// </summary>
        public bool addonlinetestinfo(string tdate, string ldate, string ttime, string status, string testname, string testfee, string forclass, string testtime2)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@tdate",tdate),
                                       new SqlParameter("@ldate",ldate),
                                       new SqlParameter("@ttime",ttime),
                                       new SqlParameter("@status",status),
                                       new SqlParameter("@testname",testname),
                                       new SqlParameter("@testfee",testfee),
                                       new SqlParameter("@forclass",forclass),
                                       new SqlParameter("@testtime2",testtime2)

                                   };

            return SqlDBHelper.ExecuteNonQuery("addonlinetestinfo", CommandType.StoredProcedure, param);

        }
        /// <summary>
        /// Adds one option text per call for the given question id. Nothing here checks whether the
        /// same text was already added. The trailing comma in the initializer is legal C#.
        /// </summary>
        public bool AddOption(string QID, string Option)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID),
                                       new SqlParameter("@Option",Option),
                                       };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Option", CommandType.StoredProcedure, param);

        }
        public bool AddAnswer(string QID, string Answer)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID),
                                       new SqlParameter("@Option",Answer),
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Answer", CommandType.StoredProcedure, param);

        }


        /// <summary>
        /// Reads whatever _Master_Get_Question_Details returns; no filter is sent from here.
        /// </summary>
        public DataTable GetQuestionDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Question_Details", CommandType.StoredProcedure);
        }

        public DataTable Get_Question_Details_By_sId(string sid)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@sid",sid)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("Get_Question_Details_By_sId", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Question ids are strings throughout this class: Get_Max_QuestionId returns them and
        /// AddQuestion stores them.
        /// </summary>
        public DataTable Get_Question_Details_By_Id(string Qid)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@QuestionId",Qid)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Question_Details_ById", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Only the question id is sent and no new option text, so whatever _Master_Update_Option
        /// changes is keyed on that id alone.
        /// </summary>
        public bool UpdateOption(string QID)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Option", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Has the same id-only shape as UpdateOption, pointed at _Master_Update_Answer.
        /// </summary>
        public bool UpdateAnswer(string QID)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Answer", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Uses the same sixteen names and types as AddQuestion. A parameter added or renamed in
        /// one method needs the matching change in the other and in both procedures.
        /// </summary>
        public bool UpdateQuestion(string QID, string Question, int NoofOption, int Noofanswer, string Explanation, string Hint,
          decimal Marks, decimal NegMarks, string DLevel, string Status, string option, string ans, int paraid, string type, string sid, string qtype)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID),
                                       new SqlParameter("@Question",Question),
                                       new SqlParameter("@NoofOption",NoofOption),
                                       new SqlParameter("@Noofanswer",Noofanswer),
                                       new SqlParameter("@Explanation",Explanation),
                                       new SqlParameter("@Hint",Hint),
                                       new SqlParameter("@Marks",Marks),
                                       new SqlParameter("@NegMarks",NegMarks),
                                       new SqlParameter("@DLevel",DLevel),
                                       new SqlParameter("@Status",Status),
                                       new SqlParameter("@Option",option),
                                       new SqlParameter("@Answer",ans),
                                       new SqlParameter("@ParagraphId",paraid),
                                       new SqlParameter("@Type",type),
                                       new SqlParameter("@sid",sid),
                                       new SqlParameter("@qtype",qtype)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Question_Details", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// One procedure call keyed on the question id. Any removal of related option or answer
        /// rows is done inside that same procedure call.
        /// </summary>
        public bool Delete_Question_Option_Answer(string QID)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QID)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Delete_Question_Option_Answer", CommandType.StoredProcedure, param);
        }



        #endregion QUESTION


        #region EXAM

        /// <summary>
        /// ExamDate and ExamTime are DateTime, which SqlClient infers as SQL datetime. That type
        /// cannot hold dates before 1753, so a default(DateTime) argument is rejected with an
        /// overflow error when the command runs. Duration, TotalMarks and PassMark go as decimal;
        /// Noofqus, Noofattempts and validity go as int.
        /// </summary>
        public bool AddExam(string ExamId, string Exam,int Noofqus ,decimal TotalMarks, decimal PassMark, DateTime ExamDate, DateTime ExamTime, decimal Duration,
            int Noofattempts, string Status, int validity, string notice, string examcenter)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@Exam",Exam),
                                       new SqlParameter("@Noofqus",Noofqus),
                                       new SqlParameter("@TotalMarks",TotalMarks),
                                       new SqlParameter("@PassMark",PassMark),
                                       new SqlParameter("@ExamDate",ExamDate),
                                       new SqlParameter("@ExamTime",ExamTime),
                                       new SqlParameter("@Duration",Duration),
                                       new SqlParameter("@Noofattempts",Noofattempts),
                                       new SqlParameter("@Status",Status),
                                       new SqlParameter("@Validity",validity),
                                       new SqlParameter("@Notice",notice),
                                       new SqlParameter("@ExamCenter",examcenter)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Exam", CommandType.StoredProcedure, param);

        }

        /// <summary>
        /// Follows the same output-only pattern as Get_Max_QuestionId, against _Master_Get_ExamId.
        /// A result longer than 1000 characters is truncated.
        /// </summary>
        public string Get_Max_ExamId(string outparam)
        {
            SqlParameter[] param = { 
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            param[0].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Master_Get_ExamId", CommandType.StoredProcedure, param, outparam);

        }

        /// <summary>
        /// Takes no parameters, so filtering and column choice belong to _Master_Get_Exam_Details.
        /// </summary>
        public DataTable GetExamDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Exam_Details", CommandType.StoredProcedure);
        }


        public DataTable studentdetails(string category)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@category", category) 
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("studentdetails", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Reads all rows that getallonlinetest_info chooses to return.
        /// </summary>
        public DataTable getallonlinetest_info()
        {
            return SqlDBHelper.ExecuteSelectCommand("getallonlinetest_info", CommandType.StoredProcedure);
        }



        /// <summary>
        /// The exam id is a string here, matching AddExam and Get_Max_ExamId.
        /// </summary>
        public DataTable Get_Exam_Details_By_Id(string Examid)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@ExamId",Examid)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Exam_Details_By_ExamId", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// srno is a string here and goes as nvarchar, unlike the int serials used for subjects,
        /// courses and messages.
        /// </summary>
        public DataTable getonlinetest_info(string srno)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@srno", srno) 
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getonlinetest_info", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Both keys are needed; the procedure selects by the registration number and the exam id
        /// together.
        /// </summary>
        public DataTable get_stu_exam_detailsbyid(string regno, string examid)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@regno", regno),
                                       new SqlParameter("@ExamId", examid),
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("get_stu_exam_detailsbyid", CommandType.StoredProcedure, param);
        }



        /// <summary>
        /// Sends the same thirteen names and types as AddExam, so the DateTime range limit applies
        /// here too. Changing either list needs the matching change in the other.
        /// </summary>
        public bool UpdateExam(string ExamId, string Exam, int Noofqus, decimal TotalMarks, decimal PassMark,DateTime ExamDate, DateTime ExamTime, decimal Duration,
            int Noofattempts, string Status, int validity, string notice, string examcenter)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@Exam",Exam),
                                       new SqlParameter("@Noofqus",Noofqus),
                                       new SqlParameter("@TotalMarks",TotalMarks),
                                       new SqlParameter("@PassMark",PassMark),
                                     
                                       new SqlParameter("@ExamDate",ExamDate),
                                       new SqlParameter("@ExamTime",ExamTime),
                                       new SqlParameter("@Duration",Duration),
                                       new SqlParameter("@Noofattempts",Noofattempts),
                                       new SqlParameter("@Status",Status),
                                       new SqlParameter("@Validity",validity),
                                       new SqlParameter("@Notice",notice),
                                       new SqlParameter("@ExamCenter", examcenter)

                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Exam", CommandType.StoredProcedure, param);
        }



        /// <summary>
        /// A single-key delete. What happens to mappings or results that refer to the exam is
        /// decided by _Master_Del_Exam.
        /// </summary>
        public bool Delete_Exam(string Examid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",Examid)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Master_Del_Exam", CommandType.StoredProcedure, param);
        }


        #endregion EXAM

        #region MAPPING EXAM,SUBJECT AND QUESTION


        /// <summary>
        /// Sends a subject's int id with a question total and a decimal mark total.
        /// Mapp_Update_Subject_Question_Head sends the same three names to a different procedure.
        /// </summary>
        public Boolean Mapp_Add_Subject_Question_Head(int Subject,int  TotalQues,decimal TotalMarks)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",Subject),
                                       new SqlParameter("@TotalQues",TotalQues),
                                       new SqlParameter("@TotalMarks",TotalMarks)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Add_Subject_Question_Head", CommandType.StoredProcedure, param );

        }



        /// <summary>
        /// Adds one subject-to-question link per call: an int subject id and a string question id.
        /// </summary>
        public Boolean Mapp_Add_Subject_Question_Details(int  Subject, string QuestionId)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",Subject),
                                       new SqlParameter("@QuestionId",QuestionId)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Add_Subject_Question_Details", CommandType.StoredProcedure, param );

        }



        
        //ADD PARAGRAPH

        public bool AddPargraph(string Subject)
        {

            // The paragraph text is bound as @Subject, reusing the subject methods' parameter
            // name, so _Master_Add_Paragraph must declare @Subject.
            SqlParameter[] param = { 

                                       new SqlParameter("@Subject",Subject)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Paragraph", CommandType.StoredProcedure, param);

        }

        /// <summary>
        /// Takes no parameters and returns the paragraph rows chosen by _Master_Get_Paragraph.
        /// </summary>
        public DataTable GetPargraphDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Paragraph", CommandType.StoredProcedure);
        }


        /// <summary>
        /// Looks up a paragraph by int serial, in the same shape as GetSubjectDetails_By_Id.
        /// </summary>
        public DataTable GetParagraphDetails_By_Id(int srno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",srno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Paragraph_by_Id", CommandType.StoredProcedure, param);
            
 
        }


        public int GetId_of_Paragraph(string subject,string outparam)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@Subject",subject ),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Required because the two-argument constructor above stored the enum as the Value,
            // not as the direction.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Master_Get_Paragraph_by_Name", CommandType.StoredProcedure, param,outparam);
        }
        
        
        public Boolean UpdateParagraph(string Subject, int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Subject",Subject),
                                       new SqlParameter("@Srno",Srno)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Paragraph", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Deletes a paragraph by serial. Questions that carry this paragraph's id are not touched
        /// by this method.
        /// </summary>
        public Boolean DeleteParagraph( int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",Srno)
                                    
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Del_Paragraph", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// The int result comes from the output parameter. What value means "exists", a count or a
        /// flag, is set by _Check_Question_Exist_In_Mapp, and callers must test against that.
        /// </summary>
        public int Check_Question_Exist_In_Mapp(string QuestionId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QuestionId),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Without this the output stays an input and the procedure's result is not read back.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Question_Exist_In_Mapp", CommandType.StoredProcedure, param, outparam);

        }

        public int Check_Question_Exist_In_Subject(string QuestionId,int  SubId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QuestionId),
                                       new SqlParameter("@Subject",SubId),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Index 2 must point at the output parameter; reordering the array means changing this
            // index too.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Question_Exist_By_Subject", CommandType.StoredProcedure, param, outparam);
        }

        /// <summary>
        /// The procedure name contains a double underscore and is matched exactly as written. It
        /// takes the same inputs as Check_Question_Exist_In_Subject but calls a different
        /// procedure.
        /// </summary>
        public int Check_Question_Not_Exist_In_Subject(string QuestionId, int SubId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId", QuestionId),
                                       new SqlParameter("@Subject", SubId),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Same reason as the sibling check: the two-argument constructor did not set the
            // direction.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Question__Not_Exist_By_Subject", CommandType.StoredProcedure, param, outparam);
        }


        /// <summary>
        /// Returns an int subject id read from the output parameter for the given string question
        /// id.
        /// </summary>
        public int Get_SubjectId_by_QuestionId(string QuestionId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",QuestionId),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Marks the second parameter as output so the subject id is copied back after
            // execution.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Mapp_GetSubjectId_ByQUestionId", CommandType.StoredProcedure, param, outparam);
        }

        /// <summary>
        /// Removes a question's mapping rows by question id through _Mapp_Remove_Question_QId.
        /// Whether the question itself is affected is up to that procedure.
        /// </summary>
        public Boolean Remove_Question_ByQuestionId(string qid)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@QuestionId",qid)
                                      
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Remove_Question_QId", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Returns a string, not numbers, so callers must parse whatever
        /// _Mapp_Total_Ques_Mark_BySubId writes. The output is limited to 1000 characters.
        /// </summary>
        public string Get_Total_Ques_Marks_By_SubId(int sid, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",sid),
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // The typed constructor leaves Direction as Input, so it is set here.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Mapp_Total_Ques_Mark_BySubId", CommandType.StoredProcedure, param, outparam);

        }

        /// <summary>
        /// Uses the same three names as Mapp_Add_Subject_Question_Head, sent to
        /// _Mapp_Update_Tot_Marks_Ques_BySubId.
        /// </summary>
        public Boolean Mapp_Update_Subject_Question_Head(int Subject, int TotalQues, decimal TotalMarks)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",Subject),
                                       new SqlParameter("@TotalQues",TotalQues),
                                       new SqlParameter("@TotalMarks",TotalMarks)
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Tot_Marks_Ques_BySubId", CommandType.StoredProcedure, param);

        }
        /// <summary>
        /// The string srno comes first, followed by the same eight string parameters as
        /// addonlinetestinfo. All of them are nvarchar, and conversion happens in the procedure.
        /// </summary>
        public bool updateonlinetestinfo(string srno, string tdate, string ldate, string ttime, string status, string testname, string testfee, string forclass, string testtime2)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@srno",srno),
                                       new SqlParameter("@tdate",tdate),
                                       new SqlParameter("@ldate",ldate),
                                       new SqlParameter("@ttime",ttime),
                                       new SqlParameter("@status",status),
                                       new SqlParameter("@testname",testname),
                                       new SqlParameter("@testfee",testfee),
                                       new SqlParameter("@forclass",forclass),
                                       new SqlParameter("@testtime2",testtime2)

                                   };

            return SqlDBHelper.ExecuteNonQuery("updateonlinetestinfo", CommandType.StoredProcedure, param);

        }

        /// <summary>
        /// Only the int subject id is sent; the procedure decides which mapping rows change for
        /// that subject.
        /// </summary>
        public Boolean Mapp_Update_Subject_Question_Details(int  sid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",sid)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Subject_Question_BySubId", CommandType.StoredProcedure, param);

        }

        public int Check_Subject_Exist_In_Mapp(int  SubId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",SubId),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Sets the output direction the constructor above did not.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Subject_Exist_In_Mapp", CommandType.StoredProcedure, param, outparam);
        }


        /// <summary>
        /// Takes no parameters; rows come from _Mapp_Subject_Details_4_Exam.
        /// </summary>
        public DataTable Get_Subject_Details_4_Exam()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Mapp_Subject_Details_4_Exam", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Same shape as Get_Subject_Details_4_Exam, but calls the _R procedure, which may return
        /// different rows.
        /// </summary>
        public DataTable Get_Subject_Details_4_Exam_R()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Mapp_Subject_Details_4_Exam_R", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Takes no parameters and returns the DataTable from AllSubject.
        /// </summary>
        public DataTable AllSubject()
        {
            return SqlDBHelper.ExecuteSelectCommand("AllSubject", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Takes no parameters and returns the DataTable from Get_question_type_4_Exam.
        /// </summary>
        public DataTable Get_question_type_4_Exam()
        {
            return SqlDBHelper.ExecuteSelectCommand("Get_question_type_4_Exam", CommandType.StoredProcedure);
        }

        public string Get_ExamId_ByExam(string sid, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",sid),
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // Output direction must be set separately with the typed constructor.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Master_Get_ExamId__By_Exam", CommandType.StoredProcedure, param, outparam);

        }


        public Boolean Mapp_Add_Subject_Exam_Details(int  Subject, string ExamId)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@SubjectId",Subject),
                                       new SqlParameter("@ExamID",ExamId)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Add_Subject_Exam_Details", CommandType.StoredProcedure, param);

        }

        /// <summary>
        /// Sends only the exam id, so the change the procedure makes applies across that exam's
        /// subject mappings.
        /// </summary>
        public Boolean Mapp_Update_Subject_Exam_Details(string  examid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamID",examid)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Subject_Exam_Details", CommandType.StoredProcedure, param);

        }
        
        public int Check_Subject_Exist_In_Exam(string ExamId, int  SubId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@Subject",SubId),
                                        new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Without this the third parameter would stay an input and the check result would not
            // come back.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Subject_Exist_By_Exam", CommandType.StoredProcedure, param, outparam);
        }

        /// <summary>
        /// Same inputs as Check_Subject_Exist_In_Exam, sent to the double-underscore procedure name
        /// as written.
        /// </summary>
        public int Check_Subject_Not_Exist_In_Exam(string ExamId, int SubId, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId", ExamId),
                                       new SqlParameter("@Subject", SubId),
                                       new SqlParameter(outparam, ParameterDirection.Output)
                                   };
            // Marks the third parameter as output.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Subject__Not_Exist_By_Exam", CommandType.StoredProcedure, param, outparam);
        }


        public int Check_Exam_Exist_In_Mapp(string ExamID, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamID",ExamID),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Sets the output direction the two-argument constructor left unset.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Exam_Exist_In_Mapp", CommandType.StoredProcedure, param, outparam);

        }

        public Boolean Remove_Subject_BySubId(int subid)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@SubId",subid)
                                      
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Remove_Subject_SubId", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Returns the exam id as a string from an int subject id. If the procedure produces no
        /// value, what comes back depends on the helper.
        /// </summary>
        public string Get_ExamId_by_SubId(int subid, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@SubId",subid),
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // Direction must be set because the typed constructor defaults to Input.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Mapp_GetExamId_BySubjectId", CommandType.StoredProcedure, param, outparam);

        }

        /// <summary>
        /// Takes no parameters; the student rows come from _Mapp_Get_Student_Details.
        /// </summary>
        public DataTable Get_Student_Details_4_Exam()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Mapp_Get_Student_Details", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Maps one registration number to one exam id per call. Nothing here checks whether the
        /// pair already exists; Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo is a separate
        /// call.
        /// </summary>
        public Boolean Mapp_Add_Exam_Student_Details(string ExamID, string RegNo)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamID),
                                       new SqlParameter("@RegNo",RegNo)
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Add_Exam_Student", CommandType.StoredProcedure, param);

        }

        /// <summary>
        /// Returns the result rows for one exam id.
        /// </summary>
        public DataTable Get_Results_Details_By_ExamId(string Examid)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@ExamId",Examid)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Results__By_ExamId", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Narrows the results to one student within one exam through two name-bound parameters.
        /// </summary>
        public DataTable Get_Report_Details_By_ExamId_RegNo(string Examid, string regno)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@ExamId",Examid),
                                       new SqlParameter("@RegNo",regno)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Results__By_ExamId_RegNo", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// The status string is passed as given. The procedure name, spelled "Pulish", has to match
        /// exactly.
        /// </summary>
        public Boolean Update_Result_Publish_By_ExamId(string examid, string regno, string status)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamID",examid),
                                       new SqlParameter("@RegNo",regno),
                                       new SqlParameter("@Status",status)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Update_Results_Pulish__By_ExamId", CommandType.StoredProcedure, param);

        }



        /// <summary>
        /// Reads the published-result rows for one exam and registration pair.
        /// </summary>
        public DataTable Get_Results_Details_By_ExamId_RegNo(string Examid, string RegNo)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",Examid),
                                       new SqlParameter("@RegNo",RegNo)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Results_Pulish__By_ExamId_RegNo", CommandType.StoredProcedure, param);

        }


        /// <summary>
        /// Adds one expiry record for an exam and student per call. Count_Expires_By_ExamId_RegNo
        /// reads the running count.
        /// </summary>
        public bool Add_Expires__Details(string ExamId, string RegNo)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamID",ExamId),
                                       new SqlParameter("@RegNo",RegNo)
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Add_Expire__By_ExamId_RegNo", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Returns an int count, read from the output parameter, of expiry records for the pair.
        /// </summary>
        public int Count_Expires_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@RegNo",RegNo),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // The output is third in the array, so index 2 is set to output.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Get_Count_Of_Expire__By_ExamId_RegNo", CommandType.StoredProcedure, param, outparam);
        }

        #endregion


        public DataTable Get_Student_Details_By_Course(string course)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@Course",course)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Mapp_Get_Student_Details_By_Course", CommandType.StoredProcedure, param);
        }
        public DataTable studentbyid(string userid)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@id",userid)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("studentbyid", CommandType.StoredProcedure, param);
        }



        #region Chat

        /// <summary>
        /// Adds a chat record for one course and registration number pair.
        /// </summary>
        public bool Mapp_Add_Details_4_Chat(string course, string regno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Course",course),
                                       new SqlParameter("@RegNo",regno)
                                        
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Add_Student_4_Chat", CommandType.StoredProcedure, param);

        }
        /// <summary>
        /// Returns chat records for one course.
        /// </summary>
        public DataTable Get_Details_4_Chat_By_Course(string course)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@Course",course)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Mapp_Get_Student_4_Chat_ByCourse", CommandType.StoredProcedure, param);
        }



        /// <summary>
        /// Sends only the course, so the update applies to that course's chat rows as the procedure
        /// defines.
        /// </summary>
        public bool Mapp_Update_Details_4_Chat(string course)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Course",course)
                                       
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Student_4_Chat", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Returns chat records for one registration number.
        /// </summary>
        public DataTable Get_Details_4_Chat_By_RegNo(string regno)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@RegNo",regno)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Mapp_Get_Student_4_Chat_By_RegNo", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Takes no parameters and returns all rows that _Mapp_Get_Student_4_Chat returns.
        /// </summary>
        public DataTable Get_Details_4_Chat()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Mapp_Get_Student_4_Chat", CommandType.StoredProcedure);
        }


        /// <summary>
        /// The procedure name has three underscores before "Exist" and is matched exactly. The
        /// result comes back through the third, output parameter.
        /// </summary>
        public int Check_Student_Exist_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@RegNo",RegNo ),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Marks the third parameter as output so the int result is read back.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Student___Exist_By_ExamId_RegNo", CommandType.StoredProcedure, param, outparam);
        }

        /// <summary>
        /// Returns one student's combined chat and student details by registration number.
        /// </summary>
        public DataTable Get_Combine_Details_4_Chat_By_RegNo(string regno)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@RegNo",regno)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Details_Student_Combine_Chat_Studet_By_RegNo", CommandType.StoredProcedure, param);
        }



        /// <summary>
        /// Same inputs as Check_Student_Exist_By_ExamId_RegNo, but checks the student-exam mapping
        /// procedure instead.
        /// </summary>
        public int Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo(string ExamId, string RegNo, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@RegNo",RegNo ),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Sets the output direction that the constructor call left unset.
            param[2].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Mapp_Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo", CommandType.StoredProcedure, param, outparam);
        }

        /// <summary>
        /// Sends only the exam id; every student-exam row the procedure matches for that exam is
        /// affected.
        /// </summary>
        public bool Mapp_Update_Student_Exam(string examid)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",examid)
                                      
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Student_Exam", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Returns the inbox total as a string of at most 1000 characters, so callers must parse it
        /// to get a number.
        /// </summary>
        public string Get_New_Total_from_Inbox( string recid, string outparam)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@ReceiverID",recid),
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // Required for the typed constructor, which defaults to Input.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Get_Total_New_Count_from_Inbox", CommandType.StoredProcedure, param, outparam);

        }
        /// <summary>
        /// Sets a chat status for one registration number. Mapp_Update_Status_4Off_Details_4_Chat
        /// calls the offline counterpart with the same parameter.
        /// </summary>
        public bool Mapp_Update_Status_Details_4_Chat(string regno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@RegNo",regno)
                                       
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Status_Student_4_Chat_By_RegNo", CommandType.StoredProcedure, param);
        }

        public bool Mapp_Update_Status_4Off_Details_4_Chat(string regno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@RegNo",regno)
                                       
                                      
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Mapp_Update_Status4Offline_Student_4_Chat_By_RegNo", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Returns students of one course chosen by
        /// _Mapp_Get_Student_Details_of_Not_Confrim_By_Course, whose name is matched as spelled.
        /// </summary>
        public DataTable Get_Student_Details_Not_Confirm_By_Course(string course)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@Course",course)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Mapp_Get_Student_Details_of_Not_Confrim_By_Course", CommandType.StoredProcedure, param);
        }

        #endregion

        #region COURSE

        /// <summary>
        /// The amount is decimal, so the fee goes as SQL decimal; the course name and coursefor go
        /// as nvarchar.
        /// </summary>
        public bool AddCourse(string Course,decimal amount ,string coursefor)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Course",Course),
                                       new SqlParameter("@Amount",amount),
                                       new SqlParameter("@coursefor",coursefor)
                                     

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Course", CommandType.StoredProcedure, param );

        }

        /// <summary>
        /// Sends fifteen string parameters. Unlike AddExam, the exam date, time and duration are
        /// strings here, so any conversion happens in the addadmitcard procedure. Photo is passed
        /// as a string value, not as binary data.
        /// </summary>
        public bool addadmitcard(string regno,string name,string  fathernm,string dob,string gender,string userid,string password,
            string mobileno,string Photo,string presentaddress,string ExamId,string ExamDate, string ExamTime,string Duration,string ExamCenter)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno),
                                       new SqlParameter("@name",name),
                                       new SqlParameter("@fname",fathernm),
                                       new SqlParameter("@dob",dob),
                                       new SqlParameter("@gender",gender),
                                       new SqlParameter("@userid",userid),
                                       new SqlParameter("@password",password),
                                       new SqlParameter("@mobileno",mobileno),
                                       new SqlParameter("@photo",Photo),
                                       new SqlParameter("@presentaddress",presentaddress),
                                       new SqlParameter("@ExamId",ExamId),
                                       new SqlParameter("@ExamDate",ExamDate),
                                       new SqlParameter("@ExamTime",ExamTime),
                                       new SqlParameter("@Duration",Duration),
                                       new SqlParameter("@ExamCenter",ExamCenter)


                                   };

            return SqlDBHelper.ExecuteNonQuery("addadmitcard", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Takes no parameters and returns the course rows.
        /// </summary>
        public DataTable GetCourseDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Course_Details", CommandType.StoredProcedure);
        }

        
            
        /// <summary>
        /// Takes no parameters and returns whatever get_online_enquiry selects.
        /// </summary>
        public DataTable get_online_enquiry()
        {
            return SqlDBHelper.ExecuteSelectCommand("get_online_enquiry", CommandType.StoredProcedure);
        }

           
           

        /// <summary>
        /// Looks up a course by int serial, in the same shape as the subject and paragraph lookups.
        /// </summary>
        public DataTable GetCourseDetails_By_Id(int srno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",srno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Course_By_Id", CommandType.StoredProcedure, param);
            
 
        }


        /// <summary>
        /// Returns the students tied to one exam id.
        /// </summary>
        public DataTable get_stu_details_byExamId(string ExamId)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@ExamId",ExamId)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("get_stu_details_byExamId", CommandType.StoredProcedure, param);


        }

        /// <summary>
        /// Looks up exam details by registration number alone.
        /// </summary>
        public DataTable getexamdetails(string regno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getexamdetails", CommandType.StoredProcedure, param);


        }
        /// <summary>
        /// Returns the admit card rows stored by addadmitcard for one registration number.
        /// </summary>
        public DataTable getadmitcard(string regno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getadmitcard", CommandType.StoredProcedure, param);


        }

        /// <summary>
        /// Returns marks rows for a registration number across whatever exams the procedure
        /// includes.
        /// </summary>
        public DataTable getmarks(string regno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getmarks", CommandType.StoredProcedure, param);


        }
        public DataTable getsubjectwisemarks(string regno, string examid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno),
                                       new SqlParameter("@examid",examid)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getsubjectwisemarks", CommandType.StoredProcedure, param);


        }

        /// <summary>
        /// Takes the same two inputs as getsubjectwisemarks, sent to the result-header procedure.
        /// </summary>
        public DataTable getstudentinfo4result(string regno, string examid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regno",regno),
                                       new SqlParameter("@examid",examid)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("getstudentinfo4result", CommandType.StoredProcedure, param);


        }
        
        public DataTable _Get_Admit_Card_Details_By_Course(string course,string Type)
        {

            SqlParameter[] param = { 
                                       new SqlParameter("@CourseId",course),
                                       new SqlParameter("@Type",Type)
                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Admit_Card_Details_By_Course", CommandType.StoredProcedure, param);
        }
        /// <summary>
        /// Resolves a course name to an int id through the caller-named output.
        /// </summary>
        public int GetId_of_Course(string course, string outparam)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@Course",course ),
                                       new SqlParameter(outparam,ParameterDirection.Output)
                                   };
            // Turns the second parameter into an output; the constructor stored the enum as its
            // Value.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystring("_Master_Get_CourseId_By_Name", CommandType.StoredProcedure, param,outparam);
        }

        /// <summary>
        /// Runs the reverse lookup, from int serial to course name, returned as a string of up to
        /// 1000 characters.
        /// </summary>
        public string GetCourse_By_Id(int srno, string outparam)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@Srno",srno),
                                       new SqlParameter(outparam,SqlDbType.NVarChar,1000)
                                   };
            // The typed constructor leaves Direction as Input, so it is set here.
            param[1].Direction = ParameterDirection.Output;
            return SqlDBHelper.ExecuteSelectCommandBystr("_Master_Get_CourseName_By_Id", CommandType.StoredProcedure, param,outparam);
        }


        public Boolean UpdateCourse(string course, decimal amount, int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Course",course),
                                       new SqlParameter("@Srno",Srno),
                                       new SqlParameter("@Amount",amount)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Course", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Deletes a course by serial; the procedure decides how rows that refer to the course are
        /// treated.
        /// </summary>
        public Boolean DeleteCourse(int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",Srno)
                                    
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Delete_Course", CommandType.StoredProcedure, param);
        }




        #endregion COURSE

        #region MESSAGES

        /// <summary>
        /// The DateTime date is bound as SQL datetime, so dates before 1753, including
        /// default(DateTime), are rejected.
        /// </summary>
        public Boolean AddMessage(string msgtype,string msg,DateTime date)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@MsgType",msgtype),
                                       new SqlParameter("@Message",msg),
                                       new SqlParameter("@Date",date)
                                    
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Add_Message", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// The marks value is a string bound as nvarchar, so its numeric meaning is interpreted by
        /// the AddMeritList procedure.
        /// </summary>
        public Boolean AddMeritList(string coursenm, string marks)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@coursenm",coursenm),
                                       new SqlParameter("@Merit_marks",marks)

                                   };

            return SqlDBHelper.ExecuteNonQuery("AddMeritList", CommandType.StoredProcedure, param);
        }

        /// <summary>
        /// Takes no parameters and returns all message rows the procedure selects.
        /// </summary>
        public DataTable GetMessageDetails()
        {
            return SqlDBHelper.ExecuteSelectCommand("_Master_Get_Message", CommandType.StoredProcedure);
        }
        /// <summary>
        /// Takes no parameters and returns the merit list rows.
        /// </summary>
        public DataTable getmeritlist()
        {
            return SqlDBHelper.ExecuteSelectCommand("getmeritlist", CommandType.StoredProcedure);
        }
        public DataTable GetMessageDetails_By_Type(string type)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@type",type)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Message_By_Type", CommandType.StoredProcedure, param);
            
 
        }
        /// <summary>
        /// Looks up one message by int serial.
        /// </summary>
        public DataTable GetMsgDetails_By_Id(int srno)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",srno)
                                     

                                   };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Master_Get_Message_By_Id", CommandType.StoredProcedure, param);


        }

        public Boolean UpdateMessage(string msgtype, string msg, DateTime date,int srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@MsgType",msgtype),
                                       new SqlParameter("@Message",msg),
                                       new SqlParameter("@Date",date),
                                       new SqlParameter("@Srno",srno)

                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_Update_Message", CommandType.StoredProcedure, param);
        }


        /// <summary>
        /// Deletes one message by serial through _Master_delete_Message_By_Id.
        /// </summary>
        public Boolean DeleteMessage(int Srno)
        {
            SqlParameter[] param = { 

                                       new SqlParameter("@Srno",Srno)
                                    
                                   };

            return SqlDBHelper.ExecuteNonQuery("_Master_delete_Message_By_Id", CommandType.StoredProcedure, param);
        }



        #endregion MESSAGES

        #region LoginDetails

        /// <summary>
        /// Returns uploaded login rows filtered by the type string.
        /// </summary>
        public DataTable Get_Upload_Login_Details(string type)
        {
            SqlParameter[] param = { 
                                       new SqlParameter("@type", type)
                                     
                                     
                                     };

            return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Uploaded_Login_Details", CommandType.StoredProcedure, param);
        }



        /// <summary>
        /// The regid string identifies which uploaded login rows the procedure deletes.
        /// </summary>
        public bool Delete_Uploaded_Login_Details_By_Id(string regid)
        {

            SqlParameter[] param = { 

                                       new SqlParameter("@regid",regid)
                                       
                                      };

            return SqlDBHelper.ExecuteNonQuery("_Delete_Uploaded_LoginDetails_By_RegId", CommandType.StoredProcedure, param);
        }



        #endregion
        
        #region GET DEATILS FOR ADMIN HOME

        /// <summary>
        /// Dashboard count: a DataTable whose shape is set by get_total_question; callers read the
        /// total from its rows.
        /// </summary>
        public DataTable get_total_question()
        {
            return SqlDBHelper.ExecuteSelectCommand("get_total_question", CommandType.StoredProcedure);
        }
        /// <summary>
        /// Dashboard count of exams, returned as a DataTable rather than a scalar.
        /// </summary>
        public DataTable get_total_exam()
        {
            return SqlDBHelper.ExecuteSelectCommand("get_total_exam", CommandType.StoredProcedure);
        }
        /// <summary>
        /// Dashboard count of students, in the same parameterless DataTable form.
        /// </summary>
        public DataTable get_total_stu()
        {
            return SqlDBHelper.ExecuteSelectCommand("get_total_stu", CommandType.StoredProcedure);
        }
        /// <summary>
        /// Dashboard count of subjects, in the same parameterless DataTable form.
        /// </summary>
        public DataTable get_total_sub()
        {
            return SqlDBHelper.ExecuteSelectCommand("get_total_sub", CommandType.StoredProcedure);
        }

        
        #endregion

    }

}
