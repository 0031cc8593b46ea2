ALTER DATABASE CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;

-- Students, teachers and the admin: one login table (Type = 'admin', 'Teacher' or 'user').
CREATE TABLE O_E_Log1 (
  Course VARCHAR(100), name VARCHAR(200), category VARCHAR(100), fathernm VARCHAR(200), fatheroccu VARCHAR(200),
  mothernm VARCHAR(200), motheroccu VARCHAR(200), dob VARCHAR(50), gender VARCHAR(20), schoolnm VARCHAR(300),
  affliateto VARCHAR(300), id VARCHAR(100) NOT NULL PRIMARY KEY, _password VARCHAR(100), PresentAddress VARCHAR(500),
  PinCode VARCHAR(20), District VARCHAR(100), State VARCHAR(100), Landline VARCHAR(50), MobileNo VARCHAR(50),
  EmailID VARCHAR(200), knowaboutELROLIA VARCHAR(200), CGPA VARCHAR(50), NTSE VARCHAR(100), achievement VARCHAR(500),
  Photo VARCHAR(300), Marksheet VARCHAR(300), Signature VARCHAR(300), Amount DECIMAL(18,2), Status VARCHAR(20),
  Type VARCHAR(20), PIN VARCHAR(100), TxNId VARCHAR(100), FeeFullStatus VARCHAR(20), clas VARCHAR(100), test VARCHAR(100),
  icard VARCHAR(100), ApplyDate VARCHAR(50), PaymentDate VARCHAR(50), FeeStatus VARCHAR(500)
);

CREATE TABLE Master_tblCourse (Srno INT AUTO_INCREMENT PRIMARY KEY, Course VARCHAR(200), Amount DECIMAL(18,2), coursefor VARCHAR(200));
CREATE TABLE Master_tblSubject (Srno INT AUTO_INCREMENT PRIMARY KEY, Subject VARCHAR(300));
CREATE TABLE Master_tblParagraph (Srno INT AUTO_INCREMENT PRIMARY KEY, Subject TEXT);
CREATE TABLE questiontype (srno INT AUTO_INCREMENT PRIMARY KEY, questiontype VARCHAR(100));

CREATE TABLE Master_tblQuestion (
  slno INT AUTO_INCREMENT PRIMARY KEY,
  QuestionId VARCHAR(50), Question TEXT, NoofOption INT, Noofanswer INT, Explanation TEXT, Hint TEXT,
  Marks DECIMAL(18,2), NegMarks DECIMAL(18,2), DLevel VARCHAR(50), Status VARCHAR(20), Options TEXT, Answers TEXT,
  ParagraphId INT, Type VARCHAR(50), sid VARCHAR(50), qtype VARCHAR(50),
  KEY (QuestionId)
);
CREATE TABLE Master_tblOption (Srno INT AUTO_INCREMENT PRIMARY KEY, Qid VARCHAR(50), Opt TEXT, KEY (Qid));
CREATE TABLE Master_tblAnswer (Srno INT AUTO_INCREMENT PRIMARY KEY, Qid VARCHAR(50), Opt TEXT, KEY (Qid));

CREATE TABLE Master_tblExam (
  ExamId VARCHAR(50) NOT NULL PRIMARY KEY, Exam VARCHAR(300), Noofqus INT, TotalMarks DECIMAL(18,2), PassMark DECIMAL(18,2),
  ExamDate DATETIME, ExamTime VARCHAR(20), Duration DECIMAL(18,2), Noofattempts INT, Status VARCHAR(20), Validity INT,
  Notice TEXT, ExamCenter VARCHAR(300)
);

CREATE TABLE Mapp_Subject_Question_Head (SubjectId INT NOT NULL PRIMARY KEY, TotalQues INT, TotalMarks DECIMAL(18,2));
CREATE TABLE Mapp_Subject_Question_Details (SubjectId INT, QuestionId VARCHAR(50), KEY (SubjectId), KEY (QuestionId));
CREATE TABLE Mapp_Subject_Exam (ExamId VARCHAR(50), SubId INT, KEY (ExamId));
CREATE TABLE Mapp_Student_Exam (ExamId VARCHAR(50), RegNo VARCHAR(100), KEY (ExamId), KEY (RegNo));
CREATE TABLE Mapp_Student_Chat (Course VARCHAR(100), RegNo VARCHAR(100), Status VARCHAR(5) DEFAULT 'N', KEY (RegNo));

