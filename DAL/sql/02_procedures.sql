-- Parameters carry the DAL's names, which are often column names too: inside a procedure an unqualified
-- name is the parameter, so every column is written with its table alias.
DELIMITER //

-- Logins

CREATE PROCEDURE _login(IN name TEXT, IN pass TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM O_E_Log1 l WHERE l.id = name AND l._password = pass);
END //

CREATE PROCEDURE _login_payment(IN name TEXT, IN pass TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM O_E_Log1 l WHERE l.id = name AND l._password = pass);
END //

CREATE PROCEDURE _Check_payment_status(IN name TEXT, IN pass TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM O_E_Log1 l WHERE l.id = name AND l._password = pass AND l.Status = 'Y');
END //

CREATE PROCEDURE _get_access_role(IN name TEXT, IN pass TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT l.Type FROM O_E_Log1 l WHERE l.id = name AND l._password = pass LIMIT 1), '');
END //

CREATE PROCEDURE _Forgot_password_By_Id(IN name TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT l._password FROM O_E_Log1 l WHERE l.id = name), '');
END //

CREATE PROCEDURE _Change_Password(IN OldPass TEXT, IN RegNo TEXT, IN NewPass TEXT)
BEGIN
  UPDATE O_E_Log1 l SET l._password = NewPass WHERE l.id = RegNo AND l._password = OldPass;
END //

CREATE PROCEDURE _Mapp_Get_Student_Details_By_Id(IN RegNo TEXT)
BEGIN
  SELECT l.* FROM O_E_Log1 l WHERE l.id = RegNo;
END //

CREATE PROCEDURE _Update_Payment_Status_By_RegNo(IN Regno TEXT, IN Pin TEXT, IN TxnId TEXT, IN PaymentDate DATETIME)
BEGIN
  UPDATE O_E_Log1 l SET l.PIN = Pin, l.TxNId = TxnId, l.PaymentDate = DATE_FORMAT(PaymentDate, '%d-%m-%Y'),
    l.FeeFullStatus = 'Y', l.Status = 'Y'
  WHERE l.id = Regno;
END //

CREATE PROCEDURE _Update_Payment_Txn_By_RegNo(IN Regno TEXT, IN TxnId TEXT)
BEGIN
  UPDATE O_E_Log1 l SET l.TxNId = TxnId WHERE l.id = Regno;
END //

-- Returns 'S' when the login was added, 'U' when it was updated, '' for a row without an id.
CREATE PROCEDURE _Upload_Login_Details(IN Course TEXT, IN name TEXT, IN _password TEXT, IN Type TEXT, IN id TEXT,
  IN Status TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  IF IFNULL(id, '') = '' THEN
    SET OutVal = '';
  ELSEIF EXISTS (SELECT 1 FROM O_E_Log1 l WHERE l.id = id) THEN
    SET OutVal = 'U';
    UPDATE O_E_Log1 l SET l.name = name, l._password = _password, l.Course = Course, l.Type = Type, l.Status = Status
    WHERE l.id = id;
  ELSE
    SET OutVal = 'S';
    INSERT INTO O_E_Log1 (id, name, _password, Course, Type, Status) VALUES (id, name, _password, Course, Type, Status);
  END IF;
END //

CREATE PROCEDURE _Get_Uploaded_Login_Details(IN type TEXT)
BEGIN
  SELECT l.id, l.name, l._password, l.Type, l.Course, l.Status FROM O_E_Log1 l WHERE l.Type = type ORDER BY l.id;
END //

CREATE PROCEDURE _Delete_Uploaded_LoginDetails_By_RegId(IN regid TEXT)
BEGIN
  DELETE l FROM O_E_Log1 l WHERE l.id = regid;
END //

-- Students. Update_Student_Details calls this with no _password (NULL): that call updates the student.
CREATE PROCEDURE _Master_Add_Student(IN Course TEXT, IN name TEXT, IN category TEXT, IN fathernm TEXT, IN fatheroccu TEXT,
  IN mothernm TEXT, IN motheroccu TEXT, IN dob TEXT, IN gender TEXT, IN schoolnm TEXT, IN affliateto TEXT, IN id TEXT,
  IN _password TEXT, IN PresentAddress TEXT, IN PinCode TEXT, IN District TEXT, IN State TEXT, IN Landline TEXT,
  IN MobileNo TEXT, IN EmailID TEXT, IN knowaboutELROLIA TEXT, IN CGPA TEXT, IN NTSE TEXT, IN achievement TEXT,
  IN Photo TEXT, IN Marksheet TEXT, IN Signature TEXT, IN Amount DECIMAL(18,2), IN Status TEXT, IN Type TEXT,
  IN ApplyDate DATETIME, IN FeeStatus TEXT)
BEGIN
  -- The course is kept as its Srno; a course name is turned into it, anything else ("Select") leaves it as it was.
  DECLARE cid TEXT DEFAULT (SELECT CAST(c.Srno AS CHAR) FROM Master_tblCourse c WHERE c.Course = Course LIMIT 1);
  IF _password IS NULL THEN
    UPDATE O_E_Log1 l SET l.Course = IFNULL(cid, l.Course), l.name = name, l.category = category, l.fathernm = fathernm,
      l.fatheroccu = fatheroccu, l.mothernm = mothernm, l.motheroccu = motheroccu, l.dob = dob, l.gender = gender,
      l.schoolnm = schoolnm, l.affliateto = affliateto, l.PresentAddress = PresentAddress, l.PinCode = PinCode,
      l.District = District, l.State = State, l.Landline = Landline, l.MobileNo = MobileNo, l.EmailID = EmailID,
      l.knowaboutELROLIA = knowaboutELROLIA, l.CGPA = CGPA, l.NTSE = NTSE, l.achievement = achievement, l.Photo = Photo,
      l.Marksheet = Marksheet, l.Signature = Signature, l.FeeStatus = FeeStatus
    WHERE l.id = id;
  ELSE
    INSERT INTO O_E_Log1 (Course, name, category, fathernm, fatheroccu, mothernm, motheroccu, dob, gender, schoolnm,
      affliateto, id, _password, PresentAddress, PinCode, District, State, Landline, MobileNo, EmailID, knowaboutELROLIA,
      CGPA, NTSE, achievement, Photo, Marksheet, Signature, Amount, Status, Type, ApplyDate)
    SELECT IFNULL(cid, Course), name, category, fathernm, fatheroccu, mothernm, motheroccu, dob, gender, schoolnm,
      affliateto, id, _password, PresentAddress, PinCode, District, State, Landline, MobileNo, EmailID, knowaboutELROLIA,
      CGPA, NTSE, achievement, Photo, Marksheet, Signature, Amount, Status, Type, DATE_FORMAT(ApplyDate, '%d-%m-%Y')
    FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM O_E_Log1 l WHERE l.id = id);
  END IF;
END //

CREATE PROCEDURE _Mapp_Get_Student_Details()
BEGIN
  SELECT l.id, l.id AS RegNo, l.name, l.fathernm, l.MobileNo, l.EmailID, l.Course, l.Status
  FROM O_E_Log1 l WHERE l.Type = 'user' ORDER BY l.name;
END //

-- Course is the course Srno; a course name is accepted too.
CREATE PROCEDURE _Mapp_Get_Student_Details_By_Course(IN Course TEXT)
BEGIN
  SELECT l.id, l.id AS RegNo, l.name, l.fathernm, l.MobileNo, l.EmailID, l.Course, l.Status
  FROM O_E_Log1 l
  WHERE l.Type = 'user' AND l.Status = 'Y'
    AND (l.Course = Course OR l.Course = (SELECT CAST(c.Srno AS CHAR) FROM Master_tblCourse c WHERE c.Course = Course LIMIT 1))
  ORDER BY l.name;
END //

CREATE PROCEDURE _Mapp_Get_Student_Details_of_Not_Confrim_By_Course(IN Course TEXT)
BEGIN
  SELECT l.id, l.id AS RegNo, l.name, l.fathernm, l.MobileNo, l.EmailID, l.Course, l.Status
  FROM O_E_Log1 l
  WHERE l.Type = 'user' AND IFNULL(l.Status, '') <> 'Y'
    AND (l.Course = Course OR l.Course = (SELECT CAST(c.Srno AS CHAR) FROM Master_tblCourse c WHERE c.Course = Course LIMIT 1))
  ORDER BY l.name;
