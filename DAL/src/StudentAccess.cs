/*
 * Turns the student-side screens of an exam system into stored procedure calls. The screens cover
 * exam and question lookups, answer status, timing, results, registration, correspondence,
 * virtual-class messages and a stored question order. Reads come back as a DataTable, writes as
 * the Boolean from the helper's non-query, and single values as an int, decimal or string read
 * from an output parameter. The class has no fields, so calls share no state here and may run in
 * any order. Any sequence, such as checking for a stored question order before adding one, is left
 * to callers and procedures. All but one method build a new parameter array for each call; the
 * plain correspondence list passes none.
 */
using System;
using System.Data.SqlClient;
using System.Data;



namespace DAL
{
     /// <summary>
     /// Data access for the student side of the exam system. Each method packs its arguments into
     /// named SqlParameters and runs one stored procedure through SqlDBHelper. Parameter names must
     /// match the procedure's declared names. With CommandType.StoredProcedure, SqlClient binds by
     /// name, so the order inside each array does not matter to the server.
     /// </summary>
     public class StudentAccess
    {
         /// <summary>
         /// Lists the exams for a registration number, as chosen by the procedure for the current
         /// date. The filtering is done in SQL, so RegNo is the only input.
         /// </summary>
         public DataTable getexam_details_by_currentdate(string RegNo)