-- Answer states while a student takes an exam.
CREATE TABLE Test_tblTempStatus (
  Srno INT AUTO_INCREMENT PRIMARY KEY, QID VARCHAR(50), ExamId VARCHAR(50), StuRegNo VARCHAR(100), Opt TEXT,
  Status VARCHAR(5), Noofasn INT, subjectid VARCHAR(50), KEY (StuRegNo, ExamId)
);
-- LoginTime/LogOutTime keep the pages' strings; LoginAt/LogOutAt are what the timers are computed from.
CREATE TABLE Test_tblLoginTime (
  Srno INT AUTO_INCREMENT PRIMARY KEY, ExamId VARCHAR(50), RegNo VARCHAR(100), LoginTime VARCHAR(50), LogOutTime VARCHAR(50),
  LoginAt DATETIME, LogOutAt DATETIME, KEY (RegNo, ExamId)
);
CREATE TABLE tbl_Expire (Srno INT AUTO_INCREMENT PRIMARY KEY, ExamId VARCHAR(50), RegNo VARCHAR(100), ExpireAt DATETIME, KEY (RegNo, ExamId));

CREATE TABLE tbl_FinalResult (
  srno INT AUTO_INCREMENT PRIMARY KEY, ExamId VARCHAR(50), RegNo VARCHAR(100), Answered INT, Total INT,
  AnsMarks DECIMAL(18,2), NegMarks DECIMAL(18,2), TotalMarks DECIMAL(18,2), FinalMarks DECIMAL(18,2),
  PassPercentage DECIMAL(18,2), FinalPercentage DECIMAL(18,2), Result VARCHAR(20), Pulish VARCHAR(5),
  TotalTime VARCHAR(50), TimeTaken VARCHAR(50), TimeSave VARCHAR(50), KEY (RegNo)
);
CREATE TABLE subjectwisemarks (
  Srno INT AUTO_INCREMENT PRIMARY KEY, examid VARCHAR(50), regno VARCHAR(100), subjectid VARCHAR(50), subjectnm VARCHAR(300),
  totalmarks VARCHAR(50), KEY (regno)
);
-- The report pages read the same rows under this name.
CREATE VIEW result_subjectwise AS
  SELECT Srno, regno AS RegNo, examid AS ExamId, subjectid AS SubjectId, subjectnm AS Subjectnm, totalmarks AS TotalMark
  FROM subjectwisemarks;

CREATE TABLE tbl_MeritList (Srno INT AUTO_INCREMENT PRIMARY KEY, coursenm VARCHAR(200), Merit_marks VARCHAR(50));
CREATE TABLE Master_tblMessage (Srno INT AUTO_INCREMENT PRIMARY KEY, MsgType VARCHAR(100), Message TEXT, Date DATETIME);
CREATE TABLE tbl_Correspondence (
  Srno INT AUTO_INCREMENT PRIMARY KEY, Title VARCHAR(300), DateUpload VARCHAR(50), FileName VARCHAR(300), Course VARCHAR(100),
  RegNo TEXT
);
CREATE TABLE tbl_AdmitCard (
  Srno INT AUTO_INCREMENT PRIMARY KEY, regno VARCHAR(100), name VARCHAR(200), fname VARCHAR(200), dob VARCHAR(50),
  gender VARCHAR(20), userid VARCHAR(100), password VARCHAR(100), mobileno VARCHAR(50), photo VARCHAR(300),
  presentaddress VARCHAR(500), ExamId VARCHAR(50), ExamDate VARCHAR(50), ExamTime VARCHAR(50), Duration VARCHAR(50),
  ExamCenter VARCHAR(300)
);
CREATE TABLE tbl_OnlineTestInfo (
  srno INT AUTO_INCREMENT PRIMARY KEY, tdate VARCHAR(50), ldate VARCHAR(50), ttime VARCHAR(50), status VARCHAR(20),
  testname VARCHAR(300), testfee VARCHAR(50), forclass VARCHAR(100), ttime2 VARCHAR(50)
);
CREATE TABLE tbl_OnlineEnquiry (
  Srno INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(200), MobileNo VARCHAR(50), EmailID VARCHAR(200), Course VARCHAR(200),
  Message TEXT, EnquiryDate DATETIME
);