END //

CREATE PROCEDURE studentdetails(IN category TEXT)
BEGIN
  SELECT l.id, l.name, l.fathernm, l.category, l.Course, l.MobileNo, l.EmailID, l.ApplyDate
  FROM O_E_Log1 l WHERE l.Type = 'user' AND l.category = category ORDER BY l.name;
END //

CREATE PROCEDURE studentbyid(IN id TEXT)
BEGIN
  SELECT l.test, l.id, l.ApplyDate AS Applydate, l.name, l.fathernm, l.MobileNo, l.PresentAddress, l.schoolnm,
    l.CGPA AS cgpa, l.clas, IFNULL(c.Course, l.Course) AS course
  FROM O_E_Log1 l LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = l.Course
  WHERE l.id = id;
END //

-- Courses

CREATE PROCEDURE _Master_Add_Course(IN Course TEXT, IN Amount DECIMAL(18,2), IN coursefor TEXT)
BEGIN
  INSERT INTO Master_tblCourse (Course, Amount, coursefor) SELECT Course, Amount, coursefor FROM DUAL
  WHERE Course <> '' AND NOT EXISTS (SELECT 1 FROM Master_tblCourse c WHERE c.Course = Course);
END //

CREATE PROCEDURE _Master_Get_Course_Details()
BEGIN
  SELECT c.Srno, c.Course, c.Amount, c.coursefor, c.Course AS Coursename FROM Master_tblCourse c ORDER BY c.Course;
END //

CREATE PROCEDURE _Master_Get_Course_By_Id(IN Srno INT)
BEGIN
  SELECT c.Srno, c.Course, c.Amount, c.coursefor FROM Master_tblCourse c WHERE c.Srno = Srno;
END //

CREATE PROCEDURE _Master_Get_CourseId_By_Name(IN Course TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT c.Srno FROM Master_tblCourse c WHERE c.Course = Course LIMIT 1), 0);
END //

CREATE PROCEDURE _Master_Get_CourseName_By_Id(IN Srno INT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT c.Course FROM Master_tblCourse c WHERE c.Srno = Srno), '');
END //

CREATE PROCEDURE _Master_Update_Course(IN Course TEXT, IN Srno INT, IN Amount DECIMAL(18,2))
BEGIN
  UPDATE Master_tblCourse c SET c.Course = Course, c.Amount = Amount WHERE c.Srno = Srno;
END //

CREATE PROCEDURE _Master_Delete_Course(IN Srno INT)
BEGIN
  DELETE c FROM Master_tblCourse c WHERE c.Srno = Srno;
END //

-- Subjects and paragraphs

CREATE PROCEDURE _Master_Add_Subject(IN Subject TEXT)
BEGIN
  INSERT INTO Master_tblSubject (Subject) SELECT Subject FROM DUAL
  WHERE Subject <> '' AND NOT EXISTS (SELECT 1 FROM Master_tblSubject s WHERE s.Subject = Subject);
END //

CREATE PROCEDURE _Master_Get_Subject()
BEGIN
  SELECT s.Srno, s.Subject FROM Master_tblSubject s ORDER BY s.Srno;
END //

CREATE PROCEDURE AllSubject()
BEGIN
  SELECT s.Srno, s.Subject FROM Master_tblSubject s ORDER BY s.Subject;
END //

CREATE PROCEDURE _Master_Get_Subject_by_Id(IN Srno INT)
BEGIN
  SELECT s.Srno, s.Subject FROM Master_tblSubject s WHERE s.Srno = Srno;
END //

CREATE PROCEDURE _Master_Get_Subject_by_Name(IN Subject TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT s.Srno FROM Master_tblSubject s WHERE s.Subject = Subject LIMIT 1), 0);
END //

CREATE PROCEDURE _Master_Update_Subject(IN Subject TEXT, IN Srno INT)
BEGIN
  UPDATE Master_tblSubject s SET s.Subject = Subject WHERE s.Srno = Srno;
END //

CREATE PROCEDURE _Master_Del_Subject(IN Srno INT)
BEGIN
  DELETE s FROM Master_tblSubject s WHERE s.Srno = Srno;
END //

CREATE PROCEDURE _Master_Add_Paragraph(IN Subject TEXT)
BEGIN
  INSERT INTO Master_tblParagraph (Subject) SELECT Subject FROM DUAL
  WHERE Subject <> '' AND NOT EXISTS (SELECT 1 FROM Master_tblParagraph p WHERE p.Subject = Subject);
END //

CREATE PROCEDURE _Master_Get_Paragraph()
BEGIN
  SELECT p.Srno, p.Subject FROM Master_tblParagraph p ORDER BY p.Srno;
END //

CREATE PROCEDURE _Master_Get_Paragraph_by_Id(IN Srno INT)
BEGIN
  SELECT p.Srno, p.Subject FROM Master_tblParagraph p WHERE p.Srno = Srno;
END //

CREATE PROCEDURE _Master_Get_Paragraph_by_Name(IN Subject TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT p.Srno FROM Master_tblParagraph p WHERE p.Subject = Subject LIMIT 1), 0);
END //

CREATE PROCEDURE _Master_Update_Paragraph(IN Subject TEXT, IN Srno INT)
BEGIN
  UPDATE Master_tblParagraph p SET p.Subject = Subject WHERE p.Srno = Srno;
END //

CREATE PROCEDURE _Master_Del_Paragraph(IN Srno INT)
BEGIN
  DELETE p FROM Master_tblParagraph p WHERE p.Srno = Srno;
END //

CREATE PROCEDURE Get_question_type_4_Exam()
BEGIN
  SELECT t.srno, t.questiontype FROM questiontype t ORDER BY t.srno;
END //

-- Questions (ids are QID1, QID2, ...)

CREATE PROCEDURE _Master_Get_QuestionId(OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = CONCAT('QID', IFNULL((SELECT MAX(CAST(SUBSTRING(q.QuestionId, 4) AS UNSIGNED)) FROM Master_tblQuestion q
    WHERE q.QuestionId REGEXP '^QID[0-9]+$'), 0) + 1);
END //

CREATE PROCEDURE _Master_Add_Question(IN QuestionId TEXT, IN Question TEXT, IN NoofOption INT, IN Noofanswer INT,
  IN Explanation TEXT, IN Hint TEXT, IN Marks DECIMAL(18,2), IN NegMarks DECIMAL(18,2), IN DLevel TEXT, IN Status TEXT,
  IN `Option` TEXT, IN Answer TEXT, IN ParagraphId INT, IN Type TEXT, IN sid TEXT, IN qtype TEXT)
BEGIN
  INSERT INTO Master_tblQuestion (QuestionId, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks, DLevel,
    Status, Options, Answers, ParagraphId, Type, sid, qtype)
  SELECT QuestionId, Question, IFNULL(NoofOption, 0), IFNULL(Noofanswer, 0), Explanation, Hint, IFNULL(Marks, 0),
    IFNULL(NegMarks, 0), DLevel, Status, `Option`, Answer, IFNULL(ParagraphId, 0), Type, sid, qtype
  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Master_tblQuestion q WHERE q.QuestionId = QuestionId);
END //

CREATE PROCEDURE _Master_Update_Question_Details(IN QuestionId TEXT, IN Question TEXT, IN NoofOption INT,
  IN Noofanswer INT, IN Explanation TEXT, IN Hint TEXT, IN Marks DECIMAL(18,2), IN NegMarks DECIMAL(18,2), IN DLevel TEXT,
  IN Status TEXT, IN `Option` TEXT, IN Answer TEXT, IN ParagraphId INT, IN Type TEXT, IN sid TEXT, IN qtype TEXT)
