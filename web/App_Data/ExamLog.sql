-- One exam paper, App_Data/ExamLog/<ExamLogID>.db: its sections (Type ATEST, XTEST, BTEST, A3TEST,
-- JDTEST, TKTEST or PDTEST) and, for each, the questions (TestID of bank TKID) that it takes.
CREATE TABLE Style (StyleID INTEGER PRIMARY KEY, TKID INTEGER, Style TEXT, Type TEXT, Explain TEXT, Score REAL, Sortid INTEGER);
CREATE TABLE AllTest (AllTestID INTEGER PRIMARY KEY, Styleid INTEGER, TKID INTEGER, TestID INTEGER);