         {
                 // The array is local to this call. A SqlParameter can sit in only one command's
                 // parameter collection at a time, so building new ones on each call keeps
                 // separate or concurrent calls from clashing.
                 SqlParameter[] sqlParams =

               {
                   new SqlParameter("@RegNo",RegNo)
               };
                 // A null RegNo leaves the parameter's Value null. SqlClient treats that as not
                 // supplied, so the procedure either uses a declared default or raises a
                 // missing-parameter error.
                 return SqlDBHelper.ExecuteParamerizedSelectCommand("_get_exam_details_by_currentdate", CommandType.StoredProcedure, sqlParams);
         
         }
         /// <summary>
         /// Same shape as the current-date lookup, but runs the back-date procedure. Callers choose
         /// between the two by which method they call.
         /// </summary>
         public DataTable getexam_details_by_Backdate(string RegNo)
         {
             // RegNo is a string, so SqlClient infers NVarChar and sizes the parameter from the
             // value.
             SqlParameter[] sqlParams =

           {
                   new SqlParameter("@RegNo",RegNo)
               };
             // Only the procedure name differs from the current-date method. The table comes back
             // from the helper as is, with whatever columns each procedure returns.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_get_exam_details_by_Backdate", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// Looks up the subjects of one exam. The exam id stays a string, so an id such as "12"
         /// reaches SQL as text and any conversion to a number happens inside the procedure.
         /// </summary>
         public DataTable Get_Subjects_Details_By_ExamId(string ExamID)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@ExamId",ExamID)
                      
              };
             // The procedure name is a plain string, so a misspelling compiles and shows up only
             // at run time.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_GetSubjects_Details_By_ExamId", CommandType.StoredProcedure, sqlParams);

         }
         public DataTable Get_Question_Details_By_ExamId(string ExamID)
         {
             SqlParameter[] sqlParams =

              {
                  new SqlParameter("@ExamId",ExamID)
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_Question_Details_By_SubId", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// Subject id is passed as an int, so SqlClient infers an Int32 parameter. A string here
         /// would change the inferred SQL type.
         /// </summary>
         public DataTable Get_Question_Details_By_SubjectId(int subid)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@SubId",subid)
                      
              };
             // The Int32 parameter lets SQL compare against an integer column without converting
             // text. For example, subid 7 goes as the integer 7, not the string "7".
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_Question_Details_By_SubjectId", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// All three keys go in together. The array order differs from the argument order, which
         /// is harmless because binding is by name.
         /// </summary>
         public DataTable Get_Question_Details_By__ExamId_SubjectId_QuesId(string examid,int subid, string quesid)
         {
             // The types are mixed: @SubId goes as Int32 while @ExamId and @QuestionId go as
             // NVarChar. A caller holding a numeric question id must turn it into a string to call
             // this method.
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@SubId",subid),
                   new SqlParameter("@QuestionId",quesid),
                   new SqlParameter("@ExamId",examid)
              };
             // A table comes back rather than one row. A caller wanting a single question reads
             // the first row itself and must allow for an empty table when the key combination
             // matches nothing.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_Question_Details_By_SubjectId_QuesId", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// Reads the options of one question, keyed by the question id string.
         /// </summary>
         public DataTable Get_Options_By_QuestionId(string QuestionId)
         {
             SqlParameter[] sqlParams =

              {
                  new SqlParameter("@QuestionId",QuestionId)
                  
              };
             // This procedure name has no leading underscore or _Test_ prefix, unlike its
             // neighbours, and it is passed exactly as written.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("Get_Option_By_QuesId", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// Returns the question count for a subject through an output parameter. The caller
         /// supplies that parameter's name, including the leading "@". The same name is handed to
         /// the helper so it can read the value back.
         /// </summary>
         public int GetTotalQuestion_BySubId(int subid, string outparam)
         {
             // The (string, object) constructor overload is chosen here. ParameterDirection.Output
             // becomes the parameter's value, not its direction.
             SqlParameter[] sqlParams = {
                                             new SqlParameter("@SubId",subid),
                                             new SqlParameter(outparam,ParameterDirection.Output)};
             // This line is what actually makes the parameter an output. Without it, the parameter
             // goes in as input and nothing is read back. The index must stay at the position of
             // the output parameter in the array above.
             sqlParams[1].Direction = ParameterDirection.Output;
             // The same outparam string names both the parameter and the value to read, so those
             // two cannot disagree. Only a mismatch with the procedure's declared output name can
             // break this.
             return SqlDBHelper.ExecuteSelectCommandBystring("Get_Total_Question_By_SubId", CommandType.StoredProcedure, sqlParams, outparam);
         }
         /// <summary>
         /// Records one answer state for a question, exam and student. noofnas is the only int here
         /// and is sent typed as an int. Every other value goes as a string, and any conversion is
         /// left to the procedure.
         /// </summary>
         public Boolean Add_Status_Details(string Qid, string ExamId, string RegNo, string Opt, string status,int noofnas,string subjectid)
         {
              // There are seven inputs. The parameter is spelled @Noofasn while the argument is
              // noofnas. Only the parameter string has to match the procedure; the argument name
              // can change freely.
              SqlParameter[] sqlParams =

              {
                   new SqlParameter("@QId",Qid),
                   new SqlParameter("@ExamID",ExamId),
                    new SqlParameter("@StuRegNo",RegNo),
                    new SqlParameter("@Opt",Opt),
                    new SqlParameter("@Status",status),
                     new SqlParameter("@Noofasn",noofnas),
                     new SqlParameter("@subjectid",subjectid)

              };
              // The Boolean is whatever the helper's non-query returns. This method adds no check
              // of its own, so that value is the caller's only sign of whether the status was
              // written.
              return SqlDBHelper.ExecuteNonQuery("_Test_Add_Status", CommandType.StoredProcedure, sqlParams);
          
         }
         /// <summary>
         /// Reads the saved state of one question for one student in one exam, the read partner of
         /// Add_Status_Details. Note the argument order here is exam, question, then student.
         /// </summary>
         public DataTable Get_Status_Details_By__ExamId_RegNo_QuesId(string examid,string Qid, string Regno)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@QId",Qid),
                    new SqlParameter("@StuRegNo",Regno),
                     new SqlParameter("@ExamId",examid)
                  
              };
             // The question-level status rows come back as a table, and an empty table means the
             // procedure found nothing for this combination.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_Get_Status", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// The completion percentage comes back through an output parameter read as a decimal. The
         /// caller-supplied name must match the procedure's output parameter.
         /// </summary>
         public Decimal Get_Percentage_Complete_by_ExamId_RegNo(string Examid,string regno,string outparam)
         {
              // There are three parameters, so the valid indexes are 0, 1 and 2, and the output is
              // last.
              SqlParameter[] sqlParams ={
                                             new SqlParameter("@ExamId",Examid),
                                              new SqlParameter("@RegNo",regno),
                                             new SqlParameter(outparam,ParameterDirection.Output)
                                       };
              // Index 2 is the third element, the output parameter. Reordering the array without
              // updating this index would turn an input into an output.
              sqlParams[2].Direction = ParameterDirection.Output;
             // The helper returns a Decimal, which keeps fractions. A percentage such as 62.5
             // would lose its .5 if read as an int.
             return  SqlDBHelper.ExecuteSelectCommandBydecimal("_Test_get_Percentage_Complete", CommandType.StoredProcedure, sqlParams, outparam);
         }
         /// <summary>
         /// Elapsed time comes back as text. The caller parses it, and this method does not
         /// interpret the string.
         /// </summary>
         public string GetElaspedTime_ByExamiId_Rego(string examid,string regno,string outparam)
         {
             // This output is declared with an explicit NVarChar type and a size of 1000, unlike
             // the int-returning outputs. The size limits what SqlClient reads back, so text
             // longer than 1000 characters would be cut short.
             SqlParameter[] sqlParams=
                 {
                 new SqlParameter("@ExamId",examid),
                  new SqlParameter("@RegNo",regno),
                   new SqlParameter(outparam, SqlDbType.NVarChar,1000)

                 };
             // The (name, type, size) constructor leaves Direction as Input, so setting it
             // afterwards is what turns the parameter into an output.
             sqlParams[2].Direction = ParameterDirection.Output;
             // ExecuteSelectCommandBystr is the string-returning helper used with the NVarChar
             // outputs. Despite its name, ExecuteSelectCommandBystring is the one the
             // int-returning methods call.
             return SqlDBHelper.ExecuteSelectCommandBystr("_Test_get_Elasped_Time", CommandType.StoredProcedure, sqlParams, outparam);
         }
         /// <summary>
         /// Same output pattern as the elapsed-time call (a 1000-character NVarChar output at index
         /// 2), against the time-taken procedure.
         /// </summary>
         public string GetTimeTaken_ByExamiId_Rego(string examid, string regno, string outparam)
         {
             // The array matches the elapsed-time one index for index, so the output is again at
             // index 2.
             SqlParameter[] sqlParams =

              {
                  new SqlParameter("@ExamId",examid),
                   new SqlParameter("@RegNo",regno),
                   new SqlParameter(outparam, SqlDbType.NVarChar,1000)

              };
             sqlParams[2].Direction = ParameterDirection.Output;
             // The caller picks the output name. For example, with outparam "@Time", the array
             // holds "@Time" and the helper is asked for "@Time", and the procedure must declare
             // an output of that name.
             return SqlDBHelper.ExecuteSelectCommandBystr("_Get_TimeTaken_By_RegNo_ExamID", CommandType.StoredProcedure, sqlParams, outparam);
         }
         /// <summary>
         /// Login and logout times are passed as strings. Their format is whatever the caller
         /// produces, and the procedure must be able to read it.
         /// </summary>
         public Boolean Add_Login_Time_Details(string ExamId, string RegNo, string LoginTime)
         {
             // All three inputs are NVarChar. A LoginTime written by DateTime.ToString under one
             // culture can read differently under another, because the text is converted inside
             // SQL, not here.
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@ExamID",ExamId),
                    new SqlParameter("@RegNo",RegNo),
                    new SqlParameter("@LoginTime",LoginTime)

              };
             // Only the exam id and registration number identify the record. Any pairing of a
             // login with its later logout must rest on those two values.
             return SqlDBHelper.ExecuteNonQuery("_Test_Add_Login_Time", CommandType.StoredProcedure, sqlParams);
             
         }
         public Boolean Add_LogOut_Time_Details(string ExamId, string RegNo, string LogOutTime)
         {
              // Same shape as the login write, with @LogOutTime in place of @LoginTime.
              SqlParameter[] sqlParams =

              {
                   new SqlParameter("@ExamID",ExamId),
                    new SqlParameter("@RegNo",RegNo),
                    new SqlParameter("@LogOutTime",LogOutTime)

              };
              // The Boolean from the helper is returned unchanged; no row count is exposed.
              return SqlDBHelper.ExecuteNonQuery("_Test_Add_LogOut_Time", CommandType.StoredProcedure, sqlParams);
             
         }
         /// <summary>
         /// Leaves out the question id from the per-question status read, so the procedure is
         /// filtered only by student and exam.
         /// </summary>
         public DataTable Get_Status_Details_By__ExamId_RegNo(string examid, string Regno)
         {
             SqlParameter[] sqlParams =

              {
                    new SqlParameter("@StuRegNo",Regno),
                     new SqlParameter("@ExamId",examid)
                  
              };
             // The status rows for the whole exam come back as one table for the caller to walk.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Test_Get_Status_ByExam_and_Student", CommandType.StoredProcedure, sqlParams);

         }
         /// <summary>
         /// Fifteen inputs go in one call. Answered and Total go as Int32; AnsMarks, NegMarks,
         /// TotalMarks, FinalMarks, PassPercentage and FinalPercentage go as Decimal; the remaining
         /// seven strings go as NVarChar. For example, FinalPercentage 72.50m is sent as a decimal
         /// value.
         /// </summary>
         public bool Add_Final_Result_Details(string ExamId, string RegNo,int Answered,int Total,decimal AnsMarks,Decimal NegMarks,decimal TotalMarks,decimal FinalMarks,decimal PassPercentage,decimal FinalPercentage
             ,string Result,string Pulish,string totaltime,string timetaken,string timesave )
         {
             // @Pulish and @TimeSave must stay spelled exactly as the procedure declares them.
             // Renaming the C# arguments is harmless; changing these strings is not.
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@ExamId",ExamId),
                    new SqlParameter("@RegNo",RegNo),
                    new SqlParameter("@Answered",Answered),
                    new SqlParameter("@Total",Total),
                    new SqlParameter("@AnsMarks",AnsMarks),
                    new SqlParameter("@NegMarks",NegMarks),
                    new SqlParameter("@TotalMarks",TotalMarks),
                    new SqlParameter("@FinalMarks",FinalMarks),
                    new SqlParameter("@PassPercentage",PassPercentage),
                    new SqlParameter("@FinalPercentage",FinalPercentage),
                    new SqlParameter("@Result",Result),
                    new SqlParameter("@Pulish",Pulish),
                      new SqlParameter("@TotalTime",totaltime),
                    new SqlParameter("@TimeTaken",timetaken),
                    new SqlParameter("@TimeSave",timesave)
              };
             // This method keeps no record of earlier calls. What happens on a second call for the
             // same exam and student is decided by the procedure.
             return SqlDBHelper.ExecuteNonQuery("_Add_Result", CommandType.StoredProcedure, sqlParams);
         
         }
         /// <summary>
         /// TotalMarks is a string here, unlike in the final result call, so any numeric conversion
         /// happens in SQL.
         /// </summary>
         public bool insert_subjectwisemarks(string ExamId, string RegNo, string subjectid,string subjectnm, string TotalMarks)
         {
             // Each call carries one subject's id, name and marks, so recording several subjects
             // for an exam takes one call per subject.
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@examid",ExamId),
                    new SqlParameter("@regNo",RegNo),
                    new SqlParameter("@subjectid",subjectid),
                      new SqlParameter("@subjectnm",subjectnm),
                    new SqlParameter("@TotalMarks",TotalMarks)

                };
             return SqlDBHelper.ExecuteNonQuery("insert_subjectwisemarks", CommandType.StoredProcedure, sqlParams);

         }
       
         /// <summary>
         /// Registers a student with every form field in one call. Amount is decimal and applydate
         /// is a DateTime, so those two go typed. All other values are strings, including dob, CGPA
         /// and file names.
         /// </summary>
         public Boolean Add_Student_Details(string Course, string name, string category, string fathernm, string fatheroccu, string mothernm, string motheroccu, string dob, string gender,
             string schoolnm, string affliateto, string id, string _password, string PresentAddress, string PinCode, string District, string State, string Landline, string MobileNo, string EmailID, string knowaboutELROLIA, string CGPA,
             string NTSE, string achievement, string Photo, string Marksheet, string Signature, decimal Amount, string Status, string type, DateTime applydate)
         {
              // There are 31 mostly string arguments bound by position in the C# call. A caller
              // that swaps two neighbouring strings, such as fathernm and mothernm, still
              // compiles, and the values land in each other's columns. Only the parameter names
              // here decide where each value goes.
              SqlParameter[] sqlParams = {  
                                         new SqlParameter("@Course", Course),
                                         new SqlParameter("@name", name),   
                                         new SqlParameter("@category", category),                                
                                         new SqlParameter("@fathernm",fathernm),
                                         new SqlParameter("@fatheroccu",fatheroccu),
                                         new SqlParameter("@mothernm", mothernm),
                                         new SqlParameter("@motheroccu",motheroccu),                                                              
                                         new SqlParameter("@dob",dob),                                         
                                         new SqlParameter("@gender",gender),
                                         new SqlParameter("@schoolnm", schoolnm),   
                                         new SqlParameter("@affliateto", affliateto),                                
                                         new SqlParameter("@id",id),
                                         new SqlParameter("@_password",_password),      
                                         new SqlParameter("@PresentAddress", PresentAddress),
                                         new SqlParameter("@PinCode", PinCode),   
                                         new SqlParameter("@District", District),                                
                                         new SqlParameter("@State",State),
                                         new SqlParameter("@Landline",Landline),
                                         new SqlParameter("@MobileNo", MobileNo),
                                         new SqlParameter("@EmailID",EmailID),       
                                         new SqlParameter("@knowaboutELROLIA",knowaboutELROLIA),
                                         new SqlParameter("@CGPA", CGPA),   
                                         new SqlParameter("@NTSE", NTSE),                                
                                         new SqlParameter("@achievement",achievement),  
                                         new SqlParameter("@Photo",Photo),
                                         new SqlParameter("@Marksheet",Marksheet),      
                                         new SqlParameter("@Signature", Signature),
                                         new SqlParameter("@Amount", Amount),   
                                         new SqlParameter("@Status", Status),                                
                                         new SqlParameter("@Type",type),  
                                         new SqlParameter("@ApplyDate",applydate)                                    
                                        
                                       };
              // ApplyDate is sent as SqlDbType.DateTime, whose range starts far later than
              // DateTime.MinValue. An unset applydate is therefore rejected by SqlClient before
              // the procedure runs.
              return SqlDBHelper.ExecuteNonQuery("_Master_Add_Student", CommandType.StoredProcedure, sqlParams);
         }
        
         /// <summary>
         /// Takes the same field set as registration, minus the password, amount, status, type and
         /// apply date, plus FeeStatus.
         /// </summary>
         public Boolean Update_Student_Details(string Course, string name, string category, string fathernm, string fatheroccu, string mothernm, string motheroccu, string dob, string gender,
             string schoolnm, string affliateto, string id, string PresentAddress, string PinCode, string District, string State, string Landline, string MobileNo, string EmailID, string knowaboutELROLIA, string CGPA,
             string NTSE, string achievement, string Photo, string Marksheet, string Signature, string FeeStatus)
         {
             // There are twenty-seven parameters, all NVarChar because every argument is a string,
             // and there is no @_password.
             SqlParameter[] sqlParams = {  
                                         new SqlParameter("@Course", Course),
                                         new SqlParameter("@name", name),   
                                         new SqlParameter("@category", category),                                
                                         new SqlParameter("@fathernm",fathernm),
                                         new SqlParameter("@fatheroccu",fatheroccu),
                                         new SqlParameter("@mothernm", mothernm),
                                         new SqlParameter("@motheroccu",motheroccu),                                                              
                                         new SqlParameter("@dob",dob),                                         
                                         new SqlParameter("@gender",gender),
                                         new SqlParameter("@schoolnm", schoolnm),   
                                         new SqlParameter("@affliateto", affliateto),                                
                                         new SqlParameter("@id",id),
                                                  
                                         new SqlParameter("@PresentAddress", PresentAddress),
                                         new SqlParameter("@PinCode", PinCode),   
                                         new SqlParameter("@District", District),                                
                                         new SqlParameter("@State",State),
                                         new SqlParameter("@Landline",Landline),
                                         new SqlParameter("@MobileNo", MobileNo),
                                         new SqlParameter("@EmailID",EmailID),       
                                         new SqlParameter("@knowaboutELROLIA",knowaboutELROLIA),
                                         new SqlParameter("@CGPA", CGPA),   
                                         new SqlParameter("@NTSE", NTSE),                                
                                         new SqlParameter("@achievement",achievement),  
                                         new SqlParameter("@Photo",Photo),
                                         new SqlParameter("@Marksheet",Marksheet),      
                                         new SqlParameter("@Signature", Signature),                                            
                                         new SqlParameter("@FeeStatus",FeeStatus)                                   
                                        
                                       };
             return SqlDBHelper.ExecuteNonQuery("_Master_Add_Student", CommandType.StoredProcedure, sqlParams);
         }
        
         /// <summary>
         /// Returns the admit card data as a table. The caller reads the row itself and must allow
         /// for an empty table when nothing matches the exam and registration number.
         /// </summary>
         public DataTable Get_AdmitCard_Details_By__ExamId_RegNo(string examid,string Regno)
         {
             SqlParameter[] sqlParams =

              {
                  
                    new SqlParameter("@RegNo",Regno),
                     new SqlParameter("@ExamId",examid)
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Admitcard_details_By_Id", CommandType.StoredProcedure, sqlParams);

         }
         public Boolean Add_Corespondance_Details(string Title, string Date, string FileNm, string Course, string RegNo)
         {
              SqlParameter[] sqlParams = {  
                                         new SqlParameter("@Title", Title),
                                         new SqlParameter("@DateUpload", Date),   
                                         new SqlParameter("@FileName", FileNm),                                
                                         new SqlParameter("@Course",Course),
                                         new SqlParameter("@RegNo",RegNo)                                                                                    
                                        
                                       };
              return SqlDBHelper.ExecuteNonQuery("_Corespondace_add", CommandType.StoredProcedure, sqlParams);
         }
        
         public Boolean Update_Corespondance_Details(string Title, string Date, string FileNm, string Course, string RegNo,int srno)
         {
              SqlParameter[] sqlParams = {  
                                         new SqlParameter("@Title", Title),
                                         new SqlParameter("@DateUpload", Date),   
                                         new SqlParameter("@FileName", FileNm),                                
                                         new SqlParameter("@Course",Course),
                                            new SqlParameter("@RegNo",RegNo),
                                         new SqlParameter("@Srno",srno)                                    
                                        
                                       };
              return SqlDBHelper.ExecuteNonQuery("_Corespondace_Update", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// The only call here with no parameters. It goes through the helper's non-parameterised
         /// select.
         /// </summary>
         public DataTable Get_Corespondance_Details()
         {
                 // No parameters are passed, so this read cannot filter. Narrowing by serial
                 // number or student uses the ById or ByRegNo reads below.
                 return SqlDBHelper.ExecuteSelectCommand("_Corespondace_Get_Details", CommandType.StoredProcedure);
         }
         public DataTable Get_Corespondance_Details_ById(int srno)
         {
               SqlParameter[] sqlParams =

              {
                   new SqlParameter("@Srno",srno)
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Corespondace_Get_Details_ById", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Filters correspondence by student, sending the registration number as NVarChar.
         /// </summary>
         public DataTable Get_Corespondance_Details_ByRegNo(string regno)
         {
                SqlParameter[] sqlParams =

              {
                  new SqlParameter("@RegNo",regno)
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Corespondace_Get_Details_ByRegno", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Removes the correspondence entry with this serial number through
         /// _Corespondace_Delete_ById.
         /// </summary>
         public Boolean delete_Details(int srno)
         {
                SqlParameter[] sqlParams =

              {
                  new SqlParameter("@Srno",srno)
                  
              };
               return SqlDBHelper.ExecuteNonQuery("_Corespondace_Delete_ById", CommandType.StoredProcedure, sqlParams);
         }
         public Boolean delete_Details_of_corespondance_ById(int srno)
         {
                SqlParameter[] sqlParams =

              {
                  new SqlParameter("@Srno",srno)
                  
              };
               return SqlDBHelper.ExecuteNonQuery("_Corespondace_Delete_ById", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Stores a virtual-class message. Every value is a string, including the date and session
         /// bounds.
         /// </summary>
         public Boolean Add_Virtual_Class_Details(string SenderID, string SenderNm, string Subject, string Message, string ReceiverID
             , string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID, string Status)
         {
              // Twelve NVarChar inputs, one per argument. This add takes no serial number, while
              // the inbox and outbox adds below do.
              SqlParameter[] sqlParams = 
              
               {  
                   new SqlParameter("@SenderID", SenderID),
                    new SqlParameter("@SenderNm", SenderNm),   
                   new SqlParameter("@Subject", Subject),                                
                    new SqlParameter("@Message",Message),
                     new SqlParameter("@ReceiverID", ReceiverID),   
                   new SqlParameter("@ReceiverNm", ReceiverNm),                                
                    new SqlParameter("@Date_Time",Date_Time),             
                    new SqlParameter("@Date", Date),   
                   new SqlParameter("@SessFrom", SessFrom),                                
                    new SqlParameter("@SessTo",SessTo),
                     new SqlParameter("@SchoolID", SchoolID),   
                   new SqlParameter("@Status", Status)                                
                                       

               };
               return SqlDBHelper.ExecuteNonQuery("_Add_Virtual_Class", CommandType.StoredProcedure, sqlParams);
         }
         public Boolean Add_Virtual_Inbox_Details(int srno,string SenderID, string SenderNm, string Subject, string Message, string ReceiverID
             , string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID, string Status)
         {
              SqlParameter[] sqlParams = 
              
               {  
                     new SqlParameter("@Srno",srno),
                   new SqlParameter("@SenderID", SenderID),
                    new SqlParameter("@SenderNm", SenderNm),   
                   new SqlParameter("@Subject", Subject),                                
                    new SqlParameter("@Message",Message),
                     new SqlParameter("@ReceiverID", ReceiverID),   
                   new SqlParameter("@ReceiverNm", ReceiverNm),                                
                    new SqlParameter("@Date_Time",Date_Time),             
                    new SqlParameter("@Date", Date),   
                   new SqlParameter("@SessFrom", SessFrom),                                
                    new SqlParameter("@SessTo",SessTo),
                     new SqlParameter("@SchoolID", SchoolID),   
                   new SqlParameter("@Status", Status)                                
                                       

               };
               return SqlDBHelper.ExecuteNonQuery("_Add_Virtual_Inbox", CommandType.StoredProcedure, sqlParams);
         }
         public Boolean Add_Virtual_OutBox_Details(int srno, string SenderID, string SenderNm, string Subject, string Message, string ReceiverID
            , string ReceiverNm, string Date_Time, string Date, string SessFrom, string SessTo, string SchoolID)
         {
             SqlParameter[] sqlParams = 
              
               {  
                     new SqlParameter("@Srno",srno),
                   new SqlParameter("@SenderID", SenderID),
                    new SqlParameter("@SenderNm", SenderNm),   
                   new SqlParameter("@Subject", Subject),                                
                    new SqlParameter("@Message",Message),
                     new SqlParameter("@ReceiverID", ReceiverID),   
                   new SqlParameter("@ReceiverNm", ReceiverNm),                                
                    new SqlParameter("@Date_Time",Date_Time),             
                    new SqlParameter("@Date", Date),   
                   new SqlParameter("@SessFrom", SessFrom),                                
                    new SqlParameter("@SessTo",SessTo),
                     new SqlParameter("@SchoolID", SchoolID)
                                  

               };
             return SqlDBHelper.ExecuteNonQuery("_Add_Virtual_Outbox", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Reads the highest serial number from the virtual-class table through an output
         /// parameter.
         /// </summary>
         public Int32 Get_Max_Srno_from_Virtal_Class(string outparam)
         {
             // The single output parameter is built with the object overload, so the enum becomes
             // its value and Direction must be set on the next line.
             SqlParameter[] sqlParams = { new SqlParameter(outparam,ParameterDirection.Output)};
             sqlParams[0].Direction = ParameterDirection.Output;
             // The read goes through the int-returning helper. If the procedure leaves the output
             // unset, the helper, not this method, decides what comes back.
             return SqlDBHelper.ExecuteSelectCommandBystring("_Get_Max_From_VirtualClass", CommandType.StoredProcedure, sqlParams, outparam);
         }
         /// <summary>
         /// Reads all inbox rows for one student, keyed by registration number.
         /// </summary>
         public DataTable Get_Inbox_Details(string regno)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@RegNo",regno)
                   
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Inbox_Details", CommandType.StoredProcedure, sqlParams);
         }
         public DataTable Get_Inbox_Details_By_SubId(string regno,int subid)
         {
              SqlParameter[] sqlParams =

              {
                   new SqlParameter("@RegNo",regno),
                   new SqlParameter("@SubId",subid)
                  
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Inbox_Details_Bu_Subject_RecId", CommandType.StoredProcedure, sqlParams);
         }
         public bool Update_Inbox_Status(string regno,int srno)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@SubId",srno),
                   new SqlParameter("@RegNo",regno)
                  
              };
              // Returns the helper's Boolean for the status update; the caller gets no row count.
              return SqlDBHelper.ExecuteNonQuery("_Update_Inbox_Details_Bu_Subject_RecId", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Reads messages for one subject id across all students, since no RegNo is passed.
         /// </summary>
         public DataTable Get_Message_Details_by_SubId(int subid)
         {
                SqlParameter[] sqlParams =

              {
                   new SqlParameter("@SubId",subid)
                 
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Inbox_Details_Bu_Subject", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Reads through _Get_Rank_Of_Student_By_Id with the registration number as its only
         /// input, and passes the table through as is.
         /// </summary>
         public DataTable get_result_by_regno(string regno)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@RegNo",regno)
                  
              };
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Rank_Of_Student_By_Id", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Both passwords go as NVarChar inputs. Comparing the old one with the stored value is
         /// left to the procedure, and the Boolean only reports the helper's result.
         /// </summary>
         public bool Change_password(string regno,string oldpass,string newpass)
         {
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@OldPass",oldpass),
                    new SqlParameter("@RegNo",regno),
                     new SqlParameter("@NewPass",newpass)
                 
              };
             return SqlDBHelper.ExecuteNonQuery("_Change_Password", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Returns a text summary of answer states through a 1000-character output parameter.
         /// </summary>
         public string Get_Status_Of_answers(string examid, string regno, string outparam)
         {
             // Three parameters, with the NVarChar(1000) output at index 2, the same pattern as
             // the elapsed-time call.
             SqlParameter[] sqlParams =

              {
                  new SqlParameter("@ExamId",examid),
                   new SqlParameter("@RegNo",regno),
                   new SqlParameter(outparam, SqlDbType.NVarChar,1000)

              };
             sqlParams[2].Direction = ParameterDirection.Output;
             // The text comes back unparsed. Splitting it into counts is left to the caller.
             return SqlDBHelper.ExecuteSelectCommandBystr("_Get_legends_total_not_ans_marked", CommandType.StoredProcedure, sqlParams, outparam);
         }
         public string Upload_Login_Details(string Regid,string Name,string password,string Class,string Type,string status, string outparam)
         {
             // status.Trim() runs while the array is built. A null status therefore throws
             // NullReferenceException before any database call, and surrounding spaces are
             // removed, so " A " is sent as "A". No other value here is trimmed.
             SqlParameter[] sqlParams =

              {
                   new SqlParameter("@Course",Class),
                    new SqlParameter("@name",Name),
                     new SqlParameter("@_password",password),
                      new SqlParameter("@Type",Type),
                       new SqlParameter("@id",Regid),
                       new SqlParameter("@Status",status.Trim()),
                        new SqlParameter(outparam, SqlDbType.NVarChar,1000)
              };
             // Index 6 is the seventh and last element, the output parameter. Adding a parameter
             // before it means this index must change too.
             sqlParams[6].Direction = ParameterDirection.Output;
             // Reuses the registration procedure's parameter names, feeding Class into @Course and
             // Regid into @id, and returns the text the procedure writes to the output.
             return SqlDBHelper.ExecuteSelectCommandBystr("_Upload_Login_Details", CommandType.StoredProcedure, sqlParams, outparam);

         }
         /// <summary>
         /// Checks whether a stored question order already exists for the student and subject. The
         /// count or flag is returned as an int through an output parameter.
         /// </summary>
         public int Check_Exaisting_Question_pre_Order(string regid,int subid,string outparam)
         {
             // Three parameters: @SubId as Int32, @RegId as NVarChar, and the output last, at the
             // index set on the next line.
             SqlParameter[] sqlParams = {
                                             new SqlParameter("@SubId",subid),
                                             new SqlParameter("@RegId",regid),
                                             new SqlParameter(outparam,ParameterDirection.Output)};
             sqlParams[2].Direction = ParameterDirection.Output;
             // The int is read through ExecuteSelectCommandBystring, the same helper the other int
             // outputs use.
             return SqlDBHelper.ExecuteSelectCommandBystring("_Check_Existing_Question_Order",CommandType.StoredProcedure,sqlParams,outparam);
         }
         public bool Insert_PreOrder_Data(int srno,string QuestionId, string Question, int NoofOption, int Noofanswer, string Explanation, string Hint, decimal Marks, Decimal NegMarks, string DLevel, string Status, string Options, string Answers,
             int ParagraphId, string Type, string RegId, int SubId)
         {
             SqlParameter[] sqlParams ={
                                             new SqlParameter("@Slno",srno),
                                             new SqlParameter("@QuestionId",QuestionId),
                                             new SqlParameter("@Question",Question),
                                             new SqlParameter("@NoofOption",NoofOption),
                                             new SqlParameter("@Noofanswer",Noofanswer),
                                             new SqlParameter("@Explanation",Explanation),
                                             new SqlParameter("@Hint",Hint),
                                             new SqlParameter("@Marks",Marks),
                                             new SqlParameter("@NegMarks",NegMarks),
                                             new SqlParameter("@DLevel",DLevel),
                                             new SqlParameter("@Status",Status),
                                             new SqlParameter("@Options",Options),
                                             new SqlParameter("@Answers",Answers),
                                             new SqlParameter("@ParagraphId",ParagraphId),
                                             new SqlParameter("@Type",Type),
                                             new SqlParameter("@RegId",RegId),
                                             new SqlParameter("@SubId",SubId)

                                      };
             // One question is stored per call, so an order of n questions takes n calls. For
             // example, 30 questions means 30 trips through the helper.
             return SqlDBHelper.ExecuteNonQuery("_insert_Existing_Question_Order", CommandType.StoredProcedure, sqlParams);
         }
         /// <summary>
         /// Reads back the stored question order for a student and subject.
         /// </summary>
         public DataTable Get_PreOrder_Question_List(string regno,int subid)
         {
             // The student key is sent as @RegNo here, while the check and the insert use @RegId.
             // Each name must match its own procedure.
             SqlParameter[] sqlParams ={
                                             new SqlParameter("@RegNo",regno),
                                              new SqlParameter("@SubId",subid)

                                      };
             // The stored order comes back as a table. An empty table means nothing was stored for
             // this student and subject.
             return SqlDBHelper.ExecuteParamerizedSelectCommand("_Get_Preorder_Question_List",CommandType.StoredProcedure,sqlParams);
         }

       
     }
}