BEGIN
  UPDATE Master_tblQuestion q SET q.Question = Question, q.NoofOption = IFNULL(NoofOption, 0),
    q.Noofanswer = IFNULL(Noofanswer, 0), q.Explanation = Explanation, q.Hint = Hint, q.Marks = IFNULL(Marks, 0),
    q.NegMarks = IFNULL(NegMarks, 0), q.DLevel = DLevel, q.Status = Status, q.Options = `Option`, q.Answers = Answer,
    q.ParagraphId = IFNULL(ParagraphId, 0), q.Type = Type, q.qtype = qtype
  WHERE q.QuestionId = QuestionId;
  -- A second set's copy (same QuestionId) keeps its own subject; the subject moves the first row only.
  UPDATE Master_tblQuestion q SET q.sid = sid WHERE q.QuestionId = QuestionId ORDER BY q.slno LIMIT 1;
END //

CREATE PROCEDURE _Master_Add_Option(IN QuestionId TEXT, IN `Option` TEXT)
BEGIN
  INSERT INTO Master_tblOption (Qid, Opt) VALUES (QuestionId, `Option`);
END //

CREATE PROCEDURE _Master_Add_Answer(IN QuestionId TEXT, IN `Option` TEXT)
BEGIN
  INSERT INTO Master_tblAnswer (Qid, Opt) VALUES (QuestionId, `Option`);
END //

-- Clears a question's options (answers) before they are added again.
CREATE PROCEDURE _Master_Update_Option(IN QuestionId TEXT)
BEGIN
  DELETE o FROM Master_tblOption o WHERE o.Qid = QuestionId;
END //

CREATE PROCEDURE _Master_Update_Answer(IN QuestionId TEXT)
BEGIN
  DELETE a FROM Master_tblAnswer a WHERE a.Qid = QuestionId;
END //

CREATE PROCEDURE _Master_Delete_Question_Option_Answer(IN QuestionId TEXT)
BEGIN
  DELETE o FROM Master_tblOption o WHERE o.Qid = QuestionId;
  DELETE a FROM Master_tblAnswer a WHERE a.Qid = QuestionId;
  DELETE q FROM Master_tblQuestion q WHERE q.QuestionId = QuestionId;
END //

CREATE PROCEDURE _Master_Get_Question_Details()
BEGIN
  SELECT q.*, s.Subject FROM Master_tblQuestion q LEFT JOIN Master_tblSubject s ON s.Srno = q.sid ORDER BY q.slno;
END //

CREATE PROCEDURE Get_Question_Details_By_sId(IN sid TEXT)
BEGIN
  SELECT q.* FROM Master_tblQuestion q WHERE q.sid = sid ORDER BY q.slno;
END //

CREATE PROCEDURE _Master_Get_Question_Details_ById(IN QuestionId TEXT)
BEGIN
  SELECT q.* FROM Master_tblQuestion q WHERE q.QuestionId = QuestionId ORDER BY q.slno;
END //

CREATE PROCEDURE Get_Option_By_QuesId(IN QuestionId TEXT)
BEGIN
  SELECT o.Srno, o.Qid, o.Opt FROM Master_tblOption o WHERE o.Qid = QuestionId ORDER BY o.Srno;
END //

-- Questions of a subject (Mapp_Subject_Question_Details) and the subject's totals (Mapp_Subject_Question_Head)

CREATE PROCEDURE _Mapp_Add_Subject_Question_Details(IN SubjectId INT, IN QuestionId TEXT)
BEGIN
  INSERT INTO Mapp_Subject_Question_Details (SubjectId, QuestionId) SELECT SubjectId, QuestionId FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Mapp_Subject_Question_Details m WHERE m.SubjectId = SubjectId AND m.QuestionId = QuestionId);
END //

CREATE PROCEDURE _Mapp_Update_Subject_Question_BySubId(IN SubjectId INT)
BEGIN
  DELETE m FROM Mapp_Subject_Question_Details m WHERE m.SubjectId = SubjectId;
END //

-- The pages name only the question: remove it from the one subject _Mapp_GetSubjectId_ByQUestionId gives (the lowest).
CREATE PROCEDURE _Mapp_Remove_Question_QId(IN QuestionId TEXT)
BEGIN
  DECLARE s INT DEFAULT (SELECT MIN(t.SubjectId) FROM Mapp_Subject_Question_Details t WHERE t.QuestionId = QuestionId);
  DELETE m FROM Mapp_Subject_Question_Details m WHERE m.QuestionId = QuestionId AND m.SubjectId = s;
END //

CREATE PROCEDURE _Mapp_Add_Subject_Question_Head(IN SubjectId INT, IN TotalQues INT, IN TotalMarks DECIMAL(18,2))
BEGIN
  IF EXISTS (SELECT 1 FROM Mapp_Subject_Question_Head h WHERE h.SubjectId = SubjectId) THEN
    UPDATE Mapp_Subject_Question_Head h SET h.TotalQues = TotalQues, h.TotalMarks = TotalMarks WHERE h.SubjectId = SubjectId;
  ELSE
    INSERT INTO Mapp_Subject_Question_Head (SubjectId, TotalQues, TotalMarks) VALUES (SubjectId, TotalQues, TotalMarks);
  END IF;
END //

CREATE PROCEDURE _Mapp_Update_Tot_Marks_Ques_BySubId(IN SubjectId INT, IN TotalQues INT, IN TotalMarks DECIMAL(18,2))
BEGIN
  IF EXISTS (SELECT 1 FROM Mapp_Subject_Question_Head h WHERE h.SubjectId = SubjectId) THEN
    UPDATE Mapp_Subject_Question_Head h SET h.TotalQues = TotalQues, h.TotalMarks = TotalMarks WHERE h.SubjectId = SubjectId;
  ELSE
    INSERT INTO Mapp_Subject_Question_Head (SubjectId, TotalQues, TotalMarks) VALUES (SubjectId, TotalQues, TotalMarks);
  END IF;
END //

CREATE PROCEDURE _Check_Question_Exist_In_Mapp(IN QuestionId TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Question_Details m WHERE m.QuestionId = QuestionId);
END //

CREATE PROCEDURE _Check_Question_Exist_By_Subject(IN QuestionId TEXT, IN Subject INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Question_Details m WHERE m.QuestionId = QuestionId AND m.SubjectId = Subject);
END //

-- Mapped to another subject and not to this one (a second set maps one id into both): the page shows it ticked and locked.
CREATE PROCEDURE _Check_Question__Not_Exist_By_Subject(IN QuestionId TEXT, IN Subject INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Question_Details m WHERE m.QuestionId = QuestionId AND m.SubjectId <> Subject
    AND NOT EXISTS (SELECT 1 FROM Mapp_Subject_Question_Details t WHERE t.QuestionId = QuestionId AND t.SubjectId = Subject));
END //

CREATE PROCEDURE _Check_Subject_Exist_In_Mapp(IN SubjectId INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Question_Details m WHERE m.SubjectId = SubjectId);
END //

CREATE PROCEDURE _Mapp_GetSubjectId_ByQUestionId(IN QuestionId TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT MIN(m.SubjectId) FROM Mapp_Subject_Question_Details m WHERE m.QuestionId = QuestionId), 0);
END //

