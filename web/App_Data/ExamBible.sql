-- The main database, App_Data/ExamBible.db. Flags hold 'True'/'False' (IsReplyEnd: 'TRUE' once the
-- paper is handed in), times 'yyyy-MM-dd HH:mm:ss'; UserPower '2' is an examinee, any other an administrator.
CREATE TABLE TestUser (UserID INTEGER PRIMARY KEY, UserNo TEXT UNIQUE, UserName TEXT, UserPwd TEXT, UserPower TEXT);
CREATE TABLE TKClass (TKClassID INTEGER PRIMARY KEY, Class TEXT, Sortid INTEGER);
CREATE TABLE TK (TKID INTEGER PRIMARY KEY, TKClassID INTEGER, TKName TEXT, Sortid INTEGER);
CREATE TABLE ExamLog (ExamLogID INTEGER PRIMARY KEY, ExamName TEXT, Score REAL, IsConfuse TEXT DEFAULT 'False',
  IsOpenScore TEXT DEFAULT 'False', IsViewDetailTest TEXT DEFAULT 'False');
CREATE TABLE ExamReplyLog (ExamReplyLogID INTEGER PRIMARY KEY, ExamLogID INTEGER, UserID INTEGER, UserName TEXT,
  LoginIP TEXT, UserLoginIP TEXT, ReplyStartTime TEXT, ReplyEndTime TEXT, UserScore REAL, NOExamReason TEXT, IsReplyEnd TEXT);
CREATE TABLE RandExamLog (RandExamLogID INTEGER PRIMARY KEY, ExamName TEXT, IsOpenScore TEXT DEFAULT 'False',
  IsViewDetailTest TEXT DEFAULT 'False');
CREATE TABLE RandExamReplyLog (RandExamReplyLogID INTEGER PRIMARY KEY, RandExamLogID INTEGER, UserID INTEGER, UserName TEXT,
  LoginIP TEXT, UserLoginIP TEXT, ReplyStartTime TEXT, ReplyEndTime TEXT, Score REAL, UserScore REAL, NOExamReason TEXT, IsReplyEnd TEXT);
INSERT INTO TestUser (UserNo, UserName, UserPwd, UserPower) VALUES ('admin', '管理员', 'admin', '1');