-- Messages between students and ADMIN: one VirtualClass row per thread (Srno), its messages in Inbox/Outbox.
CREATE TABLE tbl_VirtualClass (
  Srno INT AUTO_INCREMENT PRIMARY KEY, SenderID VARCHAR(100), SenderNm VARCHAR(200), Subject VARCHAR(500), Message TEXT,
  ReceiverID VARCHAR(100), ReceiverNm VARCHAR(200), Date_Time VARCHAR(100), Date VARCHAR(50), SessFrom VARCHAR(50),
  SessTo VARCHAR(50), SchoolID VARCHAR(50), Status VARCHAR(5)
);
CREATE TABLE tbl_VirtualInbox (
  Id INT AUTO_INCREMENT PRIMARY KEY, Srno INT, SenderID VARCHAR(100), SenderNm VARCHAR(200), Subject VARCHAR(500),
  Message TEXT, ReceiverID VARCHAR(100), ReceiverNm VARCHAR(200), Date_Time VARCHAR(100), Date VARCHAR(50),
  SessFrom VARCHAR(50), SessTo VARCHAR(50), SchoolID VARCHAR(50), Status VARCHAR(5), KEY (Srno), KEY (ReceiverID)
);
CREATE TABLE tbl_VirtualOutbox (
  Id INT AUTO_INCREMENT PRIMARY KEY, Srno INT, SenderID VARCHAR(100), SenderNm VARCHAR(200), Subject VARCHAR(500),
  Message TEXT, ReceiverID VARCHAR(100), ReceiverNm VARCHAR(200), Date_Time VARCHAR(100), Date VARCHAR(50),
  SessFrom VARCHAR(50), SessTo VARCHAR(50), SchoolID VARCHAR(50)
);

CREATE TABLE tbl_QuestionPreOrder (
  Slno INT, QuestionId VARCHAR(50), Question TEXT, NoofOption INT, Noofanswer INT, Explanation TEXT, Hint TEXT,
  Marks DECIMAL(18,2), NegMarks DECIMAL(18,2), DLevel VARCHAR(50), Status VARCHAR(20), Options TEXT, Answers TEXT,
  ParagraphId INT, Type VARCHAR(50), RegId VARCHAR(100), SubId INT, KEY (RegId, SubId)
);

-- Targets of the Excel uploads.
CREATE TABLE RESULT_ADMTEST (
  CANDIDATE_ID VARCHAR(100), DOB VARCHAR(50), CANDIDATE_NAME VARCHAR(200), FATHER_NAME VARCHAR(200), `GROUP` VARCHAR(100),
  ExNm VARCHAR(200), CLS VARCHAR(100), IQ VARCHAR(50), PHY VARCHAR(50), CHE VARCHAR(50), MATH VARCHAR(50), PCM VARCHAR(50),
  TOTAL1 VARCHAR(50), PHY2 VARCHAR(50), CHE2 VARCHAR(50), MATH2 VARCHAR(50), TOTAL2 VARCHAR(50), GRAND VARCHAR(50),
  SELECTED VARCHAR(50), REPORT VARCHAR(200)
);
CREATE TABLE result2 (
  candidateid VARCHAR(100), dob VARCHAR(50), name VARCHAR(200), father_name VARCHAR(200), `group` VARCHAR(100),
  exname VARCHAR(200), clas VARCHAR(100), status VARCHAR(100)
);