-- "questions#marks" of a subject's mapped questions.
CREATE PROCEDURE _Mapp_Total_Ques_Mark_BySubId(IN SubjectId INT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = (SELECT CONCAT(COUNT(*), '#', IFNULL(SUM((SELECT q.Marks FROM Master_tblQuestion q
      WHERE q.QuestionId = m.QuestionId ORDER BY q.sid = CAST(m.SubjectId AS CHAR) DESC LIMIT 1)), 0))
    FROM Mapp_Subject_Question_Details m WHERE m.SubjectId = SubjectId);
END //

CREATE PROCEDURE _Mapp_Subject_Details_4_Exam()
BEGIN
  SELECT s.Srno AS SubjectId, s.Subject FROM Master_tblSubject s ORDER BY s.Srno;
END //

-- Subjects whose questions are mapped, with their totals, to be put into exams.
CREATE PROCEDURE _Mapp_Subject_Details_4_Exam_R()
BEGIN
  SELECT h.SubjectId, s.Subject, h.TotalQues, h.TotalMarks
  FROM Mapp_Subject_Question_Head h JOIN Master_tblSubject s ON s.Srno = h.SubjectId ORDER BY h.SubjectId;
END //

-- Exams (ids are EX1, EX2, ...); ExamTime is kept as 'HH:mm'

CREATE PROCEDURE _Master_Get_ExamId(OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = CONCAT('EX', IFNULL((SELECT MAX(CAST(SUBSTRING(e.ExamId, 3) AS UNSIGNED)) FROM Master_tblExam e
    WHERE e.ExamId REGEXP '^EX[0-9]+$'), 0) + 1);
END //

CREATE PROCEDURE _Master_Add_Exam(IN ExamId TEXT, IN Exam TEXT, IN Noofqus INT, IN TotalMarks DECIMAL(18,2),
  IN PassMark DECIMAL(18,2), IN ExamDate DATETIME, IN ExamTime DATETIME, IN Duration DECIMAL(18,2), IN Noofattempts INT,
  IN Status TEXT, IN Validity INT, IN Notice TEXT, IN ExamCenter TEXT)
BEGIN
  INSERT INTO Master_tblExam (ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration, Noofattempts, Status,
    Validity, Notice, ExamCenter)
  SELECT ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, DATE_FORMAT(ExamTime, '%H:%i'), Duration, Noofattempts, Status,
    Validity, Notice, ExamCenter
  FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Master_tblExam e WHERE e.ExamId = ExamId);
END //

CREATE PROCEDURE _Master_Update_Exam(IN ExamId TEXT, IN Exam TEXT, IN Noofqus INT, IN TotalMarks DECIMAL(18,2),
  IN PassMark DECIMAL(18,2), IN ExamDate DATETIME, IN ExamTime DATETIME, IN Duration DECIMAL(18,2), IN Noofattempts INT,
  IN Status TEXT, IN Validity INT, IN Notice TEXT, IN ExamCenter TEXT)
BEGIN
  UPDATE Master_tblExam e SET e.Exam = Exam, e.Noofqus = Noofqus, e.TotalMarks = TotalMarks, e.PassMark = PassMark,
    e.ExamDate = ExamDate, e.ExamTime = DATE_FORMAT(ExamTime, '%H:%i'), e.Duration = Duration, e.Noofattempts = Noofattempts,
    e.Status = Status, e.Validity = Validity, e.Notice = Notice, e.ExamCenter = ExamCenter
  WHERE e.ExamId = ExamId;
END //

CREATE PROCEDURE _Master_Del_Exam(IN ExamId TEXT)
BEGIN
  DELETE e FROM Master_tblExam e WHERE e.ExamId = ExamId;
END //

CREATE PROCEDURE _Master_Get_Exam_Details()
BEGIN
  SELECT e.* FROM Master_tblExam e ORDER BY e.ExamDate, e.ExamId;
END //

CREATE PROCEDURE _Master_Get_Exam_Details_By_ExamId(IN ExamId TEXT)
BEGIN
  SELECT e.* FROM Master_tblExam e WHERE e.ExamId = ExamId;
END //

CREATE PROCEDURE _Master_Get_ExamId__By_Exam(IN ExamId TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT e.ExamId FROM Master_tblExam e WHERE e.Exam = ExamId LIMIT 1), '');
END //

-- Subjects of an exam (Mapp_Subject_Exam)

CREATE PROCEDURE _Mapp_Add_Subject_Exam_Details(IN SubjectId INT, IN ExamID TEXT)
BEGIN
  INSERT INTO Mapp_Subject_Exam (ExamId, SubId) SELECT ExamID, SubjectId FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Mapp_Subject_Exam x WHERE x.ExamId = ExamID AND x.SubId = SubjectId);
END //

CREATE PROCEDURE _Mapp_Update_Subject_Exam_Details(IN ExamID TEXT)
BEGIN
  DELETE x FROM Mapp_Subject_Exam x WHERE x.ExamId = ExamID;
END //

CREATE PROCEDURE _Mapp_Remove_Subject_SubId(IN SubId INT)
BEGIN
  DELETE x FROM Mapp_Subject_Exam x WHERE x.SubId = SubId;
END //

CREATE PROCEDURE _Check_Exam_Exist_In_Mapp(IN ExamID TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Exam x WHERE x.ExamId = ExamID);
END //

CREATE PROCEDURE _Check_Subject_Exist_By_Exam(IN ExamId TEXT, IN Subject INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Exam x WHERE x.ExamId = ExamId AND x.SubId = Subject);
END //

-- Mapped to another exam: the page shows it ticked and locked.
CREATE PROCEDURE _Check_Subject__Not_Exist_By_Exam(IN ExamId TEXT, IN Subject INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Exam x WHERE x.ExamId <> ExamId AND x.SubId = Subject);
END //

CREATE PROCEDURE _Mapp_GetExamId_BySubjectId(IN SubId INT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT x.ExamId FROM Mapp_Subject_Exam x WHERE x.SubId = SubId LIMIT 1), '');
END //

-- Students of an exam (Mapp_Student_Exam); tbl_Expire records a sat exam

CREATE PROCEDURE _Mapp_Add_Exam_Student(IN ExamId TEXT, IN RegNo TEXT)
BEGIN
  INSERT INTO Mapp_Student_Exam (ExamId, RegNo) SELECT ExamId, RegNo FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Mapp_Student_Exam m WHERE m.ExamId = ExamId AND m.RegNo = RegNo);
END //

CREATE PROCEDURE _Mapp_Update_Student_Exam(IN ExamId TEXT)
BEGIN
  DELETE m FROM Mapp_Student_Exam m WHERE m.ExamId = ExamId;
END //

CREATE PROCEDURE _Mapp_Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = EXISTS (SELECT 1 FROM Mapp_Student_Exam m WHERE m.ExamId = ExamId AND m.RegNo = RegNo);
END //

CREATE PROCEDURE _Check_Student___Exist_By_ExamId_RegNo(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = EXISTS (SELECT 1 FROM tbl_Expire x WHERE x.ExamId = ExamId AND x.RegNo = RegNo);
END //

CREATE PROCEDURE _Add_Expire__By_ExamId_RegNo(IN ExamID TEXT, IN RegNo TEXT)
BEGIN
  INSERT INTO tbl_Expire (ExamId, RegNo, ExpireAt) VALUES (ExamID, RegNo, NOW());
END //

CREATE PROCEDURE _Get_Count_Of_Expire__By_ExamId_RegNo(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM tbl_Expire x WHERE x.ExamId = ExamId AND x.RegNo = RegNo);
END //

CREATE PROCEDURE get_stu_details_byExamId(IN ExamId TEXT)
BEGIN
  SELECT l.id, l.id AS RegNo, l.name, l.fathernm, l.MobileNo, l.EmailID, l.Course
  FROM Mapp_Student_Exam m JOIN O_E_Log1 l ON l.id = m.RegNo WHERE m.ExamId = ExamId ORDER BY l.name;
END //

-- Exams of a student; "current" and "back" dates are taken in India time like the pages.
CREATE PROCEDURE getexamdetails(IN regno TEXT)
BEGIN
  SELECT e.* FROM Mapp_Student_Exam m JOIN Master_tblExam e ON e.ExamId = m.ExamId WHERE m.RegNo = regno ORDER BY e.ExamDate;
END //

CREATE PROCEDURE _get_exam_details_by_currentdate(IN RegNo TEXT)
BEGIN
  SELECT e.* FROM Mapp_Student_Exam m JOIN Master_tblExam e ON e.ExamId = m.ExamId
  WHERE m.RegNo = RegNo AND DATE(e.ExamDate) = DATE(UTC_TIMESTAMP() + INTERVAL 330 MINUTE) ORDER BY e.ExamTime;
END //

CREATE PROCEDURE _get_exam_details_by_Backdate(IN RegNo TEXT)
BEGIN
  SELECT e.* FROM Mapp_Student_Exam m JOIN Master_tblExam e ON e.ExamId = m.ExamId
  WHERE m.RegNo = RegNo AND DATE(e.ExamDate) < DATE(UTC_TIMESTAMP() + INTERVAL 330 MINUTE) ORDER BY e.ExamDate DESC;
END //

CREATE PROCEDURE get_stu_exam_detailsbyid(IN regno TEXT, IN ExamId TEXT)
BEGIN
  SELECT l.id AS regno, l.name, l.fathernm AS fname, l.dob, l.Course, e.*
  FROM Mapp_Student_Exam m JOIN O_E_Log1 l ON l.id = m.RegNo JOIN Master_tblExam e ON e.ExamId = m.ExamId
  WHERE m.RegNo = regno AND m.ExamId = ExamId;
END //

-- Admit cards: a student's mapped exams (addadmitcard only stores its own rows)

CREATE PROCEDURE addadmitcard(IN regno TEXT, IN name TEXT, IN fname TEXT, IN dob TEXT, IN gender TEXT, IN userid TEXT,
  IN password TEXT, IN mobileno TEXT, IN photo TEXT, IN presentaddress TEXT, IN ExamId TEXT, IN ExamDate TEXT,
  IN ExamTime TEXT, IN Duration TEXT, IN ExamCenter TEXT)
BEGIN
  INSERT INTO tbl_AdmitCard (regno, name, fname, dob, gender, userid, password, mobileno, photo, presentaddress, ExamId,
    ExamDate, ExamTime, Duration, ExamCenter)
  VALUES (regno, name, fname, dob, gender, userid, password, mobileno, photo, presentaddress, ExamId, ExamDate, ExamTime,
    Duration, ExamCenter);
END //

CREATE PROCEDURE getadmitcard(IN regno TEXT)
BEGIN
  SELECT l.id AS regno, l.name, l.fathernm AS fname, l.dob, l.gender, l.MobileNo AS mobileno, l.Photo,
    l.PresentAddress AS presentaddress, e.ExamId, e.Exam, e.ExamDate, e.ExamTime, e.Duration, e.ExamCenter
  FROM Mapp_Student_Exam m JOIN O_E_Log1 l ON l.id = m.RegNo JOIN Master_tblExam e ON e.ExamId = m.ExamId
  WHERE m.RegNo = regno ORDER BY e.ExamDate DESC;
END //

CREATE PROCEDURE _Get_Admitcard_details_By_Id(IN RegNo TEXT, IN ExamId TEXT)
BEGIN
  SELECT l.id AS regno, l.name, l.fathernm AS fname, l.dob, l.gender, l.MobileNo AS mobileno, l.Photo,
    l.PresentAddress AS presentaddress, e.ExamId, e.Exam, e.ExamDate, e.ExamTime, e.Duration, e.ExamCenter
  FROM Mapp_Student_Exam m JOIN O_E_Log1 l ON l.id = m.RegNo JOIN Master_tblExam e ON e.ExamId = m.ExamId
  WHERE m.RegNo = RegNo AND m.ExamId = ExamId;
END //

-- CourseId is a course Srno; Type is not used.
CREATE PROCEDURE _Get_Admit_Card_Details_By_Course(IN CourseId TEXT, IN Type TEXT)
BEGIN
  SELECT l.name AS Name, IFNULL(c.Course, l.Course) AS CourseNm, l.dob AS Dob, e.ExamCenter AS ExamCentre,
    DATE_FORMAT(e.ExamDate, '%d-%m-%Y') AS ExamDt, l.fathernm AS FatherNm, l.fatheroccu AS Occupation, l.id AS RegNo,
    e.ExamTime
  FROM O_E_Log1 l JOIN Mapp_Student_Exam m ON m.RegNo = l.id JOIN Master_tblExam e ON e.ExamId = m.ExamId
    LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = l.Course
  WHERE l.Course = CourseId ORDER BY l.id;
END //

-- Taking an exam

CREATE PROCEDURE _Test_GetSubjects_Details_By_ExamId(IN ExamId TEXT)
BEGIN
  SELECT x.SubId AS SubjectId, s.Subject, h.TotalQues, h.TotalMarks
  FROM Mapp_Subject_Exam x JOIN Master_tblSubject s ON s.Srno = x.SubId
    LEFT JOIN Mapp_Subject_Question_Head h ON h.SubjectId = x.SubId
  WHERE x.ExamId = ExamId ORDER BY x.SubId;
END //

CREATE PROCEDURE _Test_Question_Details_By_SubId(IN ExamId TEXT)
BEGIN
  SELECT q.*, m.SubjectId
  FROM Mapp_Subject_Exam x JOIN Mapp_Subject_Question_Details m ON m.SubjectId = x.SubId
    JOIN Master_tblQuestion q ON q.QuestionId = m.QuestionId AND q.sid = CAST(m.SubjectId AS CHAR)
  WHERE x.ExamId = ExamId ORDER BY m.SubjectId, q.slno;
END //

-- qsno is the 1-based number shown on the question palette.
CREATE PROCEDURE _Test_Question_Details_By_SubjectId(IN SubId INT)
BEGIN
  SELECT q.*, m.SubjectId, ROW_NUMBER() OVER (ORDER BY q.slno) AS qsno
  FROM Mapp_Subject_Question_Details m JOIN Master_tblQuestion q ON q.QuestionId = m.QuestionId AND q.sid = CAST(m.SubjectId AS CHAR)
  WHERE m.SubjectId = SubId ORDER BY q.slno;
END //

-- ExamId is not needed to find the question.
CREATE PROCEDURE _Test_Question_Details_By_SubjectId_QuesId(IN SubId INT, IN QuestionId TEXT, IN ExamId TEXT)
BEGIN
  SELECT q.*, m.SubjectId
  FROM Mapp_Subject_Question_Details m JOIN Master_tblQuestion q ON q.QuestionId = m.QuestionId AND q.sid = CAST(m.SubjectId AS CHAR)
  WHERE m.SubjectId = SubId AND m.QuestionId = QuestionId;
END //

-- Counts the rows the exam pages load for a subject (questions joined to its mapping).
CREATE PROCEDURE Get_Total_Question_By_SubId(IN SubId INT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM Mapp_Subject_Question_Details m JOIN Master_tblQuestion q ON q.QuestionId = m.QuestionId
    WHERE m.SubjectId = SubId);
END //

-- One row per question, exam and student; called on every move, so it updates an existing row.
CREATE PROCEDURE _Test_Add_Status(IN QId TEXT, IN ExamID TEXT, IN StuRegNo TEXT, IN Opt TEXT, IN Status TEXT,
  IN Noofasn INT, IN subjectid TEXT)
BEGIN
  IF EXISTS (SELECT 1 FROM Test_tblTempStatus t WHERE t.QID = QId AND t.ExamId = ExamID AND t.StuRegNo = StuRegNo) THEN
    UPDATE Test_tblTempStatus t SET t.Opt = Opt, t.Status = Status, t.Noofasn = Noofasn, t.subjectid = subjectid
    WHERE t.QID = QId AND t.ExamId = ExamID AND t.StuRegNo = StuRegNo;
  ELSE
    INSERT INTO Test_tblTempStatus (QID, ExamId, StuRegNo, Opt, Status, Noofasn, subjectid)
    VALUES (QId, ExamID, StuRegNo, Opt, Status, Noofasn, subjectid);
  END IF;
END //

CREATE PROCEDURE _Test_Get_Status(IN QId TEXT, IN StuRegNo TEXT, IN ExamId TEXT)
BEGIN
  SELECT t.QID, t.Opt, t.Status, t.Noofasn, t.subjectid FROM Test_tblTempStatus t
  WHERE t.QID = QId AND t.StuRegNo = StuRegNo AND t.ExamId = ExamId;
END //

-- Only answered questions: the pages score every row they get and count them as "Answered".
CREATE PROCEDURE _Test_Get_Status_ByExam_and_Student(IN StuRegNo TEXT, IN ExamId TEXT)
BEGIN
  SELECT t.QID, t.Opt, t.Status, t.Noofasn, t.subjectid FROM Test_tblTempStatus t
  WHERE t.StuRegNo = StuRegNo AND t.ExamId = ExamId AND t.QID <> '' AND IFNULL(t.Opt, '') <> '' ORDER BY t.Srno;
END //

CREATE PROCEDURE _Test_get_Percentage_Complete(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT LEAST(100, ROUND(COUNT(*) * 100 / NULLIF(
      (SELECT e.Noofqus FROM Master_tblExam e WHERE e.ExamId = ExamId), 0)))
    FROM Test_tblTempStatus t WHERE t.ExamId = ExamId AND t.StuRegNo = RegNo AND t.QID <> '' AND IFNULL(t.Opt, '') <> ''), 0);
END //

-- Time left ('hh:mm:ss') counted from the first login time of the exam.
CREATE PROCEDURE _Test_get_Elasped_Time(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  DECLARE secs BIGINT DEFAULT ROUND(IFNULL((SELECT e.Duration FROM Master_tblExam e WHERE e.ExamId = ExamId), 0) * 60);
  DECLARE used BIGINT DEFAULT IFNULL((SELECT TIMESTAMPDIFF(SECOND, MIN(l.LoginAt), NOW()) FROM Test_tblLoginTime l
    WHERE l.ExamId = ExamId AND l.RegNo = RegNo), 0);
  SET OutVal = TIME_FORMAT(SEC_TO_TIME(GREATEST(0, secs - used)), '%H:%i:%s');
END //

CREATE PROCEDURE _Get_TimeTaken_By_RegNo_ExamID(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = IFNULL((SELECT TIME_FORMAT(SEC_TO_TIME(TIMESTAMPDIFF(SECOND, l.LoginAt, IFNULL(l.LogOutAt, NOW()))), '%H:%i:%s')
    FROM Test_tblLoginTime l WHERE l.ExamId = ExamId AND l.RegNo = RegNo ORDER BY l.Srno LIMIT 1), '');
END //

CREATE PROCEDURE _Test_Add_Login_Time(IN ExamID TEXT, IN RegNo TEXT, IN LoginTime TEXT)
BEGIN
  INSERT INTO Test_tblLoginTime (ExamId, RegNo, LoginTime, LoginAt) SELECT ExamID, RegNo, LoginTime, NOW() FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Test_tblLoginTime l WHERE l.ExamId = ExamID AND l.RegNo = RegNo);
END //

CREATE PROCEDURE _Test_Add_LogOut_Time(IN ExamID TEXT, IN RegNo TEXT, IN LogOutTime TEXT)
BEGIN
  UPDATE Test_tblLoginTime l SET l.LogOutTime = LogOutTime, l.LogOutAt = NOW()
  WHERE l.ExamId = ExamID AND l.RegNo = RegNo AND l.LogOutAt IS NULL;
END //

-- "total#not answered#answered#marked"
CREATE PROCEDURE _Get_legends_total_not_ans_marked(IN ExamId TEXT, IN RegNo TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = (SELECT CONCAT(IFNULL((SELECT e.Noofqus FROM Master_tblExam e WHERE e.ExamId = ExamId), 0), '#',
      IFNULL(SUM(t.Status = 'N'), 0), '#', IFNULL(SUM(t.Status = 'A'), 0), '#', IFNULL(SUM(t.Status = 'M'), 0))
    FROM Test_tblTempStatus t WHERE t.ExamId = ExamId AND t.StuRegNo = RegNo AND t.QID <> '');
END //

-- A stored question order per student and subject

CREATE PROCEDURE _Check_Existing_Question_Order(IN SubId INT, IN RegId TEXT, OUT OutVal INT)
BEGIN
  SET OutVal = (SELECT COUNT(*) FROM tbl_QuestionPreOrder p WHERE p.SubId = SubId AND p.RegId = RegId);
END //

CREATE PROCEDURE _insert_Existing_Question_Order(IN Slno INT, IN QuestionId TEXT, IN Question TEXT, IN NoofOption INT,
  IN Noofanswer INT, IN Explanation TEXT, IN Hint TEXT, IN Marks DECIMAL(18,2), IN NegMarks DECIMAL(18,2), IN DLevel TEXT,
  IN Status TEXT, IN Options TEXT, IN Answers TEXT, IN ParagraphId INT, IN Type TEXT, IN RegId TEXT, IN SubId INT)
BEGIN
  INSERT INTO tbl_QuestionPreOrder (Slno, QuestionId, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks,
    DLevel, Status, Options, Answers, ParagraphId, Type, RegId, SubId)
  VALUES (Slno, QuestionId, Question, NoofOption, Noofanswer, Explanation, Hint, Marks, NegMarks, DLevel, Status, Options,
    Answers, ParagraphId, Type, RegId, SubId);
END //

CREATE PROCEDURE _Get_Preorder_Question_List(IN RegNo TEXT, IN SubId INT)
BEGIN
  SELECT p.* FROM tbl_QuestionPreOrder p WHERE p.RegId = RegNo AND p.SubId = SubId ORDER BY p.Slno;
END //

-- Results: one tbl_FinalResult row per exam and student, one subjectwisemarks row per subject too

CREATE PROCEDURE _Add_Result(IN ExamId TEXT, IN RegNo TEXT, IN Answered INT, IN Total INT, IN AnsMarks DECIMAL(18,2),
  IN NegMarks DECIMAL(18,2), IN TotalMarks DECIMAL(18,2), IN FinalMarks DECIMAL(18,2), IN PassPercentage DECIMAL(18,2),
  IN FinalPercentage DECIMAL(18,2), IN Result TEXT, IN Pulish TEXT, IN TotalTime TEXT, IN TimeTaken TEXT, IN TimeSave TEXT)
BEGIN
  DELETE r FROM tbl_FinalResult r WHERE r.ExamId = ExamId AND r.RegNo = RegNo;
  INSERT INTO tbl_FinalResult (ExamId, RegNo, Answered, Total, AnsMarks, NegMarks, TotalMarks, FinalMarks, PassPercentage,
    FinalPercentage, Result, Pulish, TotalTime, TimeTaken, TimeSave)
  VALUES (ExamId, RegNo, Answered, Total, AnsMarks, NegMarks, TotalMarks, FinalMarks, PassPercentage, FinalPercentage, Result,
    Pulish, TotalTime, TimeTaken, TimeSave);
END //

-- The pages send "0" as the subject name; the name is looked up from the subject id.
CREATE PROCEDURE insert_subjectwisemarks(IN examid TEXT, IN regNo TEXT, IN subjectid TEXT, IN subjectnm TEXT, IN TotalMarks TEXT)
BEGIN
  DELETE w FROM subjectwisemarks w WHERE w.examid = examid AND w.regno = regNo AND w.subjectid = subjectid;
  INSERT INTO subjectwisemarks (examid, regno, subjectid, subjectnm, totalmarks)
  VALUES (examid, regNo, subjectid,
    IFNULL((SELECT s.Subject FROM Master_tblSubject s WHERE CAST(s.Srno AS CHAR) = subjectid), subjectnm), TotalMarks);
END //

CREATE PROCEDURE _Get_Results__By_ExamId(IN ExamId TEXT)
BEGIN
  SELECT r.*, l.name FROM tbl_FinalResult r LEFT JOIN O_E_Log1 l ON l.id = r.RegNo WHERE r.ExamId = ExamId ORDER BY r.RegNo;
END //

CREATE PROCEDURE _Get_Results__By_ExamId_RegNo(IN ExamId TEXT, IN RegNo TEXT)
BEGIN
  SELECT r.* FROM tbl_FinalResult r WHERE r.ExamId = ExamId AND r.RegNo = RegNo ORDER BY r.srno DESC;
END //

CREATE PROCEDURE _Get_Results_Pulish__By_ExamId_RegNo(IN ExamId TEXT, IN RegNo TEXT)
BEGIN
  SELECT r.* FROM tbl_FinalResult r WHERE r.ExamId = ExamId AND r.RegNo = RegNo AND r.Pulish = 'P' ORDER BY r.srno DESC;
END //

CREATE PROCEDURE _Update_Results_Pulish__By_ExamId(IN ExamID TEXT, IN RegNo TEXT, IN Status TEXT)
BEGIN
  UPDATE tbl_FinalResult r SET r.Pulish = Status WHERE r.ExamId = ExamID AND r.RegNo = RegNo;
END //

CREATE PROCEDURE _Get_Rank_Of_Student_By_Id(IN RegNo TEXT)
BEGIN
  SELECT x.* FROM (SELECT r.ExamId, r.RegNo, r.TotalMarks, r.FinalMarks, r.FinalPercentage, r.Result,
      RANK() OVER (PARTITION BY r.ExamId ORDER BY r.FinalMarks DESC) AS StudentRank FROM tbl_FinalResult r) x
  WHERE x.RegNo = RegNo;
END //

CREATE PROCEDURE getmarks(IN regno TEXT)
BEGIN
  SELECT r.ExamId, r.TotalMarks, r.FinalMarks, r.Result FROM tbl_FinalResult r WHERE r.RegNo = regno ORDER BY r.srno DESC;
END //

CREATE PROCEDURE getsubjectwisemarks(IN regno TEXT, IN examid TEXT)
BEGIN
  SELECT IFNULL(s.Subject, w.subjectnm) AS Subject, w.totalmarks AS Marks
  FROM subjectwisemarks w LEFT JOIN Master_tblSubject s ON CAST(s.Srno AS CHAR) = w.subjectid
  WHERE w.regno = regno AND w.examid = examid ORDER BY w.Srno;
END //

-- mmarks: the course's merit marks, else the exam's pass mark in marks.
CREATE PROCEDURE getstudentinfo4result(IN regno TEXT, IN examid TEXT)
BEGIN
  SELECT l.id AS regno, l.name, l.fathernm AS fname, l.dob, e.ExamDate, e.ExamTime, IFNULL(c.Course, l.Course) AS Course,
    IFNULL((SELECT m.Merit_marks FROM tbl_MeritList m WHERE m.coursenm = IFNULL(c.Course, l.Course) ORDER BY m.Srno DESC LIMIT 1),
      ROUND(e.TotalMarks * e.PassMark / 100, 2)) AS mmarks
  FROM O_E_Log1 l JOIN Master_tblExam e ON e.ExamId = examid LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = l.Course
  WHERE l.id = regno;
END //

CREATE PROCEDURE AddMeritList(IN coursenm TEXT, IN Merit_marks TEXT)
BEGIN
  IF EXISTS (SELECT 1 FROM tbl_MeritList m WHERE m.coursenm = coursenm) THEN
    UPDATE tbl_MeritList m SET m.Merit_marks = Merit_marks WHERE m.coursenm = coursenm;
  ELSE
    INSERT INTO tbl_MeritList (coursenm, Merit_marks) VALUES (coursenm, Merit_marks);
  END IF;
END //

CREATE PROCEDURE getmeritlist()
BEGIN
  SELECT m.Srno, m.coursenm, m.Merit_marks FROM tbl_MeritList m ORDER BY m.coursenm;
END //

-- Notices

CREATE PROCEDURE _Master_Add_Message(IN MsgType TEXT, IN Message TEXT, IN Date DATETIME)
BEGIN
  INSERT INTO Master_tblMessage (MsgType, Message, Date) VALUES (MsgType, Message, Date);
END //

CREATE PROCEDURE _Master_Update_Message(IN MsgType TEXT, IN Message TEXT, IN Date DATETIME, IN Srno INT)
BEGIN
  UPDATE Master_tblMessage m SET m.MsgType = MsgType, m.Message = Message, m.Date = Date WHERE m.Srno = Srno;
END //

CREATE PROCEDURE _Master_delete_Message_By_Id(IN Srno INT)
BEGIN
  DELETE m FROM Master_tblMessage m WHERE m.Srno = Srno;
END //

CREATE PROCEDURE _Master_Get_Message()
BEGIN
  SELECT m.Srno, m.MsgType, m.Message, m.Date FROM Master_tblMessage m ORDER BY m.Date DESC;
END //

CREATE PROCEDURE _Master_Get_Message_By_Type(IN type TEXT)
BEGIN
  SELECT m.Srno, m.MsgType, m.Message, m.Date FROM Master_tblMessage m WHERE m.MsgType = type ORDER BY m.Date DESC;
END //

CREATE PROCEDURE _Master_Get_Message_By_Id(IN Srno INT)
BEGIN
  SELECT m.Srno, m.MsgType, m.Message, m.Date FROM Master_tblMessage m WHERE m.Srno = Srno;
END //

-- Online test schedule and enquiries

CREATE PROCEDURE addonlinetestinfo(IN tdate TEXT, IN ldate TEXT, IN ttime TEXT, IN status TEXT, IN testname TEXT,
  IN testfee TEXT, IN forclass TEXT, IN testtime2 TEXT)
BEGIN
  INSERT INTO tbl_OnlineTestInfo (tdate, ldate, ttime, status, testname, testfee, forclass, ttime2)
  VALUES (tdate, ldate, ttime, status, testname, testfee, forclass, testtime2);
END //

CREATE PROCEDURE updateonlinetestinfo(IN srno TEXT, IN tdate TEXT, IN ldate TEXT, IN ttime TEXT, IN status TEXT,
  IN testname TEXT, IN testfee TEXT, IN forclass TEXT, IN testtime2 TEXT)
BEGIN
  UPDATE tbl_OnlineTestInfo t SET t.tdate = tdate, t.ldate = ldate, t.ttime = ttime, t.status = status, t.testname = testname,
    t.testfee = testfee, t.forclass = forclass, t.ttime2 = testtime2
  WHERE CAST(t.srno AS CHAR) = srno;
END //

CREATE PROCEDURE getallonlinetest_info()
BEGIN
  SELECT t.* FROM tbl_OnlineTestInfo t ORDER BY t.srno;
END //

CREATE PROCEDURE getonlinetest_info(IN srno TEXT)
BEGIN
  SELECT t.* FROM tbl_OnlineTestInfo t WHERE CAST(t.srno AS CHAR) = srno;
END //

CREATE PROCEDURE get_online_enquiry()
BEGIN
  SELECT q.* FROM tbl_OnlineEnquiry q ORDER BY q.Srno DESC;
END //

-- Correspondence documents; RegNo is a comma list of students

CREATE PROCEDURE _Corespondace_add(IN Title TEXT, IN DateUpload TEXT, IN FileName TEXT, IN Course TEXT, IN RegNo TEXT)
BEGIN
  INSERT INTO tbl_Correspondence (Title, DateUpload, FileName, Course, RegNo) VALUES (Title, DateUpload, FileName, Course, RegNo);
END //

-- A call with Srno only (no Title) deletes the row.
CREATE PROCEDURE _Corespondace_Update(IN Title TEXT, IN DateUpload TEXT, IN FileName TEXT, IN Course TEXT, IN RegNo TEXT,
  IN Srno INT)
BEGIN
  IF Title IS NULL THEN
    DELETE d FROM tbl_Correspondence d WHERE d.Srno = Srno;
  ELSE
    UPDATE tbl_Correspondence d SET d.Title = Title, d.DateUpload = DateUpload, d.FileName = FileName, d.Course = Course,
      d.RegNo = RegNo
    WHERE d.Srno = Srno;
  END IF;
END //

CREATE PROCEDURE _Corespondace_Delete_ById(IN Srno INT)
BEGIN
  DELETE d FROM tbl_Correspondence d WHERE d.Srno = Srno;
END //

-- Course comes back as the course name (the edit page selects it by name), CourseId as stored.
CREATE PROCEDURE _Corespondace_Get_Details()
BEGIN
  SELECT d.Srno, d.Title, d.DateUpload, d.FileName, IFNULL(c.Course, d.Course) AS Course, d.Course AS CourseId, d.RegNo
  FROM tbl_Correspondence d LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = d.Course ORDER BY d.Srno DESC;
END //

CREATE PROCEDURE _Corespondace_Get_Details_ById(IN Srno INT)
BEGIN
  SELECT d.Srno, d.Title, d.DateUpload, d.FileName, IFNULL(c.Course, d.Course) AS Course, d.Course AS CourseId, d.RegNo
  FROM tbl_Correspondence d LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = d.Course WHERE d.Srno = Srno;
END //

CREATE PROCEDURE _Corespondace_Get_Details_ByRegno(IN RegNo TEXT)
BEGIN
  SELECT d.Srno, d.Title, d.DateUpload, d.FileName, IFNULL(c.Course, d.Course) AS Course, d.Course AS CourseId, d.RegNo
  FROM tbl_Correspondence d LEFT JOIN Master_tblCourse c ON CAST(c.Srno AS CHAR) = d.Course
  WHERE FIND_IN_SET(RegNo, REPLACE(d.RegNo, ' ', '')) > 0 ORDER BY d.Srno DESC;
END //

-- Chat: students allowed to message ADMIN, Status 'Y' while logged in

CREATE PROCEDURE _Mapp_Add_Student_4_Chat(IN Course TEXT, IN RegNo TEXT)
BEGIN
  INSERT INTO Mapp_Student_Chat (Course, RegNo, Status) SELECT Course, RegNo, 'N' FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Mapp_Student_Chat c WHERE c.RegNo = RegNo);
END //

CREATE PROCEDURE _Mapp_Update_Student_4_Chat(IN Course TEXT)
BEGIN
  DELETE c FROM Mapp_Student_Chat c WHERE c.Course = Course;
END //

CREATE PROCEDURE _Mapp_Get_Student_4_Chat()
BEGIN
  SELECT c.RegNo, c.Status, c.Course, l.name, l.Photo FROM Mapp_Student_Chat c JOIN O_E_Log1 l ON l.id = c.RegNo ORDER BY l.name;
END //

CREATE PROCEDURE _Mapp_Get_Student_4_Chat_ByCourse(IN Course TEXT)
BEGIN
  SELECT c.RegNo, c.Status, c.Course, l.name, l.Photo FROM Mapp_Student_Chat c JOIN O_E_Log1 l ON l.id = c.RegNo
  WHERE c.Course = Course ORDER BY l.name;
END //

CREATE PROCEDURE _Mapp_Get_Student_4_Chat_By_RegNo(IN RegNo TEXT)
BEGIN
  SELECT c.RegNo, c.Status, c.Course FROM Mapp_Student_Chat c WHERE c.RegNo = RegNo;
END //

CREATE PROCEDURE _Get_Details_Student_Combine_Chat_Studet_By_RegNo(IN RegNo TEXT)
BEGIN
  SELECT c.RegNo, c.Status, c.Course, l.name, l.Photo FROM Mapp_Student_Chat c JOIN O_E_Log1 l ON l.id = c.RegNo
  WHERE c.RegNo = RegNo;
END //

CREATE PROCEDURE _Mapp_Update_Status_Student_4_Chat_By_RegNo(IN RegNo TEXT)
BEGIN
  UPDATE Mapp_Student_Chat c SET c.Status = 'Y' WHERE c.RegNo = RegNo;
END //

CREATE PROCEDURE _Mapp_Update_Status4Offline_Student_4_Chat_By_RegNo(IN RegNo TEXT)
BEGIN
  UPDATE Mapp_Student_Chat c SET c.Status = 'N' WHERE c.RegNo = RegNo;
END //

-- Messages: tbl_VirtualClass numbers the threads (Srno); each message goes to the inbox and the outbox

CREATE PROCEDURE _Add_Virtual_Class(IN SenderID TEXT, IN SenderNm TEXT, IN Subject TEXT, IN Message TEXT, IN ReceiverID TEXT,
  IN ReceiverNm TEXT, IN Date_Time TEXT, IN Date TEXT, IN SessFrom TEXT, IN SessTo TEXT, IN SchoolID TEXT, IN Status TEXT)
BEGIN
  INSERT INTO tbl_VirtualClass (SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo,
    SchoolID, Status)
  VALUES (SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID, Status);
END //

CREATE PROCEDURE _Get_Max_From_VirtualClass(OUT OutVal INT)
BEGIN
  SET OutVal = IFNULL((SELECT MAX(v.Srno) FROM tbl_VirtualClass v), 0);
END //

CREATE PROCEDURE _Add_Virtual_Inbox(IN Srno INT, IN SenderID TEXT, IN SenderNm TEXT, IN Subject TEXT, IN Message TEXT,
  IN ReceiverID TEXT, IN ReceiverNm TEXT, IN Date_Time TEXT, IN Date TEXT, IN SessFrom TEXT, IN SessTo TEXT, IN SchoolID TEXT,
  IN Status TEXT)
BEGIN
  INSERT INTO tbl_VirtualInbox (Srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom,
    SessTo, SchoolID, Status)
  VALUES (Srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID, Status);
END //

CREATE PROCEDURE _Add_Virtual_Outbox(IN Srno INT, IN SenderID TEXT, IN SenderNm TEXT, IN Subject TEXT, IN Message TEXT,
  IN ReceiverID TEXT, IN ReceiverNm TEXT, IN Date_Time TEXT, IN Date TEXT, IN SessFrom TEXT, IN SessTo TEXT, IN SchoolID TEXT)
BEGIN
  INSERT INTO tbl_VirtualOutbox (Srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom,
    SessTo, SchoolID)
  VALUES (Srno, SenderID, SenderNm, Subject, Message, ReceiverID, ReceiverNm, Date_Time, Date, SessFrom, SessTo, SchoolID);
END //

-- One row per thread: its latest message to RegNo.
CREATE PROCEDURE _Get_Inbox_Details(IN RegNo TEXT)
BEGIN
  SELECT i.Srno, i.SenderID, i.SenderNm, i.Subject, i.Message, i.ReceiverID, i.ReceiverNm, i.Date_Time, i.Date, i.Status
  FROM tbl_VirtualInbox i
  WHERE i.Id IN (SELECT MAX(x.Id) FROM tbl_VirtualInbox x WHERE x.ReceiverID = RegNo GROUP BY x.Srno)
  ORDER BY i.Id DESC;
END //

CREATE PROCEDURE _Get_Inbox_Details_Bu_Subject_RecId(IN RegNo TEXT, IN SubId INT)
BEGIN
  SELECT i.Srno, i.SenderID, i.SenderNm, i.Subject, i.Message, i.ReceiverID, i.ReceiverNm, i.Date_Time, i.Date, i.Status
  FROM tbl_VirtualInbox i WHERE i.Srno = SubId AND i.ReceiverID = RegNo ORDER BY i.Id DESC;
END //

CREATE PROCEDURE _Get_Inbox_Details_Bu_Subject(IN SubId INT)
BEGIN
  SELECT i.Srno, i.SenderID, i.SenderNm, i.Subject, i.Message, i.ReceiverID, i.ReceiverNm, i.Date_Time, i.Date, i.Status
  FROM tbl_VirtualInbox i WHERE i.Srno = SubId ORDER BY i.Id;
END //

-- Both callers pass the id of the thread's other party (the sender of the messages being read).
CREATE PROCEDURE _Update_Inbox_Details_Bu_Subject_RecId(IN SubId INT, IN RegNo TEXT)
BEGIN
  UPDATE tbl_VirtualInbox i SET i.Status = 'Y' WHERE i.Srno = SubId AND i.SenderID = RegNo;
END //

-- "unread#total" messages to ReceiverID.
CREATE PROCEDURE _Get_Total_New_Count_from_Inbox(IN ReceiverID TEXT, OUT OutVal VARCHAR(1000))
BEGIN
  SET OutVal = (SELECT CONCAT(IFNULL(SUM(i.Status = 'N'), 0), '#', COUNT(*)) FROM tbl_VirtualInbox i WHERE i.ReceiverID = ReceiverID);
END //

-- Admin dashboard

CREATE PROCEDURE get_total_question()
BEGIN
  SELECT COUNT(*) AS total FROM Master_tblQuestion q;
END //

CREATE PROCEDURE get_total_exam()
BEGIN
  SELECT COUNT(*) AS total FROM Master_tblExam e;
END //

CREATE PROCEDURE get_total_sub()
BEGIN
  SELECT COUNT(*) AS total FROM Master_tblSubject s;
END //

CREATE PROCEDURE get_total_stu()
BEGIN
  SELECT COUNT(*) AS total FROM O_E_Log1 l WHERE l.Type = 'user';
END //

DELIMITER ;
